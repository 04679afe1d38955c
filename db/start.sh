#!/bin/bash
# Starts MariaDB (standing in for SQL Server) on 127.0.0.1 and (re)loads database docdb from db/schema.sql and db/data.sql.
# DOC_DB_DIR, DOC_DB_PORT and DOC_DATA_DIR override the server's data dir, its port and the documents' data directory.
set -e
HERE="$(cd "$(dirname "$0")" && pwd)"
DB_DIR="${DOC_DB_DIR:-/tmp/backend-mariadb}"
DB_PORT="${DOC_DB_PORT:-3307}"
DATA_DIR="${DOC_DATA_DIR:-/tmp/backend-data}"
SQL="mysql --no-defaults --protocol=tcp -h127.0.0.1 -P$DB_PORT -uroot"

# the documents belong to the database that is reloaded below
rm -rf "$DATA_DIR"/temp "$DATA_DIR"/documents "$DATA_DIR"/deleted "$DATA_DIR"/thumbs "$DATA_DIR"/mobilethumbs
mkdir -p "$DATA_DIR"/temp "$DATA_DIR"/documents "$DATA_DIR"/deleted "$DATA_DIR"/thumbs "$DATA_DIR"/mobilethumbs

if ! $SQL -e "SELECT 1" >/dev/null 2>&1; then
    if [ ! -d "$DB_DIR/mysql" ]; then
        mkdir -p "$DB_DIR"
        mysql_install_db --datadir="$DB_DIR" --user=root --auth-root-authentication-method=normal >"$DB_DIR.install.log" 2>&1
    fi
    nohup mariadbd --no-defaults --datadir="$DB_DIR" --socket="$DB_DIR/mysqld.sock" --port="$DB_PORT" \
        --bind-address=127.0.0.1 --user=root --lower-case-table-names=1 --log-error="$DB_DIR.err" \
        </dev/null >/dev/null 2>&1 &
    for i in $(seq 1 60); do
        $SQL -e "SELECT 1" >/dev/null 2>&1 && break
        [ "$i" = 60 ] && { echo "MariaDB did not answer on 127.0.0.1:$DB_PORT, see $DB_DIR.err" >&2; exit 1; }
        sleep 1
    done
fi

$SQL <<EOF
DROP USER IF EXISTS ''@'localhost';
DROP USER IF EXISTS ''@'$(hostname)';
DROP DATABASE IF EXISTS docdb;
CREATE DATABASE docdb CHARACTER SET utf8mb4;
CREATE USER IF NOT EXISTS 'doc'@'127.0.0.1' IDENTIFIED BY 'doc';
CREATE USER IF NOT EXISTS 'doc'@'localhost' IDENTIFIED BY 'doc';
GRANT ALL ON docdb.* TO 'doc'@'127.0.0.1';
GRANT ALL ON docdb.* TO 'doc'@'localhost';
EOF
$SQL docdb <"$HERE/schema.sql"
sed "s|@DATA_DIR@|$DATA_DIR|g" "$HERE/data.sql" | $SQL docdb
echo "MariaDB on 127.0.0.1:$DB_PORT, database docdb loaded, data in $DATA_DIR"
