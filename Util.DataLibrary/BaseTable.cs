/*
 * Carries only a table name as a data-contract member, with no fields or rows attached.
 */
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace Util.DataLibrary
{
   [DataContract]
    public class BaseTable
    {
        protected string _tableName;

        [DataMember]
        public string TableName
        {
            get { return _tableName; }
            set { _tableName = value; }
        }
    }
}
