/*
 * Holds one access-log record as a flat data contract of fifteen properties, each marked
 * DataMember, that pass values straight to and from private fields without checks or conversion.
 * Serialization goes through the properties, so their names become the wire names, and the fields
 * only hold state between a set and a get. Every value-type member is nullable, so an unset member
 * serializes as null rather than zero or DateTime.MinValue.
 */
using System;
using System.Runtime.Serialization;

namespace Document.Library
{
    /// <summary>
    /// With DataContract on the class, only members carrying DataMember are serialized. No Name or
    /// Order is given, so members take their property names and the serializer's default
    /// alphabetical order, which means renaming a property changes the contract.
    /// </summary>
    [DataContract]
    public class DocAccessLog
    {
        private string _applicationName;
        /// <summary>
        /// Nullable, so a record with no timestamp stays distinct from one that was set to a real
        /// date; no default is filled in here.
        /// </summary>
        private DateTime? _createdDate;
        private long? _customerId;
        private long? _deptId;
        private string _dmlType;
        private string _docCategoryDesc;
        private long? _docCategoryId;
        private long? _docId;
        private long? _docVerId;
        private long? _duration;
        private string _fileName;
        private long? _fileSize;
        private string _ip;
        private long? _userId;
        private string _userName;
        [DataMember]
        public string ApplicationName
        {
            get
            {
                return _applicationName;
            }
            set
            {
                _applicationName = value;
            }
        }
        /// <summary>
        /// The setter keeps whatever DateTimeKind the caller supplies; no time-zone conversion
        /// happens in this class.
        /// </summary>
        [DataMember]
        public DateTime? CreatedDate
        {
            get
            {
                return _createdDate;
            }
            set
            {
                _createdDate = value;
            }
        }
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
        public long? DeptId
        {
            get
            {
                return _deptId;
            }
            set
            {
                _deptId = value;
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
        public string DocCategoryDesc
        {
            get
            {
                return _docCategoryDesc;
            }
            set
            {
                _docCategoryDesc = value;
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
        public long? DocId
        {
            get
            {
                return _docId;
            }
            set
            {
                _docId = value;
            }
        }
        [DataMember]
        public long? DocVerId
        {
            get
            {
                return _docVerId;
            }
            set
            {
                _docVerId = value;
            }
        }
        /// <summary>
        /// No unit or range is enforced, so negative or zero values are stored and serialized as
        /// given.
        /// </summary>
        [DataMember]
        public long? Duration
        {
            get
            {
                return _duration;
            }
            set
            {
                _duration = value;
            }
        }
        [DataMember]
        public string FileName
        {
            get
            {
                return _fileName;
            }
            set
            {
                _fileName = value;
            }
        }
        /// <summary>
        /// No bound is checked here, and a null size stays null rather than becoming zero.
        /// </summary>
        [DataMember]
        public long? FileSize
        {
            get
            {
                return _fileSize;
            }
            set
            {
                _fileSize = value;
            }
        }
        /// <summary>
        /// Stored as plain text with no format check, so any string, including an empty one, is
        /// kept and serialized unchanged.
        /// </summary>
        [DataMember]
        public string Ip
        {
            get
            {
                return _ip;
            }
            set
            {
                _ip = value;
            }
        }
        [DataMember]
        public long? UserId
        {
            get
            {
                return _userId;
            }
            set
            {
                _userId = value;
            }
        }
        [DataMember]
        public string UserName
        {
            get
            {
                return _userName;
            }
            set
            {
                _userName = value;
            }
        }

    }
}
