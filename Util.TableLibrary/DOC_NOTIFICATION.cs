/*
 * Describes the DOC_NOTIFICATION table as a BaseTable subclass keyed by a numeric
 * DOC_NOTIFICATION_ID, plus customer ID, e-mail, DAY and NOTIFICATION_TYPE_ID columns.
 */
using Util.DataLibrary;

namespace Util.TableLibrary{
    public partial class DOC_NOTIFICATION : BaseTable{
        private LongField _customerId;
        /// <summary>
        /// DAY is stored as a LongField, not a DateField, so it holds a number rather than a
        /// calendar date.
        /// </summary>
        private LongField _day;
        private LongField _docNotificationId;
        private StringField _eMail;
        /// <summary>
        /// NOTIFICATION_TYPE_ID shares its column name and LongField type with the primary field of
        /// DOC_NOTIFICATION_TYPE.
        /// </summary>
        private LongField _notificationTypeId;

        public LongField CustomerId{
            get{return _customerId;}
            set{_customerId=value;}
        }
        public LongField Day{
            get{return _day;}
            set{_day=value;}
        }
        public LongField DocNotificationId{
            get{return _docNotificationId;}
            set{_docNotificationId=value;}
        }
        public StringField EMail{
            get{return _eMail;}
            set{_eMail=value;}
        }
        public LongField NotificationTypeId{
            get{return _notificationTypeId;}
            set{_notificationTypeId=value;}
        }

        public DOC_NOTIFICATION():base(){
            _customerId =new LongField();
            _day =new LongField();
            _docNotificationId =new LongField();
            _eMail =new StringField();
            _notificationTypeId =new LongField();
            // Only _docNotificationId is flagged IsPrimary, so the key is this single numeric
            // field.
            _docNotificationId.IsPrimary=true;
            _tableName="DOC_NOTIFICATION";
            _customerId.ColumnName="CUSTOMER_ID";
            _day.ColumnName="DAY";
            _docNotificationId.ColumnName="DOC_NOTIFICATION_ID";
            _eMail.ColumnName="E_MAIL";
            _notificationTypeId.ColumnName="NOTIFICATION_TYPE_ID";
        }
    }
}
