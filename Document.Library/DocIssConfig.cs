/*
 * Holds one configuration entry as a Name, Value and Description triple of strings. Since Value is
 * text, any typed setting has to be parsed by whoever reads it.
 */
using System.Runtime.Serialization;

namespace Document.Library
{
    [DataContract]
    public class DocIssConfig
    {
        private string _description;
        private string _name;
        private string _value;

        [DataMember]
        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }
        [DataMember]
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
        [DataMember]
        public string Value
        {
            get { return _value; }
            set { _value = value; }
        }
    }
}
