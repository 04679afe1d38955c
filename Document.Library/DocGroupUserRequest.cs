/*
 * Bundles a DocUserGroupUser link with a DmlType string for serialization; the request does not
 * check that GroupUser is set or that DmlType is one of the codes from the DmlType class.
 */
using System.Runtime.Serialization;

namespace Document.Library
{
    [DataContract]
    public class DocGroupUserRequest : IDocRequest
    {
        #region Private-Level Members

        private DocUserGroupUser _groupUser;
        /// <summary>
        /// Any string is accepted, including null.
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
        public DocUserGroupUser GroupUser
        {
            get
            {
                return _groupUser;
            }

            set
            {
                _groupUser = value;
            }
        }

        #endregion

    }
}
