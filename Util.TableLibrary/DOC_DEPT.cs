using System.Data.SqlTypes;
using Util.DataLibrary;

namespace Util.TableLibrary
{
    /// <summary>
    /// This object keeps the DOC_DEPT
    /// database records in an object model. It has no object dependencies.
    /// </summary>
    public partial class DOC_DEPT : BaseTable
    {
        /// <summary>
        /// Maps one DOC_DEPT row. DEPT_CODE and DEPT_NAME are text, while the ids are LongFields.
        /// </summary>
        private LongField _customerId;
        private StringField _deptCode;
        private LongField _deptId;
        private StringField _deptName;
        /// <summary>
        /// Public type LongField property CustomerId
        /// </summary>
        public LongField CustomerId { get { return _customerId; } set { _customerId = value; } }
        /// <summary>
        /// Public type StringField property DeptCode
        /// </summary>
        public StringField DeptCode { get { return _deptCode; } set { _deptCode = value; } }
        /// <summary>
        /// Public type LongField property DeptId
        /// </summary>
        public LongField DeptId { get { return _deptId; } set { _deptId = value; } }
        /// <summary>
        /// Public type StringField property DeptName
        /// </summary>
        public StringField DeptName { get { return _deptName; } set { _deptName = value; } }

        public DOC_DEPT()
        {
            _customerId = new LongField();
            _deptCode = new StringField();
            _deptId = new LongField();
            _deptName = new StringField();

            // DEPT_ID is the only primary field. DEPT_CODE is not flagged, so it is not what
            // identifies a row.
            _deptId.IsPrimary = true;

            // The table name must match the database name exactly, like each column name below.
            this._tableName = "DOC_DEPT";
            _customerId.ColumnName = "CUSTOMER_ID";
            _deptCode.ColumnName = "DEPT_CODE";
            _deptId.ColumnName = "DEPT_ID";
            _deptName.ColumnName = "DEPT_NAME";

        }
    }
}
