using System.Runtime.Serialization;

namespace Document.Library
{
    [DataContract]
    public class DeletedDocResponse : IDocResponse
    {
        #region Private-Level Members

        private DeletedSelleRen _doc;

        #endregion


        #region Public-Level Members
        [DataMember]
        public DeletedSelleRen Doc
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
