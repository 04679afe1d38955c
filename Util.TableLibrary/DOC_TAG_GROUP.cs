/*
 * Describes the DOC_TAG_GROUP table as a BaseTable subclass with a customer ID and a NAME string,
 * keyed by the numeric TAG_GROUP_ID.
 */
using Util.DataLibrary;

namespace Util.TableLibrary{
    public partial class DOC_TAG_GROUP : BaseTable{
        private LongField _customerId;
        private StringField _name;
        /// <summary>
        /// DOC_TAG_GROUP_ITEM uses the same TAG_GROUP_ID column name, but there it is an ordinary
        /// LongField with no primary flag.
        /// </summary>
        private LongField _tagGroupId;

        public LongField CustomerId{
            get{return _customerId;}
            set{_customerId=value;}
        }
        public StringField Name{
            get{return _name;}
            set{_name=value;}
        }
        public LongField TagGroupId{
            get{return _tagGroupId;}
            set{_tagGroupId=value;}
        }

        public DOC_TAG_GROUP():base(){
            _customerId =new LongField();
            _name =new StringField();
            _tagGroupId =new LongField();
            _tagGroupId.IsPrimary=true;
            _tableName="DOC_TAG_GROUP";
            _customerId.ColumnName="CUSTOMER_ID";
            _name.ColumnName="NAME";
            _tagGroupId.ColumnName="TAG_GROUP_ID";
        }
    }
}
