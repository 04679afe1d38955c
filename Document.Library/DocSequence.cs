/*
 * Pairs a sequence Name with its Nextval as a data contract; Nextval is nullable, so a missing
 * value arrives as null rather than zero.
 */
using System;
using System.Runtime.Serialization;

namespace Document.Library
{
    [DataContract]
    public class DocSequence
    {
        private string _name;
        private Nullable<long> _nextval;
        [DataMember]
        public string Name { get { return _name; } set { _name = value; } }
        [DataMember]
        public Nullable<long> Nextval { get { return _nextval; } set { _nextval = value; } }
    }
}
