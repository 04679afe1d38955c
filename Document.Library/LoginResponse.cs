/*
 * Gathers user info, an IssConfig, a session id and a DocUserExtRole into one reply. UserInfo and
 * IssConfig are created on first read when null, so their getters never return null; SessionId and
 * ExtraRole have no such default.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace Document.Library
{
    [DataContract]
    public class LoginResponse : IDocResponse
    {
        #region Private-Level Members

        private UserInfo _userInfo;
        private IssConfig _issConfig;


        private string _sessionId;
        private DocUserExtRole _extraRole;

        #endregion


        #region Public-Level Members

        [DataMember]
        public DocUserExtRole ExtraRole
        {
            get
            {
                return _extraRole;
            }

            set
            {
                _extraRole = value;
            }
        }

        [DataMember]
        public string SessionId
        {
            get
            {
                return _sessionId;
            }

            set
            {
                _sessionId = value;
            }
        }

        [DataMember]
        public IssConfig IssConfig
        {
            get
            {
                // Assigning null and then reading yields a fresh empty IssConfig, so a serializer
                // reading this property writes that empty object rather than null.
                if (_issConfig == null)
                {
                    _issConfig = new IssConfig();
                }
                return _issConfig;
            }

            set
            {
                _issConfig = value;
            }
        }

        [DataMember]
        public UserInfo UserInfo
        {
            get
            {
                // The same lazy default as IssConfig; the created UserInfo is stored, so later
                // reads return that same instance.
                if (_userInfo == null)
                {
                    _userInfo = new UserInfo();
                }
                return _userInfo;
            }

            set
            {
                _userInfo = value;
            }
        }

        #endregion

    }
}
