/*
 * Describes the DOC_METHOD_LOG table as a BaseTable subclass with eight columns: method name,
 * duration, error code and message, IP, creation date, and customer and user IDs, with no field
 * flagged primary.
 */
using Util.DataLibrary;

namespace Util.TableLibrary{
    public partial class DOC_METHOD_LOG : BaseTable{
        private DateField _createdDate;
        private LongField _customerId;
        /// <summary>
        /// DURATION is a LongField, and this class fixes no unit for it, so code that writes rows
        /// and code that reads them must agree on one.
        /// </summary>
        private LongField _duration;
        /// <summary>
        /// ERR_CODE is numeric and ERR_MESSAGE is a separate string column, so a row can hold a
        /// code without text or text without a code.
        /// </summary>
        private LongField _errCode;
        private StringField _errMessage;
        private StringField _ip;
        private StringField _methodName;
        private LongField _userId;

        public DateField CreatedDate{
            get{return _createdDate;}
            set{_createdDate=value;}
        }
        public LongField CustomerId{
            get{return _customerId;}
            set{_customerId=value;}
        }
        public LongField Duration{
            get{return _duration;}
            set{_duration=value;}
        }
        public LongField ErrCode{
            get{return _errCode;}
            set{_errCode=value;}
        }
        public StringField ErrMessage{
            get{return _errMessage;}
            set{_errMessage=value;}
        }
        public StringField Ip{
            get{return _ip;}
            set{_ip=value;}
        }
        public StringField MethodName{
            get{return _methodName;}
            set{_methodName=value;}
        }
        public LongField UserId{
            get{return _userId;}
            set{_userId=value;}
        }

        /// <summary>
        /// To add a column, declare its field, create it in this first block and set its ColumnName
        /// below, or its property will return null.
        /// </summary>
        public DOC_METHOD_LOG():base(){
            _createdDate =new DateField();
            _customerId =new LongField();
            _duration =new LongField();
            _errCode =new LongField();
            _errMessage =new StringField();
            _ip =new StringField();
            _methodName =new StringField();
            _userId =new LongField();
            _tableName="DOC_METHOD_LOG";
            _createdDate.ColumnName="CREATED_DATE";
            _customerId.ColumnName="CUSTOMER_ID";
            _duration.ColumnName="DURATION";
            _errCode.ColumnName="ERR_CODE";
            _errMessage.ColumnName="ERR_MESSAGE";
            _ip.ColumnName="IP";
            _methodName.ColumnName="METHOD_NAME";
            _userId.ColumnName="USER_ID";
        }
    }
}
