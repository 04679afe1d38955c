/*
 * Describes one storage location by its Path, Capacity and Used amounts as a serializable data
 * contract, with no check that Used stays within Capacity.
 */
using System;
using System.Runtime.Serialization;

namespace Document.Library
{
    [DataContract]
    public class DocStorage
    {
        private Nullable<long> _canSaveDoc;
        private Nullable<long> _capacity;
        private string _path;
        private Nullable<long> _used;

        /// <summary>
        /// CanSaveDoc is a nullable long, not a bool, so any number or null can arrive; this class
        /// does not interpret it.
        /// </summary>
        [DataMember]
        public Nullable<long> CanSaveDoc { get { return _canSaveDoc; } set { _canSaveDoc = value; } }
        [DataMember]
        public Nullable<long> Capacity { get { return _capacity; } set { _capacity = value; } }
        [DataMember]
        public string Path { get { return _path; } set { _path = value; } }
        [DataMember]
        public Nullable<long> Used { get { return _used; } set { _used = value; } }
    }
}
