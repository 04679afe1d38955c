/*
 * Carries a set of configuration values as one data contract: ten nullable long settings and four
 * string settings. Each value sits in a private field behind a get/set property marked DataMember,
 * so data contract serialization moves the values through those properties by name. The class has
 * no logic. Nothing checks ranges, units or consistency, and no value depends on another.
 */
using System.Runtime.Serialization;

namespace Document.Library
{
    [DataContract]
    public class IssConfig
    {
        #region Private-Level Members

        /// <summary>
        /// Every numeric setting is long? rather than long. A value that was never set, or that is
        /// missing from incoming data, stays null and can be told apart from an explicit 0.
        /// </summary>
        private long? _pageRowCount;
        /// <summary>
        /// String settings start as null in the same way; an empty string is kept as given.
        /// </summary>
        private string _desktopVersion;
        private long? _maxFileUploadSize;
        private long? _thumbWidth;
        private long? _thumbHeight;
        private long? _mobileThumbWidth;
        private long? _mobileThumbHeight;
        private long? _maxMailSize;
        private long? _shareFileByLink;
        private long? _fileLinkDownloadLimit;
        private string _serverDesc;
        private long? _downloadDeletedDoc;
        private string _projectName;
        private string _projectWebAddress;

        #endregion


        #region Public-Level Members

        /// <summary>
        /// The properties only pass values through. A caller reading a numeric setting must handle
        /// null, since no default is substituted and negatives are stored as given.
        /// </summary>
        [DataMember]
        public long? PageRowCount
        {
            get { return _pageRowCount; }
            set { _pageRowCount = value; }
        }

        [DataMember]
        public string DesktopVersion
        {
            get { return _desktopVersion; }
            set { _desktopVersion = value; }
        }

        [DataMember]
        public long? MaxFileUploadSize
        {
            get { return _maxFileUploadSize; }
            set { _maxFileUploadSize = value; }
        }

        [DataMember]
        public long? ThumbWidth
        {
            get { return _thumbWidth; }
            set { _thumbWidth = value; }
        }

        [DataMember]
        public long? ThumbHeight
        {
            get { return _thumbHeight; }
            set { _thumbHeight = value; }
        }

        [DataMember]
        public long? MobileThumbWidth
        {
            get { return _mobileThumbWidth; }
            set { _mobileThumbWidth = value; }
        }

        [DataMember]
        public long? MobileThumbHeight
        {
            get { return _mobileThumbHeight; }
            set { _mobileThumbHeight = value; }
        }

        [DataMember]
        public long? MaxMailSize
        {
            get { return _maxMailSize; }
            set { _maxMailSize = value; }
        }

        [DataMember]
        public long? ShareFileByLink
        {
            get { return _shareFileByLink; }
            set { _shareFileByLink = value; }
        }

        [DataMember]
        public long? FileLinkDownloadLimit
        {
            get { return _fileLinkDownloadLimit; }
            set { _fileLinkDownloadLimit = value; }
        }

        [DataMember]
        public string ServerDesc
        {
            get { return _serverDesc; }
            set { _serverDesc = value; }
        }

        [DataMember]
        public long? DownloadDeletedDoc
        {
            get { return _downloadDeletedDoc; }
            set { _downloadDeletedDoc = value; }
        }

        [DataMember]
        public string ProjectName
        {
            get { return _projectName; }
            set { _projectName = value; }
        }

        [DataMember]
        public string ProjectWebAddress
        {
            get { return _projectWebAddress; }
            set { _projectWebAddress = value; }
        }

        #endregion

    }
}
