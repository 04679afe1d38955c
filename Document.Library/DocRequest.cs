using System.Runtime.Serialization;

namespace Document.Library
{
    [DataContract]
    public class DocRequest : IDocRequest
    {
        private SelleRen _doc;

        [DataMember()]
        public SelleRen Doc
        {
            get { return _doc; }
            set { _doc = value; }
        }
    }
}
