/*
 * Holds Xread, Xwrite, Xupdate and Xdelete values for a user group on one document category, keyed
 * by GroupId, DocCategoryId and CustomerId. It has the same members as DocUserRole, with GroupId
 * in place of UserId.
 */
using System;
using System.Runtime.Serialization;

namespace Document.Library
{
    [DataContract]
    public class DocUserGroupRole
    {
        private Nullable<long> _customerId;
        private Nullable<long> _docCategoryId;
        private Nullable<long> _groupId;
        /// <summary>
        /// The four X members are nullable longs; nothing here restricts them to particular values,
        /// and null is a possible value distinct from 0.
        /// </summary>
        private Nullable<long> _xdelete;
        private Nullable<long> _xread;
        private Nullable<long> _xupdate;
        private Nullable<long> _xwrite;
        [DataMember]
        public Nullable<long> CustomerId { get { return _customerId; } set { _customerId = value; } }
        [DataMember]
        public Nullable<long> DocCategoryId { get { return _docCategoryId; } set { _docCategoryId = value; } }
        [DataMember]
        public Nullable<long> GroupId { get { return _groupId; } set { _groupId = value; } }
        [DataMember]
        public Nullable<long> Xdelete { get { return _xdelete; } set { _xdelete = value; } }
        [DataMember]
        public Nullable<long> Xread { get { return _xread; } set { _xread = value; } }
        [DataMember]
        public Nullable<long> Xupdate { get { return _xupdate; } set { _xupdate = value; } }
        [DataMember]
        public Nullable<long> Xwrite { get { return _xwrite; } set { _xwrite = value; } }
    }
}
