/*
 * Describes the DOC_NOTIFICATION_TYPE table as a BaseTable subclass holding a DESCRIPTION string
 * keyed by a numeric NOTIFICATION_TYPE_ID, the only field flagged primary.
 */
using Util.DataLibrary;

namespace Util.TableLibrary{
    public partial class DOC_NOTIFICATION_TYPE : BaseTable{
        private StringField _description;
        /// <summary>
        /// Its column name matches NOTIFICATION_TYPE_ID in DOC_NOTIFICATION, so renaming it here
        /// without also changing that class breaks the match between the two.
        /// </summary>
        private LongField _notificationTypeId;

        public StringField Description{
            get{return _description;}
            set{_description=value;}
        }
        public LongField NotificationTypeId{
            get{return _notificationTypeId;}
            set{_notificationTypeId=value;}
        }

        public DOC_NOTIFICATION_TYPE():base(){
            _description =new StringField();
            _notificationTypeId =new LongField();
            _notificationTypeId.IsPrimary=true;
            _tableName="DOC_NOTIFICATION_TYPE";
            _description.ColumnName="DESCRIPTION";
            _notificationTypeId.ColumnName="NOTIFICATION_TYPE_ID";
        }
    }
}
