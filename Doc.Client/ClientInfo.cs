/*
 * Holds one client's login and session values as plain read/write properties with no validation or
 * defaults, so every field starts as null or false until it is set.
 */
namespace Doc.Client
{
    public class ClientInfo
    {
        /// <summary>
        /// Held exactly as assigned; nothing in this class encrypts it.
        /// </summary>
        private string _email;
        private string _password;
        private string _appName;
        /// <summary>
        /// Nullable, so an unset user id stays null instead of reading as zero.
        /// </summary>
        private long? _userId;
        private string _sessionId;
        private string _domainUserName;
        /// <summary>
        /// A plain bool here, whereas DocSettings stores its LDAP flag as a nullable long.
        /// </summary>
        private bool _ldapAuthentication;
        private string _langCode;
        public string LangCode
        {
            get { return _langCode; }
            set { _langCode = value; }
        }
        public bool LdapAuthentication
        {
            get { return _ldapAuthentication; }
            set { _ldapAuthentication = value; }
        }
        public string DomainUserName
        {
            get { return _domainUserName; }
            set { _domainUserName = value; }
        }
        public string SessionId
        {
            get { return _sessionId; }
            set { _sessionId = value; }
        }
        public long? UserId
        {
            get { return _userId; }
            set { _userId = value; }
        }
        public string AppName
        {
            get { return _appName; }
            set { _appName = value; }
        }
        public string Password
        {
            get { return _password; }
            set { _password = value; }
        }
        public string EMail
        {
            get { return _email; }
            set { _email = value; }
        }
    }
}
