/*
 * Carries three nullable identifiers as a data contract, so a serializer such as
 * DataContractSerializer writes and reads them through the public properties. Each property stores
 * and returns its backing field with no checks, and null stays null on both sides.
 */
using System.Runtime.Serialization;

namespace Document.Library
{
    [DataContract]
    public class Doc
    {
        private long? _customerId;
        private long? _docId;
        private long? _docVerId;
        [DataMember]
        public long? CustomerId
        {
            get
            {
                return _customerId;
            }
            set
            {
                _customerId = value;
            }
        }
        [DataMember]
        public long? DocId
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
        [DataMember]
        public long? DocVerId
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
