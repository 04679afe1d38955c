using System.Runtime.Serialization;

namespace Document.Library
{
    [DataContract]
    public class DocResponse : IDocResponse
    {
        #region Private-Level Members

        private SelleRen _doc;

        #endregion


        #region Public-Level Members
        [DataMember]
        public SelleRen Doc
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
