/*
 * Wraps a single DocPayment for serialization; Payment is a plain property without a default, so a
 * request built without it carries null.
 */
using System.Runtime.Serialization;

namespace Document.Library
{
    [DataContract]
    public class PaymentRequest : IDocRequest
    {
        #region Private-Level Members

        private DocPayment _payment;

        #endregion

        #region Public-Level Members

        [DataMember]
        public DocPayment Payment
        {
            get
            {
                return _payment;
            }

            set
            {
                _payment = value;
            }
        }

        #endregion

    }
}
