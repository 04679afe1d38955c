/*
 * Returns a list of DocVer records for serialization; the list reference is stored unchanged, so
 * it may be null or empty, and its items use the base DocVer type.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Document.Library
{
    [DataContract]
    public class UpdateFilenameResponse : IDocResponse
    {
        #region Private-Level Members

        private List<DocVer> _docList;

        #endregion

        #region Public-Level Members



        [DataMember]
        public List<DocVer> DocList
        {
            get
            {
                return _docList;
            }

            set
            {
                _docList = value;
            }
        }
        #endregion

    }
}
