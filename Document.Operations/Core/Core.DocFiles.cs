/*
 * Stores uploaded documents as new versions and manages their thumbnails. SaveDoc first checks a
 * staged upload in the temp folder. In one database transaction it then charges the file size to
 * the user and customer, creates or advances the document row, moves the file into a year/month
 * tree, reads media details and thumbnails, and inserts the version and its tags. ChangeThumbnail
 * replaces a photo or video version's desktop and mobile thumbnails with crops of uploaded image
 * bytes, and GetDocThumb returns a version's fields, tags and thumbnail bytes. On success, each
 * public method writes an access-log row timed from its start, and failures are reported through
 * ErrorCode and ErrorMessage rather than thrown.
 */
using Document.Function;
using Document.Library;
using Util.TableLibrary;
using Util.DataAccess;
using Util.DataLibrary;
using Util.DataMapping;
using Util.FileSystemManager;
using System;
using System.Data;
using System.Reflection;
using System.Data.Common;
using System.Collections.Generic;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using Util.Imaging;

namespace Document.Core
{
    public partial class Core
    {
        /// <summary>
        /// Returns DocId and DocVerId with Success only when the whole chain completes. The file
        /// checks return ErrorCode 1 before the transaction begins, and any exception after that is
        /// rolled back and turned into an error response.
        /// </summary>
        public SaveDocResponse SaveDoc(DocRequest req, DbManager dbMan)
        {
            // Tick count at entry; subtracting it later gives the elapsed milliseconds stored as
            // the access log's Duration.
            long sayac = Environment.TickCount;

            Document.Function.Function fnk = new Function.Function(req.LangCode);
            SaveDocResponse res = new SaveDocResponse();
            long? docId = null;
            long? docVerId = null;

            try
            {
                // Business checks run first; on failure their code and message are passed back
                // unchanged, and nothing has been touched on disk or in the database.
                CanSaveDocResponse resx = CanSaveDoc(req, dbMan);
                if (!resx.Success)
                {
                    res.ErrorCode = resx.ErrorCode;
                    res.ErrorMessage = resx.ErrorMessage;
                    return res;
                }

                string tempPath = fnk.GetValueFromIssConfig(IssCfgVariable.DocTempPath, dbMan).ToString();
                // TempFilePath comes from the request and is relative to the configured temp
                // folder. IsInsideFolder then confines the combined path, so a value such as
                // ..\other\file, or a rooted path that Path.Combine returns as is, fails and is
                // reported as file not found.
                string filePath = Path.Combine(tempPath, req.Doc.TempFilePath);

                if (!IsInsideFolder(tempPath, filePath) || !File.Exists(filePath))
                {
                    res.ErrorCode = 1;
                    res.ErrorMessage = Messages.fileNotFound;
                    return res;
                }
                FileInfo fi = new FileInfo(filePath);
                // A zero-length file is taken to mean the upload has not finished, so the caller
                // gets the waiting-for-upload message instead of a size mismatch.
                if (fi.Length == 0)
                {
                    res.ErrorCode = 1;
                    res.ErrorMessage = Messages.waitingForUpload;
                    return res;
                }
                long lenght = fi.Length;
                // The size on disk must equal the size the client declared; for example, 10240
                // bytes on disk against a declared 10000 is rejected.
                if (lenght != req.Doc.FileSize)
                {
                    res.ErrorCode = 1;
                    res.ErrorMessage = Messages.fileSizesInconsistent;
                    return res;
                }
                DocVerExtended newd = req.Doc;

                long fileSize = fi.Length;

                // Everything from here to Commit shares one transaction, so the quota changes and
                // the DOC, DOC_VER and tag rows are undone together if a later step throws.
                dbMan.BeginTransaction();

                DOC_USER userd = new DOC_USER();
                userd.UserId.WhereValue = req.UserId;
                // The user and customer rows are re-read and their DiskUsage is raised by the file
                // size. WhereValue is set again on the returned object so that each Update is
                // keyed on the same id the select used.
                userd = (DOC_USER)dbMan.SelectBaseTable(userd);
                userd.DiskUsage.Value = userd.DiskUsage.Value + fileSize;
                userd.UserId.WhereValue = req.UserId;
                dbMan.Update(userd);

                DOC_CUSTOMER custd = new DOC_CUSTOMER();
                custd.CustomerId.WhereValue = req.CustomerId;
                custd = (DOC_CUSTOMER)dbMan.SelectBaseTable(custd);
                custd.DiskUsage.Value = custd.DiskUsage.Value + fileSize;
                custd.CustomerId.WhereValue = req.CustomerId;
                dbMan.Update(custd);

                DataTable dtab = new DataTable();

                // The version id is drawn first because both branches need it: an existing
                // document is repointed to it, and a new document is inserted with it.
                docVerId = fnk.GetNextValueFromSeq(SeqVariable.DocVerId);

                DOC doc = new DOC();
                doc.DocVerId.Value = docVerId;

                DOC_VER docVer = new DOC_VER();
                // With an existing DocId, this adds a version. The join finds the row that the
                // document's DOC_VER_ID marks as current, and its VER_LEVEL0 plus one becomes the
                // new level (3 becomes 4). Its category is carried over, and DOC is repointed to
                // the new version id before DOC_VER is inserted. If no current row exists, Rows[0]
                // throws and the outer catch rolls everything back.
                if (newd.DocId != null)
                {
                    string sql = @"SELECT VER_LEVEL0, VER_LEVEL1, DOC_CATEGORY_ID
                                     FROM DOC Doc, DOC_VER Ver
                                    WHERE Doc.DOC_ID=Ver.DOC_ID
                                      AND Doc.DOC_VER_ID=Ver.DOC_VER_ID
                                      AND Doc.DOC_ID=@prm1";

                    DbParameter prmn = dbMan.GetNewDbParameter("prm1", newd.DocId.Value, DbType.Int64);
                    dtab = dbMan.ExecuteDataTable(sql, prmn);

                    doc.DocId.WhereValue = newd.DocId.Value;
                    dbMan.Update(doc);

                    docVer.VerLevel0.Value = Convert.ToInt64(dtab.Rows[0]["VER_LEVEL0"]) + 1;
                    docVer.DocCategoryId.Value = Convert.ToInt64(dtab.Rows[0]["DOC_CATEGORY_ID"]);
                    doc.DocId.Value = newd.DocId.Value;
                }
                else
                {
                    // A new document gets its id from a sequence. The version levels come from the
                    // request when VerLevel0 is supplied; otherwise the first version is level 1.
                    doc.DocId.Value = fnk.GetNextValueFromSeq(SeqVariable.DocId);
                    if (newd.VerLevel0 != null)
                    {
                        docVer.VerLevel0.Value = newd.VerLevel0.Value;
                        docVer.VerLevel1.Value = newd.VerLevel1.Value;
                    }
                    else
                        docVer.VerLevel0.Value = 1;

                    doc.CustomerId.Value = req.CustomerId;
                    dbMan.Insert(doc);
                }

                docId = doc.DocId.Value;

                // Owner and department come from the user row read above, and the created and
                // modified fields both start as the saving user and the current time.
                docVer.DocId.Value = doc.DocId.Value;
                docVer.DocVerId.Value = doc.DocVerId.Value;
                docVer.CreatedUserId.Value = req.UserId;
                docVer.CreatedDeptId.Value = userd.DeptId.Value;
                docVer.CreatedDate.Value = DateTime.Now;
                docVer.ApplicationName.Value = req.ApplicationName;
                docVer.ModifiedUserId.Value = req.UserId;
                docVer.ModifiedDeptId.Value = userd.DeptId.Value;
                docVer.ModifiedDate.Value = DateTime.Now;
                docVer.CustomerId.Value = req.CustomerId;

                Mapping map = new Mapping();
                map.ObjectToBaseTable(newd, docVer, false, null);

                string fileRootPath = fnk.GetValueFromIssConfig(IssCfgVariable.DocRootPath, dbMan).ToString();
                // The storage path is year, zero-padded month and version id under the configured
                // root; for example, month 3 and version 1057 give <root>\<year>\03\1057. The same
                // relative part later names both thumbnails.
                string pathDif = DateTime.Today.Year.ToString() + @"\" + DateTime.Today.Month.ToString().PadLeft(2, '0') + @"\" + docVer.DocVerId.Value;
                string newPath = Path.Combine(fileRootPath, pathDif);
                docVer.FilePath.Value = newPath;
                // Extension and type are derived from the original file name; the stored path
                // carries no extension, and FileType decides which media branch below runs.
                docVer.FileExtension.Value = FileSystemManager.GetFileExtension(req.Doc.FileName);
                docVer.FileType.Value = FileSystemManager.GetFileType(req.Doc.FileName);

                // The staged file is moved before media inspection, so every read below uses
                // newPath.
                FileSystemManager.MoveFile(fi.FullName, newPath);

                // Media details and thumbnails are best effort: any exception in this block is
                // only logged, and the version is still inserted without the fields that were not
                // filled.
                try
                {
                    //Thumbnail oluşturma işlemleri
                    string ffmpegPath = fnk.GetValueFromIssConfig(IssCfgVariable.FFmpegFilePath, dbMan);
                    FFMpegManager ffmpegMan = new FFMpegManager(ffmpegPath);

                    if (docVer.FileType.Value == FileType.Photo)
                    {

                        // Photo dimensions come from decoding the stored file; the image is
                        // disposed at once because only its size is needed.
                        using (Image image = FFMpegManager.LoadImageFromFile(newPath))
                        {
                            docVer.Height.Value = image.Height;
                            docVer.Width.Value = image.Width;
                        }
                    }

                    else if (docVer.FileType.Value == FileType.Music)
                    {
                        VideoFile musicData = ffmpegMan.GetVideoInfo(newPath);
                        // Length is stored as text, limited to 8 characters by StringLeft.
                        docVer.Length.Value = Util.Helper.StringLeft(musicData.Duration.ToString(), 8);

                    }

                    else if (docVer.FileType.Value == FileType.Video)
                    {
                        int width = 0, height = 0;

                        // Video width and height come back through the ref arguments, which start
                        // at 0.
                        ffmpegMan.GetResolutionOfVideo(newPath, ref width, ref height);
                        docVer.Height.Value = height;
                        docVer.Width.Value = width;

                        VideoFile videoData = ffmpegMan.GetVideoInfo(newPath);

                        docVer.Length.Value = Util.Helper.StringLeft(videoData.Duration.ToString(), 8);


                    }

                    // Thumbnails are built only when the CreateThumbPhoto setting is exactly 1,
                    // and only for photos and videos; music and other types get none.
                    int crtThumbPhoto = Convert.ToInt32(fnk.GetValueFromIssConfig(IssCfgVariable.CreateThumbPhoto, dbMan));
                    if (crtThumbPhoto == 1)
                    {

                        if (docVer.FileType.Value == FileType.Photo || docVer.FileType.Value == FileType.Video)
                        {

                            int width = Convert.ToInt32(fnk.GetValueFromIssConfig(IssCfgVariable.ThumbnailWidth, dbMan));
                            int height = Convert.ToInt32(fnk.GetValueFromIssConfig(IssCfgVariable.ThumbnailHeight, dbMan));

                            int twidth = Convert.ToInt32(fnk.GetValueFromIssConfig(IssCfgVariable.MobileThumbnailWidth, dbMan));
                            int theight = Convert.ToInt32(fnk.GetValueFromIssConfig(IssCfgVariable.MobileThumbnailHeight, dbMan));

                            string thumbRootPath = fnk.GetValueFromIssConfig(IssCfgVariable.ThumbRootPath, dbMan).ToString();
                            // Desktop and mobile thumbnails reuse the storage path's relative part
                            // under their own roots, so each is named by the version id. Missing
                            // month folders are created before saving.
                            string newThumbPath = Path.Combine(thumbRootPath, pathDif);

                            string mobileThumbRootPath = fnk.GetValueFromIssConfig(IssCfgVariable.MobileThumbRootPath, dbMan).ToString();
                            string newMobileThumbPath = Path.Combine(mobileThumbRootPath, pathDif);


                            if (!Directory.Exists(Path.GetDirectoryName(newThumbPath)))
                            {
                                Directory.CreateDirectory(Path.GetDirectoryName(newThumbPath));
                            }

                            if (!Directory.Exists(Path.GetDirectoryName(newMobileThumbPath)))
                            {
                                Directory.CreateDirectory(Path.GetDirectoryName(newMobileThumbPath));
                            }

                            Image thumb = null;
                            Image mobileThumb = null;
                            if (docVer.FileType.Value == FileType.Photo)
                            {
                                // Both crops come from one decoded copy of the photo, which is
                                // released once they exist.
                                using (Image resourceImage = FFMpegManager.LoadImageFromFile(newPath))
                                {
                                    thumb = ImageManager.Crop(resourceImage, width, height);
                                    mobileThumb = ImageManager.Crop(resourceImage, twidth, theight);
                                }
                            }

                            else if (docVer.FileType.Value == FileType.Video)
                            {
                                // For video, ffmpeg is asked separately for a frame at each size.
                                thumb = ffmpegMan.GetThumbnailFromVideo(newPath, width, height);

                                mobileThumb = ffmpegMan.GetThumbnailFromVideo(newPath, twidth, theight);
                            }

                            // A thumbnail path is recorded on the version only after its JPEG has
                            // been written; a null image leaves the column unset.
                            if (thumb != null)
                            {
                                thumb.Save(newThumbPath, ImageFormat.Jpeg);
                                thumb.Dispose();
                                docVer.ThumbPath.Value = newThumbPath;
                            }

                            if (mobileThumb != null)
                            {
                                mobileThumb.Save(newMobileThumbPath, ImageFormat.Jpeg);
                                mobileThumb.Dispose();
                                docVer.MobileThumbPath.Value = newMobileThumbPath;
                            }

                        }
                    }

                }
                catch (Exception ex)
                {
                    // The logged DocId is the request's, which is null when a new document is
                    // being created.
                    fnk.InsertExceptionLog(ex, req, MethodBase.GetCurrentMethod().Name, newd.DocId, docVerId);
                }

                // The version row is inserted after the media block so that the sizes, length and
                // thumbnail paths gathered there are included.
                dbMan.Insert(docVer);


                if (req.Doc.TagList != null)
                {
                    // Tags that are null, empty or only whitespace are skipped. Each remaining tag
                    // becomes a DOC_TAG row for the new version, with duplicates inserted as
                    // given.
                    foreach (string tag in req.Doc.TagList)
                    {
                        if (!string.IsNullOrEmpty(tag) && !string.IsNullOrWhiteSpace(tag))
                        {
                            DOC_TAG tagd = new DOC_TAG();
                            tagd.DocVerId.Value = docVerId;
                            tagd.Tag.Value = tag;
                            tagd.CustomerId.Value = req.CustomerId;
                            dbMan.Insert(tagd);
                        }
                    }
                }



                dbMan.Commit();


                // The push notification is sent only after the commit succeeds.
                fnk.IosPushNotificationThread(req.CustomerId, req.UserId, newd.DocCategoryId, Messages.newDocSaved + ": " + req.UserName, dbMan);


                // Duration is measured here, so the category lookup and log insert below are not
                // counted.
                long duration = Environment.TickCount - sayac;

                // The category is read so that the log row carries its description as text beside
                // the category id.
                DOC_CATEGORY cat = new DOC_CATEGORY();
                cat.CustomerId.WhereValue = req.CustomerId;
                cat.DocCategoryId.WhereValue = req.Doc.DocCategoryId;
                cat = (DOC_CATEGORY)dbMan.SelectBaseTable(cat);

                DOC_ACCESS_LOG log = new DOC_ACCESS_LOG();
                log.CustomerId.Value = req.CustomerId;
                log.UserId.Value = req.UserId;
                log.DocId.Value = doc.DocId.Value;
                log.DocVerId.Value = docVerId;
                log.DocCategoryId.Value = req.Doc.DocCategoryId;
                log.DmlType.Value = DmlType.Insert;
                log.ApplicationName.Value = req.ApplicationName;
                log.Ip.Value = req.Ip;
                log.CreatedDate.Value = DateTime.Now;
                log.Duration.Value = duration;
                log.FileSize.Value = req.Doc.FileSize;
                log.UserName.Value = req.UserName;
                log.DocCategoryDesc.Value = cat.Description.Value;
                log.FileName.Value = req.Doc.FileName;
                dbMan.Insert(log);
            }
            catch (DocException err)
            {
                // A DocException carries its own code and message, which are returned as they are
                // after the rollback.
                dbMan.Rollback();
                res.ErrorCode = err.ErrCode;
                res.ErrorMessage = err.ErrMessage;
                return res;
            }
            catch (Exception ex)
            {
                // Other exceptions are logged with the ids known so far (docVerId may still be
                // null) and reported with the general message and code 1.
                dbMan.Rollback();
                fnk.InsertExceptionLog(ex, req, MethodBase.GetCurrentMethod().Name, req.Doc.DocId, docVerId);

                res.ErrorCode = 1;
                res.ErrorMessage = Messages.generalErrMsg;
                return res;
            }

            res.DocId = docId;
            res.DocVerId = docVerId;
            res.Success = true;
            return res;

        }

