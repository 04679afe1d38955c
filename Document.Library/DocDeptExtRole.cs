/*
 * Holds extra per-department switches keyed by CustomerId and DeptId. These cover adding, updating
 * and deleting addresses and categories, plus ViewDoccountbycat. The values are nullable longs
 * rather than bools, so null, zero and other numbers are all possible, and this class assigns none
 * of them a meaning.
 */
using System.Runtime.Serialization;

namespace Document.Library
{
    [DataContract]
    public class DocDeptExtRole
    {
        /// <summary>
        /// Add, Update and Delete are separate members for Address and for Category, so setting one
        /// never implies the others here.
        /// </summary>
        private long? _addAddress;
        private long? _addCategory;
        private long? _customerId;
        private long? _deleteAddress;
        private long? _deleteCategory;
        private long? _deptId;
        private long? _updateAddress;
        private long? _updateCategory;
        private long? _viewDoccountbycat;

        [DataMember]
        public long? AddAddress
        {
            get { return _addAddress; }
            set { _addAddress = value; }
        }
        [DataMember]
        public long? AddCategory
        {
            get { return _addCategory; }
            set { _addCategory = value; }
        }
        [DataMember]
        public long? CustomerId
        {
            get { return _customerId; }
            set { _customerId = value; }
        }
        [DataMember]
        public long? DeleteAddress
        {
            get { return _deleteAddress; }
            set { _deleteAddress = value; }
        }
        [DataMember]
        public long? DeleteCategory
        {
            get { return _deleteCategory; }
            set { _deleteCategory = value; }
        }
        [DataMember]
        public long? DeptId
        {
            get { return _deptId; }
            set { _deptId = value; }
        }
        [DataMember]
        public long? UpdateAddress
        {
            get { return _updateAddress; }
            set { _updateAddress = value; }
        }
        [DataMember]
        public long? UpdateCategory
        {
            get { return _updateCategory; }
            set { _updateCategory = value; }
        }
        /// <summary>
        /// The wire name equals the property name, so changing even the casing of ViewDoccountbycat
        /// would change the contract seen by clients.
        /// </summary>
        [DataMember]
        public long? ViewDoccountbycat
        {
            get { return _viewDoccountbycat; }
            set { _viewDoccountbycat = value; }
        }
    }
}
