/*
 * Describes the DOC table as three long-valued column objects: the constructor builds each one,
 * marks DOC_ID as the sole primary key and names every column, while the properties expose or
 * replace those objects.
 */
using Util.DataLibrary;

namespace Util.TableLibrary
{
    public partial class DOC : BaseTable
    {
        private LongField _customerId;
        private LongField _docId;
        private LongField _docVerId;
        public LongField CustomerId
        {
            set { _customerId = value; }
            get { return _customerId; }
        }
        public LongField DocId
        {
            set { _docId = value; }
            get { return _docId; }
        }
        public LongField DocVerId
        {
            set { _docVerId = value; }
            get { return _docVerId; }
        }
        public DOC()
        {
            _customerId = new LongField();
            _docId = new LongField();
            _docVerId = new LongField();
            // This must follow the creations above, because it writes to the object just made.
            _docId.IsPrimary = true;
            _tableName = "DOC";
            _customerId.ColumnName = "CUSTOMER_ID";
            _docId.ColumnName = "DOC_ID";
            _docVerId.ColumnName = "DOC_VER_ID";
        }
    }
}
