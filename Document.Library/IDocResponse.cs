/*
 * Base class for service responses, giving every result a success flag, error message and numeric
 * error code. These default to false, null and 0 until the service sets them.
 */
using System.Runtime.Serialization;

namespace Document.Library
{
    [DataContract]
    public class IDocResponse
    {
        private long _errorCode;
        private string _errorMessage;
        private bool _success;

        [DataMember()]
        public bool Success
        {
            get { return _success; }
            set { _success = value; }
        }

        [DataMember()]
        public string ErrorMessage
        {
            get { return _errorMessage; }
            set { _errorMessage = value; }
        }

        [DataMember()]
        public long ErrorCode
        {
            get { return _errorCode; }
            set { _errorCode = value; }
        }
    }
}
