/*
 * Extends DocCustomer with an e-mail, a GSM number, a name, a static IP, a password and a nullable
 * price, and wraps a list of these in a response. Every member is a DataMember, so all of them,
 * Password included, are written out whenever an instance is serialized. The response list is
 * stored by reference and may be null or empty.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Document.Library
{
    [DataContract]
    public class DocCustomerExtended : DocCustomer
    {
        #region Private-Level Members

        private string _eMail;
        private string _gsm;
        private string _name;
        private string _staticIp;
        private string _password;
        /// <summary>
        /// Nullable so an unset price stays null instead of defaulting to 0.
        /// </summary>
        private long? _price;

        #endregion


        #region Public-Level Members
        [DataMember]
        public long? Price
        {
            get
            {
                return _price;
            }

            set
            {
                _price = value;
            }
        }

        /// <summary>
        /// Plain get/set with no transformation, so the string is serialized exactly as assigned.
        /// </summary>
        [DataMember]
        public string Password
        {
            get
            {
                return _password;
            }

            set
            {
                _password = value;
            }
        }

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
        public string StaticIp
        {
            get
            {
                return _staticIp;
            }

            set
            {
                _staticIp = value;
            }
        }

        #endregion

    }

    [DataContract]
    public class DocCustomerResponse : IDocResponse
    {
        #region Private-Level Members

        /// <summary>
        /// Typed as the extended class so each listed customer carries the extra fields alongside
        /// its DocCustomer base.
        /// </summary>
        private List<DocCustomerExtended> _customerList;

        #endregion


        #region Public-Level Members
        [DataMember]
        public List<DocCustomerExtended> CustomerList
        {
            get
            {
                return _customerList;
            }

            set
            {
                _customerList = value;
            }
        }

        #endregion

    }
}
