/*
 * Bundles a DocDept with a DmlType string for serialization; nothing here checks that DmlType
 * holds one of the codes defined in the DmlType class, so any string, or null, passes through.
 */
using System.Runtime.Serialization;

namespace Document.Library
{
    [DataContract]
    public class DeptRequest : IDocRequest
    {
        #region Private-Level Members

        private DocDept _dept;

        private string _dmlType;


        #endregion


        #region Public-Level Members

        [DataMember]
        public string DmlType
        {
            get
            {
                return _dmlType;
            }

            set
            {
                _dmlType = value;
            }
        }



        [DataMember]
        public DocDept Dept
        {
            get
            {
                return _dept;
            }

            set
            {
                _dept = value;
            }
        }

        #endregion

    }
}
