/*
 * Carries one DocUserGroup, a list of DocUserGroupUser links and a DmlType string in a single
 * request. The three properties are independent, so nothing checks that the listed links refer to
 * UserGroup, that the list is non-null, or that DmlType is one of the DmlType codes.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Document.Library
{
    [DataContract]
    public class DocUserGroupRequest : IDocRequest
    {
        #region Private-Level Members

        private DocUserGroup _userGroup;
        /// <summary>
        /// Stored by reference; duplicate and null entries are kept.
        /// </summary>
        private List<DocUserGroupUser> _userList;
        private string _dmlType;
        #endregion


        #region Public-Level Members
        [DataMember]
        public List<DocUserGroupUser> UserList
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
        public DocUserGroup UserGroup
        {
            get
            {
                return _userGroup;
            }

            set
            {
                _userGroup = value;
            }
        }

        #endregion

    }
}
