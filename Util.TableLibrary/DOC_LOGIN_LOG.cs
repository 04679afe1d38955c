/*
 * Describes the DOC_LOGIN_LOG table as a BaseTable subclass with six columns: CREATED_DATE,
 * customer and user IDs, e-mail, IP, and a SUCCESS value held as a long.
 */
using Util.DataLibrary;

namespace Util.TableLibrary{
    public partial class DOC_LOGIN_LOG : BaseTable{
        private DateField _createdDate;
        private LongField _customerId;
        private StringField _eMail;
        private StringField _ip;
        /// <summary>
        /// SUCCESS is a LongField rather than a boolean type, so callers read and write it as a
        /// number.
        /// </summary>
        private LongField _success;
        private LongField _userId;

        public DateField CreatedDate{
            get{return _createdDate;}
            set{_createdDate=value;}
        }
        public LongField CustomerId{
            get{return _customerId;}
            set{_customerId=value;}
        }
        public StringField EMail{
            get{return _eMail;}
            set{_eMail=value;}
        }
        public StringField Ip{
            get{return _ip;}
            set{_ip=value;}
        }
        public LongField Success{
            get{return _success;}
            set{_success=value;}
        }
        public LongField UserId{
            get{return _userId;}
            set{_userId=value;}
        }

        /// <summary>
        /// No field is flagged IsPrimary in this constructor, unlike DOC_LINK or DOC_USER, but each
        /// field is still created before its ColumnName is set, because setting it on an unassigned
        /// field would throw.
        /// </summary>
        public DOC_LOGIN_LOG():base(){
            _createdDate =new DateField();
            _customerId =new LongField();
            _eMail =new StringField();
            _ip =new StringField();
            _success =new LongField();
            _userId =new LongField();
            _tableName="DOC_LOGIN_LOG";
            _createdDate.ColumnName="CREATED_DATE";
            _customerId.ColumnName="CUSTOMER_ID";
            _eMail.ColumnName="E_MAIL";
            _ip.ColumnName="IP";
            _success.ColumnName="SUCCESS";
            _userId.ColumnName="USER_ID";
        }
    }
}
