/*
 * Describes the DOC_MAIL_LOG table as a BaseTable subclass with six columns: body, subject and
 * e-mail strings, a creation date, and customer and user IDs.
 */
using Util.DataLibrary;

namespace Util.TableLibrary{
    public partial class DOC_MAIL_LOG : BaseTable{
        /// <summary>
        /// This class sets no length limit on BODY or SUBJECT.
        /// </summary>
        private StringField _body;
        private DateField _createdDate;
        private LongField _customerId;
        private StringField _eMail;
        private StringField _subject;
        private LongField _userId;

        public StringField Body{
            get{return _body;}
            set{_body=value;}
        }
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
        public StringField Subject{
            get{return _subject;}
            set{_subject=value;}
        }
        public LongField UserId{
            get{return _userId;}
            set{_userId=value;}
        }

        /// <summary>
        /// No field is flagged primary here, and the CREATED_DATE, CUSTOMER_ID, E_MAIL and USER_ID
        /// columns carry the same names and field types as in DOC_LOGIN_LOG, so the two classes
        /// expose matching properties for them.
        /// </summary>
        public DOC_MAIL_LOG():base(){
            _body =new StringField();
            _createdDate =new DateField();
            _customerId =new LongField();
            _eMail =new StringField();
            _subject =new StringField();
            _userId =new LongField();
            _tableName="DOC_MAIL_LOG";
            _body.ColumnName="BODY";
            _createdDate.ColumnName="CREATED_DATE";
            _customerId.ColumnName="CUSTOMER_ID";
            _eMail.ColumnName="E_MAIL";
            _subject.ColumnName="SUBJECT";
            _userId.ColumnName="USER_ID";
        }
    }
}
