/*
 * Wraps a list of DocAddressBook entries for serialization; the list is stored by reference as
 * given, so null, empty and duplicate entries all pass through untouched.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Document.Library
{
    [DataContract]
    public class DocAddressBookResponse : IDocResponse
    {
        #region Private-Level Members

        private List<DocAddressBook> _addressList;

        #endregion


        #region Public-Level Members

        [DataMember]
        public List<DocAddressBook> AddressList
        {
            get
            {
                return _addressList;
            }

            set
            {
                _addressList = value;
            }
        }

        #endregion

    }
}
