/*
 * Wraps a list of DocWinService records for serialization; the setter stores the caller's list
 * reference, so null, empty and later-modified lists all pass through as given.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Document.Library
{
    [DataContract]
    public class WinServiceResponse : IDocResponse
    {
        #region Private-Level Members

        private List<DocWinService> _winServiceList;

        #endregion


        #region Public-Level Members

        [DataMember]
        public List<DocWinService> WinServiceList
        {
            get
            {
                return _winServiceList;
            }

            set
            {
                _winServiceList = value;
            }
        }



        #endregion

    }
}
