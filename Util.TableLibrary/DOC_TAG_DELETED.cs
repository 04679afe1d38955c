/*
 * Describes the DOC_TAG_DELETED table as a BaseTable subclass whose columns, CUSTOMER_ID,
 * DOC_VER_ID and TAG, match DOC_TAG one for one in name and field type.
 */
using Util.DataLibrary;

namespace Util.TableLibrary{
    public partial class DOC_TAG_DELETED : BaseTable{
        private LongField _customerId;
        private LongField _docVerId;
        private StringField _tag;

        public LongField CustomerId{
            get{return _customerId;}
            set{_customerId=value;}
        }
        public LongField DocVerId{
            get{return _docVerId;}
            set{_docVerId=value;}
        }
        public StringField Tag{
            get{return _tag;}
            set{_tag=value;}
        }

        /// <summary>
        /// Only _tableName differs from the DOC_TAG constructor, so a column change made there must
        /// be repeated here to keep the two classes aligned.
        /// </summary>
        public DOC_TAG_DELETED():base(){
            _customerId =new LongField();
            _docVerId =new LongField();
            _tag =new StringField();
            _tableName="DOC_TAG_DELETED";
            _customerId.ColumnName="CUSTOMER_ID";
            _docVerId.ColumnName="DOC_VER_ID";
            _tag.ColumnName="TAG";
        }
    }
}
