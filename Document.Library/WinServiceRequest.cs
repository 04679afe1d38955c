/*
 * Bundles one DocWinService with a DmlType string for serialization; both are plain properties, so
 * the request may lack either, and DmlType is not checked against the DmlType codes.
 */
using System.Runtime.Serialization;

namespace Document.Library
{
    [DataContract]
    public class WinServiceRequest : IDocRequest
    {
        #region Private-Level Members

        private DocWinService _winService;

        /// <summary>
        /// Null when no operation code is set.
        /// </summary>
        private string _dmlType;


        #endregion


        #region Public-Level Members

        [DataMember]
        public string DmlType
        {
            get
            {
                return _dmlType;
            }

            set
            {
                _dmlType = value;
            }
        }



        [DataMember]
        public DocWinService WinService
        {
            get
            {
                return _winService;
            }

            set
            {
                _winService = value;
            }
        }

        #endregion

    }
}
