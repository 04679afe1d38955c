/*
 * Request to mail a message about a set of document versions, pairing the message with their ids
 * on top of the inherited caller fields.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Document.Library
{
    [DataContract()]
    public class DocEMailRequest : IDocRequest
    {
        private DocMailMessage _mailMsg;
        /// <summary>
        /// The list and its elements may both be null. No code here fills or filters them.
        /// </summary>
        private List<Nullable<long>> _docVerIdList;

        [DataMember()]
        public List<Nullable<long>> DocVerIdList
        {
            get { return _docVerIdList; }
            set { _docVerIdList = value; }
        }

        [DataMember()]
        public DocMailMessage MailMsg
        {
            get { return _mailMsg; }
            set { _mailMsg = value; }
        }
    }
}
