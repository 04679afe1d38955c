/*
 * Describes the DOC_TAG_GROUP_ITEM table as a BaseTable subclass holding a string TAG with numeric
 * CUSTOMER_ID and TAG_GROUP_ID columns, and no field flagged primary.
 */
using Util.DataLibrary;

namespace Util.TableLibrary{
    public partial class DOC_TAG_GROUP_ITEM : BaseTable{
        private LongField _customerId;
        private StringField _tag;
        /// <summary>
        /// TAG_GROUP_ID matches the primary field of DOC_TAG_GROUP in column name and LongField
        /// type, while TAG matches the TAG column of DOC_TAG.
        /// </summary>
        private LongField _tagGroupId;

        public LongField CustomerId{
            get{return _customerId;}
            set{_customerId=value;}
        }
        public StringField Tag{
            get{return _tag;}
            set{_tag=value;}
        }
        public LongField TagGroupId{
            get{return _tagGroupId;}
            set{_tagGroupId=value;}
        }

        public DOC_TAG_GROUP_ITEM():base(){
            _customerId =new LongField();
            _tag =new StringField();
            _tagGroupId =new LongField();
            _tableName="DOC_TAG_GROUP_ITEM";
            _customerId.ColumnName="CUSTOMER_ID";
            _tag.ColumnName="TAG";
            _tagGroupId.ColumnName="TAG_GROUP_ID";
        }
    }
}
