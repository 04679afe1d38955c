/*
 * Wraps a list of DocLoginLog entries for serialization; the list reference is stored as given, so
 * it may be null or empty and is not copied.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Document.Library
{
    [DataContract]
    public class DocLoginLogResponse : IDocResponse
    {
        #region Private-Level Members

        private List<DocLoginLog> _logList;

        #endregion


        #region Public-Level Members
        [DataMember]
        public List<DocLoginLog> LogList
        {
            get
            {
                return _logList;
            }

            set
            {
                _logList = value;
            }
        }


        #endregion
    }
}
