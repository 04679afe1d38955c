/*
 * Carries a document version together with who deleted it, their department, when it was deleted,
 * where the deleted file is and a description, as a service data contract. It inherits every
 * DocVerExtended member, so a deleted record serializes with all the version data plus these
 * fields. Each property is a plain get/set wrapper over a private field, with no validation.
 */
using System;
using System.Runtime.Serialization;

namespace Document.Library
{
    /// <summary>
    /// The contract name is set here rather than taken from the class name. Renaming the class
    /// keeps the wire format, but changing this string breaks clients that expect it.
    /// </summary>
    [DataContract(Name = "DeletedSelleRen")]
    public class DeletedDocVerExtended : DocVerExtended
    {
        /// <summary>
        /// A null id or date means the value was not set. Nothing checks that the deletion fields
        /// are filled together.
        /// </summary>
        private long? _deletedUserId;
        [DataMember()]
        public Nullable<long> DeletedUserId
        {
            get
            {
                return _deletedUserId;
            }
            set
            {
                _deletedUserId = value;
            }
        }

        private long? _deletedDeptId;
        [DataMember()]
        public Nullable<long> DeletedDeptId
        {
            get
            {
                return _deletedDeptId;
            }
            set
            {
                _deletedDeptId = value;
            }
        }

        private DateTime? _deletedDate;
        [DataMember()]
        public Nullable<DateTime> DeletedDate
        {
            get
            {
                return _deletedDate;
            }
            set
            {
                _deletedDate = value;
            }
        }

        private string _deletedFilePath;

        [DataMember()]
        public string DeletedFilePath
        {
            get
            {
                return _deletedFilePath;
            }
            set
            {
                _deletedFilePath = value;
            }
        }

        private string _deletedDescription;

        [DataMember()]
        public string DeletedDescription
        {
            get
            {
                return _deletedDescription;
            }
            set
            {
                _deletedDescription = value;
            }
        }

        private string _deletedUserName;

        [DataMember()]
        public string DeletedUserName
        {
            get
            {
                return _deletedUserName;
            }
            set
            {
                _deletedUserName = value;
            }
        }


        /// <summary>
        /// Defaults to false. The class never sets it itself, so whatever code builds the object
        /// decides the value.
        /// </summary>
        private bool _fileExists;

        [DataMember()]
        public bool FileExists
        {
            get
            {
                return _fileExists;
            }
            set
            {
                _fileExists = value;
            }
        }
    }
}
