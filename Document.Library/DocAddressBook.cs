/*
 * Represents one address-book entry as a data contract of twelve properties: nine strings and
 * three nullable identifiers. Each property only copies its value into or out of a private field,
 * so the object does no validation and allows any mix of nulls. A serializer reads and writes the
 * properties, not the fields, and the property names form the serialized member names.
 */
using System.Runtime.Serialization;

namespace Document.Library
{
    /// <summary>
    /// Only properties marked DataMember are part of the contract, so a property added without the
    /// attribute is left out of serialized output.
    /// </summary>
    [DataContract]
    public class DocAddressBook
    {
        private string _address;
        private string _companyName;
        private long? _customerId;
        private string _description;
        private long? _docAddressBookId;
        private string _eMail;
        private string _gsm;
        private string _homePhone;
        private string _name;
        private long? _userId;
        private string _web;
        private string _workPhone;
        [DataMember]
        public string Address
        {
            get
            {
                return _address;
            }
            set
            {
                _address = value;
            }
        }
        [DataMember]
        public string CompanyName
        {
            get
            {
                return _companyName;
            }
            set
            {
                _companyName = value;
            }
        }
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
        public string Description
        {
            get
            {
                return _description;
            }
            set
            {
                _description = value;
            }
        }
        /// <summary>
        /// Nullable, so an instance can be serialized before any identifier is set; the class never
        /// assigns one itself.
        /// </summary>
        [DataMember]
        public long? DocAddressBookId
        {
            get
            {
                return _docAddressBookId;
            }
            set
            {
                _docAddressBookId = value;
            }
        }
        /// <summary>
        /// This string and the other contact strings are kept exactly as set. Empty and null are
        /// stored as different values, and both serialize.
        /// </summary>
        [DataMember]
        public string EMail
        {
            get
            {
                return _eMail;
            }
            set
            {
                _eMail = value;
            }
        }
        /// <summary>
        /// No format or length rule applies, so any text the caller passes is accepted.
        /// </summary>
        [DataMember]
        public string Gsm
        {
            get
            {
                return _gsm;
            }
            set
            {
                _gsm = value;
            }
        }
        [DataMember]
        public string HomePhone
        {
            get
            {
                return _homePhone;
            }
            set
            {
                _homePhone = value;
            }
        }
        [DataMember]
        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
            }
        }
        [DataMember]
        public long? UserId
        {
            get
            {
                return _userId;
            }
            set
            {
                _userId = value;
            }
        }
        [DataMember]
        public string Web
        {
            get
            {
                return _web;
            }
            set
            {
                _web = value;
            }
        }
        [DataMember]
        public string WorkPhone
        {
            get
            {
                return _workPhone;
            }
            set
            {
                _workPhone = value;
            }
        }

    }
}
