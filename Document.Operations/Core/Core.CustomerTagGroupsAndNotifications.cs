/*
 * Serves document-service requests against the database passed in as DbManager: a mobile thumbnail
 * with its tags, the caller's customer record, document counts per category, tag groups with
 * optional tag-name lists, changes to tag groups, and notifications. Each method fills its own
 * response object and returns it with ErrorCode 1 for a validation failure or 2 for an unexpected
 * exception. A DocException is caught and its code and message are copied into the response. Any
 * other exception is first written through Function.InsertExceptionLog. Success is set only after
 * the try block finishes without an early return. TagGroupDml is the only method that opens a
 * transaction, and it rolls back on every failure path after BeginTransaction.
 */
using Document.Function;
using Document.Library;
using Util;
using Util.DataMapping;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Util.DataAccess;
using Util.DataLibrary;
using Util.Encryption;
using Util.FileSystemManager;
using Util.Imaging;
using Util.TableLibrary;
using System.Reflection;
using System.Linq;
using System.IO;
using System.Drawing.Imaging;
namespace Document.Core
{
    public partial class Core
    {

        /// <summary>
        /// Returns one document version's mobile thumbnail bytes and its tag list, then records the
        /// read in DOC_ACCESS_LOG. The version must exist, must have a MobileThumbPath and must
        /// pass the role check for its category. Any failing check returns before the file is read
        /// and before a log row is written.
        /// </summary>
        public DocResponse GetDocMobileThumb(IDocRequest req, DbManager dbMan)
        {
            // Start of the elapsed-time measure in milliseconds. It is stored as a long so that
            // the later subtraction is done in 64-bit arithmetic.
            long startTime = Environment.TickCount;
            Function.Function fun = new Function.Function(req.LangCode);
            DocResponse ret = new DocResponse();
            // Declared outside the try so the general catch can pass the version id to the
            // exception log.
            long? docVerId = null;
            try
            {
                // The version id is the only required search field. Without it the method returns
                // ErrorCode 1 before touching the database.
                if (!req.SearchCriteria.DocVerId.HasValue)
                {
                    ret.ErrorCode = 1;
                    ret.ErrorMessage = Messages.docVerIdMandatory;
                    return ret;
                }
                docVerId = req.SearchCriteria.DocVerId.Value;
                DocVerExtended doc = new DocVerExtended();
                var dbDocVer = new DOC_VER();
                // WhereValue turns the field into a filter. A null result from SelectBaseTable is
                // treated as "no such version".
                dbDocVer.DocVerId.WhereValue = docVerId.Value;
                dbDocVer = (DOC_VER)dbMan.SelectBaseTable(dbDocVer);
                if (dbDocVer == null)
                {
                    ret.ErrorCode = 1;
                    ret.ErrorMessage = Messages.docNotFound + ": " + docVerId.ToString();
                    return ret;
                }
                // The version row exists but has no mobile thumbnail. This is reported as
                // file-not-found rather than document-not-found.
                if (string.IsNullOrEmpty(dbDocVer.MobileThumbPath.Value))
                {
                    ret.ErrorCode = 1;
                    ret.ErrorMessage = Messages.fileNotFound + ": " + docVerId.ToString();
                    return ret;
                }
                // Checks that the user may Select in the version's category before any content is
                // copied into the response. A DocException raised here reaches the first catch and
                // its code is returned as is.
                fun.UserRoleControl(req, dbDocVer.DocCategoryId.Value, DmlType.Select, dbMan);
                var mpp = new Mapping();
                mpp.BaseTableToObject(dbDocVer, doc);
                // Cleared after mapping so the stored file path is not sent back to the caller.
                doc.FilePath = null; //gizlendi
                doc.DocVerId = docVerId;
                //tags
                var dbTagList = new DOC_TAG();
                // All tags of this version. When the version has no tags the loop below leaves an
                // empty list, not null.
                dbTagList.DocVerId.WhereValue = docVerId;
                var dbTags = (List<DOC_TAG>)dbMan.SelectBaseTableList(dbTagList);
                List<string> strTagList = new List<string>();
                foreach (var dbTag in dbTags)
                {
                    strTagList.Add(dbTag.Tag.Value);
                }
                doc.TagList = strTagList;
                // read file
                byte[] file = FileSystemManager.ReadFile(dbDocVer.MobileThumbPath.Value);
                doc.File = file;
                ret.Doc = doc;
                //log gönder
                long duration = Environment.TickCount - startTime;
                // The category row is looked up by customer and category id only to copy its
                // Description into the log row.
                DOC_CATEGORY dbCategory = new DOC_CATEGORY();
                dbCategory.CustomerId.WhereValue = req.CustomerId;
                dbCategory.DocCategoryId.WhereValue = dbDocVer.DocCategoryId.Value;
                dbCategory = (DOC_CATEGORY)dbMan.SelectBaseTable(dbCategory);
                // One access-log row per successful read, tagged as a Select. ret.Doc is already
                // filled at this point, but Success is still false until the insert and the rest
                // of the try block complete.
                DOC_ACCESS_LOG log = new DOC_ACCESS_LOG();
                log.CustomerId.Value = req.CustomerId;
                log.UserId.Value = req.UserId;
                log.DocId.Value = dbDocVer.DocId.Value;                
                log.DocVerId.Value = dbDocVer.DocVerId.Value;
                log.DocCategoryId.Value = dbDocVer.DocCategoryId.Value;
                log.DmlType.Value = DmlType.Select;
                log.ApplicationName.Value = req.ApplicationName;
                log.Ip.Value = req.Ip;
                log.CreatedDate.Value = DateTime.Now;
                log.Duration.Value = duration;
                log.FileSize.Value = dbDocVer.FileSize.Value;
                log.UserName.Value = req.UserName;
                log.DocCategoryDesc.Value = dbCategory.Description.Value;
                log.FileName.Value = dbDocVer.FileName.Value;
                dbMan.Insert(log);
                // eor log            
            }
            catch (DocException ex)
            {
                ret.ErrorCode = ex.ErrCode;
                ret.ErrorMessage = ex.ErrMessage;
                return ret;
            }
            catch (Exception ex)
            {
                // Sends the DocId from the search criteria together with the version id, so the
                // logged exception can be traced to a document.
                fun.InsertExceptionLog(ex, req, MethodBase.GetCurrentMethod().Name, documentId: req.SearchCriteria.DocId, documentVersionId: docVerId.Value);
                ret.ErrorCode = 2;
                ret.ErrorMessage = Messages.generalErrMsg;
                return ret;
            }
            // Reached only when every check passed and the log row was inserted.
            ret.Success = true;
            return ret;
        }

