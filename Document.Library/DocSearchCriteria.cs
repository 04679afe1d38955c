/*
 * Holds the filters and options a request can send, and reaches the service through
 * IDocRequest.SearchCriteria, whose getter creates an empty instance on demand. Nothing here
 * applies the filters. Each property is a plain field wrapper with no validation, so the code that
 * reads the criteria decides how each value is used. Nullable members separate unset (null) from a
 * value. Plain bool and long members default to false and 0, so they can never be unset. Groups
 * such as the size flags, the duration flags and the paired date bounds are independent fields
 * with no rule tying them together.
 */
using System;
using System.Runtime.Serialization;

namespace Document.Library
{
    [DataContract]
    public class DocSearchCriteria
    {
        /// <summary>
        /// StartDate and EndDate are independent. Either may be null, and nothing checks that the
        /// start comes before the end.
        /// </summary>
        private DateTime? _startDate;


        [DataMember()]
        public Nullable<DateTime> StartDate
        {
            get { return _startDate; }
            set { _startDate = value; }
        }

        private DateTime? _endDate;

        [DataMember()]
        public Nullable<DateTime> EndDate
        {
            get { return _endDate; }
            set { _endDate = value; }
        }

        /// <summary>
        /// A plain bool, so a value absent from an incoming message reads as false.
        /// </summary>
        private bool _previousVersionInclude;

        [DataMember()]
        public bool PreviousVersionInclude
        {
            get { return _previousVersionInclude; }
            set { _previousVersionInclude = value; }
        }

        /// <summary>
        /// ApplicationId and ApplicationName further down are separate members. Nothing keeps them
        /// consistent.
        /// </summary>
        private long? _applicationId;

        [DataMember()]
        public Nullable<long> ApplicationId
        {
            get { return _applicationId; }
            set { _applicationId = value; }
        }

        private long? _userGroupId;

        [DataMember()]
        public Nullable<long> UserGroupId
        {
            get { return _userGroupId; }
            set { _userGroupId = value; }
        }

        /// <summary>
        /// UserId, CustomerId, ApplicationName, Ip and EMail here are separate from the members of
        /// the same name on IDocRequest. Setting one never sets the other, so a request can carry
        /// two different values for each.
        /// </summary>
        private long? _userId;

        [DataMember()]
        public Nullable<long> UserId
        {
            get { return _userId; }
            set { _userId = value; }
        }

        /// <summary>
        /// Free text with no list of allowed values here. Null means not set.
        /// </summary>
        private string _dmlType;

        [DataMember()]
        public string DmlType
        {
            get { return _dmlType; }
            set { _dmlType = value; }
        }

        private long? _customerId;

        [DataMember()]
        public Nullable<long> CustomerId
        {
            get { return _customerId; }
            set { _customerId = value; }
        }

        /// <summary>
        /// Kept separate from UserId, so both can be set at once with different values.
        /// </summary>
        private long? _createdUserId;

        [DataMember()]
        public Nullable<long> CreatedUserId
        {
            get { return _createdUserId; }
            set { _createdUserId = value; }
        }

        private string _applicationName;

        [DataMember()]
        public string ApplicationName
        {
            get { return _applicationName; }
            set { _applicationName = value; }
        }

        private string _fileName;

        [DataMember()]
        public string FileName
        {
            get { return _fileName; }
            set { _fileName = value; }
        }

        private string _docDescription;

        [DataMember()]
        public string DocDescription
        {
            get { return _docDescription; }
            set { _docDescription = value; }
        }



        private long? _categoryId;

        [DataMember()]
        public Nullable<long> CategoryId
        {
            get { return _categoryId; }
            set { _categoryId = value; }
        }

        /// <summary>
        /// CategoryId and ParentCategoryId are independent nullable ids. Nothing here links one to
        /// the other.
        /// </summary>
        private long? _parentCategoryId;

        [DataMember()]
        public Nullable<long> ParentCategoryId
        {
            get { return _parentCategoryId; }
            set { _parentCategoryId = value; }
        }

        private long? _docId;

        [DataMember()]
        public Nullable<long> DocId
        {
            get { return _docId; }
            set { _docId = value; }
        }

        /// <summary>
        /// DocId and DocVerId may both be set. No code here checks that the version belongs to the
        /// document.
        /// </summary>
        private long? _docVerId;

        [DataMember()]
        public Nullable<long> DocVerId
        {
            get { return _docVerId; }
            set { _docVerId = value; }
        }

        private string _fileType;

        [DataMember()]
        public string FileType
        {
            get { return _fileType; }
            set { _fileType = value; }
        }


        /// <summary>
        /// The four size flags are independent booleans, all false by default. Any mix can be set,
        /// including none or all four, and the code that reads them decides what each combination
        /// means.
        /// </summary>
        private bool _sizeSmallerThan1mb;

        [DataMember()]
        public bool SizeSmallerThan1mb
        {
            get { return _sizeSmallerThan1mb; }
            set { _sizeSmallerThan1mb = value; }
        }

        private bool _sizeBetween1and10mb;

