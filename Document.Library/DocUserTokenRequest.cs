/*
 * Carries a single token string for serialization; it is stored and returned exactly as assigned,
 * with no trimming, format check or null check.
 */
using System.Runtime.Serialization;

namespace Document.Library
{
    [DataContract]
    public class DocUserTokenRequest : IDocRequest
    {
        #region Private-Level Members

        private string _token;

        #endregion


        #region Public-Level Members

        [DataMember]
        public string Token
        {
            get
            {
                return _token;
            }

            set
            {
                _token = value;
            }
        }

        #endregion

    }
}
