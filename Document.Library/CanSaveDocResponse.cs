/*
 * Carries a serializable reply with a temporary file path and an optional streamed file size; both
 * are plain get/set properties with no checks, so either may come back null.
 */
using System.Runtime.Serialization;


namespace Document.Library
{
    [DataContract]
    public class CanSaveDocResponse : IDocResponse
    {

        #region Private-Level Members
        private string _tempFilePath;
        /// <summary>
        /// Nullable so a reply can leave the size unset, which is distinct from a size of zero.
        /// </summary>
        private long? _streamedFileSize;

        #endregion


        #region Public-Level Members

        [DataMember]
        public string TempFilePath
        {
            get
            {
                return _tempFilePath;
            }

            set
            {
                _tempFilePath = value;
            }
        }

        [DataMember]
        public long? StreamedFileSize
        {
            get
            {
                return _streamedFileSize;
            }

            set
            {
                _streamedFileSize = value;
            }
        }

        #endregion

    }

}
