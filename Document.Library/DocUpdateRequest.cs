/*
 * Request carrying new values for a document's file name, expiry date, category, description and
 * tags, on top of the inherited caller fields.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Document.Library
{
    [DataContract]
    public class DocUpdateRequest : IDocRequest
    {
        /// <summary>
        /// Each field starts null and every type here can hold null, so a value left unset arrives
        /// as null. The class itself does not say whether null means keep the old value or clear
        /// it.
        /// </summary>
        private List<string> _tagList;
        private string _description;
        private long? _categoryId;
        private DateTime? _expiryDate;
        private string _fileName;


        [DataMember()]
        public string FileName
        {
            get { return _fileName; }
            set { _fileName = value; }
        }

        [DataMember()]
        public DateTime? ExpiryDate
        {
            get { return _expiryDate; }
            set { _expiryDate = value; }
        }

        [DataMember()]
        public long? CategoryId
        {
            get { return _categoryId; }
            set { _categoryId = value; }
        }

        [DataMember()]
        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }

        [DataMember()]
        public List<string> TagList
        {
            get { return _tagList; }
            set { _tagList = value; }
        }
    }
}
