/*
 * Exposes the inherited untyped value and WhereValue as decimal?, casting on read; a null stored
 * through the base stays null.
 */
using System.Xml.Serialization;
using System.Runtime.Serialization;
namespace Util.DataLibrary
{
    [DataContract]
    public class DecimalField : BaseField 
    {
        [DataMember]
        public decimal? Value
        {
            get { return (decimal?)_value; }
            set { _value = value; }
        }
        [DataMember]
        public decimal? WhereValue
        {
            get { return (decimal?)_whereValue; }
            set { _whereValue = value; }
        }
    }
}
