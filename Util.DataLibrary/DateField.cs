/*
 * Gives BaseField a DateTime? view of the inherited value fields; these properties hide the base
 * ones, so both read the same storage.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;
namespace Util.DataLibrary
{
    [DataContract]
    public class DateField : BaseField
    {
        [DataMember]
        public DateTime? Value
        {
            get { return (DateTime?)_value; }
            set { _value = value; }
        }
        [DataMember]
        public DateTime? WhereValue
        {
            get { return (DateTime?)_whereValue; }
            set { _whereValue = value; }
        }
    }
}
