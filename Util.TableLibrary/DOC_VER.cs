/*
 * Declares the DOC_VER table as thirty-two field objects of three kinds: LongField for ids, sizes,
 * dimensions and version levels, StringField for names, paths, text and the encryption columns,
 * and DateField for the created, modified and expiry dates. DOC_VER_ID is the only field flagged
 * primary, so DOC_ID and DOC_CATEGORY_ID are ordinary columns here. The constructor creates all
 * fields, flags the key, sets the inherited _tableName, then assigns each column name.
 */
using Util.DataLibrary;

namespace Util.TableLibrary
{
	public partial class DOC_VER : BaseTable
	{
		private StringField _applicationName;
		private StringField _bpmId;
		/// <summary>
		/// This table has exactly three DateField columns: CREATED_DATE, EXPIRY_DATE and
		/// MODIFIED_DATE. Every other field is LongField or StringField.
		/// </summary>
		private DateField _createdDate;
		/// <summary>
		/// The created and modified groups each hold a date, a department id and a user id, stored
		/// as separate columns.
		/// </summary>
		private LongField _createdDeptId;
		private LongField _createdUserId;
		private LongField _customerId;
		private StringField _description;
		/// <summary>
		/// DESCRIPTION_HTML is a separate column from DESCRIPTION; this class derives neither from
		/// the other.
		/// </summary>
		private StringField _descriptionHtml;
		private LongField _docCategoryId;
		private LongField _docId;
		private LongField _docVerId;
		/// <summary>
		/// Encryption and EncryptionKey are both StringField, so whatever they hold is handled as
		/// text by this class.
		/// </summary>
		private StringField _encryption;
		private StringField _encryptionKey;
		private DateField _expiryDate;
		/// <summary>
		/// Both sizes are LongField columns, FILE_SIZE and FILE_COMPRESSED_SIZE, kept beside
		/// FILE_COMPRESSION_TYPE, which is a string.
		/// </summary>
		private LongField _fileCompressedSize;
		private StringField _fileCompressionType;
		private StringField _fileExtension;
		private StringField _fileName;
		private StringField _filePath;
		private LongField _fileSize;
		private StringField _fileType;
		/// <summary>
		/// Height and Width are LongField, but _length is a StringField, so LENGTH is read and
		/// written as text rather than as a number.
		/// </summary>
		private LongField _height;
		private StringField _length;
		/// <summary>
		/// Two thumbnail paths are stored, THUMB_PATH and MOBILE_THUMB_PATH, both as StringField.
		/// </summary>
		private StringField _mobileThumbPath;
		private DateField _modifiedDate;
		private LongField _modifiedDeptId;
		private LongField _modifiedUserId;
		private StringField _thumbPath;
		/// <summary>
		/// Version levels live in two LongField columns whose names attach the digit with no
		/// underscore: VER_LEVEL0 and VER_LEVEL1.
		/// </summary>
		private LongField _verLevel0;
		private LongField _verLevel1;
		private StringField _videoCodec;
		private LongField _width;
		/// <summary>
		/// The getter hands back the live field object, so values are changed through it in place.
		/// The setter replaces the object outright, together with the ColumnName and IsPrimary that
		/// the constructor set on the old one.
		/// </summary>
		public StringField ApplicationName
		{
			get { return _applicationName; }
			set { _applicationName = value; }
		}
		public StringField BpmId
		{
			get { return _bpmId; }
			set { _bpmId = value; }
		}
		public DateField CreatedDate
		{
			get { return _createdDate; }
			set { _createdDate = value; }
		}
		public LongField CreatedDeptId
		{
			get { return _createdDeptId; }
			set { _createdDeptId = value; }
		}
		public LongField CreatedUserId
		{
			get { return _createdUserId; }
			set { _createdUserId = value; }
		}
		public LongField CustomerId
		{
			get { return _customerId; }
			set { _customerId = value; }
		}
		public StringField Description
		{
			get { return _description; }
			set { _description = value; }
		}
		public StringField DescriptionHtml
		{
			get { return _descriptionHtml; }
			set { _descriptionHtml = value; }
		}
		public LongField DocCategoryId
		{
			get { return _docCategoryId; }
			set { _docCategoryId = value; }
		}
		public LongField DocId
		{
			get { return _docId; }
			set { _docId = value; }
		}
		public LongField DocVerId
		{
			get { return _docVerId; }
			set { _docVerId = value; }
		}
		public StringField Encryption
		{
			get { return _encryption; }
			set { _encryption = value; }
		}
		public StringField EncryptionKey
		{
			get { return _encryptionKey; }
			set { _encryptionKey = value; }
		}
		public DateField ExpiryDate
		{
			get { return _expiryDate; }
			set { _expiryDate = value; }
		}
		public LongField FileCompressedSize
		{
			get { return _fileCompressedSize; }
			set { _fileCompressedSize = value; }
		}
		public StringField FileCompressionType
		{
			get { return _fileCompressionType; }
			set { _fileCompressionType = value; }
		}
		public StringField FileExtension
		{
			get { return _fileExtension; }
			set { _fileExtension = value; }
		}
		public StringField FileName
		{
			get { return _fileName; }
			set { _fileName = value; }
		}
		public StringField FilePath
		{
			get { return _filePath; }
			set { _filePath = value; }
		}
		public LongField FileSize
		{
			get { return _fileSize; }
			set { _fileSize = value; }
		}
		public StringField FileType
		{
			get { return _fileType; }
			set { _fileType = value; }
		}
		public LongField Height
		{
			get { return _height; }
			set { _height = value; }
		}
		public StringField Length
		{
			get { return _length; }
			set { _length = value; }
		}
		public StringField MobileThumbPath
		{
			get { return _mobileThumbPath; }
			set { _mobileThumbPath = value; }
		}
		public DateField ModifiedDate
		{
			get { return _modifiedDate; }
			set { _modifiedDate = value; }
		}
		public LongField ModifiedDeptId
		{
			get { return _modifiedDeptId; }
			set { _modifiedDeptId = value; }
		}
		public LongField ModifiedUserId
		{
			get { return _modifiedUserId; }
			set { _modifiedUserId = value; }
		}
		public StringField ThumbPath
		{
			get { return _thumbPath; }
			set { _thumbPath = value; }
		}
		public LongField VerLevel0
		{
			get { return _verLevel0; }
			set { _verLevel0 = value; }
		}
		public LongField VerLevel1
		{
			get { return _verLevel1; }
			set { _verLevel1 = value; }
		}
		public StringField VideoCodec
		{
			get { return _videoCodec; }
			set { _videoCodec = value; }
		}
		public LongField Width
		{
			get { return _width; }
			set { _width = value; }
		}
		/// <summary>
		/// The three blocks below must stay in order: creation first, then the key flag with the
		/// table name, then the column names. A ColumnName set on a field not yet created would
		/// throw a NullReferenceException.
		/// </summary>
		public DOC_VER()
		{
			_applicationName = new StringField();
			_bpmId = new StringField();
			_createdDate = new DateField();
			_createdDeptId = new LongField();
			_createdUserId = new LongField();
			_customerId = new LongField();
			_description = new StringField();
			_descriptionHtml = new StringField();
			_docCategoryId = new LongField();
			_docId = new LongField();
			_docVerId = new LongField();
			_encryption = new StringField();
			_encryptionKey = new StringField();
			_expiryDate = new DateField();
			_fileCompressedSize = new LongField();
			_fileCompressionType = new StringField();
			_fileExtension = new StringField();
			_fileName = new StringField();
			_filePath = new StringField();
			_fileSize = new LongField();
			_fileType = new StringField();
			_height = new LongField();
			_length = new StringField();
			_mobileThumbPath = new StringField();
			_modifiedDate = new DateField();
			_modifiedDeptId = new LongField();
			_modifiedUserId = new LongField();
			_thumbPath = new StringField();
			_verLevel0 = new LongField();
			_verLevel1 = new LongField();
			_videoCodec = new StringField();
			_width = new LongField();

			_docVerId.IsPrimary = true;
			_tableName = "DOC_VER";

			// Column names follow the property name in upper case with underscores between words;
			// for example, _fileCompressedSize becomes FILE_COMPRESSED_SIZE. The strings are the
			// only link, so renaming a property does not change its column.
			_applicationName.ColumnName = "APPLICATION_NAME";
			_bpmId.ColumnName = "BPM_ID";
			_createdDate.ColumnName = "CREATED_DATE";
			_createdDeptId.ColumnName = "CREATED_DEPT_ID";
			_createdUserId.ColumnName = "CREATED_USER_ID";
			_customerId.ColumnName = "CUSTOMER_ID";
			_description.ColumnName = "DESCRIPTION";
			_descriptionHtml.ColumnName = "DESCRIPTION_HTML";
			_docCategoryId.ColumnName = "DOC_CATEGORY_ID";
			_docId.ColumnName = "DOC_ID";
			_docVerId.ColumnName = "DOC_VER_ID";
			_encryption.ColumnName = "ENCRYPTION";
			_encryptionKey.ColumnName = "ENCRYPTION_KEY";
			_expiryDate.ColumnName = "EXPIRY_DATE";
			_fileCompressedSize.ColumnName = "FILE_COMPRESSED_SIZE";
			_fileCompressionType.ColumnName = "FILE_COMPRESSION_TYPE";
			_fileExtension.ColumnName = "FILE_EXTENSION";
			_fileName.ColumnName = "FILE_NAME";
			_filePath.ColumnName = "FILE_PATH";
			_fileSize.ColumnName = "FILE_SIZE";
			_fileType.ColumnName = "FILE_TYPE";
			_height.ColumnName = "HEIGHT";
			_length.ColumnName = "LENGTH";
			_mobileThumbPath.ColumnName = "MOBILE_THUMB_PATH";
			_modifiedDate.ColumnName = "MODIFIED_DATE";
			_modifiedDeptId.ColumnName = "MODIFIED_DEPT_ID";
			_modifiedUserId.ColumnName = "MODIFIED_USER_ID";
			_thumbPath.ColumnName = "THUMB_PATH";
			_verLevel0.ColumnName = "VER_LEVEL0";
			_verLevel1.ColumnName = "VER_LEVEL1";
			_videoCodec.ColumnName = "VIDEO_CODEC";
			_width.ColumnName = "WIDTH";
		}
	}
}
