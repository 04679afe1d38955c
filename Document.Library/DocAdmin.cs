/*
 * Carries a customer id, a static IP string and a user id as a serializable data contract, and
 * each property simply reads or writes its own backing field.
 */
using System.Runtime.Serialization;

namespace Document.Library
{
    [DataContract]
    public class DocAdmin
    {
        private long? _customerId;
        /// <summary>
        /// The IP is held as free text, and nothing here checks that it parses as an address.
        /// </summary>
        private string _staticIp;
        private long? _userId;

        [DataMember]
        public long? CustomerId
        {
            get { return _customerId; }
            set { _customerId = value; }
        }
        [DataMember]
        public string StaticIp
        {
            get { return _staticIp; }
            set { _staticIp = value; }
        }
        [DataMember]
        public long? UserId
        {
            get { return _userId; }
            set { _userId = value; }
        }
    }
}
