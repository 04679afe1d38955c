using System;
using System.Runtime.Serialization;

namespace Document.Library
{
    /// <summary>
    /// Holds a mail record made of recipient EMail, Subject, Body, a timestamp and customer and
    /// user ids, as a serializable contract with pass-through properties.
    /// </summary>
    [DataContract]
    public class DocMailLog
    {
        /// <summary>
        /// Body is a single string, and this class sets no length limit and no format such as plain
        /// text or HTML.
        /// </summary>
        private string _body;
        private DateTime? _createdDate;
        private long? _customerId;
        private string _eMail;
        private string _subject;
        /// <summary>
        /// UserId and CustomerId are optional, so a mail record need not belong to a known user.
        /// </summary>
        private long? _userId;

        [DataMember]
        public string Body
        {
            get { return _body; }
            set { _body = value; }
        }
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
        public string Subject
        {
            get { return _subject; }
            set { _subject = value; }
        }
        [DataMember]
        public long? UserId
        {
            get { return _userId; }
            set { _userId = value; }
        }
    }
}
