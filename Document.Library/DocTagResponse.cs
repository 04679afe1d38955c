/*
 * Returns tags as a plain list of strings; nothing here removes duplicates, trims or sorts them,
 * and the list is stored by reference, possibly null.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Document.Library
{
    [DataContract]
    public class DocTagResponse : IDocResponse
    {
        #region Private-Level Members

        private List<string> _tagList;

        #endregion


        #region Public-Level Members

        [DataMember]
        public List<string> TagList
        {
            get
            {
                return _tagList;
            }

            set
            {
                _tagList = value;
            }
        }

        #endregion

    }
}
