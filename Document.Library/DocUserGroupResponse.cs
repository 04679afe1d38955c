/*
 * Wraps a list of DocUserGroup records for serialization; the list reference is stored unchanged,
 * so it may be null, empty or changed later by whoever set it.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Document.Library
{
    [DataContract]
    public class DocUserGroupResponse : IDocResponse
    {
        #region Private-Level Members

        private List<DocUserGroup> _userGroupList;
        #endregion


        #region Public-Level Members

        [DataMember]
        public List<DocUserGroup> UserGroupList
        {
            get
            {
                return _userGroupList;
            }

            set
            {
                _userGroupList = value;
            }
        }

        #endregion
    }
}
