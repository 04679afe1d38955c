/*
 * Returns a plain list of strings under the name List; the reference is stored as given, so it may
 * be null, empty or contain duplicates.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Document.Library
{
    [DataContract]
    public class TagListResponse : IDocResponse
    {
        #region Private-Level Members

        private List<string> _list;

        #endregion


        #region Public-Level Members

        [DataMember]
        public List<string> List
        {
            get
            {
                return _list;
            }

            set
            {
                _list = value;
            }
        }



        #endregion

    }
}
