using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Threading;
using System.Windows.Forms;
using Doc.Client;
using Document.Library;
using Document.Operations;
using Xunit;

namespace Tests
{
    public class ClientTests
    {
        [Fact]
        public void Settings_AreSavedAndReadBack_WithThePasswordEncryptedOnDisk()
        {
            // Each run gets its own folder, removed at the end of the test.
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"), "DocSettings.xml");
            DocSettings settings = new DocSettings { EMail = "user@example.com", Password = "s3cret!", LangCode = "tr-TR", DontAskForUpgrade = true };
            new DocClient(path).SaveSettings(settings);

            string onDisk = File.ReadAllText(path);
            Assert.DoesNotContain("s3cret!", onDisk);
            Assert.Contains("<Password>", onDisk);

            DocSettings read = new DocClient(path).GetSettings();
            Assert.Equal("s3cret!", read.Password);
            Assert.Equal("user@example.com", read.EMail);
            Assert.Equal("tr-TR", read.LangCode);
            Assert.True(read.DontAskForUpgrade);

            // the same object saved again keeps its password
            new DocClient(path).SaveSettings(settings);
            // Saving must not leave the encrypted form in the object's Password.
            Assert.Equal("s3cret!", settings.Password);
            Assert.Equal("s3cret!", new DocClient(path).GetSettings().Password);
            Directory.Delete(Path.GetDirectoryName(path), true);
        }

        [Fact]
        public void TagHelpers_SplitTrimAndSkipBlanks_AndJoinWithCommas()
        {
            ListBox lBox = new ListBox();
            // Entries are trimmed and blanks dropped, so " invoice, 2024 ,, " gives two tags.
            Function.FillTag(ref lBox, " invoice, 2024 ,, ");
            Assert.Equal(new[] { "invoice", "2024" }, Function.GetTagList(lBox));
            // Every tag is followed by a comma, including the last one.
            Assert.Equal("invoice,2024,", Function.GetTagStr(lBox));

            Function.FillTag(ref lBox, null);
            Assert.Empty(Function.GetTagList(lBox));
            // An empty list gives null, not an empty string.
            Assert.Null(Function.GetTagStr(lBox));
        }

