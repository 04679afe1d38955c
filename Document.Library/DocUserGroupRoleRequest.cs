/*
 * Carries a list of DocUserGroupRole entries, one DocUserGroupExtRole and a DmlType string in one
 * request. Each property is set on its own, so a request may carry the list, the extra role
 * object, both or neither, and nothing here checks DmlType against the DmlType codes.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Document.Library
{
    [DataContract]
    public class DocUserGroupRoleRequest : IDocRequest
    {
        #region Private-Level Members

        private List<DocUserGroupRole> _groupRoleList;
        private string _dmlType;
        /// <summary>
        /// A single object, not a list, unlike _groupRoleList.
        /// </summary>
        private DocUserGroupExtRole _groupExtRole;

        #endregion


        #region Public-Level Members


        [DataMember]
        public DocUserGroupExtRole GroupExtRole
        {
            get
            {
                return _groupExtRole;
            }

            set
            {
                _groupExtRole = value;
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
        public List<DocUserGroupRole> GroupRoleList
        {
            get
            {
                return _groupRoleList;
            }

            set
            {
                _groupRoleList = value;
            }
        }

        #endregion

    }
}
