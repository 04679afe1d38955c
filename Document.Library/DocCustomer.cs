/*
 * Holds one customer record as a data contract, with company and tax details, start and end dates,
 * and paired limit and count values for users and disk. Every property passes straight through to
 * a private field. Nothing ties UserCount to UserLimit or DiskUsage to DiskLimit, and any value,
 * including null, is accepted and serialized as it stands.
 */
using System;
using System.Runtime.Serialization;

namespace Document.Library
{
    [DataContract]
    public class DocCustomer
    {
        /// <summary>
        /// Active is a nullable long rather than a bool, so callers may store any number, and this
        /// class gives no meaning to particular values.
        /// </summary>
        private long? _active;
        private string _companyName;
        private long? _customerId;
        private long? _diskLimit;
        private long? _diskUsage;
        private DateTime? _endDate;
        private string _invoiceAddress;
        private DateTime? _startDate;
        /// <summary>
        /// TaxNumber, TcKn and TradeRegNum are numeric, so any leading zeros in source text are
        /// lost when it is converted into these fields.
        /// </summary>
        private long? _taxNumber;
        private string _taxOffice;
        private long? _tcKn;
        private long? _tradeRegNum;
        private long? _userCount;
        private long? _userId;
        private long? _userLimit;

        /// <summary>
        /// Only members marked DataMember are serialized, and with no Name set the wire name is the
        /// property name, so renaming a property changes the contract that clients see.
        /// </summary>
        [DataMember]
        public long? Active
        {
            get { return _active; }
            set { _active = value; }
        }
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
        /// <summary>
        /// EndDate and StartDate are set independently, and nothing checks that the end falls after
        /// the start or that either is present.
        /// </summary>
        [DataMember]
        public DateTime? EndDate
        {
            get { return _endDate; }
            set { _endDate = value; }
        }
        [DataMember]
        public string InvoiceAddress
        {
            get { return _invoiceAddress; }
            set { _invoiceAddress = value; }
        }
        [DataMember]
        public DateTime? StartDate
        {
            get { return _startDate; }
            set { _startDate = value; }
        }
        [DataMember]
        public long? TaxNumber
        {
            get { return _taxNumber; }
            set { _taxNumber = value; }
        }
        [DataMember]
        public string TaxOffice
        {
            get { return _taxOffice; }
            set { _taxOffice = value; }
        }
        [DataMember]
        public long? TcKn
        {
            get { return _tcKn; }
            set { _tcKn = value; }
        }
        [DataMember]
        public long? TradeRegNum
        {
            get { return _tradeRegNum; }
            set { _tradeRegNum = value; }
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
