/*
 * Records one logged exception, with its message, inner exception text, stack trace, method name,
 * application name and IP, together with customer, user, document and version ids and a timestamp.
 * All values are plain serializable data with no checks.
 */
using System;
using System.Runtime.Serialization;

namespace Document.Library
{
    [DataContract]
    public class DocExceptionLog
    {
        private string _applicationName;
        /// <summary>
        /// CreatedDate is not filled automatically, so it stays null unless the caller assigns it.
        /// </summary>
        private DateTime? _createdDate;
        private long? _customerId;
        private long? _docId;
        private long? _docVerId;
        private string _exMessage;
        /// <summary>
        /// InnerException and StackTrace are strings rather than exception objects, so the caller
        /// must turn them into text first, and any chain of nested inner exceptions must fit in
        /// this one string.
        /// </summary>
        private string _innerException;
        /// <summary>
        /// Ip is free text, and nothing here checks its format.
        /// </summary>
        private string _ip;
        private string _methodName;
        private string _stackTrace;
        private long? _userId;

        [DataMember]
        public string ApplicationName
        {
            get { return _applicationName; }
            set { _applicationName = value; }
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
        public long? DocId
        {
            get { return _docId; }
            set { _docId = value; }
        }
        [DataMember]
        public long? DocVerId
        {
            get { return _docVerId; }
            set { _docVerId = value; }
        }
        [DataMember]
        public string ExMessage
        {
            get { return _exMessage; }
            set { _exMessage = value; }
        }
        [DataMember]
        public string InnerException
        {
            get { return _innerException; }
            set { _innerException = value; }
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
        public string StackTrace
        {
            get { return _stackTrace; }
            set { _stackTrace = value; }
        }
        [DataMember]
        public long? UserId
        {
            get { return _userId; }
            set { _userId = value; }
        }
    }
}
