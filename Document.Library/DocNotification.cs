/*
 * Describes a notification setting with its own id, a customer id, a notification type id, an
 * e-mail address and a Day value, all pass-through serializable members.
 */
using System.Runtime.Serialization;

namespace Document.Library
{
    [DataContract]
    public class DocNotification
    {
        private long? _customerId;
        /// <summary>
        /// Day is a nullable long with no range check, so zero, negative or null values pass
        /// through unchanged.
        /// </summary>
        private long? _day;
        private long? _docNotificationId;
        private string _eMail;
        /// <summary>
        /// NotificationTypeId is a bare number, and nothing here restricts it to known types.
        /// </summary>
        private long? _notificationTypeId;

        [DataMember]
        public long? CustomerId
        {
            get { return _customerId; }
            set { _customerId = value; }
        }
        [DataMember]
        public long? Day
        {
            get { return _day; }
            set { _day = value; }
        }
        [DataMember]
        public long? DocNotificationId
        {
            get { return _docNotificationId; }
            set { _docNotificationId = value; }
        }
        [DataMember]
        public string EMail
        {
            get { return _eMail; }
            set { _eMail = value; }
        }
        [DataMember]
        public long? NotificationTypeId
        {
            get { return _notificationTypeId; }
            set { _notificationTypeId = value; }
        }
    }
}
