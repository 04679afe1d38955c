/*
 * Wraps a list of DocDept records for serialization; the list reference is stored as given, so it
 * may be null and callers see later changes to it.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Document.Library
{
    [DataContract]
    public class DeptResponse : IDocResponse
    {
        #region Private-Level Members

        private List<DocDept> _deptList;

        #endregion


        #region Public-Level Members

        [DataMember]
        public List<DocDept> DeptList
        {
            get
            {
                return _deptList;
            }

            set
            {
                _deptList = value;
            }
        }


        #endregion

    }
}
