/*
 * Reads and changes the departments of the customer named in the request, and the category rights
 * attached to each department. Each method builds table objects in which WhereValue fields act as
 * filters and Value fields are the columns to write. GetDeptList and GetDeptRoleList copy query
 * rows into response objects with Mapping. DeptDml inserts, updates or deletes one department.
 * DeptRoleDml replaces a department's whole rights set inside one transaction. In every method a
 * DocException becomes the response's code and message, any other exception is logged and returned
 * as code 2 with the general message, and Success is set only after the try block completes.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Document.Function;
using Document.Library;
using Util.DataAccess;
using Util.DataMapping;
using Util.TableLibrary;
namespace Document.Core
{
    public partial class Core
    {
        /// <summary>
        /// Filters DOC_DEPT on the request's CustomerId and SearchCriteria.DeptId, then copies each
        /// returned row into a new DocDept and collects them in query order.
        /// </summary>
        public DeptResponse GetDeptList(IDocRequest req, DbManager dbMan)
        {
            var res = new DeptResponse();

            var deptList = new List<DocDept>();

            var mapping = new Mapping();

            var func = new Function.Function(req.LangCode);

            try
            {
                var tableObj = new DOC_DEPT();
                tableObj.CustomerId.WhereValue = req.CustomerId;
                tableObj.DeptId.WhereValue = req.SearchCriteria.DeptId;

                var queryResultList = new List<DOC_DEPT>();

                // The cast needs SelectBaseTableList to return a List<DOC_DEPT> for a DOC_DEPT
                // input; any other list type throws InvalidCastException, which ends in the
                // general-exception branch.
                queryResultList = (List<DOC_DEPT>)dbMan.SelectBaseTableList(tableObj);

                foreach (DOC_DEPT queryResult in queryResultList)
                {
                    var resultObj = new DocDept();

                    mapping.BaseTableToObject(queryResult, resultObj);

                    deptList.Add(resultObj);
                }

                // Assigned only after every row has mapped, so a failure part-way through leaves
                // DeptList unset in the error response.
                res.DeptList = deptList;
            }
            catch (DocException ex)
            {
                // A DocException already carries its own code and text, so it is returned as is
                // and not logged.
                res.ErrorCode = ex.ErrCode;
                res.ErrorMessage = ex.ErrMessage;
                return res;
            }
            catch (Exception ex)
            {
                // Unexpected errors are logged with the request and the method name, and the
                // caller only sees code 2 with the general message.
                func.InsertExceptionLog(ex, req, MethodBase.GetCurrentMethod().Name);
                res.ErrorCode = 2;
                res.ErrorMessage = Messages.generalErrMsg;
                return res;
            }

            res.Success = true;
            return res;
        }
        /// <summary>
        /// Applies one insert, update or delete, chosen by req.DmlType, to a department of the
        /// request's customer. Each validation failure returns code 1 with its own message before
        /// anything is written.
        /// </summary>
        public IDocResponse DeptDml(DeptRequest req, DbManager dbMan)
        {
            var res = new IDocResponse();
            var func = new Function.Function(req.LangCode);


            try
            {
                // Runs before any parameter check; a DocException thrown here is returned through
                // the first catch.
                OnlyCustomerCanDoControl(req, dbMan);

                if (req.Dept == null)
                {
                    res.ErrorCode = 1;
                    res.ErrorMessage = Messages.prmMandatory;
                    return res;
                }

                if (string.IsNullOrEmpty(req.DmlType))
                {
                    res.ErrorCode = 1;
                    res.ErrorMessage = Messages.dmlTypeMandatory;
                    return res;
                }



                var mapping = new Mapping();

                var dbDept = new DOC_DEPT();

                // The client's department is copied into the row first, and the two CustomerId
                // lines below then overwrite whatever was copied. This makes both the written
                // column and the filter use the request's customer.
                mapping.ObjectToBaseTable(req.Dept, dbDept);

                dbDept.CustomerId.Value = req.CustomerId;
                dbDept.CustomerId.WhereValue = req.CustomerId;

                // The DeptId sent by the client becomes the filter for update and delete, and
                // together with CustomerId it limits the change to that customer's row.
                dbDept.DeptId.WhereValue = dbDept.DeptId.Value;



                if (req.DmlType == DmlType.Insert)
                {
                    // Insert disregards any DeptId the client sent and takes the next value from
                    // the DeptId sequence instead.
                    dbDept.DeptId.Value = func.GetNextValueFromSeq(SeqVariable.DeptId);
                    if (string.IsNullOrEmpty(dbDept.DeptName.Value))
                    {
                        res.ErrorCode = 1;
                        res.ErrorMessage = Messages.nameMandatory;
                        return res;
                    }
                    dbMan.Insert(dbDept);
                }
                else if (req.DmlType == DmlType.Update)
                {
                    // Update and delete both require a DeptId, and update also requires a
                    // non-empty name.
                    if (!dbDept.DeptId.Value.HasValue)
                    {
                        res.ErrorCode = 1;
                        res.ErrorMessage = Messages.idMandatory;
                        return res;
                    }
                    if (string.IsNullOrEmpty(dbDept.DeptName.Value))
                    {
                        res.ErrorCode = 1;
                        res.ErrorMessage = Messages.nameMandatory;
                        return res;
                    }

                    dbMan.Update(dbDept);

                }

                else if (req.DmlType == DmlType.Delete)
                {
                    if (!dbDept.DeptId.Value.HasValue)
                    {
                        res.ErrorCode = 1;
                        res.ErrorMessage = Messages.idMandatory;
                        return res;
                    }

                    // Delete is refused while any user of this customer still has this DeptId, so
                    // no DOC_USER row is left pointing at a removed department. For example, one
                    // matching user gives Count 1 and the anUserExistInDept message.
                    var tableUsers = new DOC_USER();
                    tableUsers.CustomerId.WhereValue = req.CustomerId;
                    tableUsers.DeptId.WhereValue = dbDept.DeptId.Value;

                    var queryResultList = (List<DOC_USER>)dbMan.SelectBaseTableList(tableUsers);

                    if (queryResultList.Count > 0)
                    {
                        res.ErrorCode = 1;
                        res.ErrorMessage = Messages.anUserExistInDept;
                        return res;
                    }



                    dbMan.Delete(dbDept);

                }
                else
                {
                    // A DmlType other than Insert, Update or Delete returns invalidDmlType and
                    // writes nothing.
                    res.ErrorCode = 1;
                    res.ErrorMessage = Messages.invalidDmlType;
                    return res;
                }
            }
            catch (DocException ex)
            {
                res.ErrorCode = ex.ErrCode;
                res.ErrorMessage = ex.ErrMessage;
                return res;
            }
            catch (Exception ex)
            {
                func.InsertExceptionLog(ex, req, MethodBase.GetCurrentMethod().Name);
                res.ErrorCode = 2;
                res.ErrorMessage = Messages.generalErrMsg;
                return res;
            }

            res.Success = true;
            return res;
        }

        /// <summary>
        /// Returns a department's per-category rights together with its single extended-role
        /// record. The DeptId is required, and a missing DeptId returns code 2 with
        /// deptIdMandatory.
        /// </summary>
        public DocDeptRoleResponse GetDeptRoleList(IDocRequest req, DbManager dbMan)
        {
            var res = new DocDeptRoleResponse();

            var mapping = new Mapping();

            var paramList = new List<System.Data.Common.DbParameter>();

            var func = new Function.Function(req.LangCode);

            try
            {
                if (!req.SearchCriteria.DeptId.HasValue)
                {
                    res.ErrorCode = 2;
                    res.ErrorMessage = Messages.deptIdMandatory;
                    return res;
                }


                var table = new DOC_DEPT_ROLE();
                table.CustomerId.WhereValue = req.CustomerId;
                table.DeptId.WhereValue = req.SearchCriteria.DeptId;

                var queryResultList = (List<DOC_DEPT_ROLE>)dbMan.SelectBaseTableList(table);

                var deptRoleList = new List<DocDeptRole>();

                foreach (DOC_DEPT_ROLE queryResult in queryResultList)
                {
                    var resultObj = new DocDeptRole();

                    mapping.BaseTableToObject(queryResult, resultObj);

                    deptRoleList.Add(resultObj);
                }

                res.DeptRoleList = deptRoleList;

                var tableExtRole = new DOC_DEPT_EXT_ROLE();
                tableExtRole.CustomerId.WhereValue = req.CustomerId;
                tableExtRole.DeptId.WhereValue = req.SearchCriteria.DeptId;

                // SelectBaseTable yields one row or null. When there is no row the response still
                // gets an empty DocDeptExtRole, so DeptExtRole is never null on success.
                tableExtRole = (DOC_DEPT_EXT_ROLE)dbMan.SelectBaseTable(tableExtRole);

                var tableExtRoleObject = new DocDeptExtRole();

                if (tableExtRole != null)
                {
                    mapping.BaseTableToObject(tableExtRole, tableExtRoleObject);
                }

                res.DeptExtRole = tableExtRoleObject;
            }
            catch (DocException ex)
            {
                res.ErrorCode = ex.ErrCode;
                res.ErrorMessage = ex.ErrMessage;
                return res;
            }
            catch (Exception ex)
            {
                func.InsertExceptionLog(ex, req, MethodBase.GetCurrentMethod().Name);
                res.ErrorCode = 2;
                res.ErrorMessage = Messages.generalErrMsg;
                return res;
            }

            res.Success = true;
            return res;
        }

        /// <summary>
        /// Replaces a department's whole rights set. After checking that the department belongs to
        /// the request's customer, it deletes all DOC_DEPT_ROLE rows and the DOC_DEPT_EXT_ROLE row
        /// for that department, then inserts what the request sends, all within one transaction.
        /// </summary>
        public IDocResponse DeptRoleDml(DocDeptRoleRequest req, DbManager dbMan)
        {
            var res = new IDocResponse();
            var func = new Function.Function(req.LangCode);

            try
            {
                OnlyCustomerCanDoControl(req, dbMan);

                if (req.DeptRoleList == null)
                {
                    res.ErrorCode = 1;
                    res.ErrorMessage = Messages.prmMandatory;
                    return res;
                }
                if (!req.SearchCriteria.DeptId.HasValue)
                {
                    res.ErrorCode = 1;
                    res.ErrorMessage = Messages.deptIdMandatory;
                    return res;
                }

                var dept = new DOC_DEPT();
                dept.CustomerId.WhereValue = req.CustomerId;
                dept.DeptId.WhereValue = req.SearchCriteria.DeptId;
                // A DeptId that is not found under this customer is reported as
                // insufficientPrivileges, which keeps one customer from rewriting the rights of
                // another customer's department.
                if (dbMan.SelectBaseTable(dept) == null)
                {
                    res.ErrorCode = 1;
                    res.ErrorMessage = Messages.insufficientPrivileges;
                    return res;
                }

                // The transaction starts only after the checks above, so their early returns leave
                // no transaction open.
                dbMan.BeginTransaction();

                var mapping = new Mapping();

                // En the beginning, delete all records in database with same DeptId 
                var deleteAccess = new DOC_DEPT_ROLE();
                deleteAccess.CustomerId.WhereValue = req.CustomerId;
                deleteAccess.DeptId.WhereValue = req.SearchCriteria.DeptId;

                // Deleting first makes the request the complete new state: any category left out
                // of DeptRoleList loses its rights.
                dbMan.DeleteRows(deleteAccess);

                var tableExtRoleDelete = new DOC_DEPT_EXT_ROLE();
                tableExtRoleDelete.CustomerId.WhereValue = req.CustomerId;
                tableExtRoleDelete.DeptId.WhereValue = req.SearchCriteria.DeptId;

                dbMan.Delete(tableExtRoleDelete);

                foreach (DocDeptRole deptRoleObj in req.DeptRoleList)
                {
                    // A role without a DocCategoryId aborts the whole replacement, and the
                    // rollback restores the rows deleted above.
                    if (!deptRoleObj.DocCategoryId.HasValue)
                    {
                        dbMan.Rollback();
                        res.ErrorCode = 1;
                        res.ErrorMessage = Messages.catIdMandatory;
                        return res;
                    }

                    // Only roles that grant at least one of read, write, update or delete (flag
                    // value 1) are stored. For example, three roles where one has all four flags
                    // at 0 produce two inserted rows, and that third category ends with no rights
                    // row.
                    if ((deptRoleObj.Xread == 1) || (deptRoleObj.Xwrite == 1) || (deptRoleObj.Xupdate == 1) || (deptRoleObj.Xdelete == 1))
                    {
                        var table = new DOC_DEPT_ROLE();

                        mapping.ObjectToBaseTable(deptRoleObj, table);

                        // These are set after mapping so the stored row always uses the request's
                        // customer and department rather than values from the client object.
                        table.CustomerId.Value = req.CustomerId;
                        table.DeptId.Value = req.SearchCriteria.DeptId;

                        dbMan.Insert(table);
                    }

                }

                // insert new ext roles coming from front-end
                var tableExtRole = new DOC_DEPT_EXT_ROLE();
                // When DeptExtRole is null the department ends with no extended-role row, because
                // the old one was deleted above.
                if (req.DeptExtRole != null)
                {
                    mapping.ObjectToBaseTable(req.DeptExtRole, tableExtRole);
                    tableExtRole.DeptId.Value = req.SearchCriteria.DeptId;
                    tableExtRole.CustomerId.Value = req.CustomerId;

                    dbMan.Insert(tableExtRole);
                }

                // Makes the deletes and the inserts visible together.
                dbMan.Commit();
            }
            catch (DocException ex)
            {
                res.ErrorCode = ex.ErrCode;
                res.ErrorMessage = ex.ErrMessage;
                return res;
            }
            catch (Exception ex)
            {
                // Rolls back the open transaction before logging, so no partial delete or insert
                // remains.
                dbMan.Rollback();
                func.InsertExceptionLog(ex, req, MethodBase.GetCurrentMethod().Name);
                res.ErrorCode = 2;
                res.ErrorMessage = Messages.generalErrMsg;
                return res;
            }

            res.Success = true;
            return res;
        }

    }
}
