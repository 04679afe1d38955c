/*
 * Wraps a list of DocMailLog entries for serialization; the setter stores the caller's reference,
 * so null and empty lists pass through and later edits are seen.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Document.Library
{
    [DataContract]
    public class DocMailLogResponse : IDocResponse
    {
        #region Private-Level Members

        private List<DocMailLog> _logList;

        #endregion


        #region Public-Level Members

        [DataMember]
        public List<DocMailLog> LogList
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
