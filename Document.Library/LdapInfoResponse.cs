/*
 * Returns three LDAP connection strings (path, user name and password) as a response type
 * implementing IDocResponse. Each is a private field behind a DataMember property, so all three
 * are serialized with the object, and no code here checks or changes them.
 */
using System.Runtime.Serialization;

namespace Document.Library
{
    [DataContract]
    public class LdapInfoResponse : IDocResponse
    {
        #region Private-Level Members

        private string _ldapPath;
        private string _ldapUsername;
        private string _ldapPassword;

        #endregion


        #region Public-Level Members

        [DataMember]
        public string LdapPath
        {
            get { return _ldapPath; }
            set { _ldapPath = value; }
        }

        [DataMember]
        public string LdapUsername
        {
            get { return _ldapUsername; }
            set { _ldapUsername = value; }
        }

        [DataMember]
        public string LdapPassword
        {
            get { return _ldapPassword; }
            set { _ldapPassword = value; }
        }

        #endregion

    }
}