        /// <summary>
        /// Returns the caller's customer record joined with its linked user's contact fields.
        /// OnlyCustomerCanDoControl runs first, so the query only runs after that control passes
        /// without throwing.
        /// </summary>
        public DocCustomerResponse GetCustomer(IDocRequest req, DbManager dbMan)
        {
            long startTime = Environment.TickCount;
            Function.Function fun = new Function.Function(req.LangCode);
            DocCustomerResponse ret = new DocCustomerResponse();
            List<DocCustomer> custList = new List<DocCustomer>();
            List<DbParameter> parms = new List<DbParameter>();
            Mapping mpp = new Mapping();
            try
            {
                OnlyCustomerCanDoControl(req, dbMan);
                // The LEFT OUTER JOIN keeps the customer row even when no matching DOC_USER row
                // exists. In that case E_MAIL, NAME, GSM and STATIC_IP come back as DBNull. The
                // join uses both CUSTOMER_ID and USER_ID, so it only picks the user recorded in
                // C.USER_ID.
                string sql = @"SELECT C.CUSTOMER_ID,
                                    C.USER_ID,
                                    C.COMPANY_NAME,                                     
                                    C.USER_LIMIT,
                                    C.USER_COUNT,
                                    C.DISK_LIMIT,
                                    C.DISK_USAGE,
                                    C.ACTIVE,
                                    C.START_DATE,
                                    C.END_DATE,
                                    C.TAX_NUMBER,
                                    C.TAX_OFFICE,
                                    C.TRADE_REG_NUM,
                                    C.TC_KN,
                                    C.INVOICE_ADDRESS,
                                    U.E_MAIL,
                                    U.NAME,
                                    U.GSM,
                                    U.STATIC_IP
                                FROM DOC_CUSTOMER C                                     
                                    LEFT OUTER JOIN DOC_USER U ON 
                                                    C.CUSTOMER_ID = U.CUSTOMER_ID
                                                    AND C.USER_ID = U.USER_ID";
                // Restricts the result to the requesting customer's id, passed as a 64-bit
                // parameter rather than concatenated into the SQL text.
                sql = sql + " WHERE C.CUSTOMER_ID =@prm1";
                DbParameter par = dbMan.GetNewDbParameter("prm1", req.CustomerId, DbType.Int64);
                parms.Add(par);                
                List<DocCustomerExtended> docCustomers = new List<DocCustomerExtended>();
                DataTable dt = dbMan.ExecuteDataTable(sql, parms);
                foreach (DataRow dr in dt.Rows)
                {
                    DocCustomerExtended docCustomer = new DocCustomerExtended();
                    // Each row is mapped onto a DocCustomerExtended. CustomerList holds one entry
                    // per returned row, or is empty when none match.
                    mpp.DataRowToObject(dr, docCustomer);
                    docCustomers.Add(docCustomer);
                }
                ret.CustomerList = docCustomers;                
                long duration = Environment.TickCount - startTime;
            }
            catch (DocException ex)
            {
                ret.ErrorCode = ex.ErrCode;
                ret.ErrorMessage = ex.ErrMessage;
                return ret;
            }
            catch (Exception ex)
            {
                fun.InsertExceptionLog(ex, req, MethodBase.GetCurrentMethod().Name);
                ret.ErrorCode = 2;
                ret.ErrorMessage = Messages.generalErrMsg;
                return ret;
            }
            ret.Success = true;
            return ret;
        }

