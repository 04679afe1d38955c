/*
 * Calls the checks of Document.Function.Function directly, with English messages. They cover page
 * range filling and limits, password characters, log date ranges, the sequence, and category
 * permissions through user, group and department role rows. Most of them need a DbManager, and the
 * role test builds its own customer, categories and role rows.
 */
using System;
using Document.Library;
using Util.DataAccess;
using Util.TableLibrary;
using Xunit;
using Function = Document.Function.Function;

namespace Tests
{
    public class FunctionTests
    {
        private readonly Function _fn = new Function(LangCode.English);

        /// <summary>
        /// Builds a request with only a row range set, for the paging check.
        /// </summary>
        private static IDocRequest Rows(long? start, long? end)
        {
            IDocRequest req = new IDocRequest();
            req.SearchCriteria = new DocSearchCriteria { RowStartId = start, RowEndId = end };
            return req;
        }

        [Fact]
        public void PageRowCountControl_FillsAndLimitsTheRowRange()
        {
            using (DbManager dbMan = new DbManager())
            {
                IDocRequest req = Rows(null, null);
                // With no range given, the page is rows 1 to 50.
                _fn.PageRowCountControl(req, dbMan);
                Assert.Equal(1L, req.SearchCriteria.RowStartId);
                Assert.Equal(50L, req.SearchCriteria.RowEndId);

                req = Rows(11, null);
                _fn.PageRowCountControl(req, dbMan);
                // Given only a start, the end is the start plus 50, so 11 gives 61.
                Assert.Equal(61L, req.SearchCriteria.RowEndId);

                req = Rows(null, 80);
                _fn.PageRowCountControl(req, dbMan);
                // Given only an end, the start is the end minus 50, so 80 gives 30.
                Assert.Equal(30L, req.SearchCriteria.RowStartId);

                // Both a start of row 0 and a range from 1 to 52 are refused.
                Assert.Throws<DocException>(() => _fn.PageRowCountControl(Rows(0, 10), dbMan));
                Assert.Throws<DocException>(() => _fn.PageRowCountControl(Rows(1, 52), dbMan));
            }
        }

        [Fact]
        public void ControlPasswordCharacter_RefusesCharactersOutsideTheAllowedSet()
        {
            // ASCII letters, digits and the characters _-*! pass.
            _fn.ControlPasswordCharacter("Abc_123-*!");
            // A non-ASCII letter and a space are both refused.
            Assert.Throws<DocException>(() => _fn.ControlPasswordCharacter("şifre"));
            Assert.Throws<DocException>(() => _fn.ControlPasswordCharacter("a b"));
        }

        [Fact]
        public void SearchLogDateControl_NeedsAnOrderedRangeNotInTheFuture()
        {
            IDocRequest req = new IDocRequest();
            req.SearchCriteria = new DocSearchCriteria { StartDateIsBiggerThan = DateTime.Today.AddDays(-2), EndDateIsSmallerThan = DateTime.Today };
            _fn.SearchLogDateControl(req);
            // Both dates are required.
            req.SearchCriteria.EndDateIsSmallerThan = null;
            Assert.Throws<DocException>(() => _fn.SearchLogDateControl(req));
            // An end date before the start date is refused.
            req.SearchCriteria.EndDateIsSmallerThan = DateTime.Today.AddDays(-3);
            Assert.Throws<DocException>(() => _fn.SearchLogDateControl(req));
            // A range that lies in the future is refused.
            req.SearchCriteria.StartDateIsBiggerThan = DateTime.Today.AddDays(2);
            req.SearchCriteria.EndDateIsSmallerThan = DateTime.Today.AddDays(3);
            Assert.Throws<DocException>(() => _fn.SearchLogDateControl(req));
        }

