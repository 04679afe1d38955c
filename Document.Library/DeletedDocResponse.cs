/*
 * Wraps a single DeletedDocVerExtended for serialization; Doc is a plain property with no default,
 * so a reply built without setting it carries null.
 */
using System.Runtime.Serialization;

namespace Document.Library
{
    [DataContract]
    public class DeletedDocResponse : IDocResponse
    {
        #region Private-Level Members

        private DeletedDocVerExtended _doc;

        #endregion


        #region Public-Level Members
        [DataMember]
        public DeletedDocVerExtended Doc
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
