/*
 * Data contract request carrying a DocDeptExtRole and a list of DocDeptRole on top of the fields
 * it inherits from IDocRequest. IDocumentOperations.DeptRoleDml takes it as a parameter and also
 * lists it as a ServiceKnownType. Both members default to null when the sender leaves them unset.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Document.Library
{
    [DataContract]
    public class DocDeptRoleRequest : IDocRequest
    {
        #region Private-Level Members

        private DocDeptExtRole _deptExtRole;
        private List<DocDeptRole> _deptRoleList;

        #endregion


        #region Public-Level Members

        [DataMember]
        public DocDeptExtRole DeptExtRole
        {
            get { return _deptExtRole; }
            set { _deptExtRole = value; }
        }

        [DataMember]
        public List<DocDeptRole> DeptRoleList
        {
            get { return _deptRoleList; }
            set { _deptRoleList = value; }
        }

        #endregion

    }
}
