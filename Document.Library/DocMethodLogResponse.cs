/*
 * Wraps a list of DocMethodLog entries for serialization; the list is kept by reference without
 * copying or checks, so it may be null, empty or hold duplicates.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Document.Library
{
    [DataContract]
    public class DocMethodLogResponse : IDocResponse
    {
        #region Private-Level Members

        private List<DocMethodLog> _logList;

        #endregion


        #region Public-Level Members

        [DataMember]
        public List<DocMethodLog> LogList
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
