/*
 * Request carrying one extended document version together with the caller fields inherited from
 * IDocRequest.
 */
using System.Runtime.Serialization;

namespace Document.Library
{
    [DataContract]
    public class DocRequest : IDocRequest
    {
        private DocVerExtended _doc;

        [DataMember()]
        public DocVerExtended Doc
        {
            get { return _doc; }
            set { _doc = value; }
        }
    }
}
