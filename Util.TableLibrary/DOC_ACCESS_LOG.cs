/*
 * Describes the DOC_ACCESS_LOG table as fifteen column objects of string, date and long type. The
 * constructor first creates every field object, then sets the table name and each column name, so
 * a fresh instance has all columns named. The properties return or swap those objects. Unlike DOC,
 * DOC_ADDRESS_BOOK and DOC_CATEGORY, no field here is flagged IsPrimary.
 */
using Util.DataLibrary;

namespace Util.TableLibrary
{
    public partial class DOC_ACCESS_LOG : BaseTable
    {
        /// <summary>
        /// Each private field holds one column object. The constructor fills all of them, so none
        /// is null unless a caller later assigns null through a property.
        /// </summary>
        private StringField _applicationName;
        private DateField _createdDate;
        private LongField _customerId;
        private LongField _deptId;
        private StringField _dmlType;
        private StringField _docCategoryDesc;
        private LongField _docCategoryId;
        private LongField _docId;
        private LongField _docVerId;
        private LongField _duration;
        private StringField _fileName;
        private LongField _fileSize;
        private StringField _ip;
        private LongField _userId;
        private StringField _userName;
        /// <summary>
        /// The setter replaces the whole column object. The name set in the constructor stays with
        /// the old object, so the new one must carry its own ColumnName.
        /// </summary>
        public StringField ApplicationName
        {
            set { _applicationName = value; }
            get { return _applicationName; }
        }
        /// <summary>
        /// CreatedDate is the only DateField in this table; every other column is a string or long
        /// field.
        /// </summary>
        public DateField CreatedDate
        {
            set { _createdDate = value; }
            get { return _createdDate; }
        }
        public LongField CustomerId
        {
            set { _customerId = value; }
            get { return _customerId; }
        }
        public LongField DeptId
        {
            set { _deptId = value; }
            get { return _deptId; }
        }
        public StringField DmlType
        {
            set { _dmlType = value; }
            get { return _dmlType; }
        }
        public StringField DocCategoryDesc
        {
            set { _docCategoryDesc = value; }
            get { return _docCategoryDesc; }
        }
        public LongField DocCategoryId
        {
            set { _docCategoryId = value; }
            get { return _docCategoryId; }
        }
        public LongField DocId
        {
            set { _docId = value; }
            get { return _docId; }
        }
        public LongField DocVerId
        {
            set { _docVerId = value; }
            get { return _docVerId; }
        }
        public LongField Duration
        {
            set { _duration = value; }
            get { return _duration; }
        }
        public StringField FileName
        {
            set { _fileName = value; }
            get { return _fileName; }
        }
        public LongField FileSize
        {
            set { _fileSize = value; }
            get { return _fileSize; }
        }
        public StringField Ip
        {
            set { _ip = value; }
            get { return _ip; }
        }
        public LongField UserId
        {
            set { _userId = value; }
            get { return _userId; }
        }
        public StringField UserName
        {
            set { _userName = value; }
            get { return _userName; }
        }
        /// <summary>
        /// All fifteen objects are created before any ColumnName assignment, because each
        /// assignment writes into the object just made. Moving a naming line above its creation
        /// would throw a NullReferenceException.
        /// </summary>
        public DOC_ACCESS_LOG()
        {
            _applicationName = new StringField();
            _createdDate = new DateField();
            _customerId = new LongField();
            _deptId = new LongField();
            _dmlType = new StringField();
            _docCategoryDesc = new StringField();
            _docCategoryId = new LongField();
            _docId = new LongField();
            _docVerId = new LongField();
            _duration = new LongField();
            _fileName = new StringField();
            _fileSize = new LongField();
            _ip = new StringField();
            _userId = new LongField();
            _userName = new StringField();
            // _tableName is not declared in this class, so it is a member inherited from
            // BaseTable.
            _tableName = "DOC_ACCESS_LOG";
            // Column names follow the field names in upper case with underscores: for example,
            // _docCategoryDesc becomes DOC_CATEGORY_DESC and _ip becomes IP.
            _applicationName.ColumnName = "APPLICATION_NAME";
            _createdDate.ColumnName = "CREATED_DATE";
            _customerId.ColumnName = "CUSTOMER_ID";
            _deptId.ColumnName = "DEPT_ID";
            _dmlType.ColumnName = "DML_TYPE";
            _docCategoryDesc.ColumnName = "DOC_CATEGORY_DESC";
            _docCategoryId.ColumnName = "DOC_CATEGORY_ID";
            _docId.ColumnName = "DOC_ID";
            _docVerId.ColumnName = "DOC_VER_ID";
            _duration.ColumnName = "DURATION";
            _fileName.ColumnName = "FILE_NAME";
            _fileSize.ColumnName = "FILE_SIZE";
            _ip.ColumnName = "IP";
            _userId.ColumnName = "USER_ID";
            _userName.ColumnName = "USER_NAME";
        }
    }
}