        /// <summary>
        /// Counts document versions per category for the caller's customer. The count is optionally
        /// narrowed by tag and by a created-date range. The result has one row for every category
        /// returned by GetCategoryList, in that list's order.
        /// </summary>
        public DocCountByCatReportResponse SearchDocCountByCat(IDocRequest req, DbManager dbMan)
        {
            DocCountByCatReportResponse ret = new DocCountByCatReportResponse();
            List<DocCountByCatRow> rows = new List<DocCountByCatRow>();
            Mapping mpp = new Mapping();
            Function.Function fun = new Function.Function(req.LangCode);
            try
            {
                // transform ext roles           
                DOC_USER_EXT_ROLE dbRole = new DOC_USER_EXT_ROLE();
                dbRole.UserId.WhereValue = req.UserId;
                dbRole = (DOC_USER_EXT_ROLE)dbMan.SelectBaseTable(dbRole);
                if (dbRole == null)
                {
                    dbRole = new DOC_USER_EXT_ROLE();
                }
                // Group and department grants are merged into dbRole before the check below.
                // Without these calls, a right granted only through a group or a department would
                // be ignored.
                AddGroupExtRole(dbRole, req.UserId, dbMan);
                AddDeptExtRole(dbRole, req.UserDeptId, dbMan);
                // Only the value 1 grants access. Any other value, including an unset one, returns
                // insufficientPrivileges.
                if (dbRole.ViewDoccountbycat.Value != 1)
                {
                    ret.ErrorCode = 1;
                    ret.ErrorMessage = Messages.insufficientPrivileges;
                    return ret;
                }
                // sql
                List<DbParameter> lst = new List<DbParameter>();
                DbParameter prm1 = dbMan.GetNewDbParameter("prm1", req.CustomerId, DbType.Int64);
                lst.Add(prm1);
                // COUNT(*) counts DOC_VER rows, so each stored version of a document adds one to
                // its category.
                string sql = @"SELECT V.DOC_CATEGORY_ID, count(*) COUNT
                                 FROM DOC_VER V
                                WHERE V.CUSTOMER_ID =@prm1";
                // The tag filter keeps versions that carry the exact tag through a subquery on
                // DOC_TAG. An empty or null tag adds no filter.
                if (!string.IsNullOrEmpty(req.SearchCriteria.Tag))
                {
                    sql += " AND V.DOC_VER_ID IN (SELECT DOC_VER_ID FROM DOC_TAG WHERE TAG=@prm2)";
                    DbParameter prm2 = dbMan.GetNewDbParameter("prm2", req.SearchCriteria.Tag);
                    lst.Add(prm2);
                }
                if (req.SearchCriteria.StartDateIsBiggerThan.HasValue)
                {
                    // The start bound is inclusive.
                    sql += " AND CREATED_DATE >=@prm3";
                    DbParameter prm3 = dbMan.GetNewDbParameter("prm3", req.SearchCriteria.StartDateIsBiggerThan.Value, DbType.DateTime);
                    lst.Add(prm3);
                }
                if (req.SearchCriteria.EndDateIsSmallerThan.HasValue)
                {
                    sql += " AND CREATED_DATE <@prm4";
                    // The end date is made inclusive by adding one day and comparing with a strict
                    // less-than. For example, an end value at midnight of day D becomes midnight
                    // of D+1, so everything created during D is still counted.
                    DbParameter prm4 = dbMan.GetNewDbParameter("prm4", req.SearchCriteria.EndDateIsSmallerThan.Value.AddDays(1), DbType.DateTime);
                    lst.Add(prm4);
                }
                // The grouping is applied last, after all optional filters have been appended to
                // the WHERE clause.
                sql = sql + " GROUP BY DOC_CATEGORY_ID";
                DataTable dt = dbMan.ExecuteDataTable(sql, lst);
                // The category list drives the output. Categories with no matching versions still
                // get a row, and counted categories missing from this list are dropped.
                var catRes = GetCategoryList(req, dbMan);
                foreach (DocCategoryExtended cat in catRes.CategoryList)
                {
                    DocCountByCatRow item = new DocCountByCatRow();
                    item.DescriptionWithDeep = cat.DescriptionWithDeep;
                    // DataTable.Select filters the in-memory result by the numeric category id. At
                    // most one row can match, because the query groups by that column.
                    var rslt = dt.Select("DOC_CATEGORY_ID=" + cat.DocCategoryId.ToString());
                    // 1. daha önce dokuman eklenmediyse rslt.length=0
                    // 2. daha önce dokuman eklenmesine rağmen şu anda boş ise rslt.lenth 0 döner
                    // 3. daha önce dokuman eklenmiş ve şu anda var ise
                    if (rslt.Length != 0)
                    {
                        // Convert.ToInt64 accepts whatever numeric type the provider returns for
                        // COUNT(*).
                        item.Count = Convert.ToInt64(rslt[0]["COUNT"]);
                    }
                    else
                    {
                        item.Count = 0;
                    }
                    rows.Add(item);
                }
                ret.List = rows;
            }
            catch (DocException ex)
            {
                ret.ErrorCode = ex.ErrCode;
                ret.ErrorMessage = ex.ErrMessage;
                return ret;
            }
            catch (Exception ex)
            {
                // No document or version applies to this report, so both ids are logged as null.
                fun.InsertExceptionLog(ex, req, MethodBase.GetCurrentMethod().Name, null, null);
                ret.ErrorCode = 2;
                ret.ErrorMessage = Messages.generalErrMsg;
                return ret;
            }
            ret.Success = true;
            return ret;
        }      