        /// <summary>
        /// The property name drops the mb suffix that the field carries. The serialized member
        /// takes the property name, so renaming either property changes the wire format.
        /// </summary>
        [DataMember()]
        public bool SizeBetween1and10
        {
            get { return _sizeBetween1and10mb; }
            set { _sizeBetween1and10mb = value; }
        }

        private bool _sizeBetween10and50mb;

        [DataMember()]
        public bool SizeBetween10and50
        {
            get { return _sizeBetween10and50mb; }
            set { _sizeBetween10and50mb = value; }
        }

        private bool _sizeBiggerThan50mb;

        [DataMember()]
        public bool SizeBiggerThan50mb
        {
            get { return _sizeBiggerThan50mb; }
            set { _sizeBiggerThan50mb = value; }
        }


        /// <summary>
        /// A single tag string, unlike the TagList members on other request types. Null means not
        /// set.
        /// </summary>
        private string _tag;

        [DataMember()]
        public string Tag
        {
            get { return _tag; }
            set { _tag = value; }
        }

        /// <summary>
        /// RowStartId and RowEndId are two nullable bounds. Nothing checks that the start is not
        /// above the end.
        /// </summary>
        private long? _rowStartId;

        [DataMember()]
        public Nullable<long> RowStartId
        {
            get { return _rowStartId; }
            set { _rowStartId = value; }
        }

        private long? _rowEndId;

        [DataMember()]
        public Nullable<long> RowEndId
        {
            get { return _rowEndId; }
            set { _rowEndId = value; }
        }

        /// <summary>
        /// A nullable bool with three states, null, true or false, unlike the plain bool flags in
        /// this class.
        /// </summary>
        private bool? _getRowCount;

        [DataMember()]
        public Nullable<bool> GetRowCount
        {
            get { return _getRowCount; }
            set { _getRowCount = value; }
        }


        private long? _addressBookId;

        [DataMember()]
        public Nullable<long> AddressBookId
        {
            get { return _addressBookId; }
            set { _addressBookId = value; }
        }

        /// <summary>
        /// Stored as a nullable long rather than a bool, so it can hold null or any number. No
        /// range is enforced.
        /// </summary>
        private long? _active;

        [DataMember()]
        public Nullable<long> Active
        {
            get { return _active; }
            set { _active = value; }
        }

        /// <summary>
        /// Like the size flags, the four duration flags are separate booleans that default to
        /// false. No rule requires that only one is set.
        /// </summary>
        private bool _durationSmallerThan1sec;

        [DataMember()]
        public bool DurationSmallerThan1sec
        {
            get { return _durationSmallerThan1sec; }
            set { _durationSmallerThan1sec = value; }
        }

        private bool _durationBetween1and5sec;

        [DataMember()]
        public bool DurationBetween1and5sec
        {
            get { return _durationBetween1and5sec; }
            set { _durationBetween1and5sec = value; }
        }


        private bool _durationBetween5and60sec;

        [DataMember()]
        public bool DurationBetween5and60sec
        {
            get { return _durationBetween5and60sec; }
            set { _durationBetween5and60sec = value; }
        }

        private bool _durationBiggerThan1min;

        [DataMember()]
        public bool DurationBiggerThan1min
        {
            get { return _durationBiggerThan1min; }
            set { _durationBiggerThan1min = value; }
        }

        private string _methodName;

        [DataMember()]
        public string MethodName
        {
            get { return _methodName; }
            set { _methodName = value; }
        }

        /// <summary>
        /// Ip and MethodName are free strings. No format is checked here.
        /// </summary>
        private string _ip;

        [DataMember()]
        public string Ip
        {
            get { return _ip; }
            set { _ip = value; }
        }

        /// <summary>
        /// ErrCode and Success are nullable longs, unlike IDocResponse, where ErrorCode is a long
        /// and Success a bool. That lets both be left null here.
        /// </summary>
        private long? _errCode;

        [DataMember()]
        public Nullable<long> ErrCode
        {
            get { return _errCode; }
            set { _errCode = value; }
        }
        private long? _success;

        [DataMember()]
        public Nullable<long> Success
        {
            get { return _success; }
            set { _success = value; }
        }

        private string _issConfigName;

        [DataMember()]
        public string IssConfigName
        {
            get { return _issConfigName; }
            set { _issConfigName = value; }
        }


        private string _eMail;

        [DataMember()]
        public string EMail
        {
            get { return _eMail; }
            set { _eMail = value; }
        }

        /// <summary>
        /// A plain long that defaults to 0, so an unset value cannot be told apart from a start at
        /// byte 0.
        /// </summary>
        private long _streamByteStart;

        [DataMember()]
        public long StreamByteStart
        {
            get { return _streamByteStart; }
            set { _streamByteStart = value; }
        }

        /// <summary>
        /// Any long is accepted. No range is checked here.
        /// </summary>
        private long? _month;

        [DataMember()]
        public Nullable<long> Month
        {
            get { return _month; }
            set { _month = value; }
        }

        /// <summary>
        /// IncludeMobileThumbnail and IncludeThumbnail are independent flags that default to false.
        /// </summary>
        private bool _includeMobileThumbnail;

