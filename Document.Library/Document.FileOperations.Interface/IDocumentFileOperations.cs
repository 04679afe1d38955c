/*
 * Defines the streaming file service and its message contracts. Because the host uses streamed
 * transfer, each message that carries a file puts all other data in SOAP headers and leaves the
 * Stream as its only body member. Uploads send a StreamFile and get back a small StreamResponse
 * whose fields are all body members. Downloads send a headers-only StreamFileRequest and receive a
 * StreamResponseFile, whose status and length travel as headers ahead of the body stream. The two
 * stream-carrying types implement IDisposable to close their stream.
 */
using System;
using System.IO;
using System.ServiceModel;

namespace Document.FileOperations.Interface
{
    [ServiceContract]
    public interface IDocumentFileOperations
    {
        /// <summary>
        /// StreamManager calls this once per part with the same FileName, so one temp name names
        /// every part of one file.
        /// </summary>
        [OperationContract]
        StreamResponse UploadFile(StreamFile req);

        /// <summary>
        /// Both DownloadFile overloads with a request take a StreamFileRequest, which has no body,
        /// and reply with a stream body.
        /// </summary>
        [OperationContract]
        StreamResponseFile DownloadFile(StreamFileRequest req);

        [OperationContract]
        StreamResponseFile DownloadFile2(StreamFileRequest req);

        /// <summary>
        /// Takes no arguments, so no credential headers reach this operation.
        /// </summary>
        [OperationContract]
        StreamResponseFile DownloadFile3();

        [OperationContract]
        bool Test();
    }

    /// <summary>
    /// Every credential and the target FileName are headers marked MustUnderstand; the stream is
    /// the only body member, as streamed transfer requires.
    /// </summary>
    [MessageContract]
    public class StreamFile : IDisposable
    {
        private string _eMail;
        private string _password;
        private string _sessionId;
        private string _applicationName;
        private bool _ldapAuthentication;
        private string _domainUserName;
        private string _langCode;
        private string _fileName;
        private Stream _fileByteStream;

        [MessageHeader(MustUnderstand = true)]
        public string EMail
        {
            get { return _eMail; }
            set { _eMail = value; }
        }
        [MessageHeader(MustUnderstand = true)]
        public string Password
        {
            get { return _password; }
            set { _password = value; }
        }
        [MessageHeader(MustUnderstand = true)]
        public string SessionId
        {
            get { return _sessionId; }
            set { _sessionId = value; }
        }
        [MessageHeader(MustUnderstand = true)]
        public string ApplicationName
        {
            get { return _applicationName; }
            set { _applicationName = value; }
        }
        [MessageHeader(MustUnderstand = true)]
        public bool LdapAuthentication
        {
            get { return _ldapAuthentication; }
            set { _ldapAuthentication = value; }
        }
        [MessageHeader(MustUnderstand = true)]
        public string DomainUserName
        {
            get { return _domainUserName; }
            set { _domainUserName = value; }
        }
        [MessageHeader(MustUnderstand = true)]
        public string LangCode
        {
            get { return _langCode; }
            set { _langCode = value; }
        }
        [MessageHeader(MustUnderstand = true)]
        public string FileName
        {
            get { return _fileName; }
            set { _fileName = value; }
        }
        /// <summary>
        /// Only body member; on the sending side it is read to its end to produce the message body.
        /// </summary>
        [MessageBodyMember(Order = 1)]
        public Stream FileByteStream
        {
            get { return _fileByteStream; }
            set { _fileByteStream = value; }
        }

        /// <summary>
        /// Closes and clears the stream, so a second call does nothing.
        /// </summary>
        public void Dispose()
        {
            if (_fileByteStream != null)
            {
                _fileByteStream.Close();
                _fileByteStream = null;
            }
        }
    }

    /// <summary>
    /// All members are headers and there is no body, so this request is small even in streamed
    /// mode.
    /// </summary>
    [MessageContract]
    public class StreamFileRequest
    {
        private string _eMail;
        private string _password;
        private string _sessionId;
        private string _applicationName;
        private bool _ldapAuthentication;
        private string _domainUserName;
        private string _langCode;
        private long? _docVerId;
        private long _byteStart;

