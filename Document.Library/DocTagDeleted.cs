/*
 * Has the same three members as DocTag, but under its own contract name, so its records serialize
 * as DocTagDeleted and are not interchangeable with DocTag on the wire.
 */
using System;
using System.Runtime.Serialization;

namespace Document.Library
{
    [DataContract]
    public class DocTagDeleted
    {
        private Nullable<long> _customerId;
        private Nullable<long> _docVerId;
        private string _tag;
        [DataMember]
        public Nullable<long> CustomerId { get { return _customerId; } set { _customerId = value; } }
        [DataMember]
        public Nullable<long> DocVerId { get { return _docVerId; } set { _docVerId = value; } }
        [DataMember]
        public string Tag { get { return _tag; } set { _tag = value; } }
    }
}
