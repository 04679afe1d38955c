/*
 * Defines shared string keys for DataTable columns and grid actions, integer codes for transfer
 * status and direction, and localized status labels. Function reads the check-box column through
 * Col.Check, so changing a value here changes which column those lookups expect. All members are
 * mutable static fields, not constants, so any code can reassign them at run time.
 */
namespace Doc.Client
{
    /// <summary>
    /// Each value is used as a column or action name, so it must match the column name in any
    /// DataTable it indexes.
    /// </summary>
    public static class Col
    {
        public static string FileName = "FILE_NAME";
        public static string FilePath = "FILE_PATH";
        public static string FileSize = "FILE_SIZE";
        public static string MaxFileSize = "MAX_FILE_SIZE";
        public static string FileSizeStr = "FILE_SIZE_STR";
        public static string DiskLimitStr = "DISK_LIMIT_STR";
        public static string DiskUsageStr = "DISK_USAGE_STR";
        public static string FileType = "FILE_TYPE";
        public static string FileTypeDesc = "FILE_TYPE_DESC";
        public static string FileNotSaved = "FILE_NOT_SAVED";
        public static string CategoryId = "DOC_CATEGORY_ID";
        public static string ParentCatId = "PARENT_DOC_CATEGORY_ID";
        public static string CategoryDesc = "DOC_CATEGORY_DESC";
        public static string DocVerId = "DOC_VER_ID";
        public static string DocId = "DOC_ID";
        public static string CreatedUserName = "CREATED_USER_NAME";
        public static string CreatedDate = "CREATED_DATE";
        public static string Save = "SAVE";
        public static string Write = "WRITE";
        public static string Read = "READ";
        public static string Delete = "DELETE";
        public static string Update = "UPDATE";
        public static string EMail = "EMAIL";
        public static string SaveToDesktop = "DESKTOP";
        public static string SaveToDocuments = "DOCUMENTS";
        public static string DocDesc = "DOC_DESCRIPTION";
        public static string Tag = "TAG";
        public static string Extension = "FILE_EXTENSION";
        public static string ExtIcon = "EXT_ICON";
        public static string UserId = "USER_ID";
        public static string UserName = "USER_NAME";
        public static string Length = "LENGTH";
        public static string Width = "WIDTH";
        public static string Height = "HEIGHT";
        public static string Application = "APPLICATION";
        public static string ModifiedUserName = "MODIFIED_USER_NAME";
        public static string ModifiedDate = "MODIFIED_DATE";
        public static string StreamingDirection = "STREAMING_DIRECTION";
        public static string UploadTempFilePath = "UPLOAD_TEMP_FILE_PATH";
        public static string Pause = "PAUSE";
        public static string Resume = "RESUME";
        public static string Cancel = "CANCEL";
        public static string RowId = "ROW_ID";
        public static string ThreadDesc = "THREAD_DESC";
        public static string TempFilePath = "TEMP_FILE_PATH";
        public static string Deleted = "DELETED";
        public static string StreamIcon = "STREAM_ICON";
        public static string ThreadStartTick = "THREAD_START_TICK";
        public static string Speed = "SPEED";
        public static string Percent = "PERCENT";
        public static string StreamedFileSize = "STREAMED_FILE_SIZE";
        public static string ThreadStreamedFileSize = "THREAD_STREAMED_FILE_SIZE";
        public static string StreamedFileSizeStr = "STREAMED_FILE_SIZE_STR";
        public static string StreamStatu = "STREAM_STATU";
        public static string StreamStatuIcon = "STREAM_STATU_ICON";
        public static string StreamMsg = "STREAM_MSG";
        public static string ProgressBar = "PROGRESS_BAR";
        public static string UsedSizeStr = "USED_SIZE_STR";
        public static string CapacitySizeStr = "CAPACITY_SIZE_STR";
        public static string ExpiryDate = "EXPIRY_DATE";
        /// <summary>
        /// Read by GetCheckedRows and GetCheckedRowCount; the table must contain a column with this
        /// name holding a boolean or DBNull.
        /// </summary>
        public static string Check = "CHECK";
        public static string Count = "COUNT";
        public static string Desc = "DESC";
        public static string Name = "NAME";
        public static string Id = "ID";
    }

    /// <summary>
    /// Status codes for a streaming row; the values are not contiguous, so compare against these
    /// fields rather than looping over a numeric range.
    /// </summary>
    public static class StreamingStatu
    {
        /// <summary>
        /// An int field that is never assigned reads as 0, so a row whose status was never set
        /// matches Null.
        /// </summary>
        public static int Null = 0;
        public static int Completed = 1;
        public static int Error = 2;
        public static int Running = 3;
        public static int Paused = 4;
        public static int Cancelled = 5;
        /// <summary>
        /// There is no code 6; Ready is 7 and ToBeContinued is 8.
        /// </summary>
        public static int Ready = 7;
        public static int ToBeContinued = 8;
    }
    /// <summary>
    /// Each label is read from rs once, when this class is first used, so later changes to
    /// rs.Culture do not update these strings.
    /// </summary>
    public static class StreamingDesc
    {
        public static string Ready = "";
        public static string Completed = rs.completed;
        public static string Cancelled = rs.cancelled;
        public static string Uploading = rs.uploading;
        public static string Paused = rs.paused;
        public static string Downloading = rs.downloading;
        public static string Stopped = rs.stopped;
    }
    /// <summary>
    /// Only two codes are defined: 0 for download and 1 for upload.
    /// </summary>
    public static class StreamingDirection
    {
        public static int Download = 0;
        public static int Upload = 1;
    }
}
