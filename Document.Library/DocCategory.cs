/*
 * Describes one document category as a data contract of twenty properties, each a plain
 * pass-through to a private field. Seventeen are nullable longs, including the Is...Mandatory
 * values and the read, update and delete controls, so those settings are held as numbers, and this
 * class gives no meaning to any particular value. The three strings and all the numbers are stored
 * without validation, so any consistency between members is left to the code that reads them.
 */
using System.Runtime.Serialization;

namespace Document.Library
{
    /// <summary>
    /// Only members marked DataMember are serialized. With no explicit Name or Order, each member
    /// uses its property name and the default alphabetical order, so renaming a property changes
    /// the contract.
    /// </summary>
    [DataContract]
    public class DocCategory
    {
        private long? _customerId;
        /// <summary>
        /// The Dept and Owner sides each keep separate delete, read and update controls as nullable
        /// numbers; this class never combines or compares them.
        /// </summary>
        private long? _deptDeleteControl;
        private long? _deptReadControl;
        private long? _deptUpdateControl;
        private string _description;
        private long? _docCategoryId;
        private long? _fileSave;
        /// <summary>
        /// Kept as one string; no list or pattern inside it is parsed or checked here.
        /// </summary>
        private string _fileType;
        /// <summary>
        /// The five Is...Mandatory members are long? rather than bool?, so any number can be
        /// stored. Deciding which values count as true is left to callers, and null stays distinct
        /// from zero.
        /// </summary>
        private long? _isAddressTagMandatory;
        private long? _isDeptTagMandatory;
        private long? _isDescMandatory;
        private long? _isExpiryDateMandatory;
        private long? _isTagMandatory;
        /// <summary>
        /// Stored as a single string; nothing here splits it or checks it against any tag values.
        /// </summary>
        private string _mandatoryTagGroup;
        /// <summary>
        /// No unit or upper bound is enforced. Zero, negative and null values are all stored as
        /// given, and no file size is compared with this value in this class.
        /// </summary>
        private long? _maxFileSize;
        private long? _ownerDeleteControl;
        private long? _ownerReadControl;
        private long? _ownerUpdateControl;
        /// <summary>
        /// Holds an id value but is never checked against DocCategoryId, so an instance can name
        /// its own id or an unknown one without error.
        /// </summary>
        private long? _parentDocCategoryId;
        /// <summary>
        /// Serialized like the other members; the class neither sorts by this value nor keeps it
        /// unique.
        /// </summary>
        private long? _xorder;
        [DataMember]
        public long? CustomerId
        {
            get
            {
                return _customerId;
            }
            set
            {
                _customerId = value;
            }
        }
        [DataMember]
        public long? DeptDeleteControl
        {
            get
            {
                return _deptDeleteControl;
            }
            set
            {
                _deptDeleteControl = value;
            }
        }
        [DataMember]
        public long? DeptReadControl
        {
            get
            {
                return _deptReadControl;
            }
            set
            {
                _deptReadControl = value;
            }
        }
        [DataMember]
        public long? DeptUpdateControl
        {
            get
            {
                return _deptUpdateControl;
            }
            set
            {
                _deptUpdateControl = value;
            }
        }
        [DataMember]
        public string Description
        {
            get
            {
                return _description;
            }
            set
            {
                _description = value;
            }
        }
        [DataMember]
        public long? DocCategoryId
        {
            get
            {
                return _docCategoryId;
            }
            set
            {
                _docCategoryId = value;
            }
        }
        [DataMember]
        public long? FileSave
        {
            get
            {
                return _fileSave;
            }
            set
            {
                _fileSave = value;
            }
        }
        [DataMember]
        public string FileType
        {
            get
            {
                return _fileType;
            }
            set
            {
                _fileType = value;
            }
        }
        [DataMember]
        public long? IsAddressTagMandatory
        {
            get
            {
                return _isAddressTagMandatory;
            }
            set
            {
                _isAddressTagMandatory = value;
            }
        }
        [DataMember]
        public long? IsDeptTagMandatory
        {
            get
            {
                return _isDeptTagMandatory;
            }
            set
            {
                _isDeptTagMandatory = value;
            }
        }
        [DataMember]
        public long? IsDescMandatory
        {
            get
            {
                return _isDescMandatory;
            }
            set
            {
                _isDescMandatory = value;
            }
        }
        [DataMember]
        public long? IsExpiryDateMandatory
        {
            get
            {
                return _isExpiryDateMandatory;
            }
            set
            {
                _isExpiryDateMandatory = value;
            }
        }
        [DataMember]
        public long? IsTagMandatory
        {
            get
            {
                return _isTagMandatory;
            }
            set
            {
                _isTagMandatory = value;
            }
        }
        [DataMember]
        public string MandatoryTagGroup
        {
            get
            {
                return _mandatoryTagGroup;
            }
            set
            {
                _mandatoryTagGroup = value;
            }
        }
        [DataMember]
        public long? MaxFileSize
        {
            get
            {
                return _maxFileSize;
            }
            set
            {
                _maxFileSize = value;
            }
        }
        [DataMember]
        public long? OwnerDeleteControl
        {
            get
            {
                return _ownerDeleteControl;
            }
            set
            {
                _ownerDeleteControl = value;
            }
        }
        [DataMember]
        public long? OwnerReadControl
        {
            get
            {
                return _ownerReadControl;
            }
            set
            {
                _ownerReadControl = value;
            }
        }
        [DataMember]
        public long? OwnerUpdateControl
        {
            get
            {
                return _ownerUpdateControl;
            }
            set
            {
                _ownerUpdateControl = value;
            }
        }
        [DataMember]
        public long? ParentDocCategoryId
        {
            get
            {
                return _parentDocCategoryId;
            }
            set
            {
                _parentDocCategoryId = value;
            }
        }
        /// <summary>
        /// Null is allowed here as for every other numeric member, so callers that order by it must
        /// decide where nulls go.
        /// </summary>
        [DataMember]
        public long? Xorder
        {
            get
            {
                return _xorder;
            }
            set
            {
                _xorder = value;
            }
        }

    }
}
