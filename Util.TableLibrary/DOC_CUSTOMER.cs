/*
 * Maps the DOC_CUSTOMER table onto one typed field object per column. The constructor creates
 * fifteen LongField, StringField and DateField instances, gives each its column name, flags
 * CUSTOMER_ID as primary and stores the table name in the inherited _tableName. Callers then read
 * and write column values through the properties, which hand out these same field objects.
 */
using System.Data.SqlTypes;
using Util.DataLibrary;

namespace Util.TableLibrary
{
    /// <summary>
    /// This object keeps the DOC_CUSTOMER
    /// database records in an object model. It has no object dependencies.
    /// </summary>
    public partial class DOC_CUSTOMER : BaseTable
    {
        /// <summary>
        /// Each column is held in its own field object rather than a plain value, so the object
        /// carries the column name and key flag set in the constructor as well as the data.
        /// </summary>
        private LongField _active;
        private StringField _companyName;
        private LongField _customerId;
        private LongField _diskLimit;
        private LongField _diskUsage;
        private DateField _endDate;
        private StringField _invoiceAddress;
        private DateField _startDate;
        private LongField _taxNumber;
        private StringField _taxOffice;
        private LongField _tcKn;
        private LongField _tradeRegNum;
        private LongField _userCount;
        private LongField _userId;
        private LongField _userLimit;
        /// <summary>
        /// Setters replace the whole field object. A replacement keeps only the ColumnName and
        /// IsPrimary it already had; the values assigned in the constructor stay with the old
        /// object.
        /// </summary>
        public LongField Active { get { return _active; } set { _active = value; } }
        public StringField CompanyName { get { return _companyName; } set { _companyName = value; } }
        public LongField CustomerId { get { return _customerId; } set { _customerId = value; } }
        public LongField DiskLimit { get { return _diskLimit; } set { _diskLimit = value; } }
        public LongField DiskUsage { get { return _diskUsage; } set { _diskUsage = value; } }
        public DateField EndDate { get { return _endDate; } set { _endDate = value; } }
        public StringField InvoiceAddress { get { return _invoiceAddress; } set { _invoiceAddress = value; } }
        public DateField StartDate { get { return _startDate; } set { _startDate = value; } }
        public LongField TaxNumber { get { return _taxNumber; } set { _taxNumber = value; } }
        public StringField TaxOffice { get { return _taxOffice; } set { _taxOffice = value; } }
        public LongField TcKn { get { return _tcKn; } set { _tcKn = value; } }
        public LongField TradeRegNum { get { return _tradeRegNum; } set { _tradeRegNum = value; } }
        public LongField UserCount { get { return _userCount; } set { _userCount = value; } }
        public LongField UserId { get { return _userId; } set { _userId = value; } }
        public LongField UserLimit { get { return _userLimit; } set { _userLimit = value; } }

        /// <summary>
        /// Creation has to come first, because every later step sets a property on these objects
        /// and would throw a NullReferenceException on a field that is still null.
        /// </summary>
        public DOC_CUSTOMER()
        {
            _active = new LongField();
            _companyName = new StringField();
            _customerId = new LongField();
            _diskLimit = new LongField();
            _diskUsage = new LongField();
            _endDate = new DateField();
            _invoiceAddress = new StringField();
            _startDate = new DateField();
            _taxNumber = new LongField();
            _taxOffice = new StringField();
            _tcKn = new LongField();
            _tradeRegNum = new LongField();
            _userCount = new LongField();
            _userId = new LongField();
            _userLimit = new LongField();

            // CustomerId is the only field this constructor flags as primary; every other field
            // keeps the flag a new field object starts with.
            _customerId.IsPrimary = true;

            this._tableName = "DOC_CUSTOMER";
            // Each column name is the property name in upper case with underscores between words,
            // so TradeRegNum becomes TRADE_REG_NUM. If a database column is renamed, change its
            // string here and leave the property alone.
            _active.ColumnName = "ACTIVE";
            _companyName.ColumnName = "COMPANY_NAME";
            _customerId.ColumnName = "CUSTOMER_ID";
            _diskLimit.ColumnName = "DISK_LIMIT";
            _diskUsage.ColumnName = "DISK_USAGE";
            _endDate.ColumnName = "END_DATE";
            _invoiceAddress.ColumnName = "INVOICE_ADDRESS";
            _startDate.ColumnName = "START_DATE";
            _taxNumber.ColumnName = "TAX_NUMBER";
            _taxOffice.ColumnName = "TAX_OFFICE";
            _tcKn.ColumnName = "TC_KN";
            _tradeRegNum.ColumnName = "TRADE_REG_NUM";
            _userCount.ColumnName = "USER_COUNT";
            _userId.ColumnName = "USER_ID";
            _userLimit.ColumnName = "USER_LIMIT";

        }
    }
}
