/*
 * Holds a list of DeletedDocVerExtended items and a separate nullable row count. The two are set
 * independently, so nothing keeps RowCount equal to DocList.Count.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Document.Library
{
    [DataContract]
    public class DeletedDocListResponse : IDocResponse
    {
        #region Private-Level Members

        private List<DeletedDocVerExtended> _docList;
        /// <summary>
        /// Null means no count was set, which differs from a count of zero.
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
        public List<DeletedDocVerExtended> DocList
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
