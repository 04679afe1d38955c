using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Document.Library
{
    [DataContract]
    public class DocListResponse : IDocResponse
    {
        #region Private-Level Members

        private List<SelleRen> _docList;
        private long? _rowCount;

        #endregion


        #region Public-Level Members

        [DataMember]
        public long? RowCount
        {
            get
            {
                return _rowCount;
            }

            set
            {
                _rowCount = value;
            }
        }

        [DataMember]
        public List<SelleRen> DocList
        {
            get
            {
                return _docList;
            }

            set
            {
                _docList = value;
            }
        }

        #endregion

    }
}
