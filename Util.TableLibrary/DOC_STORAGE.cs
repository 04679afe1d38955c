/*
 * Describes the DOC_STORAGE table as a BaseTable subclass keyed by a string PATH, with numeric
 * CAN_SAVE_DOC, CAPACITY and USED columns.
 */
using Util.DataLibrary;

namespace Util.TableLibrary{
    public partial class DOC_STORAGE : BaseTable{
        /// <summary>
        /// CAN_SAVE_DOC is a LongField rather than a boolean type, so it is read and written as a
        /// number.
        /// </summary>
        private LongField _canSaveDoc;
        /// <summary>
        /// CAPACITY and USED are independent columns, and nothing in this class keeps USED at or
        /// below CAPACITY.
        /// </summary>
        private LongField _capacity;
        private StringField _path;
        private LongField _used;

        public LongField CanSaveDoc{
            get{return _canSaveDoc;}
            set{_canSaveDoc=value;}
        }
        public LongField Capacity{
            get{return _capacity;}
            set{_capacity=value;}
        }
        public StringField Path{
            get{return _path;}
            set{_path=value;}
        }
        public LongField Used{
            get{return _used;}
            set{_used=value;}
        }

        public DOC_STORAGE():base(){
            _canSaveDoc =new LongField();
            _capacity =new LongField();
            _path =new StringField();
            _used =new LongField();
            _path.IsPrimary=true;
            _tableName="DOC_STORAGE";
            _canSaveDoc.ColumnName="CAN_SAVE_DOC";
            _capacity.ColumnName="CAPACITY";
            _path.ColumnName="PATH";
            _used.ColumnName="USED";
        }
    }
}
