/*
 * Request to send one mail message to groups chosen by four flags (all or active customers, all or
 * active users), on top of the inherited caller fields.
 */
using System.Runtime.Serialization;

namespace Document.Library
{
    [DataContract()]
    public class EMailRequest : IDocRequest
    {
        private DocMailMessage _mailMsg;
        /// <summary>
        /// The four flags are independent and default to false. Nothing stops more than one from
        /// being set, or none, so the code that handles the request decides how overlapping groups
        /// combine.
        /// </summary>
        private bool _sendToAllCustomers;
        private bool _sendToActiveCustomers;
        private bool _sendToAllUsers;
        private bool _sendToActiveUsers;

        [DataMember()]
        public bool SendToAllCustomers
        {
            get { return _sendToAllCustomers; }
            set { _sendToAllCustomers = value; }
        }

        [DataMember()]
        public bool SendToActiveCustomers
        {
            get { return _sendToActiveCustomers; }
            set { _sendToActiveCustomers = value; }
        }

        [DataMember()]
        public bool SendToAllUsers
        {
            get { return _sendToAllUsers; }
            set { _sendToAllUsers = value; }
        }

        [DataMember()]
        public bool SendToActiveUsers
        {
            get { return _sendToActiveUsers; }
            set { _sendToActiveUsers = value; }
        }

        [DataMember()]
        public DocMailMessage MailMsg
        {
            get { return _mailMsg; }
            set { _mailMsg = value; }
        }
    }
}
