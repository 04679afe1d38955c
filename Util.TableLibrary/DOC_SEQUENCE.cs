/*
 * Describes the DOC_SEQUENCE table as a BaseTable subclass pairing a string NAME with a numeric
 * NEXTVAL, with no field flagged primary.
 */
using Util.DataLibrary;

namespace Util.TableLibrary{
    public partial class DOC_SEQUENCE : BaseTable{
        private StringField _name;
        private LongField _nextval;

        public StringField Name{
            get{return _name;}
            set{_name=value;}
        }
        public LongField Nextval{
            get{return _nextval;}
            set{_nextval=value;}
        }

        /// <summary>
        /// Both fields exist before their column names are set, which the ColumnName assignments
        /// need.
        /// </summary>
        public DOC_SEQUENCE():base(){
            _name =new StringField();
            _nextval =new LongField();
            _tableName="DOC_SEQUENCE";
            _name.ColumnName="NAME";
            _nextval.ColumnName="NEXTVAL";
        }
    }
}
