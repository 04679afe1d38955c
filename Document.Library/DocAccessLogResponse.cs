/*
 * Wraps a list of DocAccessLog entries for serialization; the setter stores the caller's list
 * reference unchanged, so it can be null, empty or later changed by the caller.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Document.Library
{
    [DataContract]
    public class DocAccessLogResponse : IDocResponse
    {
        #region Private-Level Members

        private List<DocAccessLog> _logList;

        #endregion


        #region Public-Level Members

        [DataMember]
        public List<DocAccessLog> LogList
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
