/*
 * Holds named constants shared by client and service code: configuration names, sequence names,
 * culture codes, numeric error codes, application names and file type labels. Each class is static
 * and holds only const fields. The C# compiler copies const values into every assembly that uses
 * them, so changing a value needs those assemblies rebuilt as well. IssCfgVariable values match
 * their member names, while SeqVariable values use upper case with underscores, so the member name
 * cannot be relied on as the stored value.
 */
namespace Document.Library
{
    /* DOC_ISS_CONFIG tablosundaki NAME değerleri */
    public static class IssCfgVariable
    {
        /// <summary>
        /// Values are plain strings compared as written, so a change in spelling or case no longer
        /// matches the stored NAME.
        /// </summary>
        public const string CreateThumbPhoto = "CreateThumbPhoto";
        public const string CustUserLimitControl = "CustUserLimitControl";
        public const string DesktopVersion = "DesktopVersion";
        public const string DocDeletedRootPath = "DocDeletedRootPath";
        public const string DocRootPath = "DocRootPath";
        public const string DocTempPath = "DocTempPath";
        public const string DownloadDeletedDoc = "DownloadDeletedDoc";
        public const string FFmpegFilePath = "FFmpegFilePath";
        public const string FileLinkDownloadLimit = "FileLinkDownloadLimit";
        public const string FileLinkValidityDuration = "FileLinkValidityDuration";
        public const string IosPushPassword = "IosPushPassword";
        public const string IosPushUserName = "IosPushUserName";
        public const string LdapAuthentication = "LdapAuthentication";
        public const string LdapPassword = "LdapPassword";
        public const string LdapPath = "LdapPath";
        public const string LdapUsername = "LdapUsername";
        public const string LogMail = "LogMail";
        public const string LogMethod = "LogMethod";
        public const string MailDisplayName = "MailDisplayName";
        public const string MailSignature = "MailSignature";
        public const string MailUser = "MailUser";
        public const string MailUserPass = "MailUserPass";
        public const string MaxFileUploadSize = "MaxFileUploadSize";
        public const string MaxMailSize = "MaxMailSize";
        public const string Md5Key = "Md5Key";
        public const string MobileThumbnailHeight = "MobileThumbnailHeight";
        public const string MobileThumbnailWidth = "MobileThumbnailWidth";
        public const string MobileThumbRootPath = "MobileThumbRootPath";
        public const string PageRowCount = "PageRowCount";
        public const string ProjectName = "ProjectName";
        public const string ProjectWebAddress = "ProjectWebAddress";
        public const string SendIosNotification = "SendIosNotification";
        public const string ServerDesc = "ServerDesc";
        public const string ShareFileByLink = "ShareFileByLink";
        public const string SmtpAddress = "SmtpAddress";
        public const string SmtpPort = "SmtpPort";
        public const string StoreDeletedFiles = "StoreDeletedFiles";
        public const string ThumbnailHeight = "ThumbnailHeight";
        public const string ThumbnailWidth = "ThumbnailWidth";
        public const string ThumbRootPath = "ThumbRootPath";
        public const string UniqueSessionControl = "UniqueSessionControl";
        public const string UserDiskLimitControl = "UserDiskLimitControl";
        public const string UserExpiryDateControl = "UserExpiryDateControl";
    }

    /* DOC_SEQUENCE tablosundaki NAME değerleri */
    public static class SeqVariable
    {
        /// <summary>
        /// Each value names a row in the sequence table, not a numeric id itself.
        /// </summary>
        public const string DeptId = "DEPT_ID";
        public const string DocAddrBookId = "DOC_ADDR_BOOK_ID";
        public const string DocCategoryId = "DOC_CATEGORY_ID";
        public const string DocId = "DOC_ID";
        public const string DocNotificationId = "DOC_NOTIFICATION_ID";
        public const string DocUserGroupId = "DOC_USER_GROUP_ID";
        public const string DocUserId = "DOC_USER_ID";
        public const string DocVerId = "DOC_VER_ID";
        public const string TagGroupId = "TAG_GROUP_ID";
    }

    /// <summary>
    /// Culture names in language-region form, as used by System.Globalization.CultureInfo.
    /// </summary>
    public static class LangCode
    {
        public const string English = "en-US";
        public const string Turkish = "tr-TR";
    }

    public static class DocErrCode
    {
        /// <summary>
        /// Declared as long to match DocException.ErrCode and StreamResponse.ErrorCode, so a caller
        /// can compare, for example, ex.ErrCode == DocErrCode.Cancelled directly.
        /// </summary>
        public const long AccountExpired = 2;
        public const long SessionEnded = 3;
        public const long Cancelled = 4;
    }

    public static class ApplicationName
    {
        /// <summary>
        /// Four values, each the same as its member name.
        /// </summary>
        public const string Desktop = "Desktop";
        public const string Web = "Web";
        public const string Android = "Android";
        public const string Ios = "Ios";
    }

    /* FileSystemManager.GetFileType sonuçları */
    public static class FileType
    {
        /// <summary>
        /// Upper-case labels, unlike the mixed-case ApplicationName values, so comparisons must use
        /// the exact case.
        /// </summary>
        public const string Photo = "PHOTO";
        public const string Music = "MUSIC";
        public const string Video = "VIDEO";
        public const string Office = "OFFICE";
    }
}
