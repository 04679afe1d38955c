/*
 * Describes the DOC_CATEGORY table as twenty column objects: seventeen long fields and three
 * string fields. The constructor builds them all, marks DOC_CATEGORY_ID as the only primary key,
 * sets the table name and names each column in upper case with underscores. The properties return
 * or swap the objects without any checks.
 */
using Util.DataLibrary;

namespace Util.TableLibrary
{
    public partial class DOC_CATEGORY : BaseTable
    {
        private LongField _customerId;
        /// <summary>
        /// The read, update and delete controls come in two groups of three, one set of department
        /// columns and one set of owner columns, all held as long fields.
        /// </summary>
        private LongField _deptDeleteControl;
        private LongField _deptReadControl;
        private LongField _deptUpdateControl;
        private StringField _description;
        private LongField _docCategoryId;
        private LongField _fileSave;
        private StringField _fileType;
        /// <summary>
        /// The five Is...Mandatory columns are long fields, not booleans, and nothing in this class
        /// limits them to particular values.
        /// </summary>
        private LongField _isAddressTagMandatory;
        private LongField _isDeptTagMandatory;
        private LongField _isDescMandatory;
        private LongField _isExpiryDateMandatory;
        private LongField _isTagMandatory;
        private StringField _mandatoryTagGroup;
        private LongField _maxFileSize;
        private LongField _ownerDeleteControl;
        private LongField _ownerReadControl;
        private LongField _ownerUpdateControl;
        /// <summary>
        /// ParentDocCategoryId is a plain long column; no key flag is set on it here.
        /// </summary>
        private LongField _parentDocCategoryId;
        private LongField _xorder;
        /// <summary>
        /// Each setter swaps the whole field object. A replacement must therefore carry its own
        /// ColumnName, and for DocCategoryId its own IsPrimary flag, or the constructor's settings
        /// are lost along with the old object.
        /// </summary>
        public LongField CustomerId
        {
            set { _customerId = value; }
            get { return _customerId; }
        }
        public LongField DeptDeleteControl
        {
            set { _deptDeleteControl = value; }
            get { return _deptDeleteControl; }
        }
        public LongField DeptReadControl
        {
            set { _deptReadControl = value; }
            get { return _deptReadControl; }
        }
        public LongField DeptUpdateControl
        {
            set { _deptUpdateControl = value; }
            get { return _deptUpdateControl; }
        }
        public StringField Description
        {
            set { _description = value; }
            get { return _description; }
        }
        /// <summary>
        /// This property wraps the key column flagged in the constructor.
        /// </summary>
        public LongField DocCategoryId
        {
            set { _docCategoryId = value; }
            get { return _docCategoryId; }
        }
        /// <summary>
        /// FileSave and FileType sit side by side but differ in kind: FileSave is a long field and
        /// FileType is a string field.
        /// </summary>
        public LongField FileSave
        {
            set { _fileSave = value; }
            get { return _fileSave; }
        }
        public StringField FileType
        {
            set { _fileType = value; }
            get { return _fileType; }
        }
        public LongField IsAddressTagMandatory
        {
            set { _isAddressTagMandatory = value; }
            get { return _isAddressTagMandatory; }
        }
        public LongField IsDeptTagMandatory
        {
            set { _isDeptTagMandatory = value; }
            get { return _isDeptTagMandatory; }
        }
        public LongField IsDescMandatory
        {
            set { _isDescMandatory = value; }
            get { return _isDescMandatory; }
        }
        public LongField IsExpiryDateMandatory
        {
            set { _isExpiryDateMandatory = value; }
            get { return _isExpiryDateMandatory; }
        }
        public LongField IsTagMandatory
        {
            set { _isTagMandatory = value; }
            get { return _isTagMandatory; }
        }
        public StringField MandatoryTagGroup
        {
            set { _mandatoryTagGroup = value; }
            get { return _mandatoryTagGroup; }
        }
        public LongField MaxFileSize
        {
            set { _maxFileSize = value; }
            get { return _maxFileSize; }
        }
        public LongField OwnerDeleteControl
        {
            set { _ownerDeleteControl = value; }
            get { return _ownerDeleteControl; }
        }
        public LongField OwnerReadControl
        {
            set { _ownerReadControl = value; }
            get { return _ownerReadControl; }
        }
        public LongField OwnerUpdateControl
        {
            set { _ownerUpdateControl = value; }
            get { return _ownerUpdateControl; }
        }
        public LongField ParentDocCategoryId
        {
            set { _parentDocCategoryId = value; }
            get { return _parentDocCategoryId; }
        }
        public LongField Xorder
        {
            set { _xorder = value; }
            get { return _xorder; }
        }
        /// <summary>
        /// Construction runs in three phases: create all twenty objects, flag the key and set the
        /// table name, then name the columns. The later phases dereference the objects, so each
        /// must follow the creation phase.
        /// </summary>
        public DOC_CATEGORY()
        {
            _customerId = new LongField();
            _deptDeleteControl = new LongField();
            _deptReadControl = new LongField();
            _deptUpdateControl = new LongField();
            _description = new StringField();
            _docCategoryId = new LongField();
            _fileSave = new LongField();
            _fileType = new StringField();
            _isAddressTagMandatory = new LongField();
            _isDeptTagMandatory = new LongField();
            _isDescMandatory = new LongField();
            _isExpiryDateMandatory = new LongField();
            _isTagMandatory = new LongField();
            _mandatoryTagGroup = new StringField();
            _maxFileSize = new LongField();
            _ownerDeleteControl = new LongField();
            _ownerReadControl = new LongField();
            _ownerUpdateControl = new LongField();
            _parentDocCategoryId = new LongField();
            _xorder = new LongField();
            _docCategoryId.IsPrimary = true;
            // _tableName is not declared in this class and comes from BaseTable.
            _tableName = "DOC_CATEGORY";
            _customerId.ColumnName = "CUSTOMER_ID";
            _deptDeleteControl.ColumnName = "DEPT_DELETE_CONTROL";
            _deptReadControl.ColumnName = "DEPT_READ_CONTROL";
            _deptUpdateControl.ColumnName = "DEPT_UPDATE_CONTROL";
            _description.ColumnName = "DESCRIPTION";
            _docCategoryId.ColumnName = "DOC_CATEGORY_ID";
            _fileSave.ColumnName = "FILE_SAVE";
            _fileType.ColumnName = "FILE_TYPE";
            // Long names map word by word: for example, _isExpiryDateMandatory becomes
            // IS_EXPIRY_DATE_MANDATORY.
            _isAddressTagMandatory.ColumnName = "IS_ADDRESS_TAG_MANDATORY";
            _isDeptTagMandatory.ColumnName = "IS_DEPT_TAG_MANDATORY";
            _isDescMandatory.ColumnName = "IS_DESC_MANDATORY";
            _isExpiryDateMandatory.ColumnName = "IS_EXPIRY_DATE_MANDATORY";
            _isTagMandatory.ColumnName = "IS_TAG_MANDATORY";
            _mandatoryTagGroup.ColumnName = "MANDATORY_TAG_GROUP";
            // MaxFileSize, like FileSave, is a long column with no range check in this class.
            _maxFileSize.ColumnName = "MAX_FILE_SIZE";
            _ownerDeleteControl.ColumnName = "OWNER_DELETE_CONTROL";
            _ownerReadControl.ColumnName = "OWNER_READ_CONTROL";
            _ownerUpdateControl.ColumnName = "OWNER_UPDATE_CONTROL";
            _parentDocCategoryId.ColumnName = "PARENT_DOC_CATEGORY_ID";
            _xorder.ColumnName = "XORDER";
        }
    }
}
