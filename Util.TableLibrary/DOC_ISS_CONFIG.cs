/*
 * Maps the DOC_ISS_CONFIG table onto a BaseTable subclass with three string columns, and NAME is
 * the field flagged as primary.
 */
using Util.DataLibrary;

namespace Util.TableLibrary{
    public partial class DOC_ISS_CONFIG : BaseTable{
        private StringField _description;
        private StringField _name;
        private StringField _value;

        public StringField Description{
            get{return _description;}
            set{_description=value;}
        }
        public StringField Name{
            get{return _name;}
            set{_name=value;}
        }
        public StringField Value{
            get{return _value;}
            set{_value=value;}
        }

        /// <summary>
        /// Runs the base constructor first, then creates each field object before setting IsPrimary
        /// or ColumnName on it, because setting either on an unassigned field would throw
        /// NullReferenceException.
        /// </summary>
        public DOC_ISS_CONFIG():base(){
            _description =new StringField();
            _name =new StringField();
            _value =new StringField();
            _name.IsPrimary=true;
            _tableName="DOC_ISS_CONFIG";
            _description.ColumnName="DESCRIPTION";
            _name.ColumnName="NAME";
            _value.ColumnName="VALUE";
        }
    }
}
