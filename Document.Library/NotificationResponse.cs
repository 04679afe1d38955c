/*
 * Holds two separate serializable shapes: a response wrapping a list of DocNotification records,
 * and a request with an end date, price, user limit and disk limit. Every field in the request is
 * nullable, so a caller can send any subset and null stays distinct from zero or a default date.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Document.Library
{
    [DataContract]
    public class NotificationResponse : IDocResponse
    {
        #region Private-Level Members

        /// <summary>
        /// Stored by reference as given; may be null or empty.
        /// </summary>
        private List<DocNotification> _list;

        #endregion


        #region Public-Level Members

        [DataMember]
        public List<DocNotification> List
        {
            get
            {
                return _list;
            }

            set
            {
                _list = value;
            }
        }

        #endregion

    }

    [DataContract]
    public class UpgradeSubscriptionRequest : IDocRequest
    {
        #region Private-Level Members

        /// <summary>
        /// No bounds are checked here, so zero or negative values pass through.
        /// </summary>
        private long? _diskLimit;
        private long? _userLimit;
        private long? _price;
        /// <summary>
        /// Nullable DateTime, so an absent date is sent as null rather than DateTime.MinValue.
        /// </summary>
        private DateTime? _endDate;

        #endregion


        #region Public-Level Members

        [DataMember]
        public DateTime? EndDate
        {
            get
            {
                return _endDate;
            }

            set
            {
                _endDate = value;
            }
        }

        [DataMember]
        public long? Price
        {
            get
            {
                return _price;
            }

            set
            {
                _price = value;
            }
        }

        [DataMember]
        public long? UserLimit
        {
            get
            {
                return _userLimit;
            }

            set
            {
                _userLimit = value;
            }
        }

        [DataMember]
        public long? DiskLimit
        {
            get
            {
                return _diskLimit;
            }

            set
            {
                _diskLimit = value;
            }
        }

        #endregion

    }
}
