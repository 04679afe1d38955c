/*
 * Exposes four fixed one-letter codes for select, insert, delete and update as static read-only
 * properties.
 */
using System.Runtime.Serialization;

namespace Document.Library
{
    [DataContract]
    public class DmlType
    {
        [DataMember]
        public static string Select { get { return "S"; } }
        [DataMember]
        public static string Insert { get { return "I"; } }
        [DataMember]
        public static string Delete { get { return "D"; } }
        [DataMember]
        public static string Update { get { return "U"; } }
    }
}
