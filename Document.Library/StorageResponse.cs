/*
 * Wraps a list of DocStorage records for serialization; the setter keeps the caller's list
 * reference, so null, empty or later-edited lists pass through unchanged.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Document.Library
{
    [DataContract]
    public class StorageResponse : IDocResponse
    {
        #region Private-Level Members

        private List<DocStorage> _storageList;

        #endregion


        #region Public-Level Members

        [DataMember]
        public List<DocStorage> StorageList
        {
            get
            {
                return _storageList;
            }

            set
            {
                _storageList = value;
            }
        }



        #endregion

    }
}
