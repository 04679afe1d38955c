/*
 * User settings written to and read from an XML file by Function.SaveSettings and
 * Function.GetSettings through XmlSerializer, which handles the public read/write properties.
 * Password holds plain text in memory; those two methods encrypt it on write and decrypt it on
 * read.
 */
using System;

namespace Doc.Client
{
    /// <summary>
    /// XmlSerializer does not use this attribute; it matters only for serializers that rely on it.
    /// </summary>
    [Serializable]
    public class DocSettings
    {
        private bool _dontAskForUpgrade;
        private string _eMail;
        private string _password;
        private long? _downloadBandwidth;
        private long? _uploadBandwidth;
        private int _maxDownloadConnection;
        private int _maxUploadConnection;
        private string _filePath;
        private string _langCode;
        /// <summary>
        /// Nullable long, unlike the bool LdapAuthentication of ClientInfo, so callers must convert
        /// between the two.
        /// </summary>
        private long? _ldapAuthentication;
        private string _scanner;
        public string Scanner
        {
            get { return _scanner; }
            set { _scanner = value; }
        }
        public long? LdapAuthentication
        {
            get { return _ldapAuthentication; }
            set { _ldapAuthentication = value; }
        }
        public string LangCode
        {
            get { return _langCode; }
            set { _langCode = value; }
        }
        public string FilePath
        {
            get
            {
                return _filePath;
            }
            set
            {
                _filePath = value;
            }
        }
        public int MaxUploadConnection
        {
            get
            {
                // A zero value, as after reading a file that lacks this element, is replaced by 1
                // and stored, so at least one upload connection is reported; negative values pass
                // through unchanged.
                if (_maxUploadConnection == 0)
                {
                    _maxUploadConnection = 1;
                }
                return _maxUploadConnection;
            }
            set { _maxUploadConnection = value; }
        }
        public int MaxDownloadConnection
        {
            get
            {
                // Same rule as for uploads: 0 becomes 1 on first read.
                if (_maxDownloadConnection == 0)
                {
                    _maxDownloadConnection = 1;
                }
                return _maxDownloadConnection;
            }
            set { _maxDownloadConnection = value; }
        }
        public long? UploadBandwidth
        {
            get { return _uploadBandwidth; }
            set { _uploadBandwidth = value; }
        }
        public long? DownloadBandwidth
        {
            get { return _downloadBandwidth; }
            set { _downloadBandwidth = value; }
        }
        public string Password
        {
            get { return _password; }
            set { _password = value; }
        }
        public string EMail
        {
            get { return _eMail; }
            set { _eMail = value; }
        }

        public bool DontAskForUpgrade
        {
            get { return _dontAskForUpgrade; }
            set { _dontAskForUpgrade = value; }
        }
    }
}
