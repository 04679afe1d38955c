/*
 * Describes a customer after deletion, sharing nine members with DocCustomer. It adds DeletedDate,
 * EMail and Name, and drops Active, InvoiceAddress and the tax and trade-register fields. These
 * classes define no conversion between the two, so a copy has to be made member by member.
 */
using System;
using System.Runtime.Serialization;

namespace Document.Library
{
    [DataContract]
    public class DocCustomerDeleted
    {
        private string _companyName;
        private long? _customerId;
        /// <summary>
        /// DeletedDate is never filled automatically, so unless the builder sets it, it stays null
        /// and is written as a nil element.
        /// </summary>
        private DateTime? _deletedDate;
        private long? _diskLimit;
        private long? _diskUsage;
        /// <summary>
        /// EMail and Name are plain strings with no format or emptiness check.
        /// </summary>
        private string _eMail;
        private DateTime? _endDate;
        private string _name;
        private DateTime? _startDate;
        private long? _userCount;
        private long? _userId;
        /// <summary>
        /// The limits and counts keep whatever values were copied in, and nothing keeps UserCount
        /// within UserLimit.
        /// </summary>
        private long? _userLimit;

        [DataMember]
        public string CompanyName
        {
            get { return _companyName; }
            set { _companyName = value; }
        }
        [DataMember]
        public long? CustomerId
        {
            get { return _customerId; }
            set { _customerId = value; }
        }
        [DataMember]
        public DateTime? DeletedDate
        {
            get { return _deletedDate; }
            set { _deletedDate = value; }
        }
        [DataMember]
        public long? DiskLimit
        {
            get { return _diskLimit; }
            set { _diskLimit = value; }
        }
        [DataMember]
        public long? DiskUsage
        {
            get { return _diskUsage; }
            set { _diskUsage = value; }
        }
        [DataMember]
        public string EMail
        {
            get { return _eMail; }
            set { _eMail = value; }
        }
        [DataMember]
        public DateTime? EndDate
        {
            get { return _endDate; }
            set { _endDate = value; }
        }
        [DataMember]
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
        [DataMember]
        public DateTime? StartDate
        {
            get { return _startDate; }
            set { _startDate = value; }
        }
        [DataMember]
        public long? UserCount
        {
            get { return _userCount; }
            set { _userCount = value; }
        }
        [DataMember]
        public long? UserId
        {
            get { return _userId; }
            set { _userId = value; }
        }
        [DataMember]
        public long? UserLimit
        {
            get { return _userLimit; }
            set { _userLimit = value; }
        }
    }
}
