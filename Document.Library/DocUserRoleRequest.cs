/*
 * Carries a list of DocUserRole entries, one DocUserExtRole and a DmlType string in one request,
 * the per-user counterpart of DocUserGroupRoleRequest. The three properties are independent, so a
 * request may fill any subset of them, and DmlType is not checked against the DmlType codes.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Document.Library
{
    [DataContract]
    public class DocUserRoleRequest : IDocRequest
    {
        #region Private-Level Members

        private List<DocUserRole> _userRoleList;
        private string _dmlType;
        /// <summary>
        /// A single object, unlike the role list.
        /// </summary>
        private DocUserExtRole _userExtRole;

        #endregion


        #region Public-Level Members


        [DataMember]
        public DocUserExtRole UserExtRole
        {
            get
            {
                return _userExtRole;
            }

            set
            {
                _userExtRole = value;
            }
        }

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
        public List<DocUserRole> UserRoleList
        {
            get
            {
                return _userRoleList;
            }

            set
            {
                _userRoleList = value;
            }
        }

       

        #endregion

    }
}