        /// <summary>
        /// Replaces the desktop and mobile thumbnails of one version with crops of an uploaded
        /// image. This method begins no transaction of its own.
        /// </summary>
        public IDocResponse ChangeThumbnail(DocRequest req, DbManager dbMan)
        {
            long sayac = Environment.TickCount;

            Document.Function.Function fnk = new Document.Function.Function(req.LangCode);
            IDocResponse res = new IDocResponse();
            long? docVerId = null;

            try
            {
                //Kontrol
                if (req.Doc == null)
                {
                    res.ErrorCode = 1;
                    res.ErrorMessage = Messages.docMandatory;
                    return res;
                }

                // The request must carry the image bytes in Doc.File and the target version in
                // SearchCriteria.DocVerId.
                if (req.Doc.File == null)
                {
                    res.ErrorCode = 1;
                    res.ErrorMessage = Messages.fileMandatory;
                    return res;
                }

                if (!req.SearchCriteria.DocVerId.HasValue)
                {
                    res.ErrorCode = 1;
                    res.ErrorMessage = Messages.docVerIdMandatory;
                    return res;
                }

                docVerId = req.SearchCriteria.DocVerId.Value;

                DocVerExtended doc = new DocVerExtended();
                DOC_VER docVer = new DOC_VER();
                docVer.DocVerId.WhereValue = docVerId;
                // The version row supplies the category for the permission check, the file type
                // and any thumbnail paths already stored.
                docVer = (DOC_VER)dbMan.SelectBaseTable(docVer);

                if (docVer == null)
                {
                    res.ErrorCode = 1;
                    res.ErrorMessage = Messages.fileNotFound + ": " + docVerId;
                    return res;
                }

                // Permission to update in the version's category is checked before any file is
                // written.
                fnk.UserRoleControl(req, docVer.DocCategoryId.Value, DmlType.Update, dbMan);

                // Only photo and video versions can have their thumbnails replaced.
                if (docVer.FileType.Value != FileType.Photo && docVer.FileType.Value != FileType.Video)
                {
                    res.ErrorCode = 1;
                    res.ErrorMessage = Messages.photoVideoThumbnail;
                    return res;
                }

                string thumbPath = docVer.ThumbPath.Value;

                // An existing thumbnail path is overwritten in place. When none is stored, a path
                // is built from customer, year, month, day and version id, with month and day
                // unpadded (unlike SaveDoc); for example, month 3 and day 7 give
                // <root>\<customer>\<year>\3\7\<id>.
                if (string.IsNullOrEmpty(thumbPath))
                {
                    string thumbRootPath = fnk.GetValueFromIssConfig(IssCfgVariable.ThumbRootPath, dbMan).ToString();
                    string dif = Path.Combine(req.CustomerId.ToString(), DateTime.Today.Year.ToString(), DateTime.Today.Month.ToString(), DateTime.Today.Day.ToString(), docVerId.ToString());
                    thumbPath = Path.Combine(thumbRootPath, dif);
                }

                string mobileThumbPath = docVer.MobileThumbPath.Value;

                if (string.IsNullOrEmpty(mobileThumbPath))
                {
                    string mobileThumbRootPath = fnk.GetValueFromIssConfig(IssCfgVariable.MobileThumbRootPath, dbMan).ToString();
                    string dif = Path.Combine(req.CustomerId.ToString(), DateTime.Today.Year.ToString(), DateTime.Today.Month.ToString(), DateTime.Today.Day.ToString(), docVerId.ToString());
                    mobileThumbPath = Path.Combine(mobileThumbRootPath, dif);
                }

                if (!Directory.Exists(Path.GetDirectoryName(thumbPath)))
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(thumbPath));
                }

