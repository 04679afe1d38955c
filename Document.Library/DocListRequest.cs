/*
 * Request carrying a list of extended document versions alongside the inherited caller fields. The
 * list stays null until it is set.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Document.Library
{
    [DataContract]
    public class DocListRequest : IDocRequest
    {
        private List<DocVerExtended> _docList;

        [DataMember()]
        public List<DocVerExtended> DocList
        {
            get { return _docList; }
            set { _docList = value; }
        }
    }
}
