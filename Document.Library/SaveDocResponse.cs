/*
 * Response to a save that adds the document id and version id to the inherited success and error
 * fields. Both are nullable, so they stay null unless the service fills them.
 */
using System;
using System.Runtime.Serialization;

namespace Document.Library
{
    [DataContract]
    public class SaveDocResponse : IDocResponse
    {
        private long? _docId;
        [DataMember()]
        public Nullable<long> DocId
        {
            get
            {
                return _docId;
            }
            set
            {
                _docId = value;
            }
        }

        private long? _docVerId;
        [DataMember()]
        public Nullable<long> DocVerId
        {
            get
            {
                return _docVerId;
            }
            set
            {
                _docVerId = value;
            }
        }
    }
}
