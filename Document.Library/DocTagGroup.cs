/*
 * Names a tag group for a customer; TagGroupId has the same member name and type as the TagGroupId
 * that DocTagGroupItem carries, and both ids are nullable.
 */
using System;
using System.Runtime.Serialization;

namespace Document.Library
{
    [DataContract]
    public class DocTagGroup
    {
        private Nullable<long> _customerId;
        private string _name;
        private Nullable<long> _tagGroupId;
        [DataMember]
        public Nullable<long> CustomerId { get { return _customerId; } set { _customerId = value; } }
        [DataMember]
        public string Name { get { return _name; } set { _name = value; } }
        [DataMember]
        public Nullable<long> TagGroupId { get { return _tagGroupId; } set { _tagGroupId = value; } }
    }
}