                if (!Directory.Exists(Path.GetDirectoryName(mobileThumbPath)))
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(mobileThumbPath));
                }

                int width = Convert.ToInt32(fnk.GetValueFromIssConfig(IssCfgVariable.ThumbnailWidth, dbMan));
                int height = Convert.ToInt32(fnk.GetValueFromIssConfig(IssCfgVariable.ThumbnailHeight, dbMan));

                int twidth = Convert.ToInt32(fnk.GetValueFromIssConfig(IssCfgVariable.MobileThumbnailWidth, dbMan));
                int theight = Convert.ToInt32(fnk.GetValueFromIssConfig(IssCfgVariable.MobileThumbnailHeight, dbMan));

                string ffmpegPath = fnk.GetValueFromIssConfig(IssCfgVariable.FFmpegFilePath, dbMan);
                FFMpegManager ffmpegMan = new FFMpegManager(ffmpegPath);


                Image thumb = null;

                // The stream stays open because an image decoded from a stream reads from it for
                // as long as the image is in use.
                MemoryStream ms = new MemoryStream(req.Doc.File);

                Image img = System.Drawing.Image.FromStream(ms);

                // Uploads that are not 96 dpi on both axes are resampled through ChangeResolution.
                // The using block disposes the original after img has been pointed at the
                // replacement.
                if (img.HorizontalResolution != 96 || img.VerticalResolution != 96)
                {
                    using (Image source = img)
                        img = ffmpegMan.ChangeResolution(source, 96, 96);
                }

                // The desktop crop is taken first. For videos, the crop is passed to
                // DrawMovieImage and then disposed, leaving thumb as the drawn result.
                thumb = ImageManager.Crop(img, width, height);

                if (docVer.FileType.Value == FileType.Video)
                {
                    using (Image crop = thumb)
                        thumb = ffmpegMan.DrawMovieImage(crop);
                }

                // WhereValue is set to the version id so the update changes only this version's
                // row.
                if (thumb != null)
                {
                    thumb.Save(thumbPath, ImageFormat.Jpeg);
                    thumb.Dispose();
                    docVer.DocVerId.WhereValue = docVerId;
                    docVer.ThumbPath.Value = thumbPath;
                    dbMan.Update(docVer);
                }

                Image mobileTthumb = null;
                
                // The mobile crop uses the same source image, which is why img is disposed only
                // after this crop.
                mobileTthumb = ImageManager.Crop(img, twidth, theight);
                img.Dispose();

                if (docVer.FileType.Value == FileType.Video)

                {

                    using (Image crop = mobileTthumb)
                        mobileTthumb = ffmpegMan.DrawMovieImage(crop);

                }

                

                if (mobileTthumb != null)

                {

                    mobileTthumb.Save(mobileThumbPath, ImageFormat.Jpeg);
                    mobileTthumb.Dispose();

                    docVer.DocVerId.WhereValue = docVerId;

                    docVer.MobileThumbPath.Value = mobileThumbPath;

                    dbMan.Update(docVer);

                }




                // The access log records an Update on the version's category, with the original
                // document's size and name rather than the thumbnail's.
                long duration = Environment.TickCount - sayac;


                DOC_CATEGORY cat = new DOC_CATEGORY();
                cat.CustomerId.WhereValue = req.CustomerId;
                cat.DocCategoryId.WhereValue = docVer.DocCategoryId.Value;
                cat = (DOC_CATEGORY)dbMan.SelectBaseTable(cat);

                DOC_ACCESS_LOG log = new DOC_ACCESS_LOG();
                log.CustomerId.Value = req.CustomerId;
                log.UserId.Value = req.UserId;
                log.DocId.Value = docVer.DocId.Value;
                log.DocVerId.Value = docVer.DocVerId.Value;
                log.DocCategoryId.Value = docVer.DocCategoryId.Value;
                log.DmlType.Value = DmlType.Update;
                log.ApplicationName.Value = req.ApplicationName;
                log.Ip.Value = req.Ip;
                log.CreatedDate.Value = DateTime.Now;
                log.Duration.Value = duration;
                log.FileSize.Value = docVer.FileSize.Value;
                log.UserName.Value = req.UserName;
                log.DocCategoryDesc.Value = cat.Description.Value;
                log.FileName.Value = docVer.FileName.Value;
                dbMan.Insert(log);
            }
            catch (DocException err)
            {
                res.ErrorCode = err.ErrCode;
                res.ErrorMessage = err.ErrMessage;
                return res;
            }
            catch (Exception ex)
            {
                // General failures return code 2 here, where SaveDoc uses 1.
                fnk.InsertExceptionLog(ex, req, MethodBase.GetCurrentMethod().Name, req.SearchCriteria.DocId, docVerId.Value);

                res.ErrorCode = 2;
                res.ErrorMessage = Messages.generalErrMsg;
                return res;
            }

            res.Success = true;
            return res;

        }

        /// <summary>
        /// Returns a version's mapped fields, its tags and the bytes of its desktop thumbnail in
        /// res.Doc; the original file is never read.
        /// </summary>
        public DocResponse GetDocThumb(IDocRequest req, DbManager dbMan)
        {
            long sayac = Environment.TickCount;
            Document.Function.Function fnk = new Document.Function.Function(req.LangCode);
            DocResponse res = new DocResponse();

            long? docVerId = null;

            try
            {
                if (!req.SearchCriteria.DocVerId.HasValue)
                {
                    res.ErrorCode = 1;
                    res.ErrorMessage = Messages.docVerIdMandatory;
                    return res;
                }

                docVerId = req.SearchCriteria.DocVerId.Value;

                DocVerExtended doc = new DocVerExtended();
                DOC_VER docVer = new DOC_VER();
                docVer.DocVerId.WhereValue = docVerId;
                docVer = (DOC_VER)dbMan.SelectBaseTable(docVer);

                // A missing version and a version without a thumbnail path are told apart by
                // message (docNotFound versus fileNotFound), both with code 1.
                if (docVer == null)
                {
                    res.ErrorCode = 1;
                    res.ErrorMessage = Messages.docNotFound + ": " + docVerId;
                    return res;
                }

                if (string.IsNullOrEmpty(docVer.ThumbPath.Value))
                {
                    res.ErrorCode = 1;
                    res.ErrorMessage = Messages.fileNotFound + ": " + docVerId;
                    return res;
                }

                // The read permission check runs after the existence checks, so those two answers
                // are given before any role check.
                fnk.UserRoleControl(req, docVer.DocCategoryId.Value, DmlType.Select, dbMan);

                Mapping map = new Mapping();
                map.BaseTableToObject(docVer, doc, false, null);
                doc.DocVerId = docVerId;

                DOC_TAG tag = new DOC_TAG();
                tag.DocVerId.WhereValue = docVerId;
                List<DOC_TAG> tagList = (List<DOC_TAG>)dbMan.SelectBaseTableList(tag);
                List<string> tagList2 = new List<string>();

                // Tags keep the order in which the list comes back; with no tags, TagList is an
                // empty list rather than null.
                foreach (var item in tagList)
                {
                    tagList2.Add(item.Tag.Value);
                }

                doc.TagList = tagList2;

                // File holds the thumbnail's bytes, while the FileSize logged below is the
                // original document's size.
                byte[] fileBytes = FileSystemManager.ReadFile(docVer.ThumbPath.Value);
                doc.File = fileBytes;

                res.Doc = doc;




                long duration = Environment.TickCount - sayac;


                DOC_CATEGORY cat = new DOC_CATEGORY();
                cat.CustomerId.WhereValue = req.CustomerId;
                cat.DocCategoryId.WhereValue = docVer.DocCategoryId.Value;
                cat = (DOC_CATEGORY)dbMan.SelectBaseTable(cat);

                DOC_ACCESS_LOG log = new DOC_ACCESS_LOG();
                log.CustomerId.Value = req.CustomerId;
                log.UserId.Value = req.UserId;
                log.DocId.Value = docVer.DocId.Value;
                log.DocVerId.Value = docVer.DocVerId.Value;
                log.DocCategoryId.Value = docVer.DocCategoryId.Value;
                log.DmlType.Value = DmlType.Select;
                log.ApplicationName.Value = req.ApplicationName;
                log.Ip.Value = req.Ip;
                log.CreatedDate.Value = DateTime.Now;
                log.Duration.Value = duration;
                log.FileSize.Value = docVer.FileSize.Value;
                log.UserName.Value = req.UserName;
                log.DocCategoryDesc.Value = cat.Description.Value;
                log.FileName.Value = docVer.FileName.Value;
                dbMan.Insert(log);
            }
            catch (DocException err)
            {
                res.ErrorCode = err.ErrCode;
                res.ErrorMessage = err.ErrMessage;
                return res;
            }
            catch (Exception ex)
            {
                fnk.InsertExceptionLog(ex, req, MethodBase.GetCurrentMethod().Name, req.SearchCriteria.DocId, docVerId.Value);

                res.ErrorCode = 2;
                res.ErrorMessage = Messages.generalErrMsg;
                return res;
            }

            res.Success = true;
            return res;

        }

        /// <summary>
        /// Tells whether path resolves inside basePath once both are made absolute; an empty base
        /// means the current directory. The root gets a trailing separator so a sibling sharing its
        /// prefix fails: base C:\temp with path C:\temp2\a gives false, while C:\temp\sub\..\a
        /// resolves to C:\temp\a and gives true. The comparison ignores case.
        /// </summary>
        private static bool IsInsideFolder(string basePath, string path)
        {
            string root = Path.GetFullPath(string.IsNullOrEmpty(basePath) ? "." : basePath);
            if (!root.EndsWith(Path.DirectorySeparatorChar.ToString()) && !root.EndsWith(Path.AltDirectorySeparatorChar.ToString()))
                root += Path.DirectorySeparatorChar;
            return Path.GetFullPath(path).StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }



    }
}
