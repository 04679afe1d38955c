/*
 * Bundles start-up options for the client: whether to show a login, version-check settings, a
 * login description and the ClientInfo to use.
 */
namespace Doc.Client
{
    public class DocClientParam
    {
        private bool _showLogin;
        private ClientInfo _ci;
        private bool _checkForNewVersion;
        private string _productVersion;
        private string _loginDescription;
        public string LoginDescription
        {
            get { return _loginDescription; }
            set { _loginDescription = value; }
        }
        
        public string ProductVersion
        {
            get { return _productVersion; }
            set { _productVersion = value; }
        }
        public bool CheckForNewVersion
        {
            get { return _checkForNewVersion; }
            set { _checkForNewVersion = value; }
        }
        public bool ShowLogin
        {
            get { return _showLogin; }
            set { _showLogin = value; }
        }
        public ClientInfo ClientInfo
        {
            get
            {
                // Created on first read, so the getter never returns null, even after ClientInfo
                // has been set to null, and callers can fill its fields directly.
                if (_ci == null)
                {
                    _ci = new ClientInfo();
                }
                return _ci;
            }
            set { _ci = value; }
        }
    }
}
