/*
 * Data contract describing a user: whether they are a customer, the user name, user id, customer
 * id and a flag stored in IkiAdimliDogrulama. Every property is a plain get/set wrapper with no
 * validation.
 */
using System;
using System.Runtime.Serialization;

namespace Document.Library
{
    [DataContract()]
    public class UserInfo
    {
        private bool _isCustomer;
        [DataMember()]
        public bool IsCustomer
        {
            get
            {
                return _isCustomer;
            }
            set
            {
                _isCustomer = value;
            }
        }

        private string _userName;
        [DataMember()]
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

        /// <summary>
        /// UserId and CustomerId are both nullable and independent. Nothing ties CustomerId to
        /// IsCustomer.
        /// </summary>
        private long? _userId;
        [DataMember()]
        public Nullable<long> UserId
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

        private long? _customerId;
        [DataMember()]
        public Nullable<long> CustomerId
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

        /// <summary>
        /// A plain bool, so it reads as false unless set, including when it is absent from an
        /// incoming message.
        /// </summary>
        private bool _ikiAdimliDogrulama;
        [DataMember()]
        public bool IkiAdimliDogrulama
        {
            get { return _ikiAdimliDogrulama; }
            set { _ikiAdimliDogrulama = value; }
        }
    }
}
