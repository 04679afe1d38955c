/*
 * Bundles one DocUser with a DmlType string for serialization; neither is required, and DmlType is
 * not checked against the codes in the DmlType class.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace Document.Library
{
    [DataContract]
    public class DocUserRequest : IDocRequest
    {
        #region Private-Level Members

        private DocUser _user;

        /// <summary>
        /// Any string, including null, is stored as given.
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
        public DocUser User
        {
            get
            {
                return _user;
            }

            set
            {
                _user = value;
            }
        }

        #endregion

    }
}
