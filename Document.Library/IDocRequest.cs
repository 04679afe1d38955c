/*
 * Base class for service requests, holding the caller's identity, credentials, session, device
 * tokens, language and a search criteria object. It is a concrete class despite the leading I, so
 * each request type inherits these fields and their data members. Most properties are plain field
 * wrappers, and a few are left out of the contract.
 */
using System.Runtime.Serialization;

namespace Document.Library
{
    [DataContract]
    public class IDocRequest
    {
        private long? _userId;
        private string _password;
        private string _applicationName;
        private string _ip;
        private string _eMail;
        private long? _customerId;
        private bool _isCustomer;
        private DocSearchCriteria _searchCriteria;
        private string _userName;
        private string _sessionId;
        private string _iosToken;
        private string _androidToken;
        private string _langCode;
        private long? _userDeptId;
        private string _domainUserName;
        private bool _ldapAuthentication;

        [DataMember()]
        public bool LdapAuthentication
        {
            get { return _ldapAuthentication; }
            set { _ldapAuthentication = value; }
        }

        [DataMember()]
        public string DomainUserName
        {
            get { return _domainUserName; }
            set { _domainUserName = value; }
        }

        /// <summary>
        /// Has no DataMember attribute, so DataContractSerializer neither writes nor reads it. It
        /// only holds a value set in process and is null after deserialization.
        /// </summary>
        public long? UserDeptId
        {
            get { return _userDeptId; }
            set { _userDeptId = value; }
        }

        [DataMember()]
        public string LangCode
        {
            get { return _langCode; }
            set { _langCode = value; }
        }

        [DataMember()]
        public string AndroidToken
        {
            get { return _androidToken; }
            set { _androidToken = value; }
        }

        [DataMember()]
        public string IosToken
        {
            get { return _iosToken; }
            set { _iosToken = value; }
        }

        /// <summary>
        /// UserName and IsCustomer also lack DataMember, so, like UserDeptId, they never travel in
        /// a message. On the receiving side they come back as null and false.
        /// </summary>
        public string UserName
        {
            get { return _userName; }
            set { _userName = value; }
        }

        public bool IsCustomer
        {
            get { return _isCustomer; }
            set { _isCustomer = value; }
        }

        [DataMember()]
        public long? CustomerId
        {
            get { return _customerId; }
            set { _customerId = value; }
        }

        [DataMember()]
        public string SessionId
        {
            get { return _sessionId; }
            set { _sessionId = value; }
        }

        /// <summary>
        /// The getter creates an empty DocSearchCriteria whenever the field is null, so callers can
        /// set criteria fields without a null check. Assigning null through the setter just makes
        /// the next read create a fresh instance. Serialization reads through the getter, so a
        /// serialized request always includes a criteria object.
        /// </summary>
        [DataMember()]
        public DocSearchCriteria SearchCriteria
        {
            get
            {
                if (_searchCriteria == null)
                    _searchCriteria = new DocSearchCriteria();
                return _searchCriteria;
            }
            set { _searchCriteria = value; }
        }

        [DataMember()]
        public string EMail
        {
            get { return _eMail; }
            set { _eMail = value; }
        }

        [DataMember()]
        public string Ip
        {
            get { return _ip; }
            set { _ip = value; }
        }

        [DataMember()]
        public string ApplicationName
        {
            get { return _applicationName; }
            set { _applicationName = value; }
        }

        [DataMember()]
        public long? UserId
        {
            get { return _userId; }
            set { _userId = value; }
        }

        [DataMember()]
        public string Password
        {
            get { return _password; }
            set { _password = value; }
        }
    }
}
