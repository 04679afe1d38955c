/*
 * Wraps one DocVerExtended for serialization; Doc is a plain property with no default, so a reply
 * built without setting it carries null.
 */
using System.Runtime.Serialization;

namespace Document.Library
{
    [DataContract]
    public class DocResponse : IDocResponse
    {
        #region Private-Level Members

        private DocVerExtended _doc;

        #endregion


        #region Public-Level Members
        [DataMember]
        public DocVerExtended Doc
        {
            get
            {
                return _doc;
            }

            set
            {
                _doc = value;
            }
        }

        #endregion

    }
}
