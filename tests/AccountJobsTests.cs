/*
 * Runs the account, password, department, group, role and access-log jobs of DocumentOperations
 * end to end against the database and checks their results and error messages. xUnit builds a new
 * instance of the class for each test, so field initialisers give every test a fresh customer
 * whose owner is already logged in. Most requests are made with Own, which copies the owner's
 * credentials and session onto them; other callers go through Accounts.As. Helpers look up new
 * rows by name after each insert, and MethodLogs counts the rows the jobs wrote to the method log
 * for the owner's customer.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Document.FileOperations.Interface;
using Document.Library;
using Document.Operations;
using Util.DataAccess;
using Util.TableLibrary;
using Xunit;

namespace Tests
{
    /* The sign-in, password and administration jobs through DocumentOperations as the host joins it; every test has its own customer. */
    public class AccountJobsTests
    {
        /// <summary>
        /// The error message the jobs return when the caller lacks the right to run them; the rule
        /// tests compare against it.
        /// </summary>
        private const string Refused = "Insufficient privileges";
        /// <summary>
        /// Not readonly because UserLimit_CountsTheActiveUsers_AndRefusesOneOverIt replaces it with
        /// a customer whose user limit is 2.
        /// </summary>
        private IDocRequest _owner = Accounts.Login(Accounts.NewCustomer());
        private readonly DocumentOperations _ops = new DocumentOperations();

        #region Setup helpers

        /// <summary>
        /// Puts the owner's e-mail, password and session on the request. The owner's Password field
        /// keeps the value from the time of login, which ChangePassword relies on below.
        /// </summary>
        private T Own<T>(T req) where T : IDocRequest
        {
            return Accounts.As(_owner, req);
        }

        /// <summary>
        /// Logs in as a user that was inserted straight into the database, and returns a request
        /// that carries that user's session.
        /// </summary>
        private IDocRequest LoginAs(DOC_USER user)
        {
            return Accounts.Login(Accounts.NewRequest(user));
        }

        /// <summary>
        /// Adds the user directly through Accounts, not through the UserDml job, so none of that
        /// job's checks run.
        /// </summary>
        private DOC_USER NewUser(long? deptId = null)
        {
            return Accounts.NewUser(_owner.CustomerId.Value, deptId);
        }

        /// <summary>
        /// The address gets a NextId number so repeated names never collide. The password is the
        /// name plus "_123", so "Ayse" can log in with "Ayse_123".
        /// </summary>
        private static DocUser Person(string name)
        {
            return new DocUser { Name = name, EMail = name.ToLowerInvariant() + Accounts.NextId() + "@test.local", Password = name + "_123", DiskLimit = 1024 };
        }

        private IDocResponse UserDml(string dml, DocUser user)
        {
            return _ops.UserDml(Own(new DocUserRequest { DmlType = dml, User = user }));
        }

        private List<DocUserExtended> Users()
        {
            // Lists the owner's customer's users. After a Delete, only active users appear here.
            return _ops.GetUserList(Own(new IDocRequest())).UserList;
        }

        /// <summary>
        /// The insert response is not read for an id. Instead the new department is found by name
        /// in the list, and Single throws if the customer already has two departments with that
        /// name.
        /// </summary>
        private long Dept(string name, string code = "D")
        {
            Assert.True(_ops.DeptDml(Own(new DeptRequest { DmlType = DmlType.Insert, Dept = new DocDept { DeptName = name, DeptCode = code } })).Success);
            return _ops.GetDeptList(Own(new IDocRequest())).DeptList.Single(d => d.DeptName == name).DeptId.Value;
        }

        /// <summary>
        /// Creates the group with the given members, then looks up its id by name in the same way
        /// as Dept.
        /// </summary>
        private long Group(string name, params long?[] userIds)
        {
            DocUserGroupRequest req = Own(new DocUserGroupRequest { DmlType = DmlType.Insert, UserGroup = new DocUserGroup { GroupName = name }, UserList = userIds.Select(u => new DocUserGroupUser { UserId = u }).ToList() });
            Assert.True(_ops.UserGroupDml(req).Success);
            return _ops.GetUserGroupList(Own(new IDocRequest())).UserGroupList.Single(g => g.GroupName == name).GroupId.Value;
        }

        /// <summary>
        /// The ids are sorted, so tests can compare against ordered arrays. For example, a group
        /// created with (b, a) yields (a, b), because a was created first and NextId gave it the
        /// smaller id.
        /// </summary>
        private IEnumerable<long?> GroupUsers(long groupId)
        {
            IDocRequest req = Own(new IDocRequest());
            req.SearchCriteria.UserGroupId = groupId;
            return _ops.GetGroupUserList(req).UserList.Select(u => u.UserId).OrderBy(u => u);
        }

        /// <summary>
        /// The caller is a parameter so that tests can send the same call as an ordinary user or as
        /// another customer. The target user goes in SearchCriteria.UserId, not in the request
        /// body.
        /// </summary>
        private IDocResponse UserRoles(IDocRequest by, long? userId, DocUserExtRole ext, params DocUserRole[] roles)
        {
            DocUserRoleRequest req = Accounts.As(by, new DocUserRoleRequest { UserRoleList = roles.ToList(), UserExtRole = ext });
            req.SearchCriteria.UserId = userId;
            return _ops.UserRoleDml(req);
        }

        private IDocResponse GroupRoles(IDocRequest by, long groupId, DocUserGroupExtRole ext, params DocUserGroupRole[] roles)
        {
            DocUserGroupRoleRequest req = Accounts.As(by, new DocUserGroupRoleRequest { GroupRoleList = roles.ToList(), GroupExtRole = ext });
            req.SearchCriteria.UserGroupId = groupId;
            return _ops.UserGroupRoleDml(req);
        }

        private IDocResponse DeptRoles(long deptId, DocDeptExtRole ext, params DocDeptRole[] roles)
        {
            DocDeptRoleRequest req = Own(new DocDeptRoleRequest { DeptRoleList = roles.ToList(), DeptExtRole = ext });
            req.SearchCriteria.DeptId = deptId;
            return _ops.DeptRoleDml(req);
        }

        private IDocResponse AddCategory(IDocRequest by, string description)
        {
            return _ops.CategoryDml(Accounts.As(by, new DocCategoryRequest { DmlType = DmlType.Insert, Category = new DocCategory { Description = description, FileSave = 1 } }));
        }

        /* The owner gets the right to add categories, then adds them. */
        private long[] Categories(params string[] descriptions)
        {
            // Gives the owner's own user the AddCategory extra role; without it, the inserts below
            // would be refused.
            Assert.True(UserRoles(_owner, _owner.UserId, new DocUserExtRole { AddCategory = 1 }).Success);
            foreach (string description in descriptions)
                Assert.True(AddCategory(_owner, description).Success);
            List<DocCategoryExtended> list = _ops.GetCategoryList(Own(new IDocRequest())).CategoryList;
            // Returns the ids in the same order as the descriptions, so cats[0] always belongs to
            // the first description.
            return descriptions.Select(d => list.Single(c => c.Description == d).DocCategoryId.Value).ToArray();
        }

        /* The calls of a job that the method log kept for the owner's customer. */
        private int MethodLogs(string method)
        {
            // The rows are filtered by the owner's customer, so log rows from other tests'
            // customers are not counted.
            using (DbManager dbMan = new DbManager())
            {
                DOC_METHOD_LOG log = new DOC_METHOD_LOG();
                log.CustomerId.WhereValue = _owner.CustomerId;
                log.MethodName.WhereValue = method;
                return dbMan.SelectBaseTableList(log).Count;
            }
        }

        /// <summary>
        /// Joins the four flags in the order read, write, update, delete, writing null as 0. For
        /// example, read 1, write 1, update null and delete null gives "1100".
        /// </summary>
        private static string Flags(long? read, long? write, long? update, long? delete)
        {
            return "" + (read ?? 0) + (write ?? 0) + (update ?? 0) + (delete ?? 0);
        }

        #endregion

        #region Jobs

        [Fact]
        public void SignIn_LoginLoginAuthenticationAndLdapInfo()
        {
            Assert.True(_ops.IsAlive());
            IDocRequest req = Own(new IDocRequest());
            LoginResponse login = _ops.Login(req);
            Assert.True(login.Success && login.UserInfo.IsCustomer);
            Assert.Equal(_owner.UserId, login.UserInfo.UserId);
            // Login returns a 20-character session id. Storing it on _owner makes later Own
            // requests use this session.
            Assert.Equal(20, login.SessionId.Length);
            _owner.SessionId = login.SessionId;
            // Only the password changes on the same request, so the failure must come from the
            // wrong password.
            req.Password = "Yanlis_1";
            Assert.Equal("Invalid email address or password!", _ops.Login(req).ErrorMessage);

            // LoginAuthentication takes a username and password with no session or application
            // name.
            Assert.True(_ops.LoginAuthentication(new LoginAuthenticationRequest { Username = _owner.EMail, Password = Accounts.Password }).Success);
            Assert.False(_ops.LoginAuthentication(new LoginAuthenticationRequest { Username = _owner.EMail, Password = "Yanlis_1" }).Success);

            LdapInfoResponse ldap = _ops.GetLdapInfo(Own(new IDocRequest()));
            // A desktop request gets an LDAP path. The same call from the Web application fails.
            Assert.StartsWith("LDAP://", ldap.LdapPath);
            req = Own(new IDocRequest());
            req.ApplicationName = ApplicationName.Web;
            Assert.False(_ops.GetLdapInfo(req).Success);
        }

        [Fact]
        public void ChangePassword_NeedsTheCurrentPassword_ThenOnlyTheNewOneLogsIn()
        {
            DocChangePasswordRequest req = Own(new DocChangePasswordRequest { CurrentPassword = "Yanlis_1", NewPassword = "Yeni_456" });
            // The wrong current password is rejected before anything changes.
            Assert.Equal("Wrong password", _ops.ChangePassword(req).ErrorMessage);
            req.CurrentPassword = Accounts.Password;
            Assert.True(_ops.ChangePassword(req).Success);
            // Own copies the password stored on _owner at setup, which is the old one, so this
            // login must now fail.
            IDocRequest login = Own(new IDocRequest());
            Assert.False(_ops.Login(login).Success);
            login.Password = "Yeni_456";
            Assert.True(_ops.Login(login).Success);
        }

        [Fact]
        public void ForgotPassword_MailsANewPasswordThatLogsIn()
        {
            // No session is sent: the job works from the e-mail address alone.
            IDocRequest req = new IDocRequest { EMail = _owner.EMail, ApplicationName = ApplicationName.Desktop, LangCode = LangCode.English };
            Assert.True(_ops.ForgotPassword(req).Success);
            // Reads every .eml file the SMTP sink wrote, in file-name order, and keeps the last
            // one addressed to the owner.
            string mail = Directory.GetFiles(Accounts.MailFolder, "*.eml").OrderBy(f => f).Select(File.ReadAllText).Last(m => m.Contains("To: " + _owner.EMail));
            // The body starts after the first blank line, which separates MIME headers from the
            // body. It is decoded as base64 text in UTF-8.
            string body = Encoding.UTF8.GetString(Convert.FromBase64String(mail.Substring(mail.IndexOf("\r\n\r\n") + 4)));
            // Takes the non-space token after the label as the new password, then logs in with it.
            req.Password = Regex.Match(body, "Your new password: (\\S+)").Groups[1].Value;
            Assert.True(_ops.Login(req).Success);
        }

        [Fact]
        public void UserDml_InsertsUpdatesAndDeactivates_GetUserListShowsTheActiveOnes()
        {
            long dept = Dept("Muhasebe");
            DocUser user = Person("Ayse");
            user.DeptId = dept;
            Assert.True(UserDml(DmlType.Insert, user).Success);
            // A second insert with the same address is refused.
            Assert.Equal("Email is in use", UserDml(DmlType.Insert, user).ErrorMessage);
            Assert.True(_ops.Login(new IDocRequest { EMail = user.EMail, Password = "Ayse_123", ApplicationName = ApplicationName.Desktop }).Success);
            DocUserExtended row = Users().Single(u => u.EMail == user.EMail);
            Assert.Equal("Muhasebe", row.DeptName);

            // An update may not give a user another user's address. Here it is the owner's.
            Assert.Equal("Email is in use", UserDml(DmlType.Update, new DocUser { UserId = row.UserId, Name = "Ayse", EMail = _owner.EMail, DiskLimit = 1024 }).ErrorMessage);
            user.UserId = row.UserId;
            user.Name = "Ayse Yilmaz";
            user.DiskLimit = 2048;
            Assert.True(UserDml(DmlType.Update, user).Success);
            row = Users().Single(u => u.UserId == user.UserId);
            Assert.Equal("Ayse Yilmaz 2048", row.Name + " " + row.DiskLimit);

            Assert.True(UserDml(DmlType.Delete, user).Success);
            Assert.Equal(new[] { _owner.UserId }, Users().Select(u => u.UserId));
        }

        [Fact]
        public void UserGroupDml_KeepsGroupsAndTheirMembers()
        {
            long? a = NewUser().UserId.Value, b = NewUser().UserId.Value;
            long group = Group("Yoneticiler", b, a);
            // The members come back sorted, although they were given as (b, a).
            Assert.Equal(new[] { a, b }, GroupUsers(group));
            DocUserGroupRequest req = Own(new DocUserGroupRequest { DmlType = DmlType.Insert, UserGroup = new DocUserGroup(), UserList = new List<DocUserGroupUser>() });
            // An insert with an empty group object is refused on the missing name.
            Assert.Equal("User group name must be entered", _ops.UserGroupDml(req).ErrorMessage);

            req.DmlType = DmlType.Update;
            req.UserGroup = new DocUserGroup { GroupId = group, GroupName = "Okuyucular" };
            req.UserList = new List<DocUserGroupUser> { new DocUserGroupUser { UserId = b } };
            Assert.True(_ops.UserGroupDml(req).Success);
            Assert.Equal("Okuyucular", _ops.GetUserGroupList(Own(new IDocRequest())).UserGroupList.Single().GroupName);
            Assert.Equal(new[] { b }, GroupUsers(group));

            // The same request still holds the group id, so Delete removes this group.
            req.DmlType = DmlType.Delete;
            Assert.True(_ops.UserGroupDml(req).Success);
            Assert.Empty(_ops.GetUserGroupList(Own(new IDocRequest())).UserGroupList);
        }

        [Fact]
        public void DeptDml_KeepsDepartments_ButNotDeletesOneWithUsers()
        {
            long sales = Dept("Satis"), archive = Dept("Arsiv");
            DeptRequest req = Own(new DeptRequest { DmlType = DmlType.Update, Dept = new DocDept { DeptId = sales, DeptName = "Satis ve Pazarlama", DeptCode = "SPZ" } });
            Assert.True(_ops.DeptDml(req).Success);
            // A department with only its id fails the name check on Update.
            req.Dept = new DocDept { DeptId = sales };
            Assert.Equal("Name is mandatory", _ops.DeptDml(req).ErrorMessage);
            // Putting a user in the sales department is what makes the Delete below refuse it.
            NewUser(sales);
            req.DmlType = DmlType.Delete;
            Assert.StartsWith("There are active users", _ops.DeptDml(req).ErrorMessage);
            req.Dept = new DocDept { DeptId = archive };
            // The archive department has no users, so it can be deleted. The remaining department
            // still has the name and code from the update.
            Assert.True(_ops.DeptDml(req).Success);
            DocDept dept = _ops.GetDeptList(Own(new IDocRequest())).DeptList.Single();
            Assert.Equal("Satis ve Pazarlama SPZ", dept.DeptName + " " + dept.DeptCode);
        }

        [Fact]
        public void RoleDmls_ReplaceTheCategoryRolesOfAUserGroupAndDepartment()
        {
            long[] cats = Categories("Faturalar", "Sozlesmeler");
            long? user = NewUser().UserId.Value;
            long group = Group("Muhasebeciler", user), dept = Dept("Muhasebe");

            Assert.True(UserRoles(_owner, user, null, new DocUserRole { DocCategoryId = cats[0], Xread = 1 }).Success);
            // The second call sets cats[0] to read 0 and gives cats[1] read and write. The list
            // below shows only cats[1] as "1100", so after this call no row is listed for cats[0].
            Assert.True(UserRoles(_owner, user, new DocUserExtRole { AddAddress = 1 }, new DocUserRole { DocCategoryId = cats[1], Xread = 1, Xwrite = 1 }, new DocUserRole { DocCategoryId = cats[0], Xread = 0 }).Success);
            // A role without a category is refused.
            Assert.Equal("Category Id cannot be empty", UserRoles(_owner, user, null, new DocUserRole { Xread = 1 }).ErrorMessage);
            IDocRequest req = Own(new IDocRequest());
            req.SearchCriteria.UserId = user;
            DocUserRoleResponse userRoles = _ops.GetUserRoleList(req);
            Assert.Equal(cats[1] + ":1100", string.Join(",", userRoles.UserRoleList.Select(r => r.DocCategoryId + ":" + Flags(r.Xread, r.Xwrite, r.Xupdate, r.Xdelete))));
            Assert.Equal(1, userRoles.UserExtRole.AddAddress);

            Assert.True(GroupRoles(_owner, group, new DocUserGroupExtRole { ViewDoccountbycat = 1 }, new DocUserGroupRole { DocCategoryId = cats[0], Xread = 1, Xupdate = 1 }).Success);
            req.SearchCriteria.UserGroupId = group;
            DocUserGroupRoleResponse groupRoles = _ops.GetUserGroupRoleList(req);
            Assert.Equal(cats[0] + ":1010", string.Join(",", groupRoles.GroupRoleList.Select(r => r.DocCategoryId + ":" + Flags(r.Xread, r.Xwrite, r.Xupdate, r.Xdelete))));
            Assert.Equal(1, groupRoles.GroupExtRole.ViewDoccountbycat);

            // Read and delete on cats[0] gives "1001"; write alone on cats[1] gives "0100".
            Assert.True(DeptRoles(dept, null, new DocDeptRole { DocCategoryId = cats[0], Xread = 1, Xdelete = 1 }, new DocDeptRole { DocCategoryId = cats[1], Xwrite = 1 }).Success);
            Assert.Equal("Category Id cannot be empty", DeptRoles(dept, null, new DocDeptRole { Xread = 1 }).ErrorMessage);
            // Two roles for the same category in one call give error code 2.
            Assert.Equal(2, DeptRoles(dept, null, new DocDeptRole { DocCategoryId = cats[0], Xread = 1 }, new DocDeptRole { DocCategoryId = cats[0], Xwrite = 1 }).ErrorCode);
            Assert.Equal("Category Id cannot be empty", GroupRoles(_owner, group, null, new DocUserGroupRole { Xread = 1 }).ErrorMessage);
            // The counts include refused calls. UserRoleDml is 4: one call in Categories plus the
            // three above. UserGroupRoleDml is 2 and DeptRoleDml is 3.
            Assert.Equal("4 2 3", MethodLogs("UserRoleDml") + " " + MethodLogs("UserGroupRoleDml") + " " + MethodLogs("DeptRoleDml"));
            req.SearchCriteria.DeptId = dept;
            DocDeptRoleResponse deptRoles = _ops.GetDeptRoleList(req);
            Assert.Equal(cats[0] + ":1001," + cats[1] + ":0100", string.Join(",", deptRoles.DeptRoleList.OrderBy(r => r.DocCategoryId).Select(r => r.DocCategoryId + ":" + Flags(r.Xread, r.Xwrite, r.Xupdate, r.Xdelete))));
            // The extra-role argument was null in every department call, so AddCategory stays
            // null.
            Assert.Null(deptRoles.DeptExtRole.AddCategory);
        }

        [Fact]
        public void SearchAccessLog_FindsTheSavedDocumentsByDateAndCategory()
        {
            long[] cats = Categories("Faturalar", "Sozlesmeler");
            foreach (long cat in cats)
            {
                // FileSize is 10, and the upload below sends 10 bytes.
                DocVerExtended doc = new DocVerExtended { FileName = "belge" + cat + ".txt", FileSize = 10, DocCategoryId = cat };
                // CanSaveDoc returns the temporary path. The file is uploaded there with the
                // owner's credentials and session, and SaveDoc is then given the same path.
                CanSaveDocResponse can = _ops.CanSaveDoc(Own(new DocRequest { Doc = doc }));
                new DocumentFileOperations().UploadFile(new StreamFile { EMail = _owner.EMail, Password = Accounts.Password, SessionId = _owner.SessionId, ApplicationName = ApplicationName.Desktop, FileName = can.TempFilePath, FileByteStream = new MemoryStream(new byte[10]) });
                doc.TempFilePath = can.TempFilePath;
                Assert.True(_ops.SaveDoc(Own(new DocRequest { Doc = doc })).Success);
            }
            Func<DateTime, long?, IEnumerable<string>> search = (day, cat) =>
            {
                IDocRequest req = Own(new IDocRequest());
                req.SearchCriteria.StartDateIsBiggerThan = req.SearchCriteria.EndDateIsSmallerThan = day;
                req.SearchCriteria.CategoryId = cat;
                // Each entry is rendered as DmlType, file name and category description, then
                // sorted. Both saves show up as "I".
                return _ops.SearchAccessLog(req).LogList.Select(l => l.DmlType + " " + l.FileName + " " + l.DocCategoryDesc).OrderBy(l => l);
            };
            Assert.Equal(new[] { "I belge" + cats[0] + ".txt Faturalar", "I belge" + cats[1] + ".txt Sozlesmeler" }, search(DateTime.Today, null));
            Assert.Equal(new[] { "I belge" + cats[1] + ".txt Sozlesmeler" }, search(DateTime.Today, cats[1]));
            Assert.Empty(search(DateTime.Today.AddDays(-1), null));
        }

        #endregion

        #region Rules

        [Fact]
        public void UserLimit_CountsTheActiveUsers_AndRefusesOneOverIt()
        {
            // This new customer's UserCount of 1 already counts the owner, so with a limit of 2
            // only one more user fits.
            _owner = Accounts.Login(Accounts.NewCustomer(userLimit: 2));
            DocUser first = Person("Ali"), second = Person("Veli");
            Assert.True(UserDml(DmlType.Insert, first).Success);
            // The message carries the limit, and the refused user is not stored.
            Assert.StartsWith("The allowed number of users is exceeded!: 2", UserDml(DmlType.Insert, second).ErrorMessage);
            Assert.DoesNotContain(second.EMail, Users().Select(u => u.EMail));
            first.UserId = Users().Single(u => u.EMail == first.EMail).UserId;
            Assert.True(UserDml(DmlType.Delete, first).Success);
            // Deleting the first user frees the place, so the second user can now be inserted.
            Assert.True(UserDml(DmlType.Insert, second).Success);
            // All four UserDml calls are logged, the refused one included.
            Assert.Equal(4, MethodLogs("UserDml"));
        }

        [Fact]
        public void OwnerOnly_OtherUsersAndOtherCustomersAreRefused()
        {
            long? user = NewUser().UserId.Value;
            long group = Group("Grup", user);
            // An ordinary user of the same customer is refused each owner-only job.
            IDocRequest member = LoginAs(NewUser());
            Assert.Equal(Refused, _ops.UserDml(Accounts.As(member, new DocUserRequest { DmlType = DmlType.Insert, User = Person("Ali") })).ErrorMessage);
            Assert.Equal(Refused, _ops.DeptDml(Accounts.As(member, new DeptRequest { DmlType = DmlType.Insert, Dept = new DocDept { DeptName = "D" } })).ErrorMessage);
            Assert.Equal(Refused, GroupRoles(member, group, null).ErrorMessage);

            // The owner of a second customer is refused changes to the first customer's user and
            // group.
            IDocRequest other = Accounts.Login(Accounts.NewCustomer());
            DocUser change = new DocUser { UserId = user, Name = "Baskasi", DiskLimit = 1 };
            Assert.Equal(Refused, _ops.UserDml(Accounts.As(other, new DocUserRequest { DmlType = DmlType.Update, User = change })).ErrorMessage);
            Assert.Equal(Refused, UserRoles(other, user, null).ErrorMessage);
            IDocResponse res = GroupRoles(other, group, null);
            // The refusal carries error code 1 with the message, so the result reads "1" followed
            // by Refused.
            Assert.Equal(1 + Refused, res.ErrorCode + res.ErrorMessage);

            long dept = Dept("Muhasebe");
            Assert.True(GroupRoles(_owner, group, new DocUserGroupExtRole { AddCategory = 1 }).Success);
            Assert.True(DeptRoles(dept, new DocDeptExtRole { AddCategory = 1 }).Success);
            IDocRequest peek = Accounts.As(other, new IDocRequest());
            peek.SearchCriteria.UserGroupId = group;
            peek.SearchCriteria.DeptId = dept;
            // Because of the ?? both values must be null: the other customer does not see the
            // group's or the department's AddCategory role.
            Assert.Null(_ops.GetUserGroupRoleList(peek).GroupExtRole.AddCategory ?? _ops.GetDeptRoleList(peek).DeptExtRole.AddCategory);
            Assert.Equal(Refused, _ops.DeptRoleDml(Accounts.As(other, new DocDeptRoleRequest { SearchCriteria = peek.SearchCriteria, DeptRoleList = new List<DocDeptRole>() })).ErrorMessage);
            DocUserGroupRequest move = Accounts.As(other, new DocUserGroupRequest { DmlType = DmlType.Update, UserGroup = new DocUserGroup { GroupId = group, GroupName = "Baska" }, UserList = new List<DocUserGroupUser> { new DocUserGroupUser { UserId = other.UserId } } });
            Assert.Equal(Refused, _ops.UserGroupDml(move).ErrorMessage);
            Assert.Equal(new[] { user }, GroupUsers(group));
            move.DmlType = DmlType.Delete;
            _ops.UserGroupDml(move);
            // Own replaces the credentials but keeps the search criteria on peek.
            peek = Own(peek);
            Assert.Equal("1 1", _ops.GetUserGroupRoleList(peek).GroupExtRole.AddCategory + " " + _ops.GetDeptRoleList(peek).DeptExtRole.AddCategory);
        }

        [Fact]
        public void ExtraRoles_AreMergedFromUserGroupAndDepartment()
        {
            long dept = Dept("Muhasebe");
            DOC_USER user = NewUser(dept);
            long group = Group("Yoneticiler", user.UserId.Value);
            // Each source sets different flags: the user, the group and the department.
            Assert.True(UserRoles(_owner, user.UserId.Value, new DocUserExtRole { AddAddress = 1 }).Success);
            Assert.True(GroupRoles(_owner, group, new DocUserGroupExtRole { UpdateAddress = 1, ViewDoccountbycat = 1 }).Success);
            Assert.True(DeptRoles(dept, new DocDeptExtRole { DeleteAddress = 1, AddCategory = 1 }).Success);

            DocUserExtRole role = _ops.Login(Accounts.As(Accounts.NewRequest(user), new IDocRequest())).ExtraRole;
            // The ExtraRole returned at login has all five flags set to 1, so it combines the
            // user's, the group's and the department's extra roles.
            Assert.Equal("11111", "" + role.AddAddress + role.UpdateAddress + role.DeleteAddress + role.AddCategory + role.ViewDoccountbycat);
            Assert.Null(role.UpdateCategory ?? role.DeleteCategory);
            IDocRequest req = Own(new IDocRequest());
            req.SearchCriteria.UserId = user.UserId.Value;
            // The user's own stored extra role still has no AddCategory; that right comes only
            // from the department.
            Assert.Null(_ops.GetUserRoleList(req).UserExtRole.AddCategory);

            // The department's AddCategory is enough to add a category. A fresh user with no roles
            // is refused.
            Assert.True(AddCategory(LoginAs(user), "Bolum kategorisi").Success);
            Assert.Equal(Refused, AddCategory(LoginAs(NewUser()), "Yetkisiz").ErrorMessage);
        }

        [Fact]
        public void Session_IsNeeded_AndAStaticIpTiesTheUserToIt()
        {
            IDocRequest req = Own(new IDocRequest());
            req.SessionId = null;
            // A request without a session is refused before the job runs.
            Assert.Equal("Session Id must be entered.", _ops.GetUserList(req).ErrorMessage);

            DOC_USER user = NewUser();
            IDocRequest login = LoginAs(user);
            // The update takes the user's existing address and name, so only the disk limit and
            // static address change.
            DocUser change = new DocUser { UserId = user.UserId.Value, EMail = user.EMail.Value, Name = user.Name.Value, DiskLimit = 1, StaticIp = "another-computer" };
            Assert.True(UserDml(DmlType.Update, change).Success);
            Assert.StartsWith("Access is allowed from", _ops.GetUserList(Accounts.As(login, new IDocRequest())).ErrorMessage);
            // The address that Function.GetIp reports for this machine, so the next call from here
            // is allowed.
            change.StaticIp = new Document.Function.Function().GetIp();
            Assert.True(UserDml(DmlType.Update, change).Success);
            Assert.True(_ops.GetUserList(Accounts.As(login, new IDocRequest())).Success);
        }

        #endregion
    }
}