        /* Through the service hosted as Document.Host joins it, at the client endpoints of App.config: a file of two parts
           into a category that keeps files, and one into a category that doesn't (SaveDoc refuses it). */
        [Fact]
        public void StreamManager_UploadsInPartsAndSavesTheDocument_AndReportsARefusedSave()
        {
            ServiceHost[] hosts = StartHosts();
            try
            {
                IDocRequest owner = Accounts.Login(Accounts.NewCustomer());
                DocumentOperations svc = new DocumentOperations();
                // The owner needs the AddCategory right before the categories can be inserted.
                DocUserRoleRequest role = Fill(new DocUserRoleRequest { UserRoleList = new List<DocUserRole>(), UserExtRole = new DocUserExtRole { AddCategory = 1 } }, owner);
                role.SearchCriteria.UserId = owner.UserId;
                Assert.True(svc.UserRoleDml(role).Success);
                // FileSave 1 makes Kategori1, which keeps files; 0 makes Kategori0, whose save is
                // refused.
                foreach (long fileSave in new long[] { 1, 0 })
                    Assert.True(svc.CategoryDml(Fill(new DocCategoryRequest { DmlType = DmlType.Insert, Category = new DocCategory { Description = "Kategori" + fileSave, FileSave = fileSave } }, owner)).Success);
                List<DocCategoryExtended> cats = svc.GetCategoryList(Fill(new IDocRequest(), owner)).CategoryList;

                DocClient client = new DocClient();
                ClientInfo ci = client.GetClientInfo();
                ci.EMail = owner.EMail;
                ci.Password = Accounts.Password;
                ci.SessionId = owner.SessionId;
                client.LangCode = LangCode.English;
                string path = Path.GetTempFileName();
                // The file is 300 * 1024 = 307200 bytes, and byte i holds i mod 256.
                File.WriteAllBytes(path, Enumerable.Range(0, 300 * 1024).Select(i => (byte)i).ToArray());

                StreamManager man = new StreamManager { DocClient = client };
                List<int> progress = new List<int>();
                List<string> results = new List<string>();
                List<DataRow> rows = new List<DataRow>();
                ManualResetEvent done = new ManualResetEvent(false);
                // Stop is called only on the first progress report; later reports are just
                // recorded.
                man.ProgressRefreshed += (rowId, percent, speed, streamed, size) => { progress.Add(percent); if (progress.Count == 1) man.Stop(); };
                // done is set once both rows have reported, whether each succeeded or failed.
                man.ProgressCompleted += (rowId, direction, filePath) => { results.Add(rowId + " ok"); if (results.Count == 2) done.Set(); };
                man.ProgressError += (rowId, message) => { results.Add(rowId + " " + message); if (results.Count == 2) done.Set(); };
                foreach (string cat in new[] { "Kategori1", "Kategori0" })
                {
                    DataRow row = man.GetNewRow();
                    row[Col.FilePath] = path;
                    row[Col.FileName] = "rapor.bin";
                    row[Col.FileSize] = 300 * 1024L;
                    row[Col.CategoryId] = cats.First(c => c.Description == cat).DocCategoryId.Value;
                    row[Col.DocDesc] = "Yillik rapor";
                    row[Col.Extension] = "bin";
                    row[Col.StreamStatu] = StreamingStatu.Ready;
                    row[Col.Tag] = "rapor,2025,";
                    man.AddNewRow(row);
                    rows.Add(row);
                }
                man.Start();
                // stopped after the first part: the row is ready again, and a new start sends it whole
                Assert.True(SpinWait.SpinUntil(() => progress.Count > 0 && (int)rows[0][Col.StreamStatu] == StreamingStatu.Ready, TimeSpan.FromSeconds(30)));
                man.Start();
                Assert.True(done.WaitOne(TimeSpan.FromMinutes(1)));
                // Each row reports 85 after its first part and 100 after its second. The leading
                // 85 is the stopped attempt, then the first row is sent whole again, then the
                // second row.
                Assert.Equal(new[] { 85, 85, 100, 85, 100 }, progress);
                // Row ids are 1 and 2 in the order the rows were added. The second row's file
                // reaches the service but its save is refused.
                Assert.Equal(new[] { "1 ok", "2 The physical file cannot be saved." }, results);

                IDocRequest search = Fill(new IDocRequest(), owner);
                search.SearchCriteria.RowStartId = 1;
                search.SearchCriteria.RowEndId = 10;
                // Single fails if the refused row or the stopped first attempt also left a
                // document.
                DocVerExtended doc = svc.SearchDoc(search).DocList.Single();
                // The tags come back sorted and comma-space separated, not in the order they were
                // given.
                Assert.Equal(new object[] { "rapor.bin", 300 * 1024L, cats.First(c => c.Description == "Kategori1").DocCategoryId, "Yillik rapor", "2025, rapor, " },
                    new object[] { doc.FileName, doc.FileSize, doc.DocCategoryId, doc.Description, doc.TagListStr });
                File.Delete(path);
            }
            finally
            {
                foreach (ServiceHost host in hosts)
                    host.Close();
            }
        }

        // A failed forgot-password call (no service here) gives the cursor back.
        [Fact]
        public void ForgotPassword_AFailedCallGivesTheCursorBack()
        {
            using (Form frm = (Form)Activator.CreateInstance(typeof(DocClient).Assembly.GetType("Doc.Client.FrmForgotPass"), new DocClient()))
            {
                frm.Show();
                frm.Controls.Find("txtEMail", true)[0].Text = "user@example.com";
                // With no service running, the click throws a communication error.
                Assert.ThrowsAny<CommunicationException>(() => ((Button)frm.Controls.Find("btnOk", true)[0]).PerformClick());
                // Even after the failure, the form's cursor must be back to Default.
                Assert.Equal(Cursors.Default, frm.Cursor);
            }
        }

