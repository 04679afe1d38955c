/*
 * Extends DocVer with file content, thumbnails, tag data, a category description and user names,
 * so one object can carry a document version with its display data. Content can sit in the File
 * byte array, in FileByteStream with StreamLength, or at TempFilePath. The class neither requires
 * any one of these nor keeps them in sync. TagList and TagListStr hold tags as a list and as a
 * single string, and they are also kept apart.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Document.Library
{
    /// <summary>
    /// The wire name is set here, independent of the class name, so it must stay the same for
    /// existing clients.
    /// </summary>
    [DataContract(Name = "SelleRen")]
    public class DocVerExtended : DocVer
    {
        private byte[] _file;
        private string _docCategoryDesc;
        private List<string> _tagList;
        private string _createdUserName;
        private string _tagListStr;

        /// <summary>
        /// The class neither opens nor disposes this stream. The code that sets it owns it.
        /// </summary>
        private System.IO.Stream _fileByteStream;
        private long _streamLength;

        private string _tempFilePath;
        private string _modifiedUserName;
        private byte[] _thumbnail;
        private byte[] _mobileThumbnail;

        [DataMember()]
        public byte[] MobileThumbnail
        {
            get { return _mobileThumbnail; }
            set { _mobileThumbnail = value; }
        }
        [DataMember()]
        public byte[] Thumbnail
        {
            get { return _thumbnail; }
            set { _thumbnail = value; }
        }

        [DataMember()]
        public string ModifiedUserName
        {
            get { return _modifiedUserName; }
            set { _modifiedUserName = value; }
        }

        [DataMember()]
        public string TempFilePath
        {
            get { return _tempFilePath; }
            set { _tempFilePath = value; }
        }

        [DataMember()]
        public long StreamLength
        {
            get { return _streamLength; }
            set { _streamLength = value; }
        }

        [DataMember()]
        public System.IO.Stream FileByteStream
        {
            get { return _fileByteStream; }
            set { _fileByteStream = value; }
        }

        [DataMember()]
        public string TagListStr
        {
            get { return _tagListStr; }
            set { _tagListStr = value; }
        }

        [DataMember()]
        public string CreatedUserName
        {
            get { return _createdUserName; }
            set { _createdUserName = value; }
        }

        [DataMember()]
        public List<string> TagList
        {
            get { return _tagList; }
            set { _tagList = value; }
        }

        [DataMember()]
        public byte[] File
        {
            get { return _file; }
            set { _file = value; }
        }
        [DataMember()]
        public string DocCategoryDesc
        {
            get { return _docCategoryDesc; }
            set { _docCategoryDesc = value; }
        }
    }
}
