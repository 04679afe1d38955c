/*
 * Wraps a list of DocSubsLog entries for serialization; the setter keeps the caller's list
 * reference, so null, empty or later-changed lists pass through as they are.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Document.Library
{
    [DataContract]
    public class DocSubsLogResponse : IDocResponse
    {
        #region Private-Level Members

        private List<DocSubsLog> _logList;

        #endregion


        #region Public-Level Members
        [DataMember]
        public List<DocSubsLog> LogList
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
