/*
 * Describes one stored version of a document as a data contract. It holds the document and version
 * ids, category and customer, who created and last modified it and when, the file location, name,
 * type and sizes, thumbnail paths, media dimensions and codec, encryption values, and plain and
 * HTML descriptions. The members are plain property wrappers over private fields, so nothing is
 * validated or derived here. Every member is nullable or a string, so a partly known version still
 * serializes, with nil elements for missing values.
 */
using System;
using System.Runtime.Serialization;

namespace Document.Library
{
    /// <summary>
    /// The contract name defaults to DocVer; with no Order set, its 32 members serialize in ordinal
    /// alphabetical order, ApplicationName first and Width last.
    /// </summary>
    [DataContract]
    public class DocVer
    {
        private string _applicationName;
        private string _bpmId;
        /// <summary>
        /// Creation and modification data form two parallel triples of date, department id and user
        /// id; nothing requires ModifiedDate to be later than CreatedDate.
        /// </summary>
        private Nullable<DateTime> _createdDate;
        private Nullable<long> _createdDeptId;
        private Nullable<long> _createdUserId;
        private Nullable<long> _customerId;
        private string _description;
        private string _descriptionHtml;
        private Nullable<long> _docCategoryId;
        /// <summary>
        /// DocId and DocVerId are separate ids, and DocVerId is the same member name and type that
        /// DocTag and DocTagDeleted carry.
        /// </summary>
        private Nullable<long> _docId;
        private Nullable<long> _docVerId;
        /// <summary>
        /// Encryption and EncryptionKey are plain strings that serialize like any other member;
        /// this class neither applies nor checks them.
        /// </summary>
        private string _encryption;
        private string _encryptionKey;
        private Nullable<DateTime> _expiryDate;
        /// <summary>
        /// FileCompressedSize and FileSize are independent nullable longs; no member computes a
        /// ratio between them or checks that the compressed size is smaller.
        /// </summary>
        private Nullable<long> _fileCompressedSize;
        private string _fileCompressionType;
        private string _fileExtension;
        private string _fileName;
        private string _filePath;
        private Nullable<long> _fileSize;
        private string _fileType;
        /// <summary>
        /// Height and Width are nullable longs while Length is a string, so Length can hold any
        /// text and must be parsed before any numeric comparison.
        /// </summary>
        private Nullable<long> _height;
        private string _length;
        /// <summary>
        /// ThumbPath and MobileThumbPath are separate strings, so either can be null while the
        /// other is set.
        /// </summary>
        private string _mobileThumbPath;
        private Nullable<DateTime> _modifiedDate;
        private Nullable<long> _modifiedDeptId;
        private Nullable<long> _modifiedUserId;
        private string _thumbPath;
        /// <summary>
        /// VerLevel0 and VerLevel1 are two independent nullable numbers; nothing here combines them
        /// into one version label or keeps them in step.
        /// </summary>
        private Nullable<long> _verLevel0;
        private Nullable<long> _verLevel1;
        private string _videoCodec;
        private Nullable<long> _width;

        [DataMember]
        public string ApplicationName { get { return _applicationName; } set { _applicationName = value; } }
        [DataMember]
        public string BpmId { get { return _bpmId; } set { _bpmId = value; } }
        [DataMember]
        public Nullable<DateTime> CreatedDate { get { return _createdDate; } set { _createdDate = value; } }
        [DataMember]
        public Nullable<long> CreatedDeptId { get { return _createdDeptId; } set { _createdDeptId = value; } }
        [DataMember]
        public Nullable<long> CreatedUserId { get { return _createdUserId; } set { _createdUserId = value; } }
        [DataMember]
        public Nullable<long> CustomerId { get { return _customerId; } set { _customerId = value; } }
        [DataMember]
        public string Description { get { return _description; } set { _description = value; } }
        [DataMember]
        public string DescriptionHtml { get { return _descriptionHtml; } set { _descriptionHtml = value; } }
        [DataMember]
        public Nullable<long> DocCategoryId { get { return _docCategoryId; } set { _docCategoryId = value; } }
        [DataMember]
        public Nullable<long> DocId { get { return _docId; } set { _docId = value; } }
        [DataMember]
        public Nullable<long> DocVerId { get { return _docVerId; } set { _docVerId = value; } }
        [DataMember]
        public string Encryption { get { return _encryption; } set { _encryption = value; } }
        [DataMember]
        public string EncryptionKey { get { return _encryptionKey; } set { _encryptionKey = value; } }
        [DataMember]
        public Nullable<DateTime> ExpiryDate { get { return _expiryDate; } set { _expiryDate = value; } }
        [DataMember]
        public Nullable<long> FileCompressedSize { get { return _fileCompressedSize; } set { _fileCompressedSize = value; } }
        [DataMember]
        public string FileCompressionType { get { return _fileCompressionType; } set { _fileCompressionType = value; } }
        [DataMember]
        public string FileExtension { get { return _fileExtension; } set { _fileExtension = value; } }
        [DataMember]
        public string FileName { get { return _fileName; } set { _fileName = value; } }
        /// <summary>
        /// FilePath is kept apart from FileName and FileExtension, and nothing here checks that the
        /// path ends with that name or extension.
        /// </summary>
        [DataMember]
        public string FilePath { get { return _filePath; } set { _filePath = value; } }
        [DataMember]
        public Nullable<long> FileSize { get { return _fileSize; } set { _fileSize = value; } }
        [DataMember]
        public string FileType { get { return _fileType; } set { _fileType = value; } }
        [DataMember]
        public Nullable<long> Height { get { return _height; } set { _height = value; } }
        [DataMember]
        public string Length { get { return _length; } set { _length = value; } }
        [DataMember]
        public string MobileThumbPath { get { return _mobileThumbPath; } set { _mobileThumbPath = value; } }
        [DataMember]
        public Nullable<DateTime> ModifiedDate { get { return _modifiedDate; } set { _modifiedDate = value; } }
        [DataMember]
        public Nullable<long> ModifiedDeptId { get { return _modifiedDeptId; } set { _modifiedDeptId = value; } }
        [DataMember]
        public Nullable<long> ModifiedUserId { get { return _modifiedUserId; } set { _modifiedUserId = value; } }
        [DataMember]
        public string ThumbPath { get { return _thumbPath; } set { _thumbPath = value; } }
        [DataMember]
        public Nullable<long> VerLevel0 { get { return _verLevel0; } set { _verLevel0 = value; } }
        [DataMember]
        public Nullable<long> VerLevel1 { get { return _verLevel1; } set { _verLevel1 = value; } }
        [DataMember]
        public string VideoCodec { get { return _videoCodec; } set { _videoCodec = value; } }
        [DataMember]
        public Nullable<long> Width { get { return _width; } set { _width = value; } }
    }
}
