/*
 * Gives the DOC_CUSTOMER_DELETED table the same typed-field model as DOC_CUSTOMER. The constructor
 * creates twelve field objects, names each after its column and records the table name in the
 * inherited _tableName. Unlike DOC_CUSTOMER, no field is flagged IsPrimary. The column set also
 * differs: it adds DELETED_DATE, E_MAIL and NAME and leaves out ACTIVE, INVOICE_ADDRESS and the
 * tax and trade-register columns.
 */
using System.Data.SqlTypes;
using Util.DataLibrary;

namespace Util.TableLibrary
{
    /// <summary>
    /// This object keeps the DOC_CUSTOMER_DELETED
    /// database records in an object model. It has no object dependencies.
    /// </summary>
    public partial class DOC_CUSTOMER_DELETED : BaseTable
    {
        private StringField _companyName;
        private LongField _customerId;
        /// <summary>
        /// DeletedDate uses DateField, the same type as StartDate and EndDate, so all three dates
        /// go through one field type.
        /// </summary>
        private DateField _deletedDate;
        private LongField _diskLimit;
        private LongField _diskUsage;
        private StringField _eMail;
        private DateField _endDate;
        private StringField _name;
        private DateField _startDate;
        private LongField _userCount;
        private LongField _userId;
        private LongField _userLimit;
        /// <summary>
        /// A setter swaps the field object itself, so a replacement must already carry its own
        /// ColumnName, or the column name set below is lost for that property.
        /// </summary>
        public StringField CompanyName { get { return _companyName; } set { _companyName = value; } }
        public LongField CustomerId { get { return _customerId; } set { _customerId = value; } }
        public DateField DeletedDate { get { return _deletedDate; } set { _deletedDate = value; } }
        public LongField DiskLimit { get { return _diskLimit; } set { _diskLimit = value; } }
        public LongField DiskUsage { get { return _diskUsage; } set { _diskUsage = value; } }
        public StringField EMail { get { return _eMail; } set { _eMail = value; } }
        public DateField EndDate { get { return _endDate; } set { _endDate = value; } }
        public StringField Name { get { return _name; } set { _name = value; } }
        public DateField StartDate { get { return _startDate; } set { _startDate = value; } }
        public LongField UserCount { get { return _userCount; } set { _userCount = value; } }
        public LongField UserId { get { return _userId; } set { _userId = value; } }
        public LongField UserLimit { get { return _userLimit; } set { _userLimit = value; } }

        /// <summary>
        /// The constructor has two passes, creation and then naming, and they must stay in that
        /// order. No IsPrimary assignment sits between them, so no field here is marked as a key.
        /// </summary>
        public DOC_CUSTOMER_DELETED()
        {
            _companyName = new StringField();
            _customerId = new LongField();
            _deletedDate = new DateField();
            _diskLimit = new LongField();
            _diskUsage = new LongField();
            _eMail = new StringField();
            _endDate = new DateField();
            _name = new StringField();
            _startDate = new DateField();
            _userCount = new LongField();
            _userId = new LongField();
            _userLimit = new LongField();

            this._tableName = "DOC_CUSTOMER_DELETED";
            _companyName.ColumnName = "COMPANY_NAME";
            _customerId.ColumnName = "CUSTOMER_ID";
            _deletedDate.ColumnName = "DELETED_DATE";
            _diskLimit.ColumnName = "DISK_LIMIT";
            _diskUsage.ColumnName = "DISK_USAGE";
            // E_MAIL comes from splitting EMail at its capital M, the same rule that produces the
            // other column names.
            _eMail.ColumnName = "E_MAIL";
            _endDate.ColumnName = "END_DATE";
            _name.ColumnName = "NAME";
            _startDate.ColumnName = "START_DATE";
            _userCount.ColumnName = "USER_COUNT";
            _userId.ColumnName = "USER_ID";
            _userLimit.ColumnName = "USER_LIMIT";

        }
    }
}
