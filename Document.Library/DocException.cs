/*
 * Exception that carries a numeric error code beside its message. The message is also passed to
 * the base class, so Exception.Message equals ErrMessage; StreamManager reports that text through
 * ProgressError.
 */
using System;

namespace Document.Library
{
    public class DocException : Exception
    {
        private long _errCode;
        private string _errMessage;

        public DocException(long errCode, string errMessage)
            : base(errMessage)
        {
            _errCode = errCode;
            _errMessage = errMessage;
        }

        public long ErrCode
        {
            get { return _errCode; }
        }

        public string ErrMessage
        {
            get { return _errMessage; }
        }
    }
}
