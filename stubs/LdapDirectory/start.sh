#!/bin/bash
# Starts the stand-in for the domain's directory (Active Directory): OpenLDAP's slapd on 127.0.0.1:3389, suffix dc=doc,dc=local,
# holding one account whose sAMAccountName is $1, by default the current OS user name (what the client sends as the domain user),
# and whose password is $2, by default Domain_123.
# Running it again stops the previous one and loads the directory afresh. DOC_LDAP_DIR overrides its folder.
set -e
HERE="$(cd "$(dirname "$0")" && pwd)"
DIR="${DOC_LDAP_DIR:-/tmp/backend-ldap}"
ACCOUNT="${1:-${USER:-$(id -un)}}"
PASSWORD="${2:-Domain_123}"

[ -f "$DIR/slapd.pid" ] && kill "$(cat "$DIR/slapd.pid")" 2>/dev/null && sleep 1
rm -rf "$DIR" && mkdir -p "$DIR/db"
sed "s|@DIR@|$DIR|g" "$HERE/slapd.conf" >"$DIR/slapd.conf"
slapadd -f "$DIR/slapd.conf" <<LDIF
dn: dc=doc,dc=local
objectClass: dcObject
objectClass: organization
dc: doc
o: doc

dn: cn=$ACCOUNT,dc=doc,dc=local
objectClass: inetOrgPerson
objectClass: extensibleObject
cn: $ACCOUNT
sn: $ACCOUNT
sAMAccountName: $ACCOUNT
distinguishedName: cn=$ACCOUNT,dc=doc,dc=local
userPassword: $PASSWORD
LDIF
slapd -f "$DIR/slapd.conf" -h ldap://127.0.0.1:3389/
echo "Directory on ldap://127.0.0.1:3389/ (dc=doc,dc=local), account $ACCOUNT, password $PASSWORD"
