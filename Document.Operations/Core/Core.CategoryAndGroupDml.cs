/*
 * Creates, updates and deletes document categories, user groups, per-user category permissions and
 * per-group category permissions, each scoped to the request's customer. Each public method checks
 * the caller's rights, validates the request and maps the request object onto a table object with
 * Mapping. It then sets the customer and key values and where-values, and writes through the
 * DbManager it is given. Validation failures return ErrorCode 1 with a message, a DocException
 * passes on its own code and message, and any other exception is logged and returned as ErrorCode
 * 2. The group and role methods open a transaction on the passed DbManager and commit only after
 * every write has been issued.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Document.Library;
using Util.DataAccess;
using Util.DataLibrary;
using Util.DataMapping;
using Util.FileSystemManager;
using Util.TableLibrary;
using Document.Function;
using System.Runtime.CompilerServices;

namespace Document.Core
{
    public partial class Core
    {
        #region Category

        /// <summary>
        /// Reads the caller's extended role flags to decide whether the requested insert, update or
        /// delete of a single category is allowed, then performs it; on insert it also grants full
        /// rights on the new category.
        /// </summary>
        public IDocResponse CategoryDml(DocCategoryRequest req, DbManager dbMan)
        {
            IDocResponse res = new IDocResponse();
            Function.Function f = new Document.Function.Function(req.LangCode);
            try
            {
                DOC_USER_EXT_ROLE dur = new DOC_USER_EXT_ROLE();
                dur.UserId.WhereValue = req.UserId;
                // The "as" cast gives null when the select returns nothing usable, so an empty
                // role object takes its place and the helpers and flag checks below always have an
                // object to work on.
                dur = dbMan.SelectBaseTable(dur) as DOC_USER_EXT_ROLE;

                if (dur == null)
                    dur = new DOC_USER_EXT_ROLE();

                // Both helpers receive the role object after the user's own row is loaded, and the
                // privilege checks below read the flags only after both calls have run.
                AddGroupExtRole(dur, req.UserId, dbMan);
                AddDeptExtRole(dur, req.UserDeptId, dbMan);

                // A flag passes only when it equals exactly 1, so an unset or zero flag denies.
                // For example, an Insert with AddCategory 0 returns ErrorCode 1 here, before the
                // category itself is looked at.
                if (req.DmlType == DmlType.Insert && dur.AddCategory.Value != 1)
                {
                    res.ErrorCode = 1;
                    res.ErrorMessage = Messages.insufficientPrivileges;
                    return res;
                }

                if (req.DmlType == DmlType.Update && dur.UpdateCategory.Value != 1)
                {
                    res.ErrorCode = 1;
                    res.ErrorMessage = Messages.insufficientPrivileges;
                    return res;
                }

                if (req.DmlType == DmlType.Delete && dur.DeleteCategory.Value != 1)
                {
                    res.ErrorCode = 1;
                    res.ErrorMessage = Messages.insufficientPrivileges;
                    return res;
                }

                if (req.Category == null)
                {
                    res.ErrorCode = 1;
                    res.ErrorMessage = Messages.catMandatory;
                    return res;
                }

                // An empty DmlType reaches this check because it matched none of the privilege
                // checks above; an unknown non-empty type also gets past here and is rejected by
                // the final else.
                if (string.IsNullOrEmpty(req.DmlType))
                {
                    res.ErrorCode = 1;
                    res.ErrorMessage = Messages.dmlTypeMandatory;
                    return res;
                }

                Mapping map = new Mapping();
                DOC_CATEGORY dbTableObj = new DOC_CATEGORY();
                map.ObjectToBaseTable(req.Category, dbTableObj);

                // The customer is forced from the request for both the written value and the
                // where-clause, whatever the mapped category carried. The mapped category id
                // becomes the where-value, so Update and Delete target that row.
                dbTableObj.CustomerId.Value = req.CustomerId;
                dbTableObj.CustomerId.WhereValue = req.CustomerId;
                dbTableObj.DocCategoryId.WhereValue = dbTableObj.DocCategoryId.Value;
                 
                if (req.DmlType == DmlType.Insert)
                {
                    if(string.IsNullOrEmpty(dbTableObj.Description.Value))
                    {
                        res.ErrorCode = 1;
                        res.ErrorMessage = Messages.catNameMandatory;
                        return res;
                    }

                    // A new id is drawn from the sequence; the id mapped from the request is not
                    // used for the inserted row.
                    dbTableObj.DocCategoryId.Value = f.GetNextValueFromSeq(SeqVariable.DocCategoryId);
                    dbMan.Insert(dbTableObj);

                    // The requesting user gets read, write, update and delete rights on the
                    // category just created.
                    DOC_USER_ROLE du = new DOC_USER_ROLE();
                    du.CustomerId.Value = req.CustomerId;
                    du.UserId.Value = req.UserId;
                    du.DocCategoryId.Value = dbTableObj.DocCategoryId.Value;
                    du.Xread.Value = 1;
                    du.Xdelete.Value = 1;
                    du.Xupdate.Value = 1;
                    du.Xwrite.Value = 1;

                    dbMan.Insert(du);

                    // When the requester is not the customer account, the user linked to the
                    // customer record is looked up and given the same full rights, so both
                    // accounts can use the new category.
                    if (!req.IsCustomer)
                    {
                        DOC_CUSTOMER cu = new DOC_CUSTOMER();
                        cu.CustomerId.WhereValue = req.CustomerId;
                        cu = dbMan.SelectBaseTable(cu) as DOC_CUSTOMER;

                        DOC_USER_ROLE du2 = new DOC_USER_ROLE();
                        du2.CustomerId.Value = req.CustomerId;
                        du2.UserId.Value = cu.UserId.Value;
                        du2.DocCategoryId.Value = dbTableObj.DocCategoryId.Value;
                        du2.Xread.Value = 1;
                        du2.Xdelete.Value = 1;
                        du2.Xupdate.Value = 1;
                        du2.Xwrite.Value = 1;

                        dbMan.Insert(du2);
                    }
                }
                else if (req.DmlType == DmlType.Update)
                {
                    if(dbTableObj.DocCategoryId.Value == null)
                    {
                        res.ErrorCode = 1;
                        res.ErrorMessage = Messages.catIdMandatory;
                        return res;
                    }

                    // The update writes the mapped values to the row matched by customer and
                    // category id.
                    dbMan.Update(dbTableObj);
                }
                else if (req.DmlType == DmlType.Delete)
                {
                    if (dbTableObj.DocCategoryId.Value == null)
                    {
                        res.ErrorCode = 1;
                        res.ErrorMessage = Messages.catIdMandatory;
                        return res;
                    }

                    // A category is refused deletion while any document version of this customer
                    // still refers to it, and then while any category names it as parent; both
                    // checks run before anything is deleted.
                    DOC_VER ver = new DOC_VER();
                    ver.DocCategoryId.WhereValue = dbTableObj.DocCategoryId.Value;
                    ver.CustomerId.WhereValue = req.CustomerId.Value;
                    List<DOC_VER> verList = dbMan.SelectBaseTableList(ver) as List<DOC_VER>;
                    if (verList.Count > 0)
                    {
                        res.ErrorCode = 1;
                        res.ErrorMessage = Messages.catNotDeleted;
                        return res;
                    }

                    DOC_CATEGORY cat = new DOC_CATEGORY();
                    cat.CustomerId.WhereValue = req.CustomerId;
                    cat.ParentDocCategoryId.WhereValue = dbTableObj.DocCategoryId.Value;
                    List<DOC_CATEGORY> catList = dbMan.SelectBaseTableList(cat) as List<DOC_CATEGORY>;
                    if (catList.Count > 0)
                    {
                        res.ErrorCode = 1;
                        res.ErrorMessage = Messages.catNotDeleted2;
                        return res;
                    }

                    // The user and group permission rows pointing at the category are removed
                    // before the category row itself, so no role row is left referring to it.
                    DOC_USER_ROLE du = new DOC_USER_ROLE();
                    du.DocCategoryId.WhereValue = dbTableObj.DocCategoryId.Value;
                    du.CustomerId.WhereValue = req.CustomerId.Value;
                    dbMan.DeleteRows(du);

                    DOC_USER_GROUP_ROLE dug = new DOC_USER_GROUP_ROLE();
                    dug.DocCategoryId.WhereValue = dbTableObj.DocCategoryId.Value;
                    dug.CustomerId.WhereValue = req.CustomerId.Value;
                    dbMan.DeleteRows(dug);

                    dbMan.Delete(dbTableObj);
                }
                else
                {
                    res.ErrorCode = 1;
                    res.ErrorMessage = Messages.invalidDmlType;
                    return res;
                }
            }
            catch (DocException de)
            {
                res.ErrorCode = de.ErrCode;
                res.ErrorMessage = de.ErrMessage;
                return res;
            }
            catch (Exception ex)
            {
                f.InsertExceptionLog(ex, req, MethodBase.GetCurrentMethod().Name);
                res.ErrorCode = 2;
                res.ErrorMessage = Messages.generalErrMsg;
                return res;
            }

            res.Success = true;
            return res;
        }

        #endregion

        #region User Group

        /// <summary>
        /// Creates, updates or deletes a user group together with its member list; only the
        /// customer account may call it, and an update also requires the group owner check to pass.
        /// </summary>
        public IDocResponse UserGroupDml(DocUserGroupRequest req, DbManager dbMan) 
        {
            IDocResponse res = new IDocResponse();
            Function.Function f = new Document.Function.Function(req.LangCode);
            try
            {
                OnlyCustomerCanDoControl(req, dbMan);

                if (req.UserGroup == null)
                {
                    res.ErrorCode = 1;
                    res.ErrorMessage = Messages.userGroupMandatory;
                    return res;
                }

                if (string.IsNullOrEmpty(req.DmlType))
                {
                    res.ErrorCode = 1;
                    res.ErrorMessage = Messages.dmlTypeMandatory;
                    return res;
                }

                Mapping map = new Mapping();
                DOC_USER_GROUP ugg = new DOC_USER_GROUP();
                map.ObjectToBaseTable(req.UserGroup, ugg);

                // The mapped group id becomes the where-value and the customer is forced from the
                // request, so every statement below is limited to this customer's group.
                ugg.GroupId.WhereValue = ugg.GroupId.Value;
                ugg.CustomerId.Value = req.CustomerId;
                ugg.CustomerId.WhereValue = req.CustomerId;

                // The transaction opens before the first write, and every early return after this
                // point rolls it back so no partial change remains.
                dbMan.BeginTransaction();

                // For Update and Delete with an id, existing members are removed up front. In
                // Update this happens before the owner check, so a failing check relies on the
                // rollback in the catch blocks to restore them.
                if (ugg.GroupId.Value != null && req.DmlType != DmlType.Insert)
                {
                    DOC_USER_GROUP_USER ugu = new DOC_USER_GROUP_USER();
                    ugu.CustomerId.WhereValue = req.CustomerId;
                    ugu.GroupId.WhereValue = ugg.GroupId.Value;
                    dbMan.DeleteRows(ugu);
                }

                if (req.DmlType == DmlType.Insert)
                {
                    if (string.IsNullOrEmpty(ugg.GroupName.Value))
                    {
                        dbMan.Rollback();
                        res.ErrorCode = 1;
                        res.ErrorMessage = Messages.userGroupNameMandatory;
                        return res;
                    }

                    // The group gets a fresh id from the sequence, and each UserList entry becomes
                    // a member row with the request's customer and that id; an empty list creates
                    // a group with no members.
                    ugg.GroupId.Value = f.GetNextValueFromSeq(SeqVariable.DocUserGroupId);
                    dbMan.Insert(ugg);

                    foreach (DocUserGroupUser dugu in req.UserList)
                    {
                        DOC_USER_GROUP_USER ug = new DOC_USER_GROUP_USER();
                        map.ObjectToBaseTable(dugu, ug);

                        ug.CustomerId.Value = req.CustomerId;
                        ug.GroupId.Value = ugg.GroupId.Value;
                        dbMan.Insert(ug);
                    }
                }
                else if (req.DmlType == DmlType.Update)
                {
                    if (ugg.GroupId.Value == null)
                    {
                        dbMan.Rollback();
                        res.ErrorCode = 1;
                        res.ErrorMessage = Messages.userGroupIdMandatory;
                        return res;
                    }

                    OnlyGroupOwnerCanDoControl(req, ugg.GroupId.Value, dbMan);

                    if (string.IsNullOrEmpty(ugg.GroupName.Value))
                    {
                        dbMan.Rollback();
                        res.ErrorCode = 1;
                        res.ErrorMessage = Messages.userGroupNameMandatory;
                        return res;
                    }

                    // Membership is replaced, not merged: all rows are deleted and rebuilt from
                    // UserList, so the request must carry the complete member list.
                    DOC_USER_GROUP_USER ugu = new DOC_USER_GROUP_USER();
                    ugu.CustomerId.WhereValue = req.CustomerId;
                    ugu.GroupId.WhereValue = ugg.GroupId.Value;
                    dbMan.DeleteRows(ugu);

                    foreach (DocUserGroupUser dugu in req.UserList)
                    {
                        DOC_USER_GROUP_USER ug = new DOC_USER_GROUP_USER();
                        map.ObjectToBaseTable(dugu, ug);

                        ug.CustomerId.Value = req.CustomerId;
                        ug.GroupId.Value = ugg.GroupId.Value;
                        dbMan.Insert(ug);
                    }

                    // The group row is updated last, after its members have been rewritten.
                    dbMan.Update(ugg);
                }
                else if (req.DmlType == DmlType.Delete)
                {
                    if (ugg.GroupId.Value == null)
                    {
                        dbMan.Rollback();
                        res.ErrorCode = 1;
                        res.ErrorMessage = Messages.userGroupIdMandatory;
                        return res;
                    }

                    // Group category roles, the group's extended role, and members are removed
                    // before the group row, so nothing is left pointing at a missing group.
                    DOC_USER_GROUP_ROLE ugr = new DOC_USER_GROUP_ROLE();
                    ugr.CustomerId.WhereValue = req.CustomerId;
                    ugr.GroupId.WhereValue = ugg.GroupId.Value;
                    dbMan.DeleteRows(ugr);

                    DOC_USER_GROUP_EXT_ROLE ugxr = new DOC_USER_GROUP_EXT_ROLE();
                    ugxr.CustomerId.WhereValue = req.CustomerId;
                    ugxr.GroupId.WhereValue = ugg.GroupId.Value;
                    dbMan.Delete(ugxr);

                    DOC_USER_GROUP_USER ugu = new DOC_USER_GROUP_USER();
                    ugu.CustomerId.WhereValue = req.CustomerId;
                    ugu.GroupId.WhereValue = ugg.GroupId.Value;
                    dbMan.DeleteRows(ugu);

                    dbMan.DeleteRows(ugg);
                }
                else
                {
                    dbMan.Rollback();
                    res.ErrorCode = 1;
                    res.ErrorMessage = Messages.invalidDmlType;
                    return res;
                }

                // The commit is reached only when one of the three branches finishes; an invalid
                // DmlType is rolled back and returned above.
                dbMan.Commit();
            }
            catch (DocException DE)
            {
                dbMan.Rollback();
                res.ErrorCode = DE.ErrCode;
                res.ErrorMessage = DE.ErrMessage;
                return res;
            }
            catch (Exception ex)
            {
                dbMan.Rollback();
                f.InsertExceptionLog(ex, req, MethodBase.GetCurrentMethod().Name);
                res.ErrorCode = 2;
                res.ErrorMessage = Messages.generalErrMsg;
                return res;
            }

            res.Success = true;
            return res;
        }

        #endregion

        #region User Role

        /// <summary>
        /// Replaces the whole set of category permissions and the extended role of the user named
        /// in SearchCriteria. The extended role row it writes is the one CategoryDml later reads
        /// for AddCategory, UpdateCategory and DeleteCategory.
        /// </summary>
        public IDocResponse UserRoleDml(DocUserRoleRequest req, DbManager dbMan)
        {
            IDocResponse res = new IDocResponse();
            Function.Function f = new Document.Function.Function(req.LangCode);
            try
            {
                OnlyCustomerCanDoControl(req, dbMan);
                // The owner check receives SearchCriteria.UserId before the null check below runs.
                OnlyUserOwnerCanDoControl(req, req.SearchCriteria.UserId, dbMan);

                if (req.UserRoleList == null)
                {
                    res.ErrorCode = 1;
                    res.ErrorMessage = Messages.userRoleMandatory;
                    return res;
                }

                if (req.SearchCriteria.UserId == null)
                {
                    res.ErrorCode = 1;
                    res.ErrorMessage = Messages.userIdMandatory;
                    return res;
                }

                dbMan.BeginTransaction();

                Mapping map = new Mapping();

                DOC_USER_ROLE ud = new DOC_USER_ROLE();
                ud.CustomerId.WhereValue = req.CustomerId;
                ud.UserId.WhereValue = req.SearchCriteria.UserId;
                // Every existing permission row of the user in this customer is deleted, and the
                // extended role row is deleted by user id alone, before the list is rebuilt.
                dbMan.DeleteRows(ud);

                DOC_USER_EXT_ROLE ux = new DOC_USER_EXT_ROLE();
                ux.UserId.WhereValue = req.SearchCriteria.UserId;
                dbMan.Delete(ux);

                foreach (DocUserRole du in req.UserRoleList)
                {
                    // One entry without a category id rolls back the whole batch, including the
                    // deletions above.
                    if (du.DocCategoryId == null)
                    {
                        dbMan.Rollback();
                        res.ErrorCode = 1;
                        res.ErrorMessage = Messages.catIdMandatory;
                        return res;
                    }

                    // Entries with no flag equal to 1 are skipped, so their category ends with no
                    // row and the user loses that permission. For example, Xread 1 with the other
                    // flags 0 inserts a row, while all four at 0 inserts none.
                    if(du.Xread == 1 || du.Xwrite == 1 || du.Xupdate == 1 || du.Xdelete == 1)
                    {
                        DOC_USER_ROLE u = new DOC_USER_ROLE();
                        map.ObjectToBaseTable(du, u);

                        u.CustomerId.Value = req.CustomerId;
                        u.UserId.Value = req.SearchCriteria.UserId;
                        dbMan.Insert(u);
                    }
                }

                DOC_USER_EXT_ROLE dx = new DOC_USER_EXT_ROLE();

                // The extended role is written only when supplied; without it the user is left
                // with no extended role row, so every CategoryDml privilege check would deny.
                if (req.UserExtRole != null)
                {
                    map.ObjectToBaseTable(req.UserExtRole, dx);

                    dx.UserId.Value = req.SearchCriteria.UserId;
                    dx.CustomerId.Value = req.CustomerId;
                    dbMan.Insert(dx);
                }

                dbMan.Commit();
            }
            catch (DocException DE)
            {
                // The DocException code and message are returned as they stand.
                res.ErrorCode = DE.ErrCode;
                res.ErrorMessage = DE.ErrMessage;
                return res;
            }
            catch (Exception ex)
            {
                // The rollback undoes the deletions and any inserts already made in this call
                // before the exception is logged.
                dbMan.Rollback();
                f.InsertExceptionLog(ex, req, MethodBase.GetCurrentMethod().Name);
                res.ErrorCode = 2;
                res.ErrorMessage = Messages.generalErrMsg;
                return res;
            }

            res.Success = true;
            return res;
        }

        #endregion

        #region User Group Role

        /// <summary>
        /// Works like UserRoleDml but for a group: the group's category permissions and extended
        /// role are deleted and rebuilt from the request inside one transaction, after the customer
        /// and group owner checks.
        /// </summary>
        public IDocResponse UserGroupRoleDml(DocUserGroupRoleRequest req, DbManager dbMan)
        {
            IDocResponse res = new IDocResponse();
            Function.Function f = new Document.Function.Function(req.LangCode);
            try
            {
                OnlyCustomerCanDoControl(req, dbMan);

                // The owner check receives SearchCriteria.UserGroupId before the null check below
                // runs.
                OnlyGroupOwnerCanDoControl(req, req.SearchCriteria.UserGroupId, dbMan);

                if (req.GroupRoleList == null)
                {
                    res.ErrorCode = 1;
                    res.ErrorMessage = Messages.userGroupRoleMandatory;
                    return res;
                }

                if (req.SearchCriteria.UserGroupId == null)
                {
                    res.ErrorCode = 1;
                    res.ErrorMessage = Messages.userGroupIdMandatory;
                    return res;
                }

                dbMan.BeginTransaction();

                Mapping map = new Mapping();

                DOC_USER_GROUP_ROLE ugr = new DOC_USER_GROUP_ROLE();
                ugr.CustomerId.WhereValue = req.CustomerId;
                ugr.GroupId.WhereValue = req.SearchCriteria.UserGroupId;
                // All permission rows of the group in this customer are removed; the group's
                // extended role row is then deleted by group id alone.
                dbMan.DeleteRows(ugr);

                DOC_USER_GROUP_EXT_ROLE ugxr = new DOC_USER_GROUP_EXT_ROLE();
                ugxr.GroupId.WhereValue = req.SearchCriteria.UserGroupId;
                dbMan.Delete(ugxr);

                foreach (DocUserGroupRole du in req.GroupRoleList)
                {
                    // A missing category id in any entry rolls back the whole batch.
                    if (du.DocCategoryId == null)
                    {
                        dbMan.Rollback();
                        res.ErrorCode = 1;
                        res.ErrorMessage = Messages.catIdMandatory;
                        return res;
                    }

                    // Only entries with at least one flag equal to 1 produce a row; an entry with
                    // all flags 0 leaves that category without group rights.
                    if (du.Xread == 1 || du.Xwrite == 1 || du.Xupdate == 1 || du.Xdelete == 1)
                    {
                        DOC_USER_GROUP_ROLE u = new DOC_USER_GROUP_ROLE();
                        map.ObjectToBaseTable(du, u);

                        u.CustomerId.Value = req.CustomerId;
                        u.GroupId.Value = req.SearchCriteria.UserGroupId;
                        dbMan.Insert(u);
                    }
                }

                DOC_USER_GROUP_EXT_ROLE dx = new DOC_USER_GROUP_EXT_ROLE();

                // The group extended role is inserted only when the request carries one; otherwise
                // the group keeps none after the deletion above.
                if (req.GroupExtRole != null)
                {
                    map.ObjectToBaseTable(req.GroupExtRole, dx);

                    dx.GroupId.Value = req.SearchCriteria.UserGroupId;
                    dx.CustomerId.Value = req.CustomerId;
                    dbMan.Insert(dx);
                }

                dbMan.Commit();
            }
            catch (DocException DE)
            {
                res.ErrorCode = DE.ErrCode;
                res.ErrorMessage = DE.ErrMessage;
                return res;
            }
            catch (Exception ex)
            {
                // The rollback undoes the deletions and any inserts already made in this call
                // before the exception is logged and code 2 is returned.
                dbMan.Rollback();
                f.InsertExceptionLog(ex, req, MethodBase.GetCurrentMethod().Name);
                res.ErrorCode = 2;
                res.ErrorMessage = Messages.generalErrMsg;
                return res;
            }

            res.Success = true;
            return res;
        }

        #endregion
    }
}
