/*
 * Wraps a single DocCustomerExtended for serialization, so a request carries the base customer
 * data plus the extra contact, price and password fields; no DmlType travels with it.
 */
using System.Runtime.Serialization;

namespace Document.Library
{
    [DataContract]
    public class DocCustomerRequest : IDocRequest
    {
        #region Private-Level Members

        private DocCustomerExtended _customer;

        #endregion


        #region Public-Level Members

        [DataMember]
        public DocCustomerExtended Customer
        {
            get
            {
                return _customer;
            }

            set
            {
                _customer = value;
            }
        }

        #endregion

    }
}
