/*
 * Places one Tag string in a tag group by TagGroupId and customer id; no code here references
 * DocTagGroup, so matching the two on TagGroupId is left to callers.
 */
using System;
using System.Runtime.Serialization;

namespace Document.Library
{
    [DataContract]
    public class DocTagGroupItem
    {
        private Nullable<long> _customerId;
        private string _tag;
        private Nullable<long> _tagGroupId;
        [DataMember]
        public Nullable<long> CustomerId { get { return _customerId; } set { _customerId = value; } }
        [DataMember]
        public string Tag { get { return _tag; } set { _tag = value; } }
        [DataMember]
        public Nullable<long> TagGroupId { get { return _tagGroupId; } set { _tagGroupId = value; } }
    }
}
