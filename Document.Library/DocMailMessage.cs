/*
 * Mail message contract with recipient lists, subject and body, used by DocEMailRequest and
 * EMailRequest.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Document.Library
{
    [DataContract]
    public class DocMailMessage
    {
        /// <summary>
        /// The initializers give empty lists on construction, but DataContractSerializer does not
        /// run them. After deserialization, a list missing from the message stays null, and the
        /// setters also accept null.
        /// </summary>
        private List<string> _toList = new List<string>();




        [DataMember()]
        public List<string> ToList
        {
            get { return _toList; }
            set { _toList = value; }
        }

        private List<string> _ccList = new List<string>();

        [DataMember()]
        public List<string> CcList
        {
            get { return _ccList; }
            set { _ccList = value; }
        }

        private List<string> _bccList = new List<string>();

        [DataMember()]
        public List<string> BccList
        {
            get { return _bccList; }
            set { _bccList = value; }
        }

        private string _subject;

        [DataMember()]
        public string Subject
        {
            get { return _subject; }
            set { _subject = value; }
        }

        private string _body;

        [DataMember()]
        public string Body
        {
            get { return _body; }
            set { _body = value; }
        }
    }
}
