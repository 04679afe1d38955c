/*
 * Returns a list of DocUserRole entries, a list of DocUserGroupRole entries and one DocUserExtRole
 * in a single reply. Each is a plain independent property, so nothing here merges the two lists,
 * removes overlaps between them, or ensures any of the three is set.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Document.Library
{
    [DataContract]
    public class DocUserRoleResponse : IDocResponse
    {
        #region Private-Level Members

        private List<DocUserRole> _userRoleList;
        /// <summary>
        /// Uses DocUserGroupRole, the same element type that DocUserGroupRoleResponse uses for its
        /// list.
        /// </summary>
        private List<DocUserGroupRole> _userGroupRoleList;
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


        [DataMember]
        public List<DocUserGroupRole> UserGroupRoleList
        {
            get
            {
                return _userGroupRoleList;
            }

            set
            {
                _userGroupRoleList = value;
            }
        }

        #endregion

    }
}
