/*
 * Drives the document service end to end, with DocumentOperations for metadata and
 * DocumentFileOperations for the file bytes. xUnit runs the constructor again for every test, so
 * each test starts with a fresh customer, the owner's roles and three categories. The mutable
 * _user is the identity every request is sent as: Req stamps it onto each request, and
 * LoginAsNewUser swaps it for a new staff user with chosen category roles. Saving a document
 * always goes CanSaveDoc, then UploadFile, then SaveDoc. Results are checked through GetDocInfo,
 * SearchDoc, the database and the file system.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using Document.FileOperations.Interface;
using Document.Library;
using Document.Operations;
using Util.DataAccess;
using Util.TableLibrary;
using Xunit;

namespace Tests
{
    /* The document jobs through DocumentOperations and DocumentFileOperations as the host joins them; every test has its own customer. */
    public class DocumentJobsTests
    {
        /// <summary>
        /// These 1000 zero bytes are the body of the text documents; the disk usage checks count on
        /// this size.
        /// </summary>
        private static readonly byte[] Text = new byte[1000];
        private readonly DocumentOperations _ops;
        private readonly DocumentFileOperations _files;
        private readonly IDocRequest _owner;
        /// <summary>
        /// These are the constructor's category ids: _child sits under _parent, and _media has its
        /// own size cap.
        /// </summary>
        private readonly long _parent, _child, _media;
        /// <summary>
        /// This is the user whose credentials Req puts on every request; it is reassigned to act as
        /// another user.
        /// </summary>
        private IDocRequest _user;

        #region Setup helpers

        /* The owner may add categories: Sozlesmeler (photo, office), its child Teklifler, Medya (photo, video, at most 100000 bytes). */
        public DocumentJobsTests()
        {
            _owner = _user = Accounts.Login(Accounts.NewCustomer());
            _ops = new DocumentOperations();
            _files = new DocumentFileOperations();
            // Sends an empty category role list together with the extended rights AddCategory and
            // ViewDoccountbycat. It is granted to the owner's own user id before any category is
            // added.
            DocUserRoleRequest role = Req(new DocUserRoleRequest { UserRoleList = new List<DocUserRole>(), UserExtRole = new DocUserExtRole { AddCategory = 1, ViewDoccountbycat = 1 } });
            role.SearchCriteria.UserId = _owner.UserId;
            Assert.True(_ops.UserRoleDml(role).Success);
            _parent = Category("Sozlesmeler", null, "PO");
            _child = Category("Teklifler", _parent, "PO");
            // The limits test checks the 100000-byte cap at its edge: 100000 bytes pass and 100001
            // do not.
            _media = Category("Medya", null, "PV", 100000);
        }

        private T Req<T>(T req) where T : IDocRequest
        {
            // Everything sent through Req carries _user's identity, so changing _user changes who
            // is asking.
            return Accounts.As(_user, req);
        }

        private IDocRequest Find(Action<DocSearchCriteria> set)
        {
            // The callback fills the criteria object that Req leaves on the request.
            IDocRequest req = Req(new IDocRequest());
            set(req.SearchCriteria);
            return req;
        }

        private long Category(string description, long? parentId, string fileType, long? maxFileSize = null, long fileSave = 1)
        {
            // fileSave defaults to 1; the file type test passes 0 for a category that stores no
            // files.
            DocCategory cat = new DocCategory { Description = description, ParentDocCategoryId = parentId, FileType = fileType, MaxFileSize = maxFileSize, FileSave = fileSave };
            Assert.True(_ops.CategoryDml(Req(new DocCategoryRequest { DmlType = DmlType.Insert, Category = cat })).Success);
            // The new id is found by description in the customer's category list, so descriptions
            // must differ within a test.
            return _ops.GetCategoryList(Req(new IDocRequest())).CategoryList.First(c => c.Description == description).DocCategoryId.Value;
        }

        /* Logs in a new user of the customer, given roles as { category, read, write, update, delete }. */
        private void LoginAsNewUser(long diskLimit, params long[][] roles)
        {
            // Switches back to the owner first, because the role change below goes through Req and
            // must come from the owner.
            _user = _owner;
            DOC_USER user = Accounts.NewUser(_owner.CustomerId.Value, null, diskLimit);
            DocUserRoleRequest req = Req(new DocUserRoleRequest { UserRoleList = roles.Select(r => new DocUserRole { DocCategoryId = r[0], Xread = r[1], Xwrite = r[2], Xupdate = r[3], Xdelete = r[4] }).ToList() });
            req.SearchCriteria.UserId = user.UserId.Value;
            Assert.True(_ops.UserRoleDml(req).Success);
            // From here on, every request is sent as the new user.
            _user = Accounts.Login(Accounts.NewRequest(user));
        }

        private CanSaveDocResponse CanSave(string name, long size, long catId, long? docId = null)
        {
            // Only asks whether the file may be saved; nothing is uploaded.
            return _ops.CanSaveDoc(Req(new DocRequest { Doc = new DocVerExtended { FileName = name, FileSize = size, DocCategoryId = catId, DocId = docId } }));
        }

        /* As the client does: CanSaveDoc names the temp file, UploadFile streams the bytes into it, SaveDoc stores it. */
        private SaveDocResponse Upload(DocVerExtended doc, byte[] data)
        {
            CanSaveDocResponse can = _ops.CanSaveDoc(Req(new DocRequest { Doc = doc }));
            Assert.True(can.Success, can.ErrorMessage);
            // The upload carries its own login fields instead of going through Req, and it writes
            // into the temp file that CanSaveDoc named.
            StreamFile file = new StreamFile { EMail = _user.EMail, Password = Accounts.Password, SessionId = _user.SessionId, ApplicationName = ApplicationName.Desktop, LangCode = LangCode.English, FileName = can.TempFilePath, FileByteStream = new MemoryStream(data) };
            Assert.True(_files.UploadFile(file).Success);
            // SaveDoc finds the uploaded bytes through this temp path. The limits test shows that
            // an upload of 10 bytes declared as 11 then fails.
            doc.TempFilePath = can.TempFilePath;
            return _ops.SaveDoc(Req(new DocRequest { Doc = doc }));
        }

        private long Save(string name, byte[] data, long catId, long? docId = null, params string[] tags)
        {
            SaveDocResponse res = Upload(new DocVerExtended { FileName = name, FileSize = data.Length, DocCategoryId = catId, DocId = docId, TagList = tags.ToList() }, data);
            Assert.True(res.Success, res.ErrorMessage);
            return res.DocVerId.Value;
        }

        private static byte[] Photo(int width, int height, Color color)
        {
            using (Bitmap bmp = new Bitmap(width, height))
            using (MemoryStream ms = new MemoryStream())
            {
                using (Graphics g = Graphics.FromImage(bmp))
                    g.Clear(color);
                // Encodes a solid-color bitmap as JPEG, so the service gets a real photo with a
                // known width, height and color.
                bmp.Save(ms, ImageFormat.Jpeg);
                return ms.ToArray();
            }
        }

        private DocVerExtended Info(long docVerId)
        {
            // Doc is null when the current user may not read the document, as the permission test
            // checks.
            return _ops.GetDocInfo(Find(c => c.DocVerId = docVerId)).Doc;
        }

        private Bitmap Thumb(long docVerId, bool mobile = false)
        {
            IDocRequest req = Find(c => c.DocVerId = docVerId);
            // Decodes the returned thumbnail bytes so that tests can check the size and pixels.
            return new Bitmap(new MemoryStream((mobile ? _ops.GetDocMobileThumb(req) : _ops.GetDocThumb(req)).Doc.File));
        }

        #endregion

        #region Jobs

        [Fact]
        public void UploadAndSave_GivesPhotosAndVideosTheirSizeAndThumbnails()
        {
            string video = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".mp4");
            // Makes a one-second 96x64 test-pattern video with ffmpeg and waits for it to finish
            // before reading it.
            Process.Start(new ProcessStartInfo("/usr/bin/ffmpeg", "-nostdin -loglevel error -f lavfi -i testsrc=size=96x64:rate=5 -t 1 -pix_fmt yuv420p " + video) { UseShellExecute = false }).WaitForExit();
            DocVerExtended p = Info(Save("kapak.jpg", Photo(320, 240, Color.SteelBlue), _media)), v = Info(Save("tanitim.mp4", File.ReadAllBytes(video), _media));
            File.Delete(video);

            // Width and height come from the stored media: 320x240 for the photo and 96x64 for the
            // video.
            Assert.Equal(new long?[] { 320, 240, 96, 64 }, new[] { p.Width, p.Height, v.Width, v.Height });
            // Video length is given as hours:minutes:seconds.
            Assert.Equal("00:00:01", v.Length);
            Assert.True(new[] { p.FilePath, p.ThumbPath, p.MobileThumbPath, v.ThumbPath, v.MobileThumbPath }.All(File.Exists));
            Assert.Equal("Category Id cannot be empty", _ops.CanSaveDoc(Req(new DocRequest { Doc = new DocVerExtended { FileName = "a.txt", FileSize = 5 } })).ErrorMessage);
        }

        [Fact]
        public void DocInfoAndUpdate_ChangeNameCategoryTags_AndTheTaggedName()
        {
            long verId = Save("sozlesme.txt", Text, _parent, null, "acme");
            DocUpdateRequest upd = Req(new DocUpdateRequest { CategoryId = _child, Description = "Imzali", FileName = "imzali.txt", TagList = new List<string> { "imzali" } });
            upd.SearchCriteria.DocVerId = verId;
            Assert.True(_ops.UpdateDocInfo(upd).Success);

            DocVerExtended doc = Info(verId);
            // The update replaced the tag list rather than adding to it, and DocCategoryDesc
            // follows the new category.
            Assert.Equal(new[] { "imzali.txt", "Imzali", "Teklifler", "imzali" }, new[] { doc.FileName, doc.Description, doc.DocCategoryDesc, doc.TagList.Single() });
            UpdateFilenameResponse named = _ops.UpdateFilenameWithTag(Req(new UpdateFilenameRequest { DocVerIdList = new List<long?> { verId } }));
            // The tagged name is the category description, then the tags, then the upper-cased
            // extension, joined by dots: Teklifler.imzali.TXT.
            Assert.Equal("Teklifler.imzali.TXT", named.DocList.Single().FileName);
            upd.CategoryId = null;
            Assert.Equal("Category Id cannot be empty", _ops.UpdateDocInfo(upd).ErrorMessage);
        }

        [Fact]
        public void DownloadFile_StreamsTheDocumentFromAByteOffset()
        {
            // The bytes 0 to 255 repeat, so a read from an offset can be compared with the source.
            byte[] data = Enumerable.Range(0, 5000).Select(i => (byte)i).ToArray();
            long verId = Save("veri.pdf", data, _parent);
            Func<long?, long, byte[]> download = (id, start) =>
            {
                MemoryStream ms = new MemoryStream();
                using (StreamResponseFile res = _files.DownloadFile(new StreamFileRequest { EMail = _user.EMail, Password = Accounts.Password, SessionId = _user.SessionId, ApplicationName = ApplicationName.Desktop, LangCode = LangCode.English, DocVerId = id, ByteStart = start }))
                    res.FileByteStream.CopyTo(ms);
                return ms.ToArray();
            };
            Assert.Equal(data, download(verId, 0));
            // Starting at byte 4000 returns the last 1000 bytes.
            Assert.Equal(data.Skip(4000), download(verId, 4000));
            // A missing version id gives an empty stream, not an exception.
            Assert.Empty(download(null, 0));
        }

        [Fact]
        public void SearchDoc_ByCategoryWithSubcategoriesTagNameDateAndSize_AndCountByCategory()
        {
            Save("sozlesme.txt", Text, _parent, null, "acme");
            Save("teklif.txt", Text, _child, null, "acme", "teklif");
            Save("afis.jpg", Photo(20, 20, Color.Red), _media, null, "afis");
            Func<Action<DocSearchCriteria>, string> names = set => string.Join(",", _ops.SearchDoc(Find(set)).DocList.Select(d => d.FileName).OrderBy(n => n));

            // A search by parent category also returns the documents of its subcategories.
            Assert.Equal("sozlesme.txt,teklif.txt", names(c => c.CategoryId = _parent));
            Assert.Equal("teklif.txt", names(c => c.CategoryId = _child));
            // A comma-separated tag list matches documents that have any of the tags.
            Assert.Equal("afis.jpg,sozlesme.txt,teklif.txt", names(c => c.Tag = "acme, teklif, afis"));
            // File names match by substring, so fis finds afis.jpg.
            Assert.Equal("afis.jpg", names(c => c.FileName = "fis"));
            // All files were saved today, so an end date before yesterday matches none. Likewise,
            // none of these small files falls in the SizeBetween1and10 band.
            Assert.Equal("", names(c => c.EndDateIsSmallerThan = DateTime.Today.AddDays(-1)));
            Assert.Equal("", names(c => c.SizeBetween1and10 = true));
            DocListResponse all = _ops.SearchDoc(Find(c => { c.StartDateIsBiggerThan = DateTime.Today; c.SizeSmallerThan1mb = true; c.GetRowCount = true; }));
            // GetRowCount makes RowCount give the number of matches: all three documents.
            Assert.Equal(3L, all.RowCount);
            // TagListStr lists the tags in order, each one followed by ', '.
            Assert.Equal("acme, teklif, ", all.DocList.Single(d => d.FileName == "teklif.txt").TagListStr);
            // A search by the one-letter tag a fails instead of returning rows.
            Assert.False(_ops.SearchDoc(Find(c => c.Tag = "a")).Success);

            DocCountByCatReportResponse counts = _ops.SearchDocCountByCat(Find(c => c.Tag = "acme"));
            // Each count covers only the documents in that category, not its subcategories. A
            // category with no match still appears with 0, and the child is listed after its
            // parent with a -- prefix.
            Assert.Equal("Medya=0,Sozlesmeler=1,--Teklifler=1", string.Join(",", counts.List.Select(r => r.DescriptionWithDeep + "=" + r.Count)));
        }

        [Fact]
        public void DeleteDoc_MovesTheDocumentToTheDeletedOnes()
        {
            long verId = Save("eski.txt", Text, _parent, null, "arsiv", "eski");
            Save("kalan.txt", Text, _parent);
            // DeleteDoc takes the DocId, read from the version's info, not the version id.
            Assert.True(_ops.DeleteDoc(Find(c => c.DocId = Info(verId).DocId)).Success);

            Assert.Equal("kalan.txt", _ops.SearchDoc(Find(c => c.CategoryId = _parent)).DocList.Single().FileName);
            DeletedDocVerExtended found = _ops.SearchDeletedDoc(Find(c => c.Tag = "arsiv, eski")).DocList.Single();
            // The deleted version can still be found by its tags among the deleted documents.
            Assert.Equal(new object[] { verId, "arsiv, eski, " }, new object[] { found.DocVerId, found.TagListStr });
            DeletedDocVerExtended info = _ops.GetDeletedDocInfo(Find(c => c.DocVerId = verId)).Doc;
            // The deleted info records the user who deleted it and that its file still exists.
            Assert.Equal(new object[] { "eski.txt", "Sozlesmeler", _owner.UserId, true }, new object[] { info.FileName, info.DocCategoryDesc, info.DeletedUserId, info.FileExists });
            Assert.Equal("Document Id must not be empty", _ops.DeleteDoc(Find(c => { })).ErrorMessage);
        }

        [Fact]
        public void Thumbnails_AreReadAndChanged()
        {
            long verId = Save("kapak.jpg", Photo(400, 300, Color.Red), _media);
            // A 400x300 photo gets a 200x200 thumbnail and a 100x100 mobile thumbnail, whatever
            // its shape.
            Assert.Equal(new[] { new Size(200, 200), new Size(100, 100) }, new[] { Thumb(verId).Size, Thumb(verId, true).Size });

            DocRequest change = Req(new DocRequest { Doc = new DocVerExtended { File = Photo(50, 80, Color.Green) } });
            change.SearchCriteria.DocVerId = verId;
            Assert.True(_ops.ChangeThumbnail(change).Success);
            // The centre of the new thumbnail shows the green replacement, not the red original.
            Color middle = Thumb(verId).GetPixel(100, 100);
            Assert.True(middle.G > 100 && middle.R < 50);
            change.SearchCriteria.DocVerId = Save("metin.txt", Text, _parent);
            // The thumbnail of a text document cannot be changed.
            Assert.False(_ops.ChangeThumbnail(change).Success);

            using (DbManager dbMan = new DbManager())
                dbMan.ExecuteNonQuery("UPDATE DOC_VER SET MOBILE_THUMB_PATH = NULL WHERE DOC_VER_ID = " + verId);
            Assert.Equal("File not found!: " + verId, _ops.GetDocMobileThumb(Find(c => c.DocVerId = verId)).ErrorMessage);
        }

        [Fact]
        public void Sharing_MailsAttachmentsAndLinks()
        {
            long photoId = Save("kapak.jpg", Photo(40, 30, Color.Blue), _media), textId = Save("teklif.txt", Text, _parent);
            // Builds a mail request to one fixed recipient for the given version ids, sent as
            // _user.
            Func<string, long[], DocEMailRequest> mail = (title, ids) => Req(new DocEMailRequest { DocVerIdList = ids.Select(i => (long?)i).ToList(), MailMsg = new DocMailMessage { ToList = new List<string> { "alici@test.local" }, CcList = new List<string>(), BccList = new List<string>(), Subject = title, Body = "Belgeler" } });

            // The owner's user id makes the subject unique, so the message can be picked out of
            // the shared mail folder.
            string subject = "Ekler " + _owner.UserId;
            Assert.True(_ops.SendDocsByEMail(mail(subject, new[] { photoId, textId })).Success);
            // Lists this process's open file descriptors from /proc, so the next check fails if
            // sending left a document file open.
            string open = Process.Start(new ProcessStartInfo("ls", "-l /proc/" + Process.GetCurrentProcess().Id + "/fd") { UseShellExecute = false, RedirectStandardOutput = true }).StandardOutput.ReadToEnd();
            Assert.DoesNotContain(new[] { photoId, textId }, i => open.Contains(Info(i).FilePath));
            string received = Directory.GetFiles(Accounts.MailFolder).Select(File.ReadAllText).Single(t => t.Contains("Subject: " + subject));
            Assert.True(received.Contains("filename=kapak.jpg") && received.Contains("filename=teklif.txt"));

            Assert.True(_ops.SendDocsByLink(mail("Baglanti " + _owner.UserId, new[] { photoId, textId })).Success);
            using (DbManager dbMan = new DbManager())
                Assert.Equal(new long?[] { photoId, textId }, ((List<DOC_LINK>)dbMan.SelectBaseTableList(new DOC_LINK { CustomerId = { WhereValue = _owner.CustomerId } })).Select(l => l.DocVerId.Value).OrderBy(i => i));
            // A send with no documents fails.
            Assert.False(_ops.SendDocsByLink(mail("Bos", new long[0])).Success);
        }

        /* A job that fails after its transaction began rolls it back, so its partial writes go and the failure's method log stays. */
        [Fact]
        public void FailedChanges_AreRolledBack_AndTheFailureLogged()
        {
            // A 300-character tag makes the save and the update below fail.
            List<string> longTag = new List<string> { new string('t', 300) };
            long verId = Save("sozlesme.txt", Text, _parent, null, "acme");
            Assert.False(Upload(new DocVerExtended { FileName = "uzun.txt", FileSize = Text.Length, DocCategoryId = _parent, TagList = longTag }, Text).Success);
            DocUpdateRequest upd = Req(new DocUpdateRequest { CategoryId = _parent, FileName = "yeni.txt", TagList = longTag });
            upd.SearchCriteria.DocVerId = verId;
            Assert.False(_ops.UpdateDocInfo(upd).Success);
            Assert.False(_ops.DeleteDoc(Find(c => c.DocId = 999999999)).Success);
            // A user who may only read the parent category cannot delete its document.
            LoginAsNewUser(1073741824, new long[] { _parent, 1, 0, 0, 0 });
            Assert.False(_ops.DeleteDoc(Find(c => c.DocId = Info(verId).DocId)).Success);

            // The failed update left the name and the tag as they were first saved.
            Assert.Equal(new[] { "sozlesme.txt", "acme" }, new[] { Info(verId).FileName, Info(verId).TagList.Single() });
            using (DbManager dbMan = new DbManager())
                Assert.Equal("DeleteDoc,DeleteDoc,SaveDoc,UpdateDocInfo", string.Join(",", dbMan.ExecuteDataTable("SELECT METHOD_NAME FROM DOC_METHOD_LOG WHERE ERR_CODE <> 0 AND CUSTOMER_ID = " + _owner.CustomerId + " ORDER BY METHOD_NAME").AsEnumerable().Select(r => r[0])));
        }

        #endregion

        #region Rules

        [Fact]
        public void Permissions_AreCheckedPerCategoryAndOperation()
        {
            long parentDoc = Save("sozlesme.txt", Text, _parent), childDoc = Save("teklif.txt", Text, _child), mediaDoc = Save("afis.jpg", Photo(20, 20, Color.Red), _media);
            // The staff user may read and write in Sozlesmeler and may read, update and delete in
            // Medya, with no row for Teklifler.
            LoginAsNewUser(1073741824, new long[] { _parent, 1, 1, 0, 0 }, new long[] { _media, 1, 0, 1, 1 });

            // Rights on a parent category do not reach its subcategory, so the Teklifler document
            // is not readable.
            Assert.True(Info(parentDoc) != null && Info(childDoc) == null);
            // Search returns only documents in readable categories.
            Assert.Equal(new[] { "afis.jpg", "sozlesme.txt" }, _ops.SearchDoc(Find(c => { })).DocList.Select(d => d.FileName).OrderBy(n => n));
            Assert.True(CanSave("a.txt", 10, _parent).Success);
            // Saving needs write rights in the target category.
            Assert.StartsWith("Insufficient privileges", CanSave("a.txt", 10, _child).ErrorMessage);
            Func<long, DocResponse> moveToParent = verId =>
            {
                DocUpdateRequest upd = Req(new DocUpdateRequest { CategoryId = _parent, FileName = "yeni.jpg" });
                upd.SearchCriteria.DocVerId = verId;
                return _ops.UpdateDocInfo(upd);
            };
            // Without update rights on Sozlesmeler, the user cannot change a document there.
            Assert.StartsWith("Insufficient privileges", moveToParent(parentDoc).ErrorMessage);
            // Moving the Medya document succeeds with update on Medya and write, but not update,
            // on Sozlesmeler.
            Assert.True(moveToParent(mediaDoc).Success);
            Assert.StartsWith("Insufficient privileges", _ops.DeleteDoc(Find(c => c.DocId = Info(parentDoc).DocId)).ErrorMessage);
            LoginAsNewUser(1073741824, new long[] { _parent, 1, 0, 0, 1 });
            // With read and delete on Sozlesmeler, the delete succeeds.
            Assert.True(_ops.DeleteDoc(Find(c => c.DocId = Info(parentDoc).DocId)).Success);
        }

        [Fact]
        public void Limits_DiskOfUserAndCustomer_CategoryFileSize_AndTheUploadedSize()
        {
            Assert.StartsWith("Files of up to", CanSave("buyuk.jpg", 100001, _media).ErrorMessage);
            Assert.True(CanSave("buyuk.jpg", 100000, _media).Success);

            LoginAsNewUser(5000, new long[] { _parent, 1, 1, 1, 1 });
            long verId = Save("bir.txt", Text, _parent), staffId = _user.UserId.Value;
            // The 1000 bytes already used plus 4001 make 5001, over the user's 5000-byte limit.
            Assert.False(CanSave("iki.txt", 4001, _parent).Success);
            Func<long?[]> usage = () =>
            {
                using (DbManager dbMan = new DbManager())
                    return new[] { ((DOC_USER)dbMan.SelectBaseTable(new DOC_USER { UserId = { WhereValue = staffId } })).DiskUsage.Value, ((DOC_CUSTOMER)dbMan.SelectBaseTable(new DOC_CUSTOMER { CustomerId = { WhereValue = _owner.CustomerId } })).DiskUsage.Value };
            };
            // The saved 1000 bytes count against both the user and the customer.
            Assert.Equal(new long?[] { 1000, 1000 }, usage());
            _user = _owner;
            // The owner deletes the staff user's document, and the usage is taken back from that
            // user as well as from the customer.
            Assert.True(_ops.DeleteDoc(Find(c => c.DocId = Info(verId).DocId)).Success);
            Assert.Equal(new long?[] { 0, 0 }, usage());

            using (DbManager dbMan = new DbManager())
                dbMan.ExecuteNonQuery("UPDATE DOC_CUSTOMER SET DISK_LIMIT = 3000 WHERE CUSTOMER_ID = " + _owner.CustomerId);
            // With the customer's limit lowered to 3000 bytes, the refusal names the limit in the
            // form that ConvertByteToStr gives.
            Assert.Contains(Util.FileSystemManager.FileSystemManager.ConvertByteToStr(3000), CanSave("uc.txt", 4000, _parent).ErrorMessage);
            // An upload of 10 bytes with a declared size of 11 makes SaveDoc fail with ErrorCode
            // 1.
            Assert.Equal(1L, Upload(new DocVerExtended { FileName = "az.txt", FileSize = 11, DocCategoryId = _parent }, new byte[10]).ErrorCode);
        }

        [Fact]
        public void Versioning_NewVersionIsCurrent_AndDeletingItBringsBackThePrevious()
        {
            long v1 = Save("teklif.txt", Text, _parent, null, "ilk");
            long docId = Info(v1).DocId.Value;
            // Passing the DocId saves a new version of the same document instead of a new
            // document.
            long v2 = Save("teklif2.txt", new byte[20], _parent, docId, "ikinci");

            DocVerExtended current = _ops.GetDocInfo(Find(c => c.DocId = docId)).Doc;
            // The newest version is current, with level 2 and only its own tags; the first version
            // stays at level 1.
            Assert.Equal(new object[] { v2, 2L, "ikinci", 1L }, new object[] { current.DocVerId, current.VerLevel0, current.TagList.Single(), Info(v1).VerLevel0 });
            Assert.Single(_ops.SearchDoc(Find(c => c.CategoryId = _parent)).DocList);
            // Previous versions appear only when asked for.
            Assert.Equal(2, _ops.SearchDoc(Find(c => { c.CategoryId = _parent; c.PreviousVersionInclude = true; })).DocList.Count);
            // A new version for an unknown document is refused.
            Assert.StartsWith("Document record not found", CanSave("x.txt", 5, _parent, 999999999).ErrorMessage);

            Assert.True(_ops.DeleteDoc(Find(c => c.DocId = docId)).Success);
            // Deleting a document removes its current version, so the previous one becomes current
            // again.
            Assert.Equal(v1, _ops.GetDocInfo(Find(c => c.DocId = docId)).Doc.DocVerId);
            Assert.True(_ops.DeleteDoc(Find(c => c.DocId = docId)).Success);
            // After the last version is deleted, the document is no longer found.
            Assert.StartsWith("Document record not found", _ops.GetDocInfo(Find(c => c.DocId = docId)).ErrorMessage);
        }

        [Fact]
        public void Paging_ReturnsTheAskedRowsWithTheCount_AndRefusesTooWideAPage()
        {
            for (int i = 0; i < 3; i++)
                Save("belge" + i + ".txt", Text, _parent);
            DocListResponse page = _ops.SearchDoc(Find(c => { c.RowStartId = 2; c.RowEndId = 3; c.GetRowCount = true; }));
            // Rows 2 to 3 give two documents, while RowCount still counts all three.
            Assert.Equal(new long?[] { 3, 2 }, new long?[] { page.RowCount, page.DocList.Count });
            // A page from row 1 to 52 is refused.
            Assert.StartsWith("The maximum number of records per page is exceeded", _ops.SearchDoc(Find(c => { c.RowStartId = 1; c.RowEndId = 52; })).ErrorMessage);
        }

        [Fact]
        public void FileTypes_ACategoryTakesOnlyItsKinds_AndNoneWhenItSavesNoFiles()
        {
            long photos = Category("Yalniz Foto", null, "P");
            Assert.True(CanSave("a.jpg", 10, photos).Success);
            // The third word of each refusal names the kind of file the category does not take.
            Assert.Equal(new[] { "office", "video", "music" }, new[] { "a.docx", "a.mp4", "a.mp3" }.Select(n => CanSave(n, 10, photos).ErrorMessage.Split(' ')[2]));
            // A category of type O refuses a photo with its own message.
            Assert.Equal("The physical image file cannot be saved.", CanSave("a.jpg", 10, Category("Belgeler", null, "O")).ErrorMessage);
            // A null file type accepts any kind of file.
            Assert.True(CanSave("a.mp3", 10, Category("Her Tur", null, null)).Success);
            // With fileSave 0, the category refuses any file.
            Assert.Equal("The physical file cannot be saved.", CanSave("a.jpg", 10, Category("Kayitsiz", null, null, null, 0)).ErrorMessage);
        }

        [Fact]
        public void DeletedFiles_AreKeptUnderTheDeletedRoot_OrRemovedWhenNotStored()
        {
            long kept = Save("kapak.jpg", Photo(40, 30, Color.Blue), _media), removed = Save("gecici.txt", Text, _parent);
            DocVerExtended doc = Info(kept);
            string removedPath = Info(removed).FilePath, root;
            _ops.DeleteDoc(Find(c => c.DocId = doc.DocId));
            using (DbManager dbMan = new DbManager())
            {
                root = new Document.Function.Function().GetValueFromIssConfig(IssCfgVariable.DocDeletedRootPath, dbMan);
                // StoreDeletedFiles is turned off only for the second delete. The finally block
                // sets it back to 1, so later tests see deleted files stored again.
                dbMan.ExecuteNonQuery("UPDATE DOC_ISS_CONFIG SET VALUE = '0' WHERE NAME = 'StoreDeletedFiles'");
                try
                {
                    _ops.DeleteDoc(Find(c => c.DocId = Info(removed).DocId));
                }
                finally
                {
                    dbMan.ExecuteNonQuery("UPDATE DOC_ISS_CONFIG SET VALUE = '1' WHERE NAME = 'StoreDeletedFiles'");
                }
            }

            DateTime today = DateTime.Today;
            // Kept files go under root/customer/year/month/day/version id, with unpadded numbers;
            // for example, month 3 is written as 3, not 03.
            string expected = Path.Combine(root, _owner.CustomerId.ToString(), today.Year.ToString(), today.Month.ToString(), today.Day.ToString(), kept.ToString());
            Assert.Equal(expected, _ops.GetDeletedDocInfo(Find(c => c.DocVerId = kept)).Doc.DeletedFilePath);
            Assert.True(File.Exists(expected));
            // Deleting removed the files and the thumbnails from their original paths.
            Assert.DoesNotContain(new[] { doc.FilePath, doc.ThumbPath, doc.MobileThumbPath, removedPath }, File.Exists);
            // A file that was removed rather than kept has no deleted path.
            Assert.Null(_ops.GetDeletedDocInfo(Find(c => c.DocVerId = removed)).Doc.DeletedFilePath);
        }

        #endregion
    }
}
