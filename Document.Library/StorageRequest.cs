/*
 * Bundles one DocStorage with a DmlType string for serialization; the request enforces neither
 * field, and DmlType accepts any string rather than only the codes from the DmlType class.
 */
using System.Runtime.Serialization;

namespace Document.Library
{
    [DataContract]
    public class StorageRequest : IDocRequest
    {
        #region Private-Level Members

        private DocStorage _storage;

        /// <summary>
        /// Null when no operation is set.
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
        public DocStorage Storage
        {
            get
            {
                return _storage;
            }

            set
            {
                _storage = value;
            }
        }

        #endregion

    }
}