        // A user with two-step verification whose check window is closed unverified is not signed in, however the sign-in window then closes.
        [Fact]
        public void Login_WithTheTwoStepCheckLeftUndone_IsNoSuccess()
        {
            ServiceHost[] hosts = StartHosts();
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"), "DocSettings.xml");
            try
            {
                IDocRequest owner = Accounts.NewCustomer();
                // Two-step verification is switched on directly on the owner's row.
                UpdateUser(owner, user => user.IkiAdimliDogrulama.Value = 1);
                using (Form frm = (Form)Activator.CreateInstance(typeof(DocClient).Assembly.GetType("Doc.Client.FrmLogin"), new DocClient(path)))
                using (System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer { Interval = 100 })
                {
                    frm.Show();
                    frm.Controls.Find("txtEMail", true)[0].Text = owner.EMail;
                    frm.Controls.Find("txtPassword", true)[0].Text = Accounts.Password;
                    // The Windows Forms timer fires on this thread's message loop, so it can close
                    // the check window while Login waits on it.
                    closer.Tick += (s, e) => Application.OpenForms.Cast<Form>().Where(f => f.Name == "FrmLoginAuth").ToList().ForEach(f => f.Close());
                    closer.Start();
                    // Login is non-public, so it is called through reflection.
                    frm.GetType().GetMethod("Login", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(frm, null);
                    Assert.False(((LoginResponse)frm.GetType().GetProperty("xLoginRes").GetValue(frm)).Success);
                }
            }
            finally
            {
                foreach (ServiceHost host in hosts)
                    host.Close();
                Directory.Delete(Path.GetDirectoryName(path), true);
            }
        }

        /* The sign-in screen's domain choice, against the stand-in directory (stubs/LdapDirectory/start.sh, which holds the OS user's account with the password Domain_123):
           the directory check, then Login by the domain user name and its directory password; a domain user that no DOC_USER row names is refused. */
        [Fact]
        public void DomainSignIn_ChecksTheDirectoryThenLogsIn_AndAnUnknownDomainUserIsRefused()
        {
            ServiceHost[] hosts = StartHosts();
            try
            {
                IDocRequest owner = Accounts.NewCustomer();
                DocClient client = new DocClient();
                // The directory account is the OS user's, so naming it on this row maps the domain
                // sign-in to the owner.
                UpdateUser(owner, user => user.DomainUserName.Value = client.GetDomainUsername());
                client.LangCode = LangCode.English;
                client.LdapAuthentication = true;
                Assert.True(client.CheckLdap());

                IDocRequest req = new IDocRequest { LangCode = LangCode.English, ApplicationName = client.GetClientInfo().AppName, LdapAuthentication = true, DomainUserName = client.GetDomainUsername() };
                // No password is handed out by GetLdapInfo, and a Login without one fails.
                Assert.Null(client.GetProxy().GetLdapInfo(req).LdapPassword);
                Assert.False(client.GetProxy().Login(req).Success);
                req.Password = "wrong";
                // A wrong directory password gets the same message as a wrong email or password.
                Assert.Equal("Invalid email address or password!", client.GetProxy().Login(req).ErrorMessage);
                req.Password = "Domain_123";
                LoginResponse res = client.GetProxy().Login(req);
                Assert.True(res.Success, res.ErrorMessage);
                Assert.Equal(owner.UserId, res.UserInfo.UserId);

                // The owner id makes this name unique per run, so no DOC_USER row names it.
                req.DomainUserName = "nobody" + owner.UserId;
                Assert.Equal("User not found: nobody" + owner.UserId, client.GetProxy().Login(req).ErrorMessage);
            }
            finally
            {
                foreach (ServiceHost host in hosts)
                    host.Close();
            }
        }

        // opened on a thread of their own: Mono's ServiceHost.Open leaves an ambient transaction on its thread, which the database connections would enlist in
        private static ServiceHost[] StartHosts()
        {
            ServiceHost[] hosts = null;
            // hosts is assigned on the opener thread, and Join makes it visible here before the
            // return.
            Thread opener = new Thread(() => hosts = new[] { Document.Host.Program.StartOperations(), Document.Host.Program.StartFileOperations() });
            opener.Start();
            opener.Join();
            return hosts;
        }

        /* Changes the user's row as an operator would. */
        private static void UpdateUser(IDocRequest owner, Action<Util.TableLibrary.DOC_USER> change)
        {
            using (Util.DataAccess.DbManager dbMan = new Util.DataAccess.DbManager())
            {
                Util.TableLibrary.DOC_USER user = new Util.TableLibrary.DOC_USER();
                user.UserId.WhereValue = owner.UserId;
                user = (Util.TableLibrary.DOC_USER)dbMan.SelectBaseTable(user);
                // Update is keyed by WhereValue, so it is set again on the object the select
                // returned.
                user.UserId.WhereValue = owner.UserId;
                change(user);
                dbMan.Update(user);
            }
        }

        private static T Fill<T>(T req, IDocRequest owner) where T : IDocRequest
        {
            return Accounts.As(owner, req);
        }
    }
}