        /// <summary>
        /// Builds the customer's tag groups. When the matching flags are set, it also builds three
        /// plain name lists: address-book names, department names and tags already used on
        /// documents. Each list is filled only when its flag is set, and otherwise stays unassigned
        /// on the response.
        /// </summary>
        public TagGroupResponse GetTagGroupList(IDocRequest req, DbManager dbMan)
        {
            TagGroupResponse ret = new TagGroupResponse();
            Mapping mpp = new Mapping();
            Function.Function fun = new Function.Function(req.LangCode);
            List<DocTagGroupExtended> docTagGroups = new List<DocTagGroupExtended>();
            try
            {
                if (req.SearchCriteria.IncludeTagAddressName)
                {
                    List<string> addressNameList = new List<string>();
                    // Address-book names of the caller's customer, sorted by name.
                    string sql = @"SELECT NAME
                                     FROM DOC_ADDRESS_BOOK
                                    WHERE CUSTOMER_ID  =@prm1
                                 ORDER BY NAME";
                    DbParameter prm1 = dbMan.GetNewDbParameter("prm1", req.CustomerId, DbType.Int64);
                    DataTable dt = dbMan.ExecuteDataTable(sql, prm1);
                    List<DocTagGroupItem> docTagGroupItems = new List<DocTagGroupItem>();
                    foreach (DataRow dr in dt.Rows)
                    {
                        addressNameList.Add(dr["NAME"].ToString());
                    }
                    ret.AddressTagList = addressNameList;
                }
                if (req.SearchCriteria.IncludeTagDept)
                {
                    List<string> deptNameList = new List<string>();
                    // Department names of the caller's customer, sorted by name.
                    string sql = @"SELECT DEPT_NAME
                                     FROM DOC_DEPT
                                    WHERE CUSTOMER_ID  =@prm1
                                 ORDER BY DEPT_NAME";
                    DbParameter prm1 = dbMan.GetNewDbParameter("prm1", req.CustomerId, DbType.Int64);
                    DataTable dt = dbMan.ExecuteDataTable(sql, prm1);
                    List<DocTagGroupItem> docTagGroupItems = new List<DocTagGroupItem>();
                    foreach (DataRow dr in dt.Rows)
                    {
                        deptNameList.Add(dr["DEPT_NAME"].ToString());
                    }
                    ret.DeptTagList = deptNameList;
                }
                if (req.SearchCriteria.IncludeTagUsed)
                {
                    List<string> usedTags = new List<string>();
                    // Each distinct tag that appears on at least one of the customer's document
                    // versions, sorted alphabetically.
                    string sql = @"SELECT DISTINCT(T.TAG)
                                     FROM DOC_VER V, DOC_TAG T
                                    WHERE V.DOC_VER_ID = T.DOC_VER_ID
                                      AND V.CUSTOMER_ID  =@prm1
                                 ORDER BY T.TAG";
                    DbParameter prm1 = dbMan.GetNewDbParameter("prm1", req.CustomerId, DbType.Int64);
                    DataTable dt = dbMan.ExecuteDataTable(sql, prm1);                    
                    foreach (DataRow dr in dt.Rows)
                    {
                        usedTags.Add(dr["TAG"].ToString());
                    }
                    ret.UsedTagList = usedTags;
                }
                // The customer filter always applies. The group-id filter is taken from the search
                // criteria.
                var dbTagGroup = new DOC_TAG_GROUP();
                dbTagGroup.CustomerId.WhereValue = req.CustomerId;
                dbTagGroup.TagGroupId.WhereValue = req.SearchCriteria.TagGroupId;
                var dbTagGroups = (List<DOC_TAG_GROUP>)dbMan.SelectBaseTableList(dbTagGroup);
                foreach (DOC_TAG_GROUP dtg in dbTagGroups)
                {
                    DocTagGroupExtended dto = new DocTagGroupExtended();
                    mpp.BaseTableToObject(dtg, dto);
                    List<DocTagGroupItem> docTagGroupItems = new List<DocTagGroupItem>();
                    // When items are not requested, ItemList is still set, to an empty list rather
                    // than null.
                    if (req.SearchCriteria.IncludeTagGroupItems)
                    {
                        DOC_TAG_GROUP_ITEM dbTagGroupItem = new DOC_TAG_GROUP_ITEM();
                        dbTagGroupItem.CustomerId.WhereValue = req.CustomerId;
                        // Items are fetched with one query per group, filtered by both customer
                        // and group id.
                        dbTagGroupItem.TagGroupId.WhereValue = dtg.TagGroupId.Value;
                        var dbTagGroupItems = (List<DOC_TAG_GROUP_ITEM>)dbMan.SelectBaseTableList(dbTagGroupItem);
                        foreach (DOC_TAG_GROUP_ITEM item in dbTagGroupItems)
                        {
                            DocTagGroupItem item2 = new DocTagGroupItem();
                            mpp.BaseTableToObject(item, item2);
                            docTagGroupItems.Add(item2);
                        }
                    }
                    dto.ItemList = docTagGroupItems;
                    docTagGroups.Add(dto);
                }
                ret.List = docTagGroups;
            }
            catch (DocException ex)
            {
                ret.ErrorCode = ex.ErrCode;
                ret.ErrorMessage = ex.ErrMessage;
                return ret;
            }
            catch (Exception ex)
            {
                fun.InsertExceptionLog(ex, req, MethodBase.GetCurrentMethod().Name);
                ret.ErrorCode = 2;
                ret.ErrorMessage = Messages.generalErrMsg;
                return ret;
            }
            ret.Success = true;
            return ret;
        }

