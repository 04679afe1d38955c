/*
 * Links one user to one group for a customer by three nullable ids; the class holds no other data,
 * so each membership is a separate instance.
 */
using System;
using System.Runtime.Serialization;

namespace Document.Library
{
    [DataContract]
    public class DocUserGroupUser
    {
        private Nullable<long> _customerId;
        private Nullable<long> _groupId;
        private Nullable<long> _userId;
        [DataMember]
        public Nullable<long> CustomerId { get { return _customerId; } set { _customerId = value; } }
        [DataMember]
        public Nullable<long> GroupId { get { return _groupId; } set { _groupId = value; } }
        [DataMember]
        public Nullable<long> UserId { get { return _userId; } set { _userId = value; } }
    }
}
