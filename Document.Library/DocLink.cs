using System;
using System.Runtime.Serialization;

namespace Document.Library
{
    /// <summary>
    /// Describes a link to a document version, with a string Id, start and end dates, a download
    /// count and a customer id, as a plain serializable contract.
    /// </summary>
    [DataContract]
    public class DocLink
    {
        private long? _customerId;
        private long? _docVerId;
        /// <summary>
        /// DownloadCount is only stored here, and nothing in this class increments it or compares
        /// it with a limit.
        /// </summary>
        private long? _downloadCount;
        private DateTime? _endDate;
        /// <summary>
        /// Id is a string, unlike the nullable long ids elsewhere in these classes.
        /// </summary>
        private string _id;
        private DateTime? _startDate;

        [DataMember]
        public long? CustomerId
        {
            get { return _customerId; }
            set { _customerId = value; }
        }
        [DataMember]
        public long? DocVerId
        {
            get { return _docVerId; }
            set { _docVerId = value; }
        }
        [DataMember]
        public long? DownloadCount
        {
            get { return _downloadCount; }
            set { _downloadCount = value; }
        }
        [DataMember]
        public DateTime? EndDate
        {
            get { return _endDate; }
            set { _endDate = value; }
        }
        [DataMember]
        public string Id
        {
            get { return _id; }
            set { _id = value; }
        }
        [DataMember]
        public DateTime? StartDate
        {
            get { return _startDate; }
            set { _startDate = value; }
        }
    }
}