        [DataMember()]
        public bool IncludeMobileThumbnail
        {
            get { return _includeMobileThumbnail; }
            set { _includeMobileThumbnail = value; }
        }

        private bool _includeThumbnail;

        [DataMember()]
        public bool IncludeThumbnail
        {
            get { return _includeThumbnail; }
            set { _includeThumbnail = value; }
        }

        private long? _paymentId;

        [DataMember()]
        public Nullable<long> PaymentId
        {
            get { return _paymentId; }
            set { _paymentId = value; }
        }

        /// <summary>
        /// A free string with no format check here.
        /// </summary>
        private string _path;

        [DataMember()]
        public string Path
        {
            get { return _path; }
            set { _path = value; }
        }

        private long? _winServiceId;

        [DataMember()]
        public Nullable<long> WinServiceId
        {
            get { return _winServiceId; }
            set { _winServiceId = value; }
        }

        /// <summary>
        /// The end, start, expiry and deletion date bounds each come as two separate nullable
        /// values. Each value may be set alone, and nothing checks how the two values of a pair
        /// relate.
        /// </summary>
        private DateTime? _endDateIsSmallerThan;

        [DataMember()]
        public Nullable<DateTime> EndDateIsSmallerThan
        {
            get { return _endDateIsSmallerThan; }
            set { _endDateIsSmallerThan = value; }
        }

        private DateTime? _endDateIsBiggerThan;

        [DataMember()]
        public Nullable<DateTime> EndDateIsBiggerThan
        {
            get { return _endDateIsBiggerThan; }
            set { _endDateIsBiggerThan = value; }
        }

        private DateTime? _startDateIsBiggerThan;

        [DataMember()]
        public Nullable<DateTime> StartDateIsBiggerThan
        {
            get { return _startDateIsBiggerThan; }
            set { _startDateIsBiggerThan = value; }
        }

        private DateTime? _startDateIsSmallerThan;

        [DataMember()]
        public Nullable<DateTime> StartDateIsSmallerThan
        {
            get { return _startDateIsSmallerThan; }
            set { _startDateIsSmallerThan = value; }
        }

        private DateTime? _expiryDateIsSmallerThan;

        [DataMember()]
        public Nullable<DateTime> ExpiryDateIsSmallerThan
        {
            get { return _expiryDateIsSmallerThan; }
            set { _expiryDateIsSmallerThan = value; }
        }

        private DateTime? _expiryDateIsBiggerThan;

        [DataMember()]
        public Nullable<DateTime> ExpiryDateIsBiggerThan
        {
            get { return _expiryDateIsBiggerThan; }
            set { _expiryDateIsBiggerThan = value; }
        }

        /// <summary>
        /// The IncludeTag flags are independent booleans that default to false. TagGroupId is a
        /// separate nullable id that can be set regardless of them.
        /// </summary>
        private bool _includeTagGroupItems;

        [DataMember()]
        public bool IncludeTagGroupItems
        {
            get { return _includeTagGroupItems; }
            set { _includeTagGroupItems = value; }
        }

        private long? _tagGroupId;

        [DataMember()]
        public Nullable<long> TagGroupId
        {
            get { return _tagGroupId; }
            set { _tagGroupId = value; }
        }

        private bool _includeTagUsed;

        [DataMember()]
        public bool IncludeTagUsed
        {
            get { return _includeTagUsed; }
            set { _includeTagUsed = value; }
        }

        private bool _includeTagAddressName;

        [DataMember()]
        public bool IncludeTagAddressName
        {
            get { return _includeTagAddressName; }
            set { _includeTagAddressName = value; }
        }

        private bool _includeTagDept;
        [DataMember()]
        public bool IncludeTagDept
        {
            get { return _includeTagDept; }
            set { _includeTagDept = value; }
        }

        private long? _notificationTypeId;

        [DataMember()]
        public Nullable<long> NotificationTypeId
        {
            get { return _notificationTypeId; }
            set { _notificationTypeId = value; }
        }

        /// <summary>
        /// NotificationTypeId and NotificationId are separate nullable ids. No link between them is
        /// enforced.
        /// </summary>
        private long? _notificationId;

        [DataMember()]
        public Nullable<long> NotificationId
        {
            get { return _notificationId; }
            set { _notificationId = value; }
        }


        /// <summary>
        /// DeptId and DeletedUserId are plain nullable ids. DeletedUserId shares its name with the
        /// property on DeletedDocVerExtended, but the two classes share no code.
        /// </summary>
        private long? _deptId;
        [DataMember()]
        public Nullable<long> DeptId
        {
            get { return _deptId; }
            set { _deptId = value; }
        }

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

        private DateTime? _deletedDateIsBiggerThan;

        [DataMember()]
        public Nullable<DateTime> DeletedDateIsBiggerThan
        {
            get { return _deletedDateIsBiggerThan; }
            set { _deletedDateIsBiggerThan = value; }
        }
        private DateTime? _deletedDateIsSmallerThan;

        [DataMember()]
        public Nullable<DateTime> DeletedDateIsSmallerThan
        {
            get { return _deletedDateIsSmallerThan; }
            set { _deletedDateIsSmallerThan = value; }
        }
    }
}