        [Fact]
        public void GetNextValueFromSeq_CountsUp()
        {
            long? first = _fn.GetNextValueFromSeq(SeqVariable.TagGroupId);
            // Two calls in a row give consecutive values.
            Assert.Equal(first + 1, _fn.GetNextValueFromSeq(SeqVariable.TagGroupId));
        }

        [Fact]
        public void UserRoleControl_GrantsByUserGroupOrDepartmentRoleRows()
        {
            IDocRequest owner = Accounts.NewCustomer();
            long custId = owner.CustomerId.Value;
            using (DbManager dbMan = new DbManager())
            {
                long deptId = Accounts.NextId(), groupId = Accounts.NextId();
                // Creates three categories, each reached through a different kind of role row.
                long[] cats = { Accounts.NextId(), Accounts.NextId(), Accounts.NextId() };
                foreach (long catId in cats)
                {
                    DOC_CATEGORY cat = new DOC_CATEGORY();
                    cat.DocCategoryId.Value = catId;
                    cat.CustomerId.Value = custId;
                    cat.Description.Value = "Kategori " + catId;
                    dbMan.Insert(cat);
                }
                // The user belongs to deptId, which carries the department role; the request is
                // built without a login.
                IDocRequest user = Accounts.NewRequest(Accounts.NewUser(custId, deptId));

                // A direct user role gives read-only rights on the first category.
                DOC_USER_ROLE userRole = new DOC_USER_ROLE();
                userRole.CustomerId.Value = custId; userRole.UserId.Value = user.UserId; userRole.DocCategoryId.Value = cats[0];
                userRole.Xread.Value = 1; userRole.Xwrite.Value = 0; userRole.Xupdate.Value = 0; userRole.Xdelete.Value = 0;
                dbMan.Insert(userRole);

                // Group membership plus a group role gives read and write on the second category.
                DOC_USER_GROUP_USER groupUser = new DOC_USER_GROUP_USER();
                groupUser.CustomerId.Value = custId; groupUser.GroupId.Value = groupId; groupUser.UserId.Value = user.UserId;
                dbMan.Insert(groupUser);
                DOC_USER_GROUP_ROLE groupRole = new DOC_USER_GROUP_ROLE();
                groupRole.CustomerId.Value = custId; groupRole.GroupId.Value = groupId; groupRole.DocCategoryId.Value = cats[1];
                groupRole.Xread.Value = 1; groupRole.Xwrite.Value = 1; groupRole.Xupdate.Value = 0; groupRole.Xdelete.Value = 0;
                dbMan.Insert(groupRole);

                // A department role gives every right on the third category.
                DOC_DEPT_ROLE deptRole = new DOC_DEPT_ROLE();
                deptRole.CustomerId.Value = custId; deptRole.DeptId.Value = deptId; deptRole.DocCategoryId.Value = cats[2];
                deptRole.Xread.Value = 1; deptRole.Xwrite.Value = 1; deptRole.Xupdate.Value = 1; deptRole.Xdelete.Value = 1;
                dbMan.Insert(deptRole);

                _fn.UserRoleControl(user, cats[0], DmlType.Select, dbMan);
                Assert.Throws<DocException>(() => _fn.UserRoleControl(user, cats[0], DmlType.Insert, dbMan));
                // Write rights from the group role allow Insert, but without delete rights a
                // Delete is refused.
                _fn.UserRoleControl(user, cats[1], DmlType.Insert, dbMan);
                Assert.Throws<DocException>(() => _fn.UserRoleControl(user, cats[1], DmlType.Delete, dbMan));
                // The department role allows Delete on the third category.
                _fn.UserRoleControl(user, cats[2], DmlType.Delete, dbMan);
                // A category id with no row at all is refused with a not found message.
                DocException notFound = Assert.Throws<DocException>(() => _fn.UserRoleControl(user, Accounts.NextId(), DmlType.Select, dbMan));
                Assert.Contains("not found", notFound.ErrMessage, StringComparison.OrdinalIgnoreCase);
            }
        }
    }
}
