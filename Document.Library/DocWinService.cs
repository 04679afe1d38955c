/*
 * Data contract describing one scheduled service entry: an id, a method name, a description, an
 * active flag, a cycle duration, a start time, last and next run dates and one value per weekday.
 * Every numeric and date member is nullable, so a missing value serializes as nil rather than as
 * zero. Without an Order setting, DataContractSerializer writes the members in alphabetical order,
 * which is also the order in which they are declared here. StartTime is a plain string, and this
 * class applies no format check to it.
 */
using System;
using System.Runtime.Serialization;

namespace Document.Library
{
    [DataContract]
    public class DocWinService
    {
        #region Private-Level Members

        /// <summary>
        /// Day flags and Active are long? rather than bool, so besides null any numeric value can
        /// be stored; this class does not limit the range.
        /// </summary>
        private long? _active;
        private long? _cycleDuration;
        private string _description;
        private long? _friday;
        private DateTime? _lastRunDate;
        private string _methodName;
        private long? _monday;
        private DateTime? _nextRunDate;
        private long? _saturday;
        private string _startTime;
        private long? _sunday;
        private long? _thursday;
        private long? _tuesday;
        private long? _wednesday;
        private long? _winServiceId;

        #endregion


        #region Public-Level Members

        [DataMember]
        public long? Active
        {
            get { return _active; }
            set { _active = value; }
        }

        [DataMember]
        public long? CycleDuration
        {
            get { return _cycleDuration; }
            set { _cycleDuration = value; }
        }

        [DataMember]
        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }

        [DataMember]
        public long? Friday
        {
            get { return _friday; }
            set { _friday = value; }
        }

        [DataMember]
        public DateTime? LastRunDate
        {
            get { return _lastRunDate; }
            set { _lastRunDate = value; }
        }

        [DataMember]
        public string MethodName
        {
            get { return _methodName; }
            set { _methodName = value; }
        }

        [DataMember]
        public long? Monday
        {
            get { return _monday; }
            set { _monday = value; }
        }

        [DataMember]
        public DateTime? NextRunDate
        {
            get { return _nextRunDate; }
            set { _nextRunDate = value; }
        }

        [DataMember]
        public long? Saturday
        {
            get { return _saturday; }
            set { _saturday = value; }
        }

        [DataMember]
        public string StartTime
        {
            get { return _startTime; }
            set { _startTime = value; }
        }

        [DataMember]
        public long? Sunday
        {
            get { return _sunday; }
            set { _sunday = value; }
        }

        [DataMember]
        public long? Thursday
        {
            get { return _thursday; }
            set { _thursday = value; }
        }

        [DataMember]
        public long? Tuesday
        {
            get { return _tuesday; }
            set { _tuesday = value; }
        }

        [DataMember]
        public long? Wednesday
        {
            get { return _wednesday; }
            set { _wednesday = value; }
        }

        [DataMember]
        public long? WinServiceId
        {
            get { return _winServiceId; }
            set { _winServiceId = value; }
        }

        #endregion

    }
}
