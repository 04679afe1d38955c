/*
 * Holds a list of DocVerExtended items and a separate nullable row count. The two are set
 * independently, so RowCount is not kept equal to DocList.Count and may describe more rows than
 * the list holds.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Document.Library
{
    [DataContract]
    public class DocListResponse : IDocResponse
    {
        #region Private-Level Members

        private List<DocVerExtended> _docList;
        /// <summary>
        /// Null means no count was set.
        /// </summary>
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
        public List<DocVerExtended> DocList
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
