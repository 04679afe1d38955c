/*
 * Holds one column's name, an untyped value, a separate WhereValue and a primary-key flag; typed
 * subclasses reuse the same protected fields.
 */
using System.Xml.Serialization;
using System.Runtime.Serialization;
namespace Util.DataLibrary
{
    [DataContract]
	public class BaseField
	{
        protected string _columnName;
        /// <summary>
        /// Subclass getters cast this object, so storing another type here, such as an int on a
        /// LongField, makes them throw InvalidCastException.
        /// </summary>
        protected object _value = null;
        protected object _whereValue = null;
        protected bool _isPrimary = false;

        [DataMember]
        public object Value
        {
            get { return _value; }
            set { _value = value; }
        }
        [DataMember]
        public object WhereValue
        {
            get { return _whereValue; }
            set { _whereValue = value; }
        }
        [DataMember]
        public bool IsPrimary
        {
            get { return _isPrimary; }
            set { _isPrimary = value; }
        }
        [DataMember]
        public string ColumnName
        {
            get { return _columnName; }
            set { _columnName = value; }
        }
	}
}