        [MessageHeader(MustUnderstand = true)]
        public string EMail
        {
            get { return _eMail; }
            set { _eMail = value; }
        }
        [MessageHeader(MustUnderstand = true)]
        public string Password
        {
            get { return _password; }
            set { _password = value; }
        }
        [MessageHeader(MustUnderstand = true)]
        public string SessionId
        {
            get { return _sessionId; }
            set { _sessionId = value; }
        }
        [MessageHeader(MustUnderstand = true)]
        public string ApplicationName
        {
            get { return _applicationName; }
            set { _applicationName = value; }
        }
        [MessageHeader(MustUnderstand = true)]
        public bool LdapAuthentication
        {
            get { return _ldapAuthentication; }
            set { _ldapAuthentication = value; }
        }
        [MessageHeader(MustUnderstand = true)]
        public string DomainUserName
        {
            get { return _domainUserName; }
            set { _domainUserName = value; }
        }
        [MessageHeader(MustUnderstand = true)]
        public string LangCode
        {
            get { return _langCode; }
            set { _langCode = value; }
        }
        /// <summary>
        /// Nullable, so the caller can leave it unset; ByteStart below is a plain long that
        /// defaults to 0.
        /// </summary>
        [MessageHeader(MustUnderstand = true)]
        public long? DocVerId
        {
            get { return _docVerId; }
            set { _docVerId = value; }
        }
        [MessageHeader(MustUnderstand = true)]
        public long ByteStart
        {
            get { return _byteStart; }
            set { _byteStart = value; }
        }
    }

    /// <summary>
    /// Carries no stream, so all three fields can be body members; StreamManager throws a
    /// DocException with ErrorCode and ErrorMessage when Success is false.
    /// </summary>
    [MessageContract]
    public class StreamResponse
    {
        private bool _success;
        private long _errorCode;
        private string _errorMessage;

        [MessageBodyMember(Order = 1)]
        public bool Success
        {
            get { return _success; }
            set { _success = value; }
        }
        [MessageBodyMember(Order = 2)]
        public long ErrorCode
        {
            get { return _errorCode; }
            set { _errorCode = value; }
        }
        [MessageBodyMember(Order = 3)]
        public string ErrorMessage
        {
            get { return _errorMessage; }
            set { _errorMessage = value; }
        }
    }

    /// <summary>
    /// Status, error and Length travel as headers so the receiver can read them before consuming
    /// the stream.
    /// </summary>
    [MessageContract]
    public class StreamResponseFile : IDisposable
    {
        private bool _success;
        private long _errorCode;
        private string _errorMessage;
        private long _length;
        private Stream _fileByteStream;

        [MessageHeader(MustUnderstand = true)]
        public bool Success
        {
            get { return _success; }
            set { _success = value; }
        }
        [MessageHeader(MustUnderstand = true)]
        public long ErrorCode
        {
            get { return _errorCode; }
            set { _errorCode = value; }
        }
        [MessageHeader(MustUnderstand = true)]
        public string ErrorMessage
        {
            get { return _errorMessage; }
            set { _errorMessage = value; }
        }
        [MessageHeader(MustUnderstand = true)]
        public long Length
        {
            get { return _length; }
            set { _length = value; }
        }
        /// <summary>
        /// Only body member; the getter substitutes Stream.Null for a null stream so that an empty
        /// body is still written.
        /// </summary>
        [MessageBodyMember(Order = 1)]
        public Stream FileByteStream
        {
            get { return _fileByteStream ?? Stream.Null; } // Mono cannot write a streamed reply without a body stream
            set { _fileByteStream = value; }
        }

        /// <summary>
        /// Closes the stream that was set, not the Stream.Null substitute, and clears it so a
        /// repeated call does nothing.
        /// </summary>
        public void Dispose()
        {
            if (_fileByteStream != null)
            {
                _fileByteStream.Close();
                _fileByteStream = null;
            }
        }
    }
}
