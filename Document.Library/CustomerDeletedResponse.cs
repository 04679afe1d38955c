/*
 * Wraps a list of DocCustomerDeleted entries for serialization; the setter stores the caller's
 * list reference without copying it, so the list may be null, empty or later changed.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Document.Library
{
    [DataContract]
    public class CustomerDeletedResponse : IDocResponse
    {
        #region Private-Level Members

        private List<DocCustomerDeleted> _customerDeletedList;

        #endregion


        #region Public-Level Members

        [DataMember]
        public List<DocCustomerDeleted> CustomerDeletedList
        {
            get
            {
                return _customerDeletedList;
            }

            set
            {
                _customerDeletedList = value;
            }
        }



        #endregion

    }
}
