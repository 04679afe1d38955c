using System;
using System.Runtime.Serialization;

namespace Document.Library
{
    /// <summary>
    /// Records one method call with its name, caller IP, duration, error code and message, a
    /// timestamp, and customer and user ids. All values are set field by field with no validation.
    /// </summary>
    [DataContract]
    public class DocMethodLog
    {
        private DateTime? _createdDate;
        private long? _customerId;
        /// <summary>
        /// Duration is a bare number with no unit recorded here, so readers and writers must agree
        /// on the unit.
        /// </summary>
        private long? _duration;
        /// <summary>
        /// ErrCode and ErrMessage are independent, and nothing requires both, either, or that a
        /// message accompany a code.
        /// </summary>
        private long? _errCode;
        private string _errMessage;
        private string _ip;
        private string _methodName;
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
        public long? Duration
        {
            get { return _duration; }
            set { _duration = value; }
        }
        [DataMember]
        public long? ErrCode
        {
            get { return _errCode; }
            set { _errCode = value; }
        }
        [DataMember]
        public string ErrMessage
        {
            get { return _errMessage; }
            set { _errMessage = value; }
        }
        [DataMember]
        public string Ip
        {
            get { return _ip; }
            set { _ip = value; }
        }
        [DataMember]
        public string MethodName
        {
            get { return _methodName; }
            set { _methodName = value; }
        }
        [DataMember]
        public long? UserId
        {
            get { return _userId; }
            set { _userId = value; }
        }
    }
}
