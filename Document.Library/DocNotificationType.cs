/*
 * Carries a notification type's Description and nullable NotificationTypeId as a data contract, so
 * both travel under their property names through DataContractSerializer.
 */
using System;
using System.Runtime.Serialization;

namespace Document.Library
{
    [DataContract]
    public class DocNotificationType
    {
        private string _description;
        private Nullable<long> _notificationTypeId;
        [DataMember]
        public string Description { get { return _description; } set { _description = value; } }
        [DataMember]
        public Nullable<long> NotificationTypeId { get { return _notificationTypeId; } set { _notificationTypeId = value; } }
    }
}
