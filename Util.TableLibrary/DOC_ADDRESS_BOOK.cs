/*
 * Describes the DOC_ADDRESS_BOOK table as twelve column objects: three long-valued ids and nine
 * strings. The constructor creates each object, marks DOC_ADDRESS_BOOK_ID as the single primary
 * key, sets the table name and names every column. The properties then expose or replace those
 * objects.
 */
using Util.DataLibrary;

namespace Util.TableLibrary
{
    public partial class DOC_ADDRESS_BOOK : BaseTable
    {
        private StringField _address;
        private StringField _companyName;
        private LongField _customerId;
        private StringField _description;
        /// <summary>
        /// DocAddressBookId is the key column; CustomerId and UserId are plain long columns with no
        /// key flag.
        /// </summary>
        private LongField _docAddressBookId;
        private StringField _eMail;
        private StringField _gsm;
        private StringField _homePhone;
        private StringField _name;
        private LongField _userId;
        private StringField _web;
        private StringField _workPhone;
        public StringField Address
        {
            // Assigning a new StringField replaces the object wholesale, which drops the column
            // name given in the constructor unless the new object sets its own.
            set { _address = value; }
            get { return _address; }
        }
        public StringField CompanyName
        {
            set { _companyName = value; }
            get { return _companyName; }
        }
        public LongField CustomerId
        {
            set { _customerId = value; }
            get { return _customerId; }
        }
        public StringField Description
        {
            set { _description = value; }
            get { return _description; }
        }
        public LongField DocAddressBookId
        {
            set { _docAddressBookId = value; }
            get { return _docAddressBookId; }
        }
        /// <summary>
        /// EMail maps to E_MAIL by the same split at each capital that turns _homePhone into
        /// HOME_PHONE.
        /// </summary>
        public StringField EMail
        {
            set { _eMail = value; }
            get { return _eMail; }
        }
        public StringField Gsm
        {
            set { _gsm = value; }
            get { return _gsm; }
        }
        public StringField HomePhone
        {
            set { _homePhone = value; }
            get { return _homePhone; }
        }
        public StringField Name
        {
            set { _name = value; }
            get { return _name; }
        }
        public LongField UserId
        {
            set { _userId = value; }
            get { return _userId; }
        }
        public StringField Web
        {
            set { _web = value; }
            get { return _web; }
        }
        public StringField WorkPhone
        {
            set { _workPhone = value; }
            get { return _workPhone; }
        }
        /// <summary>
        /// All twelve objects are created first, because the IsPrimary and ColumnName lines that
        /// follow write into them.
        /// </summary>
        public DOC_ADDRESS_BOOK()
        {
            _address = new StringField();
            _companyName = new StringField();
            _customerId = new LongField();
            _description = new StringField();
            _docAddressBookId = new LongField();
            _eMail = new StringField();
            _gsm = new StringField();
            _homePhone = new StringField();
            _name = new StringField();
            _userId = new LongField();
            _web = new StringField();
            _workPhone = new StringField();
            // The key flag and the column name are set on the same object, so their order does not
            // matter, but both must come after that object is created.
            _docAddressBookId.IsPrimary = true;
            _tableName = "DOC_ADDRESS_BOOK";
            _address.ColumnName = "ADDRESS";
            _companyName.ColumnName = "COMPANY_NAME";
            _customerId.ColumnName = "CUSTOMER_ID";
            _description.ColumnName = "DESCRIPTION";
            _docAddressBookId.ColumnName = "DOC_ADDRESS_BOOK_ID";
            _eMail.ColumnName = "E_MAIL";
            _gsm.ColumnName = "GSM";
            _homePhone.ColumnName = "HOME_PHONE";
            _name.ColumnName = "NAME";
            _userId.ColumnName = "USER_ID";
            _web.ColumnName = "WEB";
            _workPhone.ColumnName = "WORK_PHONE";
        }
    }
}
