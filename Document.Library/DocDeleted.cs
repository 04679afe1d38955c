/*
 * Holds a deleted document version as one flat data contract. It records creation, modification
 * and deletion audit data, file facts such as name, path, type, sizes and compression, media
 * dimensions, encryption fields, version levels, and the category and customer ids. Every property
 * passes straight through to its field, so no relation between values is enforced. For example,
 * DeletedFilePath and FilePath are unrelated strings, and FileCompressedSize need not be smaller
 * than FileSize.
 */
using System;
using System.Runtime.Serialization;

namespace Document.Library
{
    [DataContract]
    public class DocDeleted
    {
        private string _applicationName;
        /// <summary>
        /// BpmId is text while the other ids here are nullable longs, so it cannot be compared with
        /// them numerically without conversion.
        /// </summary>
        private string _bpmId;
        /// <summary>
        /// The Created, Modified and Deleted groups each hold a date, a department id and a user
        /// id. These are set one by one, so a record may carry part of a group and not the rest.
        /// </summary>
        private DateTime? _createdDate;
        private long? _createdDeptId;
        private long? _createdUserId;
        private long? _customerId;
        private DateTime? _deletedDate;
        private long? _deletedDeptId;
        private string _deletedDescription;
        /// <summary>
        /// DeletedFilePath and FilePath are separate strings, and nothing here keeps them in step
        /// or checks that either points to an existing file.
        /// </summary>
        private string _deletedFilePath;
        private long? _deletedUserId;
        private string _description;
        private string _descriptionHtml;
        private long? _docCategoryId;
        /// <summary>
        /// DocId and DocVerId are independent nullable values, and this class does not check that
        /// the version belongs to the document.
        /// </summary>
        private long? _docId;
        private long? _docVerId;
        /// <summary>
        /// Encryption and EncryptionKey are DataMembers like the rest, so both are included
        /// whenever this object is serialized.
        /// </summary>
        private string _encryption;
        private string _encryptionKey;
        /// <summary>
        /// ExpiryDate is not compared with CreatedDate or DeletedDate, so any date or null is kept
        /// as given.
        /// </summary>
        private DateTime? _expiryDate;
        /// <summary>
        /// FileCompressedSize pairs with FileCompressionType and FileSize, but no unit is stated
        /// here and the values are not checked against each other.
        /// </summary>
        private long? _fileCompressedSize;
        private string _fileCompressionType;
        /// <summary>
        /// FileExtension and FileName are stored separately, and neither is derived from the other,
        /// so the name may or may not repeat the extension.
        /// </summary>
        private string _fileExtension;
        private string _fileName;
        private string _filePath;
        private long? _fileSize;
        private string _fileType;
        private long? _height;
        /// <summary>
        /// Length is a string, unlike Height and Width, so any arithmetic on it needs parsing
        /// first.
        /// </summary>
        private string _length;
        private DateTime? _modifiedDate;
        private long? _modifiedDeptId;
        private long? _modifiedUserId;
        /// <summary>
        /// VerLevel0 and VerLevel1 are two independent numbers, and nothing here ties them to
        /// DocVerId or orders them.
        /// </summary>
        private long? _verLevel0;
        private long? _verLevel1;
        private string _videoCodec;
        private long? _width;

        /// <summary>
        /// With no Order value, DataContractSerializer writes members alphabetically by name.
        /// Moving properties within this file does not change the wire order, but renaming one
        /// does.
        /// </summary>
        [DataMember]
        public string ApplicationName
        {
            get { return _applicationName; }
            set { _applicationName = value; }
        }
        [DataMember]
        public string BpmId
        {
            get { return _bpmId; }
            set { _bpmId = value; }
        }
        [DataMember]
        public DateTime? CreatedDate
        {
            get { return _createdDate; }
            set { _createdDate = value; }
        }
        [DataMember]
        public long? CreatedDeptId
        {
            get { return _createdDeptId; }
            set { _createdDeptId = value; }
        }
        [DataMember]
        public long? CreatedUserId
        {
            get { return _createdUserId; }
            set { _createdUserId = value; }
        }
        [DataMember]
        public long? CustomerId
        {
            get { return _customerId; }
            set { _customerId = value; }
        }
        [DataMember]
        public DateTime? DeletedDate
        {
            get { return _deletedDate; }
            set { _deletedDate = value; }
        }
        [DataMember]
        public long? DeletedDeptId
        {
            get { return _deletedDeptId; }
            set { _deletedDeptId = value; }
        }
        [DataMember]
        public string DeletedDescription
        {
            get { return _deletedDescription; }
            set { _deletedDescription = value; }
        }
        [DataMember]
        public string DeletedFilePath
        {
            get { return _deletedFilePath; }
            set { _deletedFilePath = value; }
        }
        [DataMember]
        public long? DeletedUserId
        {
            get { return _deletedUserId; }
            set { _deletedUserId = value; }
        }
        [DataMember]
        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }
        [DataMember]
        public string DescriptionHtml
        {
            get { return _descriptionHtml; }
            set { _descriptionHtml = value; }
        }
        [DataMember]
        public long? DocCategoryId
        {
            get { return _docCategoryId; }
            set { _docCategoryId = value; }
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
        public string Encryption
        {
            get { return _encryption; }
            set { _encryption = value; }
        }
        [DataMember]
        public string EncryptionKey
        {
            get { return _encryptionKey; }
            set { _encryptionKey = value; }
        }
        [DataMember]
        public DateTime? ExpiryDate
        {
            get { return _expiryDate; }
            set { _expiryDate = value; }
        }
        [DataMember]
        public long? FileCompressedSize
        {
            get { return _fileCompressedSize; }
            set { _fileCompressedSize = value; }
        }
        [DataMember]
        public string FileCompressionType
        {
            get { return _fileCompressionType; }
            set { _fileCompressionType = value; }
        }
        [DataMember]
        public string FileExtension
        {
            get { return _fileExtension; }
            set { _fileExtension = value; }
        }
        [DataMember]
        public string FileName
        {
            get { return _fileName; }
            set { _fileName = value; }
        }
        [DataMember]
        public string FilePath
        {
            get { return _filePath; }
            set { _filePath = value; }
        }
        [DataMember]
        public long? FileSize
        {
            get { return _fileSize; }
            set { _fileSize = value; }
        }
        [DataMember]
        public string FileType
        {
            get { return _fileType; }
            set { _fileType = value; }
        }
        [DataMember]
        public long? Height
        {
            get { return _height; }
            set { _height = value; }
        }
        [DataMember]
        public string Length
        {
            get { return _length; }
            set { _length = value; }
        }
        [DataMember]
        public DateTime? ModifiedDate
        {
            get { return _modifiedDate; }
            set { _modifiedDate = value; }
        }
        [DataMember]
        public long? ModifiedDeptId
        {
            get { return _modifiedDeptId; }
            set { _modifiedDeptId = value; }
        }
        [DataMember]
        public long? ModifiedUserId
        {
            get { return _modifiedUserId; }
            set { _modifiedUserId = value; }
        }
        [DataMember]
        public long? VerLevel0
        {
            get { return _verLevel0; }
            set { _verLevel0 = value; }
        }
        [DataMember]
        public long? VerLevel1
        {
            get { return _verLevel1; }
            set { _verLevel1 = value; }
        }
        [DataMember]
        public string VideoCodec
        {
            get { return _videoCodec; }
            set { _videoCodec = value; }
        }
        [DataMember]
        public long? Width
        {
            get { return _width; }
            set { _width = value; }
        }
    }
}
