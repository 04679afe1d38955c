/*
 * Names a user group for a customer; GroupId has the same name and type as the GroupId in
 * DocUserGroupUser, DocUserGroupRole and DocUserGroupExtRole.
 */
using System;
using System.Runtime.Serialization;

namespace Document.Library
{
    [DataContract]
    public class DocUserGroup
    {
        private Nullable<long> _customerId;
        private Nullable<long> _groupId;
        private string _groupName;
        [DataMember]
        public Nullable<long> CustomerId { get { return _customerId; } set { _customerId = value; } }
        [DataMember]
        public Nullable<long> GroupId { get { return _groupId; } set { _groupId = value; } }
        [DataMember]
        public string GroupName { get { return _groupName; } set { _groupName = value; } }
    }
}
