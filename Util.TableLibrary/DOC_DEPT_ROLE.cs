using System.Data.SqlTypes;
using Util.DataLibrary;

namespace Util.TableLibrary
{
    /// <summary>
    /// This object keeps the DOC_DEPT_ROLE
    /// database records in an object model. It has no object dependencies.
    /// </summary>
    public partial class DOC_DEPT_ROLE : BaseTable
    {
        /// <summary>
        /// Of these fields only DeptId and DocCategoryId are flagged as key columns in the
        /// constructor. CustomerId and the four X fields are ordinary columns.
        /// </summary>
        private LongField _customerId;
        private LongField _deptId;
        private LongField _docCategoryId;
        private LongField _xdelete;
        private LongField _xread;
        private LongField _xupdate;
        private LongField _xwrite;
        /// <summary>
        /// Public type LongField property CustomerId
        /// </summary>
        public LongField CustomerId { get { return _customerId; } set { _customerId = value; } }
        /// <summary>
        /// Public type LongField property DeptId
        /// </summary>
        public LongField DeptId { get { return _deptId; } set { _deptId = value; } }
        /// <summary>
        /// Public type LongField property DocCategoryId
        /// </summary>
        public LongField DocCategoryId { get { return _docCategoryId; } set { _docCategoryId = value; } }
        /// <summary>
        /// Public type LongField property Xdelete
        /// </summary>
        public LongField Xdelete { get { return _xdelete; } set { _xdelete = value; } }
        /// <summary>
        /// Public type LongField property Xread
        /// </summary>
        public LongField Xread { get { return _xread; } set { _xread = value; } }
        /// <summary>
        /// Public type LongField property Xupdate
        /// </summary>
        public LongField Xupdate { get { return _xupdate; } set { _xupdate = value; } }
        /// <summary>
        /// Public type LongField property Xwrite
        /// </summary>
        public LongField Xwrite { get { return _xwrite; } set { _xwrite = value; } }

        /// <summary>
        /// Every field object is created before any flag or column name is set on it. Setting
        /// IsPrimary or ColumnName on a field still holding null would throw
        /// NullReferenceException.
        /// </summary>
        public DOC_DEPT_ROLE()
        {
            _customerId = new LongField();
            _deptId = new LongField();
            _docCategoryId = new LongField();
            _xdelete = new LongField();
            _xread = new LongField();
            _xupdate = new LongField();
            _xwrite = new LongField();

            // The key is the pair DeptId and DocCategoryId. Two rows with the same department but
            // different categories are separate rows, and CustomerId plays no part in the key.
            _deptId.IsPrimary = true;
            _docCategoryId.IsPrimary = true;

            // The table and column names are literal strings and must match the database exactly.
            // Nothing here derives them from the property names.
            this._tableName = "DOC_DEPT_ROLE";
            _customerId.ColumnName = "CUSTOMER_ID";
            _deptId.ColumnName = "DEPT_ID";
            _docCategoryId.ColumnName = "DOC_CATEGORY_ID";
            _xdelete.ColumnName = "XDELETE";
            _xread.ColumnName = "XREAD";
            _xupdate.ColumnName = "XUPDATE";
            _xwrite.ColumnName = "XWRITE";

        }
    }
}
