/*
 * Reads the shared base fields as long?; a boxed long casts, but a boxed int set through BaseField
 * throws on get.
 */
using System.Xml.Serialization;
using System.Runtime.Serialization;
namespace Util.DataLibrary
{
    [DataContract]
    public class LongField : BaseField
    {
        [DataMember]
        public long? Value
        {
            get { return (long?)_value; }
            set { _value = value; }
        }
        [DataMember]
        public long? WhereValue
        {
            get { return (long?)_whereValue; }
            set { _whereValue = value; }
        }
    }
}
