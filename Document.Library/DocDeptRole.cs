/*
 * Holds four nullable long values, Xdelete, Xread, Xupdate and Xwrite, for one department and
 * document category, keyed by CustomerId, DeptId and DocCategoryId. Each property passes straight
 * through to its field.
 */
using System.Runtime.Serialization;

namespace Document.Library
{
    [DataContract]
    public class DocDeptRole
    {
        private long? _customerId;
        private long? _deptId;
        private long? _docCategoryId;
        /// <summary>
        /// The four X values are independent, and nothing here makes Xwrite imply Xread or limits
        /// their range.
        /// </summary>
        private long? _xdelete;
        private long? _xread;
        private long? _xupdate;
        private long? _xwrite;

        [DataMember]
        public long? CustomerId
        {
            get { return _customerId; }
            set { _customerId = value; }
        }
        [DataMember]
        public long? DeptId
        {
            get { return _deptId; }
            set { _deptId = value; }
        }
        [DataMember]
        public long? DocCategoryId
        {
            get { return _docCategoryId; }
            set { _docCategoryId = value; }
        }
        [DataMember]
        public long? Xdelete
        {
            get { return _xdelete; }
            set { _xdelete = value; }
        }
        [DataMember]
        public long? Xread
        {
            get { return _xread; }
            set { _xread = value; }
        }
        [DataMember]
        public long? Xupdate
        {
            get { return _xupdate; }
            set { _xupdate = value; }
        }
        [DataMember]
        public long? Xwrite
        {
            get { return _xwrite; }
            set { _xwrite = value; }
        }
    }
}
