/*
 * Carries one user account as a data contract: customer, department and user ids, contact fields,
 * Android and iOS token strings, session, language and static IP values, and disk limit and usage.
 * Every member except IkiAdimliDogrulama is nullable or a reference type, so a missing element
 * deserializes to null, while IkiAdimliDogrulama falls back to 0 instead. The properties only pass
 * values to and from their backing fields.
 */
using System;
using System.Runtime.Serialization;

namespace Document.Library
{
    [DataContract]
    public class DocUser
    {
        /// <summary>
        /// Active is a nullable long rather than a bool; this class gives no meaning to its values.
        /// </summary>
        private Nullable<long> _active;
        private string _androidToken;
        private Nullable<long> _customerId;
        private Nullable<long> _deptId;
        private Nullable<long> _diskLimit;
        private Nullable<long> _diskUsage;
        private string _domainUserName;
        private string _eMail;
        private string _gsm;
        private string _iosToken;
        private string _langCode;
        private string _name;
        private string _password;
        private string _sessionId;
        private string _staticIp;
        private Nullable<long> _userId;
        /// <summary>
        /// Unlike the other numeric fields, this one is a plain long, so it can never be null and
        /// stays 0 when the serializer leaves it unset.
        /// </summary>
        private long _ikiAdimliDogrulama;
        /// <summary>
        /// It is declared first in the source, but serialization is alphabetical by ordinal order,
        /// so it is written between Gsm and IosToken.
        /// </summary>
        [DataMember]
        public long IkiAdimliDogrulama { get { return _ikiAdimliDogrulama; } set { _ikiAdimliDogrulama = value; } }
        [DataMember]
        public Nullable<long> Active { get { return _active; } set { _active = value; } }
        [DataMember]
        public string AndroidToken { get { return _androidToken; } set { _androidToken = value; } }
        [DataMember]
        public Nullable<long> CustomerId { get { return _customerId; } set { _customerId = value; } }
        [DataMember]
        public Nullable<long> DeptId { get { return _deptId; } set { _deptId = value; } }
        [DataMember]
        public Nullable<long> DiskLimit { get { return _diskLimit; } set { _diskLimit = value; } }
        /// <summary>
        /// DiskUsage and DiskLimit are independent; nothing here keeps usage at or below the limit.
        /// </summary>
        [DataMember]
        public Nullable<long> DiskUsage { get { return _diskUsage; } set { _diskUsage = value; } }
        [DataMember]
        public string DomainUserName { get { return _domainUserName; } set { _domainUserName = value; } }
        [DataMember]
        public string EMail { get { return _eMail; } set { _eMail = value; } }
        [DataMember]
        public string Gsm { get { return _gsm; } set { _gsm = value; } }
        [DataMember]
        public string IosToken { get { return _iosToken; } set { _iosToken = value; } }
        [DataMember]
        public string LangCode { get { return _langCode; } set { _langCode = value; } }
        [DataMember]
        public string Name { get { return _name; } set { _name = value; } }
        [DataMember]
        public string Password { get { return _password; } set { _password = value; } }
        [DataMember]
        public string SessionId { get { return _sessionId; } set { _sessionId = value; } }
        [DataMember]
        public string StaticIp { get { return _staticIp; } set { _staticIp = value; } }
        [DataMember]
        public Nullable<long> UserId { get { return _userId; } set { _userId = value; } }
    }
}
