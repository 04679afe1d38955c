/*
 * Wraps a list of DocExceptionLog entries for serialization; the setter keeps the caller's list
 * reference, so null, empty or later-modified lists pass through unchanged.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Document.Library
{
    [DataContract]
    public class DocExceptionLogResponse : IDocResponse
    {
        #region Private-Level Members

        private List<DocExceptionLog> _logList;

        #endregion


        #region Public-Level Members
        
        [DataMember]
        public List<DocExceptionLog> LogList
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
