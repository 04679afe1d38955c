/*
 * Extends DocUserGroupUser with a name and returns a list of these alongside a single group name.
 * GroupName and UserList are set independently, so nothing ensures each listed entry belongs to
 * the named group, and either may be null.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Document.Library
{
    [DataContract]
    public class DocGroupUser : DocUserGroupUser
    {
        #region Private-Level Members
        /// <summary>
        /// Extra field not present on DocUserGroupUser; serialized together with the inherited
        /// members.
        /// </summary>
        private string _name;
        #endregion

        #region Public-Level Members
        [DataMember]
        public string Name
        {
            get
            {
                return _name;
            }

            set
            {
                _name = value;
            }
        }
        #endregion
    }

    [DataContract]
    public class DocGroupUserResponse : IDocResponse
    {
        #region Private-Level Members

        /// <summary>
        /// Typed as DocGroupUser so each entry carries the added Name.
        /// </summary>
        private List<DocGroupUser> _userList;

        private string _groupName;
        #endregion


        #region Public-Level Members
        [DataMember]
        public string GroupName
        {
            get
            {
                return _groupName;
            }

            set
            {
                _groupName = value;
            }
        }

        [DataMember]
        public List<DocGroupUser> UserList
        {
            get
            {
                return _userList;
            }

            set
            {
                _userList = value;
            }
        }

        #endregion

    }
}
