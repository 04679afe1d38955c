/*
 * Wraps a list of DocPayment records for serialization; the list reference is stored as given, so
 * it may be null, empty or later changed by its owner.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Document.Library
{
    [DataContract]
    public class PaymentResponse : IDocResponse
    {
        #region Private-Level Members

        private List<DocPayment> _paymentList;

        #endregion


        #region Public-Level Members

        [DataMember]
        public List<DocPayment> PaymentList
        {
            get
            {
                return _paymentList;
            }

            set
            {
                _paymentList = value;
            }
        }

        #endregion
    }
}
