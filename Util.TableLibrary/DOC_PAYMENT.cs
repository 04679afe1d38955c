/*
 * Describes the DOC_PAYMENT table as a BaseTable subclass keyed by the numeric PAYMENT_ID. Its
 * seventeen columns cover amount, contact and invoice data, tax fields, start and end dates, and
 * disk and user limits. As in the other table classes here, each column is a field object exposed
 * through a get/set property, and the constructor builds every field and then names its column.
 */
using Util.DataLibrary;

namespace Util.TableLibrary{
    public partial class DOC_PAYMENT : BaseTable{
        /// <summary>
        /// AMOUNT is a LongField, so it carries whole numbers only, and this class sets no scale or
        /// unit for it.
        /// </summary>
        private LongField _amount;
        private StringField _companyName;
        private LongField _customerId;
        /// <summary>
        /// DISK_LIMIT and USER_LIMIT reuse the column names found in DOC_SUBS_LOG, and DISK_LIMIT
        /// also appears in DOC_USER.
        /// </summary>
        private LongField _diskLimit;
        private StringField _eMail;
        /// <summary>
        /// No check in this class keeps START_DATE before END_DATE.
        /// </summary>
        private DateField _endDate;
        private StringField _gsm;
        private StringField _invoiceAddress;
        private StringField _ip;
        private StringField _name;
        /// <summary>
        /// PASSWORD is a plain StringField, and this class applies no transformation to the value
        /// set on it.
        /// </summary>
        private StringField _password;
        private LongField _paymentId;
        private DateField _startDate;
        /// <summary>
        /// TAX_NUMBER and TC_KN are LongFields, so leading zeros in a value are not kept once it is
        /// stored as a number, for example 0123 becomes 123.
        /// </summary>
        private LongField _taxNumber;
        private StringField _taxOffice;
        private LongField _tcKn;
        private LongField _userLimit;

        public LongField Amount{
            get{return _amount;}
            set{_amount=value;}
        }
        public StringField CompanyName{
            get{return _companyName;}
            set{_companyName=value;}
        }
        public LongField CustomerId{
            get{return _customerId;}
            set{_customerId=value;}
        }
        public LongField DiskLimit{
            get{return _diskLimit;}
            set{_diskLimit=value;}
        }
        public StringField EMail{
            get{return _eMail;}
            set{_eMail=value;}
        }
        public DateField EndDate{
            get{return _endDate;}
            set{_endDate=value;}
        }
        public StringField Gsm{
            get{return _gsm;}
            set{_gsm=value;}
        }
        public StringField InvoiceAddress{
            get{return _invoiceAddress;}
            set{_invoiceAddress=value;}
        }
        public StringField Ip{
            get{return _ip;}
            set{_ip=value;}
        }
        public StringField Name{
            get{return _name;}
            set{_name=value;}
        }
        public StringField Password{
            get{return _password;}
            set{_password=value;}
        }
        public LongField PaymentId{
            get{return _paymentId;}
            set{_paymentId=value;}
        }
        public DateField StartDate{
            get{return _startDate;}
            set{_startDate=value;}
        }
        public LongField TaxNumber{
            get{return _taxNumber;}
            set{_taxNumber=value;}
        }
        public StringField TaxOffice{
            get{return _taxOffice;}
            set{_taxOffice=value;}
        }
        public LongField TcKn{
            get{return _tcKn;}
            set{_tcKn=value;}
        }
        public LongField UserLimit{
            get{return _userLimit;}
            set{_userLimit=value;}
        }

        /// <summary>
        /// The fields must be created before the IsPrimary and ColumnName assignments below,
        /// because each assignment dereferences its field, so a new column's field belongs in this
        /// first block before it is named.
        /// </summary>
        public DOC_PAYMENT():base(){
            _amount =new LongField();
            _companyName =new StringField();
            _customerId =new LongField();
            _diskLimit =new LongField();
            _eMail =new StringField();
            _endDate =new DateField();
            _gsm =new StringField();
            _invoiceAddress =new StringField();
            _ip =new StringField();
            _name =new StringField();
            _password =new StringField();
            _paymentId =new LongField();
            _startDate =new DateField();
            _taxNumber =new LongField();
            _taxOffice =new StringField();
            _tcKn =new LongField();
            _userLimit =new LongField();
            // PAYMENT_ID is the only field flagged primary, so CUSTOMER_ID is an ordinary column
            // in this table.
            _paymentId.IsPrimary=true;
            _tableName="DOC_PAYMENT";
            _amount.ColumnName="AMOUNT";
            _companyName.ColumnName="COMPANY_NAME";
            _customerId.ColumnName="CUSTOMER_ID";
            _diskLimit.ColumnName="DISK_LIMIT";
            _eMail.ColumnName="E_MAIL";
            _endDate.ColumnName="END_DATE";
            _gsm.ColumnName="GSM";
            _invoiceAddress.ColumnName="INVOICE_ADDRESS";
            _ip.ColumnName="IP";
            _name.ColumnName="NAME";
            _password.ColumnName="PASSWORD";
            _paymentId.ColumnName="PAYMENT_ID";
            _startDate.ColumnName="START_DATE";
            _taxNumber.ColumnName="TAX_NUMBER";
            _taxOffice.ColumnName="TAX_OFFICE";
            _tcKn.ColumnName="TC_KN";
            _userLimit.ColumnName="USER_LIMIT";
        }
    }
}
