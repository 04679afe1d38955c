/*
 * Serves read-only lookups for a document service: access-log search, a user's roles, a group's
 * roles, a group's members, active users with their department names, and user groups. Each method
 * fills a response object inside one try block. Some methods first run an access control. Queries
 * go through DbManager in one of two ways: raw parameterized SQL, or table objects whose
 * WhereValue fields act as filters. Rows are then mapped into DTOs by Mapping. A DocException
 * passes its own code and message to the caller; any other exception is logged through
 * Function.InsertExceptionLog and reported as a general error. Success is set only when the try
 * block completes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Document.Library;
using System.Reflection;
using System.Data;
using Document.Function;
using System.IO.Compression;
using Util.DataLibrary;
using Util.DataAccess;
using Util.TableLibrary;
using Util.FileSystemManager;
using Util.Encryption;
using Util.DataMapping;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using Util.Imaging;
using System.ComponentModel.Design;

namespace Document.Core
{
    public partial class Core
    {
        /// <summary>
        /// Searches the requesting customer's access log, newest first. Each optional filter is
        /// appended as a "condition AND " fragment, and the dangling " AND " is trimmed once all
        /// fragments are in place.
        /// </summary>
        public DocAccessLogResponse SearchAccessLog(IDocRequest req, DbManager dbMan)
        {
            DocAccessLogResponse res = new DocAccessLogResponse();
            List<DocAccessLog> logList = new List<DocAccessLog>();

            List<System.Data.Common.DbParameter> dbParamList = new List<System.Data.Common.DbParameter>();
            StringBuilder queryBuilder = new StringBuilder();
            StringBuilder queryWhereBuilder = new StringBuilder();
            Mapping dbMapping = new Mapping();
            // Created before the try block because both catch handlers need it for logging.
            Function.Function fn = new Function.Function(req.LangCode);
            try
            {
                // Runs before any SQL is built. If this control or the date control below throws a
                // DocException, its code and message become the response and no query runs.
                OnlyCustomerCanDoControl(req, dbMan);

                fn.SearchLogDateControl(req);
               
                DataTable dtResult = new DataTable();

                queryBuilder.Append(@"SELECT CUSTOMER_ID,
                                         USER_ID,
                                         USER_NAME,
                                         DOC_ID,
                                         DOC_VER_ID,
                                         DML_TYPE,
                                         APPLICATION_NAME,
                                         IP,
                                         CREATED_DATE,
                                         DURATION,
                                         DOC_CATEGORY_DESC,
                                         FILE_NAME,
                                         FILE_SIZE                                       
                                    FROM DOC_ACCESS_LOG ");

                // The customer condition is always added, so results never cross customers. It
                // also means dbParamList holds at least one entry by the time of the count check
                // further down.
                queryWhereBuilder.Append("  WHERE CUSTOMER_ID =@prm AND ");
                var prmCustomerId = dbMan.GetNewDbParameter("prm", req.CustomerId, DbType.Int64);
                dbParamList.Add(prmCustomerId);

                // Parameter names prm, prm1 to prm7 and prm10 are all distinct, so any mix of
                // filters can share one parameter list without clashes.
                if (req.SearchCriteria.DocId.HasValue) {
                    queryWhereBuilder.Append("DOC_ID =@prm1 AND ");
                    var prmDocId = dbMan.GetNewDbParameter("prm1", req.SearchCriteria.DocId, DbType.Int64);
                    dbParamList.Add(prmDocId);
                }

                if (req.SearchCriteria.DocVerId.HasValue) {
                    queryWhereBuilder.Append("DOC_VER_ID =@prm2 AND ");
                    var prmDocVerId = dbMan.GetNewDbParameter("prm2", req.SearchCriteria.DocVerId, DbType.Int64);
                    dbParamList.Add(prmDocVerId);
                }

                if (req.SearchCriteria.CreatedUserId.HasValue)
                {
                    queryWhereBuilder.Append("USER_ID =@prm3 AND ");
                    // No DbType is passed here or for the category, DML type and IP parameters, so
                    // their type is left to GetNewDbParameter.
                    var prmUserId = dbMan.GetNewDbParameter("prm3", req.SearchCriteria.CreatedUserId);
                    dbParamList.Add(prmUserId);
                }

                if (req.SearchCriteria.CategoryId.HasValue)
                {
                    queryWhereBuilder.Append("DOC_CATEGORY_ID =@prm10 AND ");
                    var prmCategoryId = dbMan.GetNewDbParameter("prm10", req.SearchCriteria.CategoryId);
                    dbParamList.Add(prmCategoryId);
                }

                if (!string.IsNullOrEmpty(req.SearchCriteria.DmlType)) {
                    queryWhereBuilder.Append("DML_TYPE=@prm4 AND ");
                    var prmDmlType = dbMan.GetNewDbParameter("prm4", req.SearchCriteria.DmlType);
                    dbParamList.Add(prmDmlType);
                }

                if (req.SearchCriteria.StartDateIsBiggerThan.HasValue) {
                    queryWhereBuilder.Append("CREATED_DATE >=@prm5 AND ");
                    var prmOlderDate = dbMan.GetNewDbParameter("prm5", req.SearchCriteria.StartDateIsBiggerThan.Value, DbType.DateTime);
                    dbParamList.Add(prmOlderDate);
                }

                if (req.SearchCriteria.EndDateIsSmallerThan.HasValue) {
                    queryWhereBuilder.Append("CREATED_DATE <@prm6 AND ");
                    // One day is added and the comparison is strict, so a midnight end date keeps
                    // every row from that whole day. For example, end day D becomes "CREATED_DATE
                    // < D+1 00:00".
                    var prmNewerDate = dbMan.GetNewDbParameter("prm6", req.SearchCriteria.EndDateIsSmallerThan.Value.AddDays(1), DbType.DateTime);
                    dbParamList.Add(prmNewerDate);
                }

                // The size flags form an else-if chain, so only the first true flag applies. The
                // bounds are 1048576, 10485760 and 52428800 bytes (1, 10 and 50 MiB). A file of
                // exactly 1 MiB or exactly 10 MiB lands in the second band, and exactly 50 MiB
                // lands in the third. These conditions are literal SQL and add no parameter.
                if (req.SearchCriteria.SizeSmallerThan1mb)
                {
                    queryWhereBuilder.Append("FILE_SIZE < 1048576 AND ");
                }
                else if (req.SearchCriteria.SizeBetween1and10)
                {
                    queryWhereBuilder.Append("FILE_SIZE <= 10485760 AND FILE_SIZE >= 1048576 AND ");
                }
                else if (req.SearchCriteria.SizeBetween10and50)
                {
                    queryWhereBuilder.Append("FILE_SIZE <= 52428800 AND FILE_SIZE > 10485760 AND ");
                }
                else if (req.SearchCriteria.SizeBiggerThan50mb)
                {
                    queryWhereBuilder.Append("FILE_SIZE > 52428800 AND ");
                }

                // This works the same way as the size chain: the first true flag wins. The
                // thresholds are 1000, 5000 and 60000. A duration of exactly 1000 or 5000 falls in
                // the second band, and exactly 60000 falls in the third.
                if (req.SearchCriteria.DurationSmallerThan1sec)
                {
                    queryWhereBuilder.Append("DURATION < 1000 AND ");
                }
                else if (req.SearchCriteria.DurationBetween1and5sec)
                {
                    queryWhereBuilder.Append("DURATION <= 5000 AND DURATION >= 1000 AND ");
                }
                else if (req.SearchCriteria.DurationBetween5and60sec)
                {
                    queryWhereBuilder.Append("DURATION <= 60000 AND DURATION > 5000 AND ");
                }else if (req.SearchCriteria.DurationBiggerThan1min)
                {
                    queryWhereBuilder.Append("DURATION > 60000 AND ");
                }               

                if (!string.IsNullOrEmpty(req.SearchCriteria.Ip))
                {
                    queryWhereBuilder.Append("IP=@prm7 AND ");
                    var prmIp = dbMan.GetNewDbParameter("prm7", req.SearchCriteria.Ip);
                    dbParamList.Add(prmIp);
                }

                if (dbParamList.Count() > 0)
                {
                    // Each fragment ends with " AND ", which is five characters, so removing five
                    // characters drops only the trailing connector. For example, "WHERE
                    // CUSTOMER_ID =@prm AND DOC_ID =@prm1 AND " becomes "WHERE CUSTOMER_ID =@prm
                    // AND DOC_ID =@prm1".
                    queryWhereBuilder.Remove(queryWhereBuilder.Length - 5, 5);

                    queryWhereBuilder.Append(" ORDER BY CREATED_DATE DESC");

                    queryBuilder.Append(queryWhereBuilder.ToString());
                }
                else
                {
                    queryBuilder.Append(" ORDER BY CREATED_DATE DESC");
                }
               

                // The same parameter list built alongside the WHERE text is passed here, so every
                // @prm placeholder in the query has a matching parameter. Each row is then copied
                // into a new DocAccessLog by column mapping.
                dtResult = dbMan.ExecuteDataTable(queryBuilder.ToString(), dbParamList);
                foreach (DataRow dtRow in dtResult.Rows)
                {
                    DocAccessLog log = new DocAccessLog();
                    dbMapping.DataRowToObject(dtRow, log, false);
                    logList.Add(log);
                }

                res.LogList = logList;
            }
            catch (DocException dex)
            {
                res.ErrorCode = dex.ErrCode;
                res.ErrorMessage = dex.ErrMessage;
                return res;
            }
            catch (Exception ex)
            {
                // The document and version ids from the criteria go into the exception log for
                // context. Here the general error is reported as code 1, while the other methods
                // in this class use 2.
                fn.InsertExceptionLog(ex, req, MethodBase.GetCurrentMethod().Name, req.SearchCriteria.DocId, req.SearchCriteria.DocVerId);
                res.ErrorCode = 1; //General error
                res.ErrorMessage = Messages.generalErrMsg;
                return res;
            }

            // The error paths return early, so Success stays at its default whenever an error code
            // was set.
            res.Success = true;
            return res;
        }

        /// <summary>
        /// Returns a user's direct roles and extended role. The user id is mandatory and is checked
        /// before the ownership control, so a missing id gives a validation error without any
        /// database access.
        /// </summary>
        public DocUserRoleResponse GetUserRoleList(IDocRequest req, DbManager dbMan)
        {
            DocUserRoleResponse res = new DocUserRoleResponse();
            Mapping dbMapping = new Mapping();
            List<DocUserRole> userRoleList = new List<DocUserRole>();
            Function.Function fn = new Function.Function(req.LangCode);

            try
            {
                if (!req.SearchCriteria.UserId.HasValue) 
                {
                    // Code 2 is used both for this validation failure and for unexpected
                    // exceptions in this method, so only the message tells the two apart.
                    res.ErrorCode = 2; //validation error.
                    res.ErrorMessage =Messages.userIdMandatory;
                    return res;
                }

                // Throws a DocException when the caller may not view this user, which ends the
                // method through the first catch.
                OnlyUserOwnerCanDoControl(req, req.SearchCriteria.UserId, dbMan);

                //Get User Role List
                DOC_USER_ROLE dt = new DOC_USER_ROLE();
                // The role rows are filtered by both customer and user. Every DOC_USER_ROLE row
                // found is mapped into a DocUserRole.
                dt.CustomerId.WhereValue = req.CustomerId;
                dt.UserId.WhereValue = req.SearchCriteria.UserId;
                List<DOC_USER_ROLE> dtUserRoleList = new List<DOC_USER_ROLE>();
                dtUserRoleList = dbMan.SelectBaseTableList(dt).Cast<DOC_USER_ROLE>().ToList();
                foreach (DOC_USER_ROLE dtUserRole in dtUserRoleList)
                {
                    DocUserRole userRole = new DocUserRole();
                    dbMapping.BaseTableToObject(dtUserRole, userRole);
                    userRoleList.Add(userRole);
                }
                res.UserRoleList = userRoleList;

                //Get Ext Role
                DOC_USER_EXT_ROLE dte = new DOC_USER_EXT_ROLE();
                // The extended role is filtered by user id only, and SelectBaseTable returns a
                // single row.
                dte.UserId.WhereValue = req.SearchCriteria.UserId;
                dte = (DOC_USER_EXT_ROLE)dbMan.SelectBaseTable(dte);
                DocUserExtRole userExtRole = new DocUserExtRole();
                // When no extended role row exists, the response still carries an empty
                // DocUserExtRole rather than null.
                if (dte!=null) {
                    dbMapping.BaseTableToObject(dte, userExtRole);
                }
                res.UserExtRole = userExtRole;
            }
            catch (DocException dex)
            {
                res.ErrorCode = dex.ErrCode;
                res.ErrorMessage = dex.ErrMessage;
                return res;
            }
            catch (Exception ex)
            {
                fn.InsertExceptionLog(ex, req, MethodBase.GetCurrentMethod().Name);
                res.ErrorCode = 2;
                res.ErrorMessage = Messages.generalErrMsg;
                return res;
            }

            res.Success = true;
            return res;
        }
        /// <summary>
        /// Returns a group's roles and extended role for the requesting customer. Unlike
        /// GetUserRoleList, it runs no ownership control, only the mandatory group id check.
        /// </summary>
        public DocUserGroupRoleResponse GetUserGroupRoleList(IDocRequest req, DbManager dbMan)
        {
            DocUserGroupRoleResponse res = new DocUserGroupRoleResponse();
            Mapping dbMapping = new Mapping();
            Function.Function fn = new Function.Function(req.LangCode);

            try
            {
                if (!req.SearchCriteria.UserGroupId.HasValue)
                {
                    res.ErrorCode = 2; //validation error.
                    res.ErrorMessage = Messages.userGroupIdMandatory;
                    return res;
                }

                //Get Group Role List
                DOC_USER_GROUP_ROLE dt = new DOC_USER_GROUP_ROLE();
                // Both the role list and the extended role below are filtered by customer and
                // group, so a group id belonging to another customer yields empty results.
                dt.CustomerId.WhereValue = req.CustomerId;
                dt.GroupId.WhereValue = req.SearchCriteria.UserGroupId;
                List<DOC_USER_GROUP_ROLE> dtGroupRoleList = new List<DOC_USER_GROUP_ROLE>();
                dtGroupRoleList = dbMan.SelectBaseTableList(dt).Cast<DOC_USER_GROUP_ROLE>().ToList();
                List<DocUserGroupRole> groupRoleList = new List<DocUserGroupRole>();
                foreach (DOC_USER_GROUP_ROLE dtGroupRole in dtGroupRoleList)
                {
                    DocUserGroupRole groupRole = new DocUserGroupRole();
                    dbMapping.BaseTableToObject(dtGroupRole, groupRole);
                    groupRoleList.Add(groupRole);
                }
                res.GroupRoleList = groupRoleList;

                //Get Ext Role
                DOC_USER_GROUP_EXT_ROLE dte = new DOC_USER_GROUP_EXT_ROLE();
                dte.CustomerId.WhereValue = req.CustomerId;
                dte.GroupId.WhereValue = req.SearchCriteria.UserGroupId;
                dte = (DOC_USER_GROUP_EXT_ROLE)dbMan.SelectBaseTable(dte);
                DocUserGroupExtRole groupExtRole = new DocUserGroupExtRole();
                // A missing extended role row leaves an empty DocUserGroupExtRole in the response
                // instead of null.
                if (dte!=null) {
                    dbMapping.BaseTableToObject(dte, groupExtRole);
                }
                res.GroupExtRole = groupExtRole;
            }
            catch (DocException dex)
            {
                res.ErrorCode = dex.ErrCode;
                res.ErrorMessage = dex.ErrMessage;
                return res;
            }
            catch (Exception ex)
            {
                fn.InsertExceptionLog(ex, req, MethodBase.GetCurrentMethod().Name);
                res.ErrorCode = 2;
                res.ErrorMessage = Messages.generalErrMsg;
                return res;
            }

            res.Success = true;
            return res;
        }
        /// <summary>
        /// Returns a group's name and members after the customer-only control.
        /// </summary>
        public DocGroupUserResponse GetGroupUserList(IDocRequest req, DbManager dbMan)
        {
            DocGroupUserResponse res = new DocGroupUserResponse();            
            List<DocGroupUser> groupUserList = new List<DocGroupUser>();
            Mapping dbMapping = new Mapping();
            Function.Function fn = new Function.Function(req.LangCode);

            try
            {
                OnlyCustomerCanDoControl(req, dbMan);

                //Get Group
                DOC_USER_GROUP dtGroup = new DOC_USER_GROUP();
                dtGroup.CustomerId.WhereValue = req.CustomerId;
                dtGroup.GroupId.WhereValue = req.SearchCriteria.UserGroupId;
                // The group is looked up under the caller's customer id. If it belongs to another
                // customer or does not exist, this returns null, and both cases get the same
                // insufficient-privileges answer with code 1.
                dtGroup = (DOC_USER_GROUP)dbMan.SelectBaseTable(dtGroup);
                if (dtGroup == null)
                {
                    res.ErrorCode = 1;
                    res.ErrorMessage = Messages.insufficientPrivileges;
                    return res;
                }
                // The group name is set before the member query. If that query then fails, the
                // response carries the name but no user list and Success stays false.
                res.GroupName = dtGroup.GroupName.Value;

                //Get User List
                var query = @"SELECT u.USER_ID,
                                      u.NAME
                                 FROM DOC_USER_GROUP_USER gu,
                                      DOC_USER_GROUP g,
                                      DOC_USER u
                                WHERE gu.GROUP_ID  = g.GROUP_ID
                                  AND gu.USER_ID = u.USER_ID
                                  AND g.GROUP_ID = @prm1
                                  AND g.CUSTOMER_ID = @prm2";

                List<System.Data.Common.DbParameter> dbParamList = new List<System.Data.Common.DbParameter>();
                // Reaching this line means the group lookup above found a row. The group id is
                // read through .Value and sent as Int64, matching the customer parameter.
                var prmGroupId = dbMan.GetNewDbParameter("prm1", req.SearchCriteria.UserGroupId.Value, DbType.Int64);
                dbParamList.Add(prmGroupId);
                var prmCustomerId = dbMan.GetNewDbParameter("prm2", req.CustomerId, DbType.Int64);
                dbParamList.Add(prmCustomerId);

                DataTable dt = dbMan.ExecuteDataTable(query, dbParamList);            
                foreach (DataRow dtRow in dt.Rows)
                {
                    DocGroupUser gUser = new DocGroupUser();                    
                    // Only USER_ID and NAME are selected, so only those columns are available to
                    // fill each DocGroupUser.
                    dbMapping.DataRowToObject(dtRow, gUser);                    
                    groupUserList.Add(gUser);
                }
                res.UserList = groupUserList;
            }
            catch (DocException dex)
            {
                res.ErrorCode = dex.ErrCode;
                res.ErrorMessage = dex.ErrMessage;
                return res;
            }
            catch (Exception ex)
            {
                fn.InsertExceptionLog(ex, req, MethodBase.GetCurrentMethod().Name);
                res.ErrorCode = 2;
                res.ErrorMessage = Messages.generalErrMsg;
                return res;
            }

            res.Success = true;
            return res;
        }

        /// <summary>
        /// Returns the customer's active users, each with a department name when one can be
        /// resolved. No access control runs here.
        /// </summary>
        public DocUserResponse GetUserList(IDocRequest req, DbManager dbMan)
        {
            DocUserResponse res = new DocUserResponse();
            List<DocUserExtended> userList = new List<DocUserExtended>();
            Mapping dbMapping = new Mapping();
            Function.Function fn = new Function.Function(req.LangCode);

            try
            {
                // Get user list
                var dtUser = new DOC_USER();
                dtUser.CustomerId.WhereValue = req.CustomerId;
                dtUser.UserId.WhereValue = req.SearchCriteria.UserId;
                // Only rows whose Active column equals 1 are selected.
                dtUser.Active.WhereValue = 1;
                var dtUserList = new List<DOC_USER>();
                dtUserList = dbMan.SelectBaseTableList(dtUser).Cast<DOC_USER>().ToList();

                // All departments of the customer are loaded in one query and matched in memory,
                // which avoids one department query per user.
                var dtDept = new DOC_DEPT();
                dtDept.CustomerId.WhereValue = req.CustomerId;
                var deptList = dbMan.SelectBaseTableList(dtDept).Cast<DOC_DEPT>().ToList();

                foreach (DOC_USER itm in dtUserList)
                {
                    DocUserExtended newUser = new DocUserExtended();
                    dbMapping.BaseTableToObject(itm, newUser);
                    // A user whose department id has no match in the loaded list keeps DeptName
                    // unset; no error is raised.
                    if (newUser.DeptId.HasValue)
                    {// get dept name
                        var foundDept = deptList.Find(DOC_DEPT => DOC_DEPT.DeptId.Value == newUser.DeptId);
                        if (foundDept != null) newUser.DeptName = foundDept.DeptName.Value;
                    }
                    userList.Add(newUser);

                }
                res.UserList = userList;
            }
            catch (DocException dex)
            {
                res.ErrorCode = dex.ErrCode;
                res.ErrorMessage = dex.ErrMessage;
                return res;
            }
            catch (Exception ex)
            {
                fn.InsertExceptionLog(ex, req, MethodBase.GetCurrentMethod().Name);
                res.ErrorCode = 2;
                res.ErrorMessage = Messages.generalErrMsg;
                return res;
            }

            res.Success = true;
            return res;
        }


        /// <summary>
        /// Lists user groups under the caller's customer id, passing the group id from the criteria
        /// as a second filter value. No access control runs here.
        /// </summary>
        public DocUserGroupResponse GetUserGroupList(IDocRequest req, DbManager dbMan)
        {
            DocUserGroupResponse res = new DocUserGroupResponse();
            List<DocUserGroup> userGroupList = new List<DocUserGroup>();
            Mapping dbMapping = new Mapping();
            Function.Function fn = new Function.Function(req.LangCode);
            try
            {
                DOC_USER_GROUP dt = new DOC_USER_GROUP();
                dt.GroupId.WhereValue = req.SearchCriteria.UserGroupId;
                dt.CustomerId.WhereValue = req.CustomerId;

                List<DOC_USER_GROUP> dtGroupList = new List<DOC_USER_GROUP>();
                // SelectBaseTableList returns base table objects, which are cast to DOC_USER_GROUP
                // before each one is mapped into a DocUserGroup.
                dtGroupList = dbMan.SelectBaseTableList(dt).Cast<DOC_USER_GROUP>().ToList();
                foreach (DOC_USER_GROUP dtGroup in dtGroupList)
                {
                    DocUserGroup group = new DocUserGroup();
                    dbMapping.BaseTableToObject(dtGroup, group);
                    userGroupList.Add(group);
                }
                res.UserGroupList = userGroupList;
            }
            catch (DocException dex)
            {
                res.ErrorCode = dex.ErrCode;
                res.ErrorMessage = dex.ErrMessage;
                return res;
            }
            catch (Exception ex)
            {
                // Logs the exception without document ids and reports general error code 2. Any
                // groups mapped before the failure are not returned, because the list is assigned
                // only after the loop.
                fn.InsertExceptionLog(ex, req, MethodBase.GetCurrentMethod().Name);
                res.ErrorCode = 2;
                res.ErrorMessage = Messages.generalErrMsg;
                return res;
            }

            res.Success = true;
            return res;
        }

    }
}
