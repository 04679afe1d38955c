/*
 * Sends a list of nullable document version ids for serialization; both the list and its entries
 * may be null, and duplicates are kept because nothing filters them.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Document.Library
{
    [DataContract]
    public class UpdateFilenameRequest : IDocRequest
    {
        #region Private-Level Members


        private List<long?> _docVerIdList;

        #endregion

        #region Public-Level Members


        [DataMember]
        public List<long?> DocVerIdList
        {
            get
            {
                return _docVerIdList;
            }

            set
            {
                _docVerIdList = value;
            }
        }
        #endregion

    }
}
