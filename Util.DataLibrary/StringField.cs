/*
 * Exposes the base value fields as string; setting either through BaseField to a non-string makes
 * its getter throw InvalidCastException.
 */
using System.Xml.Serialization;
using System.Runtime.Serialization;
namespace Util.DataLibrary
{
    [DataContract]
    public class StringField : BaseField
    {
        [DataMember]
        public string Value
        {
            get { return (string)_value; }
            set { _value = value; }
        }
        [DataMember]
        public string WhereValue
        {
            get { return (string)_whereValue; }
            set { _whereValue = value; }
        }
    }
}
