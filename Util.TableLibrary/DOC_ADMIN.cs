using System.Data.SqlTypes;
using Util.DataLibrary;

namespace Util.TableLibrary
{
    /// <summary>
    /// This object keeps the DOC_ADMIN
    /// database records in an object model. It has no object dependencies.
    /// </summary>
    public partial class DOC_ADMIN : BaseTable
    {
        /// <summary>
        /// Three columns only. The key is the user, not a dedicated id column.
        /// </summary>
        private LongField _customerId;
        private StringField _staticIp;
        private LongField _userId;
        /// <summary>
        /// Public type LongField property CustomerId
        /// </summary>
        public LongField CustomerId { get { return _customerId; } set { _customerId = value; } }
        /// <summary>
        /// Public type StringField property StaticIp
        /// </summary>
        public StringField StaticIp { get { return _staticIp; } set { _staticIp = value; } }
        /// <summary>
        /// Public type LongField property UserId
        /// </summary>
        public LongField UserId { get { return _userId; } set { _userId = value; } }

        public DOC_ADMIN()
        {
            _customerId = new LongField();
            _staticIp = new StringField();
            _userId = new LongField();

            // USER_ID is the field flagged primary, so a row is identified by user. CUSTOMER_ID is
            // ordinary data here.
            _userId.IsPrimary = true;

            // The table name is set after the fields exist, matching the order used by the other
            // table classes.
            this._tableName = "DOC_ADMIN";
            _customerId.ColumnName = "CUSTOMER_ID";
            _staticIp.ColumnName = "STATIC_IP";
            _userId.ColumnName = "USER_ID";

        }
    }
}
