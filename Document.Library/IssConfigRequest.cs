/*
 * Wraps one IssConfig for serialization in a request; unlike LoginResponse, the getter does not
 * create an empty IssConfig, so an unset value stays null.
 */
using System.Runtime.Serialization;

namespace Document.Library
{
   [DataContract]
    public class IssConfigRequest : IDocRequest
    {
        #region Private-Level Members

        private IssConfig _issConfig;

        #endregion

        #region Public-Level Members

        [DataMember]
        public IssConfig IssConfig
        {
            get
            {
                return _issConfig;
            }

            set
            {
                _issConfig = value;
            }
        }



        #endregion
    }
}
