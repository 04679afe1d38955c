/*
 * Adds a nullable count to the extended category type, so each report row carries the category,
 * its depth fields and a count; the response wraps a list of those rows.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Document.Library
{
    [DataContract]
    public class DocCountByCatRow : DocCategoryExtended
    {
        #region Private-Level Members

        /// <summary>
        /// Null marks a row with no count set; a count of zero is a separate value.
        /// </summary>
        private long? _count;

        #endregion


        #region Public-Level Members

        [DataMember]
        public long? Count
        {
            get
            {
                return _count;
            }

            set
            {
                _count = value;
            }
        }
        #endregion

    }


    [DataContract]
    public class DocCountByCatReportResponse : IDocResponse
    {
        #region Private-Level Members

        private List<DocCountByCatRow> _list;

        #endregion


        #region Public-Level Members

        [DataMember]
        public List<DocCountByCatRow> List
        {
            get
            {
                return _list;
            }

            set
            {
                _list = value;
            }
        }

        #endregion

    }
}
