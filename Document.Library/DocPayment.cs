/*
 * Holds one payment record as a flat data contract. Each field is private storage behind a
 * [DataMember] property, so the serializer reads and writes the properties, not the fields.
 * Numbers are nullable longs and dates are nullable DateTimes, so an absent element deserializes
 * to null rather than to zero or a default date. No method here checks, derives or links any
 * values.
 */
using System;
using System.Runtime.Serialization;

namespace Document.Library
{
    /// <summary>
    /// With no Name or Namespace given, the contract name is DocPayment and its namespace comes
    /// from the CLR namespace, so renaming the class or the namespace changes what existing peers
    /// expect.
    /// </summary>
    [DataContract]
    public class DocPayment
    {
        private Nullable<long> _amount;
        private string _companyName;
        private Nullable<long> _customerId;
        private Nullable<long> _diskLimit;
        private string _eMail;
        /// <summary>
        /// EndDate and StartDate are independent; nothing here requires StartDate to come before
        /// EndDate, or either of them to be set.
        /// </summary>
        private Nullable<DateTime> _endDate;
        private string _gsm;
        private string _invoiceAddress;
        private string _ip;
        private string _name;
        private string _password;
        private Nullable<long> _paymentId;
        private Nullable<DateTime> _startDate;
        private Nullable<long> _taxNumber;
        private string _taxOffice;
        private Nullable<long> _tcKn;
        private Nullable<long> _userLimit;

        /// <summary>
        /// No DataMember sets Order or Name, so members are written in alphabetical order by
        /// property name (Amount first, UserLimit last), and renaming a property changes its
        /// element name.
        /// </summary>
        [DataMember]
        public Nullable<long> Amount { get { return _amount; } set { _amount = value; } }
        [DataMember]
        public string CompanyName { get { return _companyName; } set { _companyName = value; } }
        [DataMember]
        public Nullable<long> CustomerId { get { return _customerId; } set { _customerId = value; } }
        [DataMember]
        public Nullable<long> DiskLimit { get { return _diskLimit; } set { _diskLimit = value; } }
        [DataMember]
        public string EMail { get { return _eMail; } set { _eMail = value; } }
        [DataMember]
        public Nullable<DateTime> EndDate { get { return _endDate; } set { _endDate = value; } }
        [DataMember]
        public string Gsm { get { return _gsm; } set { _gsm = value; } }
        [DataMember]
        public string InvoiceAddress { get { return _invoiceAddress; } set { _invoiceAddress = value; } }
        [DataMember]
        public string Ip { get { return _ip; } set { _ip = value; } }
        [DataMember]
        public string Name { get { return _name; } set { _name = value; } }
        [DataMember]
        public string Password { get { return _password; } set { _password = value; } }
        [DataMember]
        public Nullable<long> PaymentId { get { return _paymentId; } set { _paymentId = value; } }
        [DataMember]
        public Nullable<DateTime> StartDate { get { return _startDate; } set { _startDate = value; } }
        [DataMember]
        public Nullable<long> TaxNumber { get { return _taxNumber; } set { _taxNumber = value; } }
        [DataMember]
        public string TaxOffice { get { return _taxOffice; } set { _taxOffice = value; } }
        /// <summary>
        /// TcKn and TaxNumber are stored as longs, so any leading zeros in a source value are not
        /// kept.
        /// </summary>
        [DataMember]
        public Nullable<long> TcKn { get { return _tcKn; } set { _tcKn = value; } }
        [DataMember]
        public Nullable<long> UserLimit { get { return _userLimit; } set { _userLimit = value; } }
    }
}
