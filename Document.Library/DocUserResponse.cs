/*
 * Extends DocUser with a department name string and wraps a list of these extended users in a
 * response; the list is stored by reference, so it may be null, empty or later changed.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace Document.Library
{
    [DataContract]
    public class DocUserExtended : DocUser
    {
        #region Private-Level Members

        /// <summary>
        /// Plain text serialized with the inherited DocUser members; null when never set.
        /// </summary>
        private string _deptName;

        #endregion


        #region Public-Level Members
        [DataMember]
        public string DeptName
        {
            get
            {
                return _deptName;
            }

            set
            {
                _deptName = value;
            }
        }


        #endregion

    }

    [DataContract]
    public class DocUserResponse : IDocResponse
    {
        #region Private-Level Members

        private List<DocUserExtended> _userList;

        #endregion


        #region Public-Level Members

        [DataMember]
        public List<DocUserExtended> UserList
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
