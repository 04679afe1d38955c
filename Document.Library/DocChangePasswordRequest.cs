/*
 * Request for a password change, carrying the current and new password on top of the caller fields
 * inherited from IDocRequest.
 */
using System.Runtime.Serialization;

namespace Document.Library
{
    [DataContract()]
    public class DocChangePasswordRequest : IDocRequest
    {
        /// <summary>
        /// Both passwords are plain strings. No code here compares them or rejects null.
        /// </summary>
        private string _currentPassword;
        private string _newPassword;

        [DataMember()]
        public string CurrentPassword
        {
            get
            {
                return _currentPassword;
            }
            set
            {
                _currentPassword = value;
            }
        }

        [DataMember()]
        public string NewPassword
        {
            get
            {
                return _newPassword;
            }
            set
            {
                _newPassword = value;
            }
        }
    }
}
