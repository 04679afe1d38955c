/*
 * Holds the same address, category and ViewDoccountbycat permission values as DocUserExtRole, but
 * for a user group identified by GroupId and CustomerId. Because they are separate contracts, the
 * two types serialize under different names even where their members match.
 */
using System;
using System.Runtime.Serialization;

namespace Document.Library
{
    [DataContract]
    public class DocUserGroupExtRole
    {
        /// <summary>
        /// Every permission member is a nullable long, so an absent element yields null rather than
        /// 0.
        /// </summary>
        private Nullable<long> _addAddress;
        private Nullable<long> _addCategory;
        private Nullable<long> _customerId;
        private Nullable<long> _deleteAddress;
        private Nullable<long> _deleteCategory;
        /// <summary>
        /// GroupId takes the place of DocUserExtRole's UserId; alphabetical ordering puts it
        /// between DeleteCategory and UpdateAddress on the wire.
        /// </summary>
        private Nullable<long> _groupId;
        private Nullable<long> _updateAddress;
        private Nullable<long> _updateCategory;
        private Nullable<long> _viewDoccountbycat;
        [DataMember]
        public Nullable<long> AddAddress { get { return _addAddress; } set { _addAddress = value; } }
        [DataMember]
        public Nullable<long> AddCategory { get { return _addCategory; } set { _addCategory = value; } }
        [DataMember]
        public Nullable<long> CustomerId { get { return _customerId; } set { _customerId = value; } }
        [DataMember]
        public Nullable<long> DeleteAddress { get { return _deleteAddress; } set { _deleteAddress = value; } }
        [DataMember]
        public Nullable<long> DeleteCategory { get { return _deleteCategory; } set { _deleteCategory = value; } }
        [DataMember]
        public Nullable<long> GroupId { get { return _groupId; } set { _groupId = value; } }
        [DataMember]
        public Nullable<long> UpdateAddress { get { return _updateAddress; } set { _updateAddress = value; } }
        [DataMember]
        public Nullable<long> UpdateCategory { get { return _updateCategory; } set { _updateCategory = value; } }
        [DataMember]
        public Nullable<long> ViewDoccountbycat { get { return _viewDoccountbycat; } set { _viewDoccountbycat = value; } }
    }
}