        /// <summary>
        /// Inserts, replaces or deletes a tag group together with its items inside one transaction.
        /// OnlyCustomerCanDoControl and the null check on TagGroup run before the transaction
        /// starts. Every return after BeginTransaction either commits or rolls back.
        /// </summary>
        public IDocResponse TagGroupDml(TagGroupRequest req, DbManager dbMan)
        {
            IDocResponse ret = new IDocResponse();
            Function.Function fun = new Function.Function(req.LangCode);
            try
            {
                OnlyCustomerCanDoControl(req, dbMan);
                if (req.TagGroup == null)
                {
                    ret.ErrorCode = 1;
                    ret.ErrorMessage = Messages.idMandatory;
                    return ret;
                }
                Mapping mpp = new Mapping();
                // Everything from here to Commit forms one unit, so a failure part-way leaves
                // neither a group without items nor items without a group.
                dbMan.BeginTransaction();
                if (req.DmlType == DmlType.Insert)
                {
                    // The new id comes from the TagGroupId sequence. It is written back into the
                    // request object so the item inserts below can reuse it.
                    req.TagGroup.TagGroupId = fun.GetNextValueFromSeq(SeqVariable.TagGroupId);
                    DOC_TAG_GROUP dbTagGroup = new DOC_TAG_GROUP();
                    mpp.ObjectToBaseTable(req.TagGroup, dbTagGroup);
                    dbTagGroup.CustomerId.Value = req.CustomerId;
                    dbMan.Insert(dbTagGroup);
                    // items
                    DOC_TAG_GROUP_ITEM dbTagGroupItem = new DOC_TAG_GROUP_ITEM();
                    // ItemList must be non-null. An empty list inserts a group with no items.
                    foreach (DocTagGroupItem item in req.TagGroup.ItemList)
                    {
                        mpp.ObjectToBaseTable(item, dbTagGroupItem);
                        dbTagGroupItem.CustomerId.Value = req.CustomerId;
                        dbTagGroupItem.TagGroupId.Value = req.TagGroup.TagGroupId;
                        dbMan.Insert(dbTagGroupItem);
                    }
                }
                else if (req.DmlType == DmlType.Update)
                {
                    // Update and Delete both need an existing id. The transaction is already open,
                    // so it is rolled back before returning.
                    if (!req.TagGroup.TagGroupId.HasValue)
                    {
                        ret.ErrorCode = 1;
                        ret.ErrorMessage = Messages.idMandatory;
                        dbMan.Rollback();
                        return ret;
                    }
                    // delete items
                    DOC_TAG_GROUP_ITEM dbTagGroupItem = new DOC_TAG_GROUP_ITEM();
                    dbTagGroupItem.CustomerId.WhereValue = req.CustomerId;
                    dbTagGroupItem.TagGroupId.WhereValue = req.TagGroup.TagGroupId;
                    dbMan.DeleteRows(dbTagGroupItem);
                    //delete group
                    DOC_TAG_GROUP dgTagGroup = new DOC_TAG_GROUP();
                    dgTagGroup.CustomerId.WhereValue = req.CustomerId;
                    dgTagGroup.TagGroupId.WhereValue = req.TagGroup.TagGroupId;
                    dbMan.Delete(dgTagGroup);
                    // group insert
                    DOC_TAG_GROUP dbTagGroup = new DOC_TAG_GROUP();
                    mpp.ObjectToBaseTable(req.TagGroup, dbTagGroup);
                    dbTagGroup.CustomerId.Value = req.CustomerId;
                    dbMan.Insert(dbTagGroup);
                    // insert items
                    DOC_TAG_GROUP_ITEM dbNewTagGroupItem = new DOC_TAG_GROUP_ITEM();
                    // The new items get the caller's customer and the kept group id, whatever
                    // values the mapping copied from the request items.
                    foreach (DocTagGroupItem item in req.TagGroup.ItemList)
                    {
                        mpp.ObjectToBaseTable(item, dbNewTagGroupItem);
                        dbNewTagGroupItem.CustomerId.Value = req.CustomerId;
                        dbNewTagGroupItem.TagGroupId.Value = req.TagGroup.TagGroupId;
                        dbMan.Insert(dbNewTagGroupItem);
                    }
                }
                else if (req.DmlType == DmlType.Delete)
                {
                    if (!req.TagGroup.TagGroupId.HasValue)
                    {
                        ret.ErrorCode = 1;
                        ret.ErrorMessage = Messages.idMandatory;
                        dbMan.Rollback();
                        return ret;
                    }
                    // Items are deleted before their group, in the same order as in the update
                    // branch.
                    DOC_TAG_GROUP_ITEM dbTagGroupItem = new DOC_TAG_GROUP_ITEM();
                    dbTagGroupItem.CustomerId.WhereValue = req.CustomerId;
                    dbTagGroupItem.TagGroupId.WhereValue = req.TagGroup.TagGroupId;
                    dbMan.DeleteRows(dbTagGroupItem);
                    DOC_TAG_GROUP dgTagGroup = new DOC_TAG_GROUP();
                    dgTagGroup.CustomerId.WhereValue = req.CustomerId;
                    dgTagGroup.TagGroupId.WhereValue = req.TagGroup.TagGroupId;
                    dbMan.Delete(dgTagGroup);
                }
                else
                {
                    ret.ErrorCode = 1;
                    ret.ErrorMessage = Messages.invalidDmlType;
                    dbMan.Rollback();
                    return ret;
                }
                // Reached only after the chosen branch finished with no early return.
                dbMan.Commit();
            }
            catch (DocException ex)
            {
                // Undoes any rows already written in this call before returning the DocException's
                // code.
                dbMan.Rollback();
                ret.ErrorCode = ex.ErrCode;
                ret.ErrorMessage = ex.ErrMessage;
                return ret;
            }
            catch (Exception ex)
            {
                dbMan.Rollback();
                fun.InsertExceptionLog(ex, req, MethodBase.GetCurrentMethod().Name);
                ret.ErrorCode = 2;
                ret.ErrorMessage = Messages.generalErrMsg;
                return ret;
            }
            ret.Success = true;
            return ret;
        }


