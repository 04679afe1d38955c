using System;
using System.Runtime.Serialization;

namespace Document.Library
{
    /// <summary>
    /// Records one login attempt, with the e-mail and IP given, a timestamp, a Success value and
    /// the customer and user ids. All fields are nullable or strings and pass through unchecked.
    /// </summary>
    [DataContract]
    public class DocLoginLog
    {
        private DateTime? _createdDate;
        private long? _customerId;
        private string _eMail;
        private string _ip;
        /// <summary>
        /// Success is a nullable long rather than a bool, and this class gives no meaning to
        /// particular values.
        /// </summary>
        private long? _success;
        /// <summary>
        /// UserId and CustomerId are nullable, so a record can be serialized with only EMail and Ip
        /// filled.
        /// </summary>
        private long? _userId;

        [DataMember]
        public DateTime? CreatedDate
        {
            get { return _createdDate; }
            set { _createdDate = value; }
        }
        [DataMember]
        public long? CustomerId
        {
            get { return _customerId; }
            set { _customerId = value; }
        }
        [DataMember]
        public string EMail
        {
            get { return _eMail; }
            set { _eMail = value; }
        }
        [DataMember]
        public string Ip
        {
            get { return _ip; }
            set { _ip = value; }
        }
        [DataMember]
        public long? Success
        {
            get { return _success; }
            set { _success = value; }
        }
        [DataMember]
        public long? UserId
        {
            get { return _userId; }
            set { _userId = value; }
        }
    }
}
