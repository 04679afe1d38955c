/*
 * Defines three linked shapes: DocTagGroupExtended adds an item list to DocTagGroup,
 * TagGroupRequest sends one extended group with a DmlType string, and TagGroupResponse returns a
 * list of extended groups plus three separate string lists of used, department and address tags.
 * Each member is an independent plain property, so nothing here ties the string lists to the
 * groups, removes duplicates or ensures any list is non-null.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Document.Library
{
    [DataContract]
    public class TagGroupRequest : IDocRequest
    {
        #region Private-Level Members

        private DocTagGroupExtended _tagGroup;

        /// <summary>
        /// Any string is accepted; it is not checked against the DmlType codes.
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
        public DocTagGroupExtended TagGroup
        {
            get
            {
                return _tagGroup;
            }

            set
            {
                _tagGroup = value;
            }
        }

        #endregion

    }

    /// <summary>
    /// Items travel inside each group, so a request or response carries a group and its items
    /// together.
    /// </summary>
    [DataContract]
    public class DocTagGroupExtended : DocTagGroup
    {
        #region Private-Level Members

        /// <summary>
        /// Stored by reference; null means no items were set, which differs from an empty list.
        /// </summary>
        private List<DocTagGroupItem> _itemList;

        #endregion


        #region Public-Level Members

        [DataMember]
        public List<DocTagGroupItem> ItemList
        {
            get
            {
                return _itemList;
            }

            set
            {
                _itemList = value;
            }
        }


        #endregion

    }


    [DataContract]
    public class TagGroupResponse : IDocResponse
    {
        #region Private-Level Members

        private List<DocTagGroupExtended> _list;

        /// <summary>
        /// Plain strings, not DocTagGroupItem objects like the items inside each group.
        /// </summary>
        private List<string> _addressTagList;

        private List<string> _deptTagList;


        private List<string> _usedTagList;

        #endregion


        #region Public-Level Members
        [DataMember]
        public List<string> UsedTagList
        {
            get
            {
                return _usedTagList;
            }

            set
            {
                _usedTagList = value;
            }
        }



        [DataMember]
        public List<string> DeptTagList
        {
            get
            {
                return _deptTagList;
            }

            set
            {
                _deptTagList = value;
            }
        }




        [DataMember]
        public List<string> AddressTagList
        {
            get
            {
                return _addressTagList;
            }

            set
            {
                _addressTagList = value;
            }
        }

        [DataMember]
        public List<DocTagGroupExtended> List
        {
            get
            {
                return _list;
            }

            set
            {
                _list = value;
            }
        }

        #endregion

    }
}
