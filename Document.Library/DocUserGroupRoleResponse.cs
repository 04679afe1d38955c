/*
 * Returns a list of DocUserGroupRole entries together with one DocUserGroupExtRole, the same pair
 * that DocUserGroupRoleRequest sends but without a DmlType. Both members are independent plain
 * properties, so either can be null in a reply.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Document.Library
{
    [DataContract]
    public class DocUserGroupRoleResponse : IDocResponse
    {
        #region Private-Level Members

        private List<DocUserGroupRole> _groupRoleList;
        /// <summary>
        /// One object per reply, alongside the role list.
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
