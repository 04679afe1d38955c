/*
 * Records one subscription log entry that links a customer and a user with disk and user limits
 * and a start and end date. All six members are nullable, so a partly filled entry still
 * serializes, with nil elements for the missing values.
 */
using System;
using System.Runtime.Serialization;

namespace Document.Library
{
    [DataContract]
    public class DocSubsLog
    {
        private Nullable<long> _customerId;
        private Nullable<long> _diskLimit;
        /// <summary>
        /// The dates are stored as given, and no member checks their order; DiskLimit and UserLimit
        /// carry no unit here.
        /// </summary>
        private Nullable<DateTime> _endDate;
        private Nullable<DateTime> _startDate;
        private Nullable<long> _userId;
        private Nullable<long> _userLimit;
        [DataMember]
        public Nullable<long> CustomerId { get { return _customerId; } set { _customerId = value; } }
        [DataMember]
        public Nullable<long> DiskLimit { get { return _diskLimit; } set { _diskLimit = value; } }
        [DataMember]
        public Nullable<DateTime> EndDate { get { return _endDate; } set { _endDate = value; } }
        [DataMember]
        public Nullable<DateTime> StartDate { get { return _startDate; } set { _startDate = value; } }
        [DataMember]
        public Nullable<long> UserId { get { return _userId; } set { _userId = value; } }
        [DataMember]
        public Nullable<long> UserLimit { get { return _userLimit; } set { _userLimit = value; } }
    }
}
