/*
 * Models the DOC_EXCEPTION_LOG table as eleven typed field objects. Text fields hold the
 * application, method, message, inner exception, stack trace and IP; id fields hold the customer,
 * user, document and document version; and one date field holds the creation date. The constructor
 * creates each object, names its column and sets the inherited _tableName, and it flags no field
 * as primary.
 */
using System.Data.SqlTypes;
using Util.DataLibrary;

namespace Util.TableLibrary
{
    /// <summary>
    /// This object keeps the DOC_EXCEPTION_LOG
    /// database records in an object model. It has no object dependencies.
    /// </summary>
    public partial class DOC_EXCEPTION_LOG : BaseTable
    {
        private StringField _applicationName;
        private DateField _createdDate;
        private LongField _customerId;
        private LongField _docId;
        private LongField _docVerId;
        /// <summary>
        /// ExMessage, InnerException and StackTrace are StringField, so each part of an exception
        /// is kept as text in its own column rather than as an exception object.
        /// </summary>
        private StringField _exMessage;
        private StringField _innerException;
        private StringField _ip;
        private StringField _methodName;
        private StringField _stackTrace;
        private LongField _userId;
        public StringField ApplicationName { get { return _applicationName; } set { _applicationName = value; } }
        public DateField CreatedDate { get { return _createdDate; } set { _createdDate = value; } }
        public LongField CustomerId { get { return _customerId; } set { _customerId = value; } }
        public LongField DocId { get { return _docId; } set { _docId = value; } }
        public LongField DocVerId { get { return _docVerId; } set { _docVerId = value; } }
        public StringField ExMessage { get { return _exMessage; } set { _exMessage = value; } }
        public StringField InnerException { get { return _innerException; } set { _innerException = value; } }
        public StringField Ip { get { return _ip; } set { _ip = value; } }
        public StringField MethodName { get { return _methodName; } set { _methodName = value; } }
        /// <summary>
        /// This StackTrace property belongs to the record and only returns its StringField; reading
        /// it does not capture any current call stack.
        /// </summary>
        public StringField StackTrace { get { return _stackTrace; } set { _stackTrace = value; } }
        public LongField UserId { get { return _userId; } set { _userId = value; } }

        /// <summary>
        /// The creation pass must run before the naming pass, since setting ColumnName on an object
        /// not yet created throws a NullReferenceException.
        /// </summary>
        public DOC_EXCEPTION_LOG()
        {
            _applicationName = new StringField();
            _createdDate = new DateField();
            _customerId = new LongField();
            _docId = new LongField();
            _docVerId = new LongField();
            _exMessage = new StringField();
            _innerException = new StringField();
            _ip = new StringField();
            _methodName = new StringField();
            _stackTrace = new StringField();
            _userId = new LongField();

            this._tableName = "DOC_EXCEPTION_LOG";
            _applicationName.ColumnName = "APPLICATION_NAME";
            _createdDate.ColumnName = "CREATED_DATE";
            _customerId.ColumnName = "CUSTOMER_ID";
            _docId.ColumnName = "DOC_ID";
            _docVerId.ColumnName = "DOC_VER_ID";
            _exMessage.ColumnName = "EX_MESSAGE";
            _innerException.ColumnName = "INNER_EXCEPTION";
            // IP keeps the short property name as its column, while ExMessage becomes EX_MESSAGE
            // by splitting at the capital M.
            _ip.ColumnName = "IP";
            _methodName.ColumnName = "METHOD_NAME";
            _stackTrace.ColumnName = "STACK_TRACE";
            _userId.ColumnName = "USER_ID";

        }
    }
}
