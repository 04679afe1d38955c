using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Document.Library
{
    [DataContract]
    public class DocListRequest : IDocRequest
    {
        private List<SelleRen> _docList;

        [DataMember()]
        public List<SelleRen> DocList
        {
            get { return _docList; }
            set { _docList = value; }
        }
    }
}
