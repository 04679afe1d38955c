/*
 * Drives DocumentOperations end to end. The constructor creates and logs in a customer owner and
 * grants him the category and address extra roles. Every helper stamps its request with the
 * current _user through Accounts.As, so reassigning _user changes who the following calls act as.
 * Results are checked by reading lists back through the operations, by exact error messages, and
 * in a few tests by writing or querying table rows directly with DbManager.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Document.Library;
using Document.Operations;
using Util.DataAccess;
using Util.TableLibrary;
using Xunit;

namespace Tests
{
    /* Categories, customer account, address book, tag groups and notifications through DocumentOperations as the host joins it; every test has its own customer. */
    public class AccountDataJobsTests
    {
        /// <summary>
        /// One operations object per test instance, shared by all helpers.
        /// </summary>
        private readonly DocumentOperations _ops;
        /// <summary>
        /// Fixed owner login; tests set _user back to it to act as the owner again.
        /// </summary>
        private readonly IDocRequest _owner;
        /// <summary>
        /// The identity the next request is made as. LoginAsNewUser and the tests change it, and
        /// Req reads it on every call.
        /// </summary>
        private IDocRequest _user;

        #region Setup helpers

        /* The owner gives himself the category and address extra roles. */
        public AccountDataJobsTests()
        {
            // Both start as the owner, so setup and helpers act as the owner until a test switches
            // _user.
            _owner = _user = Accounts.Login(Accounts.NewCustomer());
            _ops = new DocumentOperations();
            // Only the extra-role flags are set, and the per-category role list is empty; UserId
            // on SearchCriteria picks whose roles change, here the owner's own.
            DocUserRoleRequest role = Req(new DocUserRoleRequest { UserRoleList = new List<DocUserRole>(), UserExtRole = new DocUserExtRole { AddCategory = 1, UpdateCategory = 1, DeleteCategory = 1, AddAddress = 1, UpdateAddress = 1, DeleteAddress = 1 } });
            role.SearchCriteria.UserId = _owner.UserId;
            IDocResponse res = _ops.UserRoleDml(role);
            // A failure here fails every test and shows the server's message.
            Assert.True(res.Success, res.ErrorMessage);
        }

        /// <summary>
        /// Passes whatever _user holds at call time, so the same helper acts as owner or clerk
        /// depending on the last switch.
        /// </summary>
        private T Req<T>(T req) where T : IDocRequest
        {
            return Accounts.As(_user, req);
        }

        /// <summary>
        /// One request shape serves all three DML kinds: insert uses description and parent, update
        /// adds the id, and delete needs only the id.
        /// </summary>
        private IDocResponse Cat(string dml, string description, long? parentId = null, long? id = null)
        {
            return _ops.CategoryDml(Req(new DocCategoryRequest { DmlType = dml, Category = new DocCategory { Description = description, ParentDocCategoryId = parentId, DocCategoryId = id } }));
        }

        private List<DocCategoryExtended> Cats(long? parentId = null)
        {
            // A null ParentCategoryId lists the whole tree with depth prefixes; a value lists only
            // that parent's direct children.
            IDocRequest req = Req(new IDocRequest());
            req.SearchCriteria.ParentCategoryId = parentId;
            DocCategoryResponse res = _ops.GetCategoryList(req);
            Assert.True(res.Success, res.ErrorMessage);
            return res.CategoryList;
        }

        private long CatId(string description, long? parentId = null)
        {
            // The new id is found by description in the full list, so descriptions must differ
            // within a test; otherwise First takes the first match.
            Assert.True(Cat(DmlType.Insert, description, parentId).Success);
            return Cats().First(c => c.Description == description).DocCategoryId.Value;
        }

        /* Logs in a new user of the customer in the given department. */
        private DOC_USER LoginAsNewUser(long? deptId = null)
        {
            // The user is created under the owner's customer and _user switches to his login; the
            // returned row lets a test log him in again later.
            DOC_USER user = Accounts.NewUser(_owner.CustomerId.Value, deptId);
            _user = Accounts.Login(Accounts.NewRequest(user));
            return user;
        }

        private IDocResponse Address(string dml, DocAddressBook book)
        {
            return _ops.AddressBookDml(Req(new DocAddressBookRequest { DmlType = dml, AddressBook = book }));
        }

        private IDocResponse TagGroup(string dml, DocTagGroupExtended group)
        {
            return _ops.TagGroupDml(Req(new TagGroupRequest { DmlType = dml, TagGroup = group }));
        }

        private IDocResponse Notification(string dml, DocNotification notification)
        {
            return _ops.NotificationDml(Req(new NotificationRequest { DmlType = dml, Notification = notification }));
        }

        #endregion

        #region Categories

        [Fact]
        public void CategoryDml_InsertsUpdatesAndDeletes()
        {
            // An empty description is refused with this exact message, and nothing is inserted.
            Assert.Equal("Category name must be entered.", Cat(DmlType.Insert, "").ErrorMessage);
            long id = CatId("Faturalar");
            Assert.True(Cat(DmlType.Update, "Faturalar 2026", null, id).Success);
            // Single also shows the update changed the row in place rather than adding one.
            Assert.Equal("Faturalar 2026", Cats().Single().Description);
            Assert.True(Cat(DmlType.Delete, null, null, id).Success);
            Assert.Empty(Cats());
        }

        [Fact]
        public void GetCategoryList_OrdersTheTreeWithDepthAndFiltersByParent()
        {
            long root = CatId("Muhasebe");
            long child = CatId("Bordro", root);
            CatId("Aidat", root);
            CatId("Ocak", child);
            CatId("Arsiv");
            // Roots come alphabetically, each followed by its children, which are also
            // alphabetical even though Aidat was inserted after Bordro. Each level adds two
            // dashes, so Ocak, two levels down, shows as ----Ocak. Filtering by root returns only
            // its direct children, with no dashes and no grandchild.
            Assert.Equal(new[] { "Arsiv", "Muhasebe", "--Aidat", "--Bordro", "----Ocak" }, Cats().Select(c => c.DescriptionWithDeep));
            Assert.Equal(new[] { "Aidat", "Bordro" }, Cats(root).Select(c => c.DescriptionWithDeep));
        }

        [Fact]
        public void CategoryDml_KeepsACategoryWithChildrenOrDocuments()
        {
            long root = CatId("Muhasebe");
            long child = CatId("Bordro", root);
            // The root still has a child, so its deletion is refused with the in-use message.
            Assert.Equal("This category cannot be deleted because it is used by the system!", Cat(DmlType.Delete, null, null, root).ErrorMessage);
            using (DbManager dbMan = new DbManager())
            {
                // A version row pointing at the child is inserted straight into the table, giving
                // the child a document without going through the operations.
                DOC_VER ver = new DOC_VER();
                ver.DocVerId.Value = Accounts.NextId();
                ver.CustomerId.Value = _owner.CustomerId;
                ver.DocCategoryId.Value = child;
                dbMan.Insert(ver);
            }
            // A category with a document gets a different message from one with children.
            Assert.Equal("This category cannot be deleted, because all information notes linked to this category must be deleted first.", Cat(DmlType.Delete, null, null, child).ErrorMessage);
            // Both refusals left both categories in place.
            Assert.Equal(2, Cats().Count);
        }

        /* A user whose department gives AddCategory adds a category; he and the owner get full roles on it, which its deletion removes. */
        [Fact]
        public void CategoryDml_TakesTheDepartmentExtraRoleAndGivesRolesToCreatorAndOwner()
        {
            // Appending the customer id makes the department name differ per customer; GetDeptList
            // then returns just this one.
            DeptRequest dept = Req(new DeptRequest { DmlType = DmlType.Insert, Dept = new DocDept { DeptName = "Muhasebe" + _owner.CustomerId } });
            Assert.True(_ops.DeptDml(dept).Success);
            long deptId = _ops.GetDeptList(Req(new IDocRequest())).DeptList.Single().DeptId.Value;
            DOC_USER clerk = LoginAsNewUser(deptId);
            // The clerk has no role yet, so the insert is refused.
            Assert.Equal("Insufficient privileges", Cat(DmlType.Insert, "Bordro").ErrorMessage);
            _user = _owner;
            // Acting as the owner, this gives the department the AddCategory extra role with an
            // empty per-category list.
            DocDeptRoleRequest role = Req(new DocDeptRoleRequest { DeptRoleList = new List<DocDeptRole>(), DeptExtRole = new DocDeptExtRole { AddCategory = 1 } });
            role.SearchCriteria.DeptId = deptId;
            Assert.True(_ops.DeptRoleDml(role).Success);
            // The clerk logs in again before retrying, and the insert now succeeds through his
            // department's role.
            _user = Accounts.Login(Accounts.NewRequest(clerk));
            Assert.True(Cat(DmlType.Insert, "Bordro").Success);
            long id = Cats().Single().DocCategoryId.Value;
            // Counts roles on the new category that have both read and delete set and belong to
            // the clerk or the owner; 2 is expected after the insert and 0 after the delete.
            Func<long> roleCount = () =>
            {
                using (DbManager dbMan = new DbManager())
                {
                    DOC_USER_ROLE ur = new DOC_USER_ROLE();
                    ur.DocCategoryId.WhereValue = id;
                    return dbMan.SelectBaseTableList(ur).Cast<DOC_USER_ROLE>().Count(r => r.Xread.Value == 1 && r.Xdelete.Value == 1 && (r.UserId.Value == clerk.UserId.Value || r.UserId.Value == _owner.UserId));
                }
            };
            Assert.Equal(2, roleCount());
            _user = _owner;
            // The owner's delete also removes the role rows counted above.
            Assert.True(Cat(DmlType.Delete, null, null, id).Success);
            Assert.Equal(0, roleCount());
        }

        /* A user sees the categories he may read and the parents leading to them, not their siblings. */
        [Fact]
        public void GetCategoryList_ShowsAUserReadableCategoriesWithTheirParents()
        {
            long root = CatId("Muhasebe");
            long child = CatId("Bordro", root);
            CatId("Aidat", root);
            CatId("Arsiv");
            // This user has no department and gets read on the child only; the owner grants the
            // role, then the user logs in.
            DOC_USER user = Accounts.NewUser(_owner.CustomerId.Value, null);
            DocUserRoleRequest role = Req(new DocUserRoleRequest { UserRoleList = new List<DocUserRole> { new DocUserRole { DocCategoryId = child, Xread = 1 } } });
            role.SearchCriteria.UserId = user.UserId.Value;
            Assert.True(_ops.UserRoleDml(role).Success);
            _user = Accounts.Login(Accounts.NewRequest(user));
            // Muhasebe appears only as the parent on the path to Bordro; Aidat and Arsiv, which he
            // cannot read, are left out.
            Assert.Equal(new[] { "Muhasebe", "--Bordro" }, Cats().Select(c => c.DescriptionWithDeep));
        }

        #endregion

        #region Customer account

        [Fact]
        public void GetCustomer_ReturnsTheCustomerWithItsOwner()
        {
            DocCustomerExtended cust = _ops.GetCustomer(Req(new IDocRequest())).CustomerList.Single();
            // Compared as one array so a mismatch shows every field; the company name is built
            // from the customer id, and the user limit is 10.
            Assert.Equal(new object[] { _owner.CustomerId, _owner.UserId, _owner.EMail, "Firma " + _owner.CustomerId, 10L }, new object[] { cust.CustomerId, cust.UserId, cust.EMail, cust.CompanyName, cust.UserLimit });
        }

        [Fact]
        public void UpdateCustomer_UpdatesOwnerAndCompanyAndRefusesAnEMailInUse()
        {
            // A missing email is refused before anything else is checked.
            Assert.Equal("Email must be entered.", _ops.UpdateCustomer(Req(new DocCustomerRequest { Customer = new DocCustomerExtended { Name = "Ali" } })).ErrorMessage);
            // An email already used by another user of the same customer is refused.
            string other = Accounts.NewUser(_owner.CustomerId.Value, null).EMail.Value;
            Assert.Equal("Email is in use", _ops.UpdateCustomer(Req(new DocCustomerRequest { Customer = new DocCustomerExtended { EMail = other } })).ErrorMessage);
            // Keeping the owner's own email passes the in-use check.
            DocCustomerExtended upd = new DocCustomerExtended { EMail = _owner.EMail, Name = "Ali Veli", Gsm = "5551234567", CompanyName = "Acme", TaxOffice = "Kadikoy", TaxNumber = 123, InvoiceAddress = "Moda" };
            Assert.True(_ops.UpdateCustomer(Req(new DocCustomerRequest { Customer = upd })).Success);
            DocCustomerExtended cust = _ops.GetCustomer(Req(new IDocRequest())).CustomerList.Single();
            // UserLimit was not sent and stays 10.
            Assert.Equal(new object[] { "Ali Veli", "5551234567", "Acme", "Kadikoy", 123L, "Moda", 10L }, new object[] { cust.Name, cust.Gsm, cust.CompanyName, cust.TaxOffice, cust.TaxNumber, cust.InvoiceAddress, cust.UserLimit });
        }

        #endregion

        #region Address book

        [Fact]
        public void AddressBookDml_InsertsUpdatesAndDeletes()
        {
            // The name is checked before the email format.
            Assert.Equal("Name is mandatory", Address(DmlType.Insert, new DocAddressBook { Name = "" }).ErrorMessage);
            Assert.Equal("Invalid email", Address(DmlType.Insert, new DocAddressBook { Name = "Ayse", EMail = "ayse" }).ErrorMessage);
            // The padded name is stored trimmed, since it is found below by its unpadded form; the
            // next insert shows that the email may be left out.
            Assert.True(Address(DmlType.Insert, new DocAddressBook { Name = " Ayse ", EMail = "ayse@example.com" }).Success);
            Assert.True(Address(DmlType.Insert, new DocAddressBook { Name = "Mehmet" }).Success);
            List<DocAddressBook> list = _ops.GetAddressList(Req(new IDocRequest())).AddressList;
            long ayse = list.Single(a => a.Name == "Ayse").DocAddressBookId.Value;
            Assert.True(Address(DmlType.Update, new DocAddressBook { DocAddressBookId = ayse, Name = "Ayse Kaya" }).Success);
            // Delete needs only the id.
            Assert.True(Address(DmlType.Delete, new DocAddressBook { DocAddressBookId = list.Single(a => a.Name == "Mehmet").DocAddressBookId }).Success);
            Assert.Equal("Ayse Kaya", _ops.GetAddressList(Req(new IDocRequest())).AddressList.Single().Name);
        }

        [Fact]
        public void GetAddressList_FiltersById()
        {
            Address(DmlType.Insert, new DocAddressBook { Name = "Ayse" });
            Address(DmlType.Insert, new DocAddressBook { Name = "Mehmet" });
            List<DocAddressBook> all = _ops.GetAddressList(Req(new IDocRequest())).AddressList;
            IDocRequest req = Req(new IDocRequest());
            // Filters by the id of the second entry; Count is asserted separately so both rows are
            // known to exist.
            req.SearchCriteria.AddressBookId = all[1].DocAddressBookId;
            Assert.Equal(2, all.Count);
            Assert.Equal(all[1].Name, _ops.GetAddressList(req).AddressList.Single().Name);
        }

        /* Contact names are document tags: renaming a contact renames the customer's tags, never another customer's. */
        [Fact]
        public void AddressBookDml_RenamingAContactRenamesItsTags()
        {
            Address(DmlType.Insert, new DocAddressBook { Name = "Ayse" });
            long id = _ops.GetAddressList(Req(new IDocRequest())).AddressList.Single().DocAddressBookId.Value;
            // Sets up a second customer with its own contact, plus one tag row per customer on a
            // shared version id, all written directly with DbManager.
            long verId = Accounts.NextId(), otherId = Accounts.NextId(), other = Accounts.NewCustomer().CustomerId.Value;
            using (DbManager dbMan = new DbManager())
            {
                DOC_ADDRESS_BOOK book = new DOC_ADDRESS_BOOK();
                book.DocAddressBookId.Value = otherId;
                book.CustomerId.Value = other;
                book.Name.Value = "Zeynep";
                dbMan.Insert(book);
                foreach (long cust in new[] { _owner.CustomerId.Value, other })
                {
                    DOC_TAG tag = new DOC_TAG();
                    tag.DocVerId.Value = verId;
                    tag.CustomerId.Value = cust;
                    tag.Tag.Value = cust == other ? "Zeynep" : "Ayse";
                    dbMan.Insert(tag);
                }
            }
            // The trailing space is trimmed on update too, since the tag read back below has none.
            Assert.True(Address(DmlType.Update, new DocAddressBook { DocAddressBookId = id, Name = "Ayse Kaya " }).Success);
            // The other customer's contact id is refused, so that customer's tag stays unchanged.
            Assert.Equal("Insufficient privileges", Address(DmlType.Update, new DocAddressBook { DocAddressBookId = otherId, Name = "Ayse Kaya" }).ErrorMessage);
            using (DbManager dbMan = new DbManager())
            {
                DOC_TAG tag = new DOC_TAG();
                tag.DocVerId.WhereValue = verId;
                // Tags are sorted so the check does not depend on row order.
                Assert.Equal("Ayse Kaya,Zeynep", string.Join(",", dbMan.SelectBaseTableList(tag).Cast<DOC_TAG>().Select(t => t.Tag.Value).OrderBy(t => t)));
            }
        }

        #endregion

        #region Tag groups

        [Fact]
        public void TagGroupDml_InsertsReplacesItemsAndDeletes()
        {
            // A null group is refused with this message.
            Assert.Equal("Id must be entered!", TagGroup(DmlType.Insert, null).ErrorMessage);
            Assert.True(TagGroup(DmlType.Insert, new DocTagGroupExtended { Name = "Renk", ItemList = new List<DocTagGroupItem> { new DocTagGroupItem { Tag = "kirmizi" }, new DocTagGroupItem { Tag = "yesil" } } }).Success);
            Assert.True(TagGroup(DmlType.Insert, new DocTagGroupExtended { Name = "Yil", ItemList = new List<DocTagGroupItem>() }).Success);
            IDocRequest req = Req(new IDocRequest());
            // Without this flag, item lists come back empty, as the next test shows.
            req.SearchCriteria.IncludeTagGroupItems = true;
            List<DocTagGroupExtended> groups = _ops.GetTagGroupList(req).List;
            long renk = groups.Single(g => g.Name == "Renk").TagGroupId.Value;
            // Update replaces the whole item list and the name: both old items go, and only the
            // new one remains.
            Assert.True(TagGroup(DmlType.Update, new DocTagGroupExtended { TagGroupId = renk, Name = "Renkler", ItemList = new List<DocTagGroupItem> { new DocTagGroupItem { Tag = "mavi" } } }).Success);
            Assert.True(TagGroup(DmlType.Delete, new DocTagGroupExtended { TagGroupId = groups.Single(g => g.Name == "Yil").TagGroupId }).Success);
            // Single shows the deleted group is gone.
            DocTagGroupExtended left = _ops.GetTagGroupList(req).List.Single();
            Assert.Equal("Renkler:mavi", left.Name + ":" + string.Join(",", left.ItemList.Select(i => i.Tag)));
        }

        [Fact]
        public void GetTagGroupList_AddsAddressAndDepartmentNamesWhenAsked()
        {
            Address(DmlType.Insert, new DocAddressBook { Name = "Mehmet" });
            Address(DmlType.Insert, new DocAddressBook { Name = "Ayse" });
            _ops.DeptDml(Req(new DeptRequest { DmlType = DmlType.Insert, Dept = new DocDept { DeptName = "Muhasebe" } }));
            TagGroup(DmlType.Insert, new DocTagGroupExtended { Name = "Renk", ItemList = new List<DocTagGroupItem> { new DocTagGroupItem { Tag = "mavi" } } });
            IDocRequest req = Req(new IDocRequest());
            TagGroupResponse plain = _ops.GetTagGroupList(req);
            // Without flags, both name lists are null, and the group's item list is present but
            // empty.
            Assert.Equal(new object[] { null, null, 0 }, new object[] { plain.AddressTagList, plain.DeptTagList, plain.List.Single().ItemList.Count });
            req.SearchCriteria.IncludeTagAddressName = req.SearchCriteria.IncludeTagDept = true;
            TagGroupResponse full = _ops.GetTagGroupList(req);
            // Names come back sorted, not in insert order.
            Assert.Equal("Ayse,Mehmet|Muhasebe", string.Join(",", full.AddressTagList) + "|" + string.Join(",", full.DeptTagList));
        }

        #endregion

        #region Notifications

        [Fact]
        public void NotificationDml_InsertsUpdatesAndDeletes()
        {
            // A notification without Day is refused.
            Assert.Equal("Day must be specified.", Notification(DmlType.Insert, new DocNotification { NotificationTypeId = 1, EMail = "ops@example.com" }).ErrorMessage);
            Assert.True(Notification(DmlType.Insert, new DocNotification { NotificationTypeId = 1, Day = 7, EMail = "ops@example.com" }).Success);
            Assert.True(Notification(DmlType.Insert, new DocNotification { NotificationTypeId = 2, Day = 30, EMail = "boss@example.com" }).Success);
            List<DocNotification> list = _ops.GetNotificationList(Req(new IDocRequest())).List;
            // The update sends every field along with the id.
            Assert.True(Notification(DmlType.Update, new DocNotification { DocNotificationId = list.Single(n => n.Day == 7).DocNotificationId, NotificationTypeId = 1, Day = 3, EMail = "ops2@example.com" }).Success);
            Assert.True(Notification(DmlType.Delete, new DocNotification { DocNotificationId = list.Single(n => n.Day == 30).DocNotificationId }).Success);
            DocNotification left = _ops.GetNotificationList(Req(new IDocRequest())).List.Single();
            // Only the updated notification remains, with its new day and email.
            Assert.Equal("3 ops2@example.com", left.Day + " " + left.EMail);
        }

        [Fact]
        public void GetNotificationList_FiltersByType()
        {
            Notification(DmlType.Insert, new DocNotification { NotificationTypeId = 1, Day = 7, EMail = "ops@example.com" });
            Notification(DmlType.Insert, new DocNotification { NotificationTypeId = 2, Day = 30, EMail = "boss@example.com" });
            IDocRequest req = Req(new IDocRequest());
            // Only entries of type 2 are returned.
            req.SearchCriteria.NotificationTypeId = 2;
            Assert.Equal("boss@example.com", _ops.GetNotificationList(req).List.Single().EMail);
        }

        #endregion
    }
}
