using System.Data.SqlTypes;
using Util.DataLibrary;

namespace Util.TableLibrary
{
    /// <summary>
    /// This object keeps the DOC_DEPT_EXT_ROLE
    /// database records in an object model. It has no object dependencies.
    /// </summary>
    public partial class DOC_DEPT_EXT_ROLE : BaseTable
    {
        /// <summary>
        /// Maps one DOC_DEPT_EXT_ROLE row. Every right is a LongField, not a bool, so values are
        /// compared as numbers.
        /// </summary>
        private LongField _addAddress;
        /// <summary>
        /// Rights come in add/update/delete sets for ADDRESS and for CATEGORY, plus
        /// VIEW_DOCCOUNTBYCAT.
        /// </summary>
        private LongField _addCategory;
        private LongField _customerId;
        private LongField _deleteAddress;
        private LongField _deleteCategory;
        private LongField _deptId;
        private LongField _updateAddress;
        private LongField _updateCategory;
        private LongField _viewDoccountbycat;
        /// <summary>
        /// Public type LongField property AddAddress
        /// </summary>
        public LongField AddAddress { get { return _addAddress; } set { _addAddress = value; } }
        /// <summary>
        /// Public type LongField property AddCategory
        /// </summary>
        public LongField AddCategory { get { return _addCategory; } set { _addCategory = value; } }
        /// <summary>
        /// Public type LongField property CustomerId
        /// </summary>
        public LongField CustomerId { get { return _customerId; } set { _customerId = value; } }
        /// <summary>
        /// Public type LongField property DeleteAddress
        /// </summary>
        public LongField DeleteAddress { get { return _deleteAddress; } set { _deleteAddress = value; } }
        /// <summary>
        /// Public type LongField property DeleteCategory
        /// </summary>
        public LongField DeleteCategory { get { return _deleteCategory; } set { _deleteCategory = value; } }
        /// <summary>
        /// Public type LongField property DeptId
        /// </summary>
        public LongField DeptId { get { return _deptId; } set { _deptId = value; } }
        /// <summary>
        /// Public type LongField property UpdateAddress
        /// </summary>
        public LongField UpdateAddress { get { return _updateAddress; } set { _updateAddress = value; } }
        /// <summary>
        /// Public type LongField property UpdateCategory
        /// </summary>
        public LongField UpdateCategory { get { return _updateCategory; } set { _updateCategory = value; } }
        /// <summary>
        /// Public type LongField property ViewDoccountbycat
        /// </summary>
        public LongField ViewDoccountbycat { get { return _viewDoccountbycat; } set { _viewDoccountbycat = value; } }

        /// <summary>
        /// Fields are created before any flag or column name is set, because each assignment
        /// dereferences its field.
        /// </summary>
        public DOC_DEPT_EXT_ROLE()
        {
            _addAddress = new LongField();
            _addCategory = new LongField();
            _customerId = new LongField();
            _deleteAddress = new LongField();
            _deleteCategory = new LongField();
            _deptId = new LongField();
            _updateAddress = new LongField();
            _updateCategory = new LongField();
            _viewDoccountbycat = new LongField();

            // DEPT_ID, not CUSTOMER_ID, is the primary field, so rows of rights are identified by
            // department. CUSTOMER_ID is ordinary data here.
            _deptId.IsPrimary = true;

            this._tableName = "DOC_DEPT_EXT_ROLE";
            _addAddress.ColumnName = "ADD_ADDRESS";
            _addCategory.ColumnName = "ADD_CATEGORY";
            _customerId.ColumnName = "CUSTOMER_ID";
            _deleteAddress.ColumnName = "DELETE_ADDRESS";
            _deleteCategory.ColumnName = "DELETE_CATEGORY";
            _deptId.ColumnName = "DEPT_ID";
            _updateAddress.ColumnName = "UPDATE_ADDRESS";
            _updateCategory.ColumnName = "UPDATE_CATEGORY";
            // VIEW_DOCCOUNTBYCAT is written without underscores between its words, unlike the
            // other columns. The property ViewDoccountbycat follows that spelling.
            _viewDoccountbycat.ColumnName = "VIEW_DOCCOUNTBYCAT";

        }
    }
}
