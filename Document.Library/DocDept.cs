/*
 * Carries a department record of customer id, department code, department id and name as a
 * serializable data contract with pass-through properties.
 */
using System.Runtime.Serialization;

namespace Document.Library
{
    [DataContract]
    public class DocDept
    {
        private long? _customerId;
        private string _deptCode;
        private long? _deptId;
        private string _deptName;

        /// <summary>
        /// No member sets IsRequired, so an incoming message that omits an element leaves that
        /// property null instead of failing.
        /// </summary>
        [DataMember]
        public long? CustomerId
        {
            get { return _customerId; }
            set { _customerId = value; }
        }
        [DataMember]
        public string DeptCode
        {
            get { return _deptCode; }
            set { _deptCode = value; }
        }
        [DataMember]
        public long? DeptId
        {
            get { return _deptId; }
            set { _deptId = value; }
        }
        [DataMember]
        public string DeptName
        {
            get { return _deptName; }
            set { _deptName = value; }
        }
    }
}
