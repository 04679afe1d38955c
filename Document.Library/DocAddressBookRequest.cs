/*
 * Bundles one DocAddressBook entry with a DmlType string for serialization; the AddressBook
 * property reads and writes the field _address, and no check ties DmlType to the codes in the
 * DmlType class.
 */
using System.Runtime.Serialization;

namespace Document.Library
{
    [DataContract]
    public class DocAddressBookRequest : IDocRequest
    {
        #region Private-Level Members

        private DocAddressBook _address;

        /// <summary>
        /// Free string; null or an unknown code is accepted here.
        /// </summary>
        private string _dmlType;


        #endregion


        #region Public-Level Members

        [DataMember]
        public string DmlType
        {
            get
            {
                return _dmlType;
            }

            set
            {
                _dmlType = value;
            }
        }



        [DataMember]
        public DocAddressBook AddressBook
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

        #endregion

    }
}