        /// <summary>
        /// Lists the caller's notifications, optionally narrowed by notification id and type from
        /// the search criteria, and maps each row onto a DocNotification. The customer filter is
        /// always applied.
        /// </summary>
        public NotificationResponse GetNotificationList(IDocRequest req, DbManager dbMan)
        {
            NotificationResponse ret = new NotificationResponse();
            List<DocNotification> rows = new List<DocNotification>();
            Mapping mpp = new Mapping();
            Function.Function fun = new Function.Function(req.LangCode);
            try
            {
                DOC_NOTIFICATION where = new DOC_NOTIFICATION();
                where.DocNotificationId.WhereValue = req.SearchCriteria.NotificationId;
                where.NotificationTypeId.WhereValue = req.SearchCriteria.NotificationTypeId;
                where.CustomerId.WhereValue = req.CustomerId;
                List<DOC_NOTIFICATION> notificationList = new List<DOC_NOTIFICATION>();
                notificationList = (List<DOC_NOTIFICATION>)dbMan.SelectBaseTableList(where);
                // An empty query result leaves ret.List as an empty list and still returns
                // Success.
                foreach (DOC_NOTIFICATION notification in notificationList)
                {
                    DocNotification item = new DocNotification();
                    mpp.BaseTableToObject(notification, item);
                    rows.Add(item);
                }
                ret.List = rows;
            }
            catch (DocException ex)
            {
                ret.ErrorCode = ex.ErrCode;
                ret.ErrorMessage = ex.ErrMessage;
                return ret;
            }
            catch (Exception ex)
            {
                fun.InsertExceptionLog(ex, req, MethodBase.GetCurrentMethod().Name);
                ret.ErrorCode = 2;
                ret.ErrorMessage = Messages.generalErrMsg;
                return ret;
            }
            ret.Success = true;
            return ret;
        }

    }
}
