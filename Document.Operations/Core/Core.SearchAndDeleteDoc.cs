/*
 * Searches document versions with a permission-filtered, paged SQL query, and deletes the newest
 * version of a document together with its tags, files and disk-usage totals. SearchDoc starts from
 * a fixed SELECT and adds one condition ending in "AND " for each optional search criterion, plus
 * a matching parameter. It then wraps the query in a CTE to page by row number and maps each row
 * into a DocVerExtended. DeleteDoc works inside a transaction on the passed DbManager. It archives
 * the latest version's tags and row, repoints or removes the parent DOC, reduces the usage
 * counters and commits. After the commit it moves or deletes the files and writes an access log.
 */
using Document.Library;
using Util.DataAccess;
using Util.DataLibrary;
using Util.DataMapping;
using Util.TableLibrary;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Text;
using Util.FileSystemManager;
using System.IO;
using System;
using System.Linq;
using System.Reflection;
using Document.Function;

namespace Document.Core
{
    public partial class Core
    {
        /// <summary>
        /// Returns one page of matching versions in DocList; RowCount is filled only when
        /// GetRowCount is true, and Success is set only after the whole try block completes.
        /// </summary>
        public DocListResponse SearchDoc(IDocRequest req, DbManager dbMan)
        {
            DocListResponse res = new DocListResponse();
            Mapping mapping = new Mapping();
            List<DbParameter> parameters = new List<DbParameter>();
            StringBuilder stbQuery = new StringBuilder();
            StringBuilder stbCondition = new StringBuilder();
            Function.Function fn = new Function.Function(req.LangCode);
            // This call runs before the try block, so an exception from it reaches the caller
            // instead of becoming an error response.
            fn.PageRowCountControl(req, dbMan);

            try
            {
                // A null or empty description means no description filter; a one-character value
                // is rejected with ErrorCode 1 before any query runs. The tag check below works
                // the same way.
                if (!string.IsNullOrEmpty(req.SearchCriteria.DocDescription) && req.SearchCriteria.DocDescription.Length < 2)
                {
                    res.ErrorCode = 1;
                    res.ErrorMessage = Messages.descShouldBeMin;
                    return res;
                }

                if (!string.IsNullOrEmpty(req.SearchCriteria.Tag) && req.SearchCriteria.Tag.Length < 2)
                {
                    res.ErrorCode = 1;
                    res.ErrorMessage = Messages.tagShouldBeMin;
                    return res;
                }

                List<DocVerExtended> list = new List<DocVerExtended>();


                DataTable dtbl = new DataTable();
                // RowNum numbers the matches newest first by CREATED_DATE, and the paging clause
                // at the end selects on it. TAG_LIST_STR joins the version's tags in alphabetical
                // order, each followed by ", ", through SQL Server's FOR XML PATH.
                stbQuery.Append(@"SELECT ROW_NUMBER() OVER (ORDER BY v.CREATED_DATE DESC) AS RowNum,
                                         V.DOC_ID,
                                         V.DOC_VER_ID,
                                         V.VER_LEVEL0,
                                         T.DESCRIPTION CATEGORY_DESC,  
                                         U.NAME CREATED_USER_NAME,
                                         U2.NAME MODIFIED_USER_NAME,
                                         V.FILE_NAME,
                                         V.FILE_SIZE,
                                         V.CREATED_USER_ID,                                                                                      
                                         V.APPLICATION_NAME,
                                         V.DESCRIPTION,
                                         V.DOC_CATEGORY_ID,
                                         V.VER_LEVEL1,                                        
                                         V.FILE_EXTENSION,         
                                         V.FILE_TYPE,
                                         V.HEIGHT,
                                         V.WIDTH,
                                         V.CREATED_DATE,
                                         V.EXPIRY_DATE,
                                         V.MODIFIED_USER_ID,
                                         V.MODIFIED_DATE,
                                         V.LENGTH,
                                         V.MOBILE_THUMB_PATH,
                                         V.THUMB_PATH,
                                         (SELECT TAG +', ' FROM DOC_TAG WHERE DOC_VER_ID=V.DOC_VER_ID ORDER BY TAG FOR XML path('') , TYPE) AS TAG_LIST_STR
                                    FROM DOC_VER V,
                                         DOC D,
                                         DOC_CATEGORY T,
                                         DOC_USER U,
                                         DOC_USER U2");

                // The joins link each version to its document, category, creating user and
                // modifying user. The IN subquery keeps only categories the user may read
                // directly, through a group, or through their department. The text ends in "AND "
                // so that every optional filter can append its own condition ending the same way.
                stbCondition.Append(@"  Where D.DOC_ID = V.DOC_ID
                                        AND V.DOC_CATEGORY_ID = T.DOC_CATEGORY_ID 
                                        AND U.USER_ID = V.CREATED_USER_ID  
                                        AND U2.USER_ID  = V.MODIFIED_USER_ID                                     
                                        AND V.CUSTOMER_ID = @PRM1
                                        AND V.DOC_CATEGORY_ID IN
                                                        ( SELECT DOC_CATEGORY_ID
                                                            FROM DOC_USER_ROLE
                                                           WHERE USER_ID = @PRM2
                                                             AND XREAD = 1
                                                           UNION
                                                          SELECT DOC_CATEGORY_ID
                                                            FROM DOC_USER_GROUP_ROLE GR, DOC_USER_GROUP_USER GU
                                                           WHERE GR.GROUP_ID = GU.GROUP_ID
                                                             AND GU.USER_ID    = @PRM3
                                                             AND GR.XREAD = 1
                                                           UNION
                                                          SELECT DOC_CATEGORY_ID
                                                            FROM DOC_DEPT_ROLE DR, DOC_USER DU
                                                           WHERE DR.DEPT_ID = DU.DEPT_ID
                                                             AND DU.USER_ID    = @PRM4
                                                             AND DR.XREAD = 1
                                                        ) AND ");

                // The same UserId is bound three times because each branch of the permission
                // subquery uses its own parameter name.
                DbParameter parameter1 = dbMan.GetNewDbParameter("prm1", req.CustomerId, DbType.String);
                parameters.Add(parameter1);
                DbParameter parameter2 = dbMan.GetNewDbParameter("prm2", req.UserId, DbType.String);
                parameters.Add(parameter2);
                DbParameter parameter3 = dbMan.GetNewDbParameter("prm3", req.UserId, DbType.String);
                parameters.Add(parameter3);
                DbParameter parameter4 = dbMan.GetNewDbParameter("prm4", req.UserId, DbType.String);
                parameters.Add(parameter4);

                if (!String.IsNullOrEmpty(req.SearchCriteria.FileType))
                {
                    stbCondition.Append("v.FILE_TYPE =@prm5 AND ");
                    DbParameter parameter5 = dbMan.GetNewDbParameter("prm5", req.SearchCriteria.FileType, DbType.String);
                    parameters.Add(parameter5);
                }

                // The category filter covers the given category and its descendants. Direct
                // children are found in memory in the customer's category table, and each child is
                // passed to fn.AddChildCatId with the id list by ref, so that call can append
                // further ids. For example, category 5 with children 7 and 9 gives "5,7,9" before
                // any deeper levels are added.
                if (req.SearchCriteria.CategoryId != null)
                {
                    string categoryIds = req.SearchCriteria.CategoryId.ToString();
                    DOC_CATEGORY objcat = new DOC_CATEGORY();
                    objcat.CustomerId.WhereValue = req.CustomerId;
                    DataTable dtCat = dbMan.Select(objcat);
                    DataRow[] categoryRowsArray = dtCat.Select("PARENT_DOC_CATEGORY_ID=" + req.SearchCriteria.CategoryId.ToString());
                    foreach (var item in categoryRowsArray)
                    {
                        string catId = item["DOC_CATEGORY_ID"].ToString();
                        categoryIds += "," + catId;
                        fn.AddChildCatId(dtCat, catId, ref categoryIds);
                    }
                    stbCondition.Append("v.DOC_CATEGORY_ID IN(" + categoryIds + ") AND ");
                }

                if (req.SearchCriteria.CreatedUserId != null)
                {
                    stbCondition.Append("v.CREATED_USER_ID =@prm6 AND ");
                    DbParameter parameter6 = dbMan.GetNewDbParameter("prm6", req.SearchCriteria.CreatedUserId, DbType.Int64);
                    parameters.Add(parameter6);
                }
                if (req.SearchCriteria.DocId != null)
                {
                    stbCondition.Append("v.DOC_ID =@prm7 AND ");
                    DbParameter parameter7 = dbMan.GetNewDbParameter("prm7", req.SearchCriteria.DocId, DbType.Int64);
                    parameters.Add(parameter7);
                }
                if (req.SearchCriteria.DocVerId != null)
                {
                    stbCondition.Append("v.DOC_VER_ID =@prm8 AND ");
                    DbParameter parameter8 = dbMan.GetNewDbParameter("prm8", req.SearchCriteria.DocVerId, DbType.Int64);
                    parameters.Add(parameter8);
                }
                if (!String.IsNullOrEmpty(req.SearchCriteria.ApplicationName))
                {
                    stbCondition.Append("v.APPLICATION_NAME =@prm9 AND ");
                    DbParameter parameter9 = dbMan.GetNewDbParameter("prm9", req.SearchCriteria.ApplicationName, DbType.String);
                    parameters.Add(parameter9);
                }
                if (req.SearchCriteria.StartDateIsBiggerThan != null)
                {
                    // The start date is inclusive through >=.
                    stbCondition.Append("v.CREATED_DATE >=@prm10 AND ");
                    DbParameter parameter10 = dbMan.GetNewDbParameter("prm10", req.SearchCriteria.StartDateIsBiggerThan.Value, DbType.DateTime);
                    parameters.Add(parameter10);
                }
                if (req.SearchCriteria.EndDateIsSmallerThan != null)
                {
                    // The end date is made inclusive by adding one day and comparing with strict
                    // less-than: an end of day D becomes "< D+1", so rows created at any time on D
                    // still match.
                    stbCondition.Append("v.CREATED_DATE <@prm11 AND ");
                    DbParameter parameter11 = dbMan.GetNewDbParameter("prm11", (req.SearchCriteria.EndDateIsSmallerThan.Value.AddDays(1)), DbType.DateTime);
                    parameters.Add(parameter11);
                }
                if (req.SearchCriteria.ExpiryDateIsBiggerThan != null)
                {
                    stbCondition.Append("v.EXPIRY_DATE >=@prm12 AND ");
                    DbParameter parameter12 = dbMan.GetNewDbParameter("prm12", req.SearchCriteria.ExpiryDateIsBiggerThan.Value, DbType.DateTime);
                    parameters.Add(parameter12);
                }
                if (req.SearchCriteria.ExpiryDateIsSmallerThan != null)
                {
                    // The expiry upper bound uses the same one-day shift as the created-date upper
                    // bound, bound under the name prm121.
                    stbCondition.Append("v.EXPIRY_DATE <@prm121 AND ");
                    DbParameter parameter12 = dbMan.GetNewDbParameter("prm121", (req.SearchCriteria.ExpiryDateIsSmallerThan.Value.AddDays(1)), DbType.DateTime);
                    parameters.Add(parameter12);
                }
                if (!String.IsNullOrEmpty(req.SearchCriteria.FileName))
                {
                    // Wrapping the value in % turns the filter into a substring match; the
                    // description filter below does the same.
                    stbCondition.Append("v.FILE_NAME like @prm13 AND ");
                    DbParameter parameter13 = dbMan.GetNewDbParameter("prm13", "%" + req.SearchCriteria.FileName + "%", DbType.String);
                    parameters.Add(parameter13);
                }
                if (!String.IsNullOrEmpty(req.SearchCriteria.DocDescription))
                {
                    stbCondition.Append("v.DESCRIPTION like @prm15 AND ");
                    DbParameter parameter15 = dbMan.GetNewDbParameter("prm15", "%" + req.SearchCriteria.DocDescription + "%", DbType.String);
                    parameters.Add(parameter15);
                }
                // The size flags are alternatives checked in order, so only the first true flag
                // applies. The limits are in bytes: 1024*1024 is 1 MB, 10240*1024 is 10 MB and
                // 51200*1024 is 50 MB. A file of exactly 1 MB or exactly 10 MB falls in the 1–10
                // bucket, and one of exactly 50 MB falls in the 10–50 bucket.
                if (req.SearchCriteria.SizeSmallerThan1mb)
                {
                    stbCondition.Append("v.FILE_SIZE < 1024 * 1024 AND ");
                }
                else if (req.SearchCriteria.SizeBetween1and10)
                {
                    stbCondition.Append("v.FILE_SIZE <= 10240 * 1024 AND v.FILE_SIZE >= 1024 * 1024 AND ");
                }
                else if (req.SearchCriteria.SizeBetween10and50)
                {
                    stbCondition.Append("v.FILE_SIZE <= 51200 * 1024 AND v.FILE_SIZE > 10240 * 1024 AND ");
                }
                else if (req.SearchCriteria.SizeBiggerThan50mb)
                {
                    stbCondition.Append("v.FILE_SIZE > 51200 * 1024 AND ");
                }

                // Unless previous versions are wanted, only the version that the DOC row currently
                // points at is returned for each document.
                if (!req.SearchCriteria.PreviousVersionInclude)
                {
                    stbCondition.Append("v.DOC_VER_ID = D.DOC_VER_ID AND ");
                }

                if (!String.IsNullOrEmpty(req.SearchCriteria.Tag))
                {
                    List<String> tagList = new List<string>();

                    // A comma-separated value is split, and pieces of one character or fewer are
                    // dropped before trimming. For example, "ab, c,x" keeps "ab", keeps " c"
                    // (length 2) as "c", and drops "x". A value without a comma is used untrimmed.
                    if (req.SearchCriteria.Tag.Contains(","))
                    {
                        string[] tagArr = req.SearchCriteria.Tag.Split(',');
                        foreach (var item in tagArr)
                        {
                            if (item.Length > 1)
                            {
                                tagList.Add(item.Trim());
                            }
                        }
                    }
                    else
                    {
                        tagList.Add(req.SearchCriteria.Tag);
                    }

                    // If every piece was dropped, no tag condition is added. Otherwise each tag is
                    // bound as prmTag0, prmTag1 and so on, and a version matches if it has any one
                    // of the tags.
                    if (tagList.Count > 0)
                    {
                        stbCondition.Append(@"V.DOC_VER_ID IN (SELECT TAG.DOC_VER_ID FROM DOC_TAG TAG WHERE TAG.TAG IN (");
                        for (int i = 0; i < tagList.Count; i++)
                        {
                            string tagParamName = "prmTag" + i;
                            if (i == tagList.Count - 1)
                            {
                                stbCondition.Append("@" + tagParamName);
                            }
                            else
                            {
                                stbCondition.Append("@" + tagParamName + ",");
                            }
                            parameters.Add(dbMan.GetNewDbParameter(tagParamName, tagList[i], DbType.String));
                        }
                        stbCondition.Append("))");
                    }
                }
                // Every appended condition except the tag one ends in " AND ", so removing five
                // characters strips the trailing conjunction along with its leading space. A query
                // that ends with the tag condition ends in "))" and is left as is.
                if (stbCondition.ToString().EndsWith("AND "))
                    stbCondition.Remove(stbCondition.Length - 5, 5);

                stbQuery.Append(stbCondition.ToString());

                if (req.SearchCriteria.GetRowCount == true)
                {
                    string queryRowCount = @"WITH Docs  AS ( " + stbQuery.ToString() + ")";
                    queryRowCount += " SELECT Count(*) FROM Docs";
                    // The parameters are recreated rather than reused, because the same list is
                    // passed again to the page query below and an ADO.NET parameter object can
                    // belong to only one command's collection at a time.
                    var parametersRowCount = new List<DbParameter>();
                    foreach (var param in parameters)
                    {
                        var newParam = dbMan.GetNewDbParameter(param.ParameterName, param.Value, param.DbType);
                        parametersRowCount.Add(newParam);
                    }
                    // The count runs over the full filtered CTE, so it gives the total number of
                    // matches regardless of the requested page.
                    res.RowCount = Convert.ToInt64(dbMan.ExecuteScalar(queryRowCount, parametersRowCount));
                }

                string query = @"WITH Docs  AS ( " + stbQuery.ToString() + ")";
                // BETWEEN is inclusive: RowStartId 1 and RowEndId 20 return the first 20 rows by
                // RowNum.
                query += string.Format(" SELECT * FROM Docs WHERE RowNum  BETWEEN {0} AND {1}", req.SearchCriteria.RowStartId, req.SearchCriteria.RowEndId);

                dtbl = dbMan.ExecuteDataTable(query, parameters);


                foreach (DataRow row in dtbl.Rows)
                {
                    DocVerExtended obj = new DocVerExtended();
                    // The aliased join columns are not version fields, so they are assigned
                    // explicitly after the generic row mapping.
                    mapping.DataRowToObject(row, obj);

                    obj.DocCategoryDesc = row["CATEGORY_DESC"].ToString();
                    obj.CreatedUserName = row["CREATED_USER_NAME"].ToString();
                    obj.ModifiedUserName = row["MODIFIED_USER_NAME"].ToString();
                    // For a version with no tags the column is DBNull, whose ToString gives an
                    // empty string. Otherwise the string keeps a trailing ", ".
                    obj.TagListStr = row["TAG_LIST_STR"].ToString();
                    if (req.SearchCriteria.IncludeThumbnail)
                    {
                        // Thumbnail bytes are read from disk only when requested and when the file
                        // exists; a missing file leaves the property unset without raising an
                        // error.
                        if (File.Exists(obj.ThumbPath))
                        {
                            obj.Thumbnail = FileSystemManager.ReadFile(obj.ThumbPath);
                        }
                    }
                    if (req.SearchCriteria.IncludeMobileThumbnail)
                    {
                        if (File.Exists(obj.MobileThumbPath))
                        {
                            obj.MobileThumbnail = FileSystemManager.ReadFile(obj.MobileThumbPath);
                        }
                    }
                    list.Add(obj);
                }
                res.DocList = list;

            }
            catch (DocException dex)
            {
                // DocException carries its own code and message, which are passed through
                // unchanged. Any other exception is logged with the requested ids and reported
                // with the generic message.
                res.ErrorCode = dex.ErrCode;
                res.ErrorMessage = dex.ErrMessage;
                return res;
            }
            catch (Exception ex)
            {

                fn.InsertExceptionLog(ex, req, MethodBase.GetCurrentMethod().Name, req.SearchCriteria.DocId, req.SearchCriteria.DocVerId);
                res.ErrorCode = 1;
                res.ErrorMessage = Messages.generalErrMsg;
                return res;
            }
            res.Success = true;
            return res;
        }

        /// <summary>
        /// Deletes only the newest version of the given document; older versions stay.
        /// DOC_TAG_DELETED and DOC_DELETED keep a record of the tags and the version row. Success
        /// is set only when every step, including the access log insert, completes.
        /// </summary>
        public DocResponse DeleteDoc(IDocRequest req, DbManager dbMan)
        {
            long tickStart = Environment.TickCount;
            DocResponse res = new DocResponse();
            Function.Function fn = new Function.Function(req.LangCode);
            var previousDocVerId = (long?)null;
            var maxDocVerId = (long?)null;
            DOC_VER objDocVer = new DOC_VER();
            long fileSize = 0;
            try
            {
                // The validation returns happen before the transaction starts, so they need no
                // rollback.
                if (req.SearchCriteria == null)
                {
                    res.ErrorCode = 1;
                    res.ErrorMessage = Messages.searchCriMandatory;
                    return res;
                }
                if (req.SearchCriteria.DocId == null)
                {
                    res.ErrorCode = 1;
                    res.ErrorMessage = Messages.docIdMandatory;
                    return res;
                }

                dbMan.BeginTransaction();

                
                // Sorting descending puts the newest version in row 0 and the version that becomes
                // current in row 1.
                var query = @"select DOC_VER_ID
                                 From DOC_VER 
                                Where DOC_ID =@prm1
                             order by DOC_VER_ID desc";


                DbParameter parameter1 = dbMan.GetNewDbParameter("prm1", req.SearchCriteria.DocId.Value, DbType.Int64);

                var dt = dbMan.ExecuteDataTable(query, parameter1);
                if (dt.Rows.Count == 0)
                {
                    res.ErrorCode = 1;
                    res.ErrorMessage = Messages.docNotFound + ": " + req.SearchCriteria.DocId.Value.ToString();
                    dbMan.Rollback();
                    return res;
                }

                maxDocVerId = Convert.ToInt64(dt.Rows[0][0]);

                objDocVer.DocVerId.WhereValue = maxDocVerId;
                objDocVer.CustomerId.WhereValue = req.CustomerId;
                // The version is loaded restricted to the requesting customer. Its file size is
                // kept for the usage decrement further down.
                objDocVer = (DOC_VER)dbMan.SelectBaseTable(objDocVer);
                fileSize = objDocVer.FileSize.Value.Value;

                // The delete permission is checked on the version's category before any row is
                // changed, so an exception here leaves nothing to undo but the open transaction,
                // which the catch blocks roll back.
                fn.UserRoleControl(req, objDocVer.DocCategoryId.Value, DmlType.Delete, dbMan);


                objDocVer.DocVerId.WhereValue = maxDocVerId;

                var tags = new DOC_TAG();
                tags.DocVerId.WhereValue = maxDocVerId;
                // The tags are copied into DOC_TAG_DELETED one by one before DeleteRows removes
                // them from DOC_TAG.
                var deletedTags = dbMan.SelectBaseTableList(tags);
                foreach (DOC_TAG item in deletedTags)
                {
                    DOC_TAG_DELETED t = new DOC_TAG_DELETED();
                    t.DocVerId.Value = maxDocVerId;
                    t.Tag.Value = item.Tag.Value;
                    t.CustomerId.Value = req.CustomerId;
                    dbMan.Insert(t);
                }
                dbMan.DeleteRows(tags);
                dbMan.Delete(objDocVer);

                // If this was the only version, the DOC row itself is deleted. Otherwise it is
                // repointed to the next newest: with versions 12, 9 and 4, version 12 is removed
                // and DOC_VER_ID becomes 9.
                if (dt.Rows.Count == 1)
                {
                    DOC doc = new DOC();
                    doc.DocId.WhereValue = req.SearchCriteria.DocId.Value;
                    dbMan.Delete(doc);
                }
                else if (dt.Rows.Count > 1)
                {
                    previousDocVerId = Convert.ToInt64(dt.Rows[1][0]);
                    DOC doc = new DOC();
                    doc.DocId.WhereValue = req.SearchCriteria.DocId.Value;
                    doc.DocVerId.Value = previousDocVerId;
                    dbMan.Update(doc);
                }

                // The file path is captured now because the files are moved or deleted only after
                // the commit.
                var filePath = objDocVer.FilePath.Value;

                var deletedRootPath = fn.GetValueFromIssConfig(IssCfgVariable.DocDeletedRootPath, dbMan).ToString();
                // Builds root/customer/year/month/day/versionId from today's date without zero
                // padding, so the third month gives a folder named "3".
                var deletedDirectory = Path.Combine(deletedRootPath, req.CustomerId.ToString(), DateTime.Today.Year.ToString(), DateTime.Today.Month.ToString(), DateTime.Today.Day.ToString(), objDocVer.DocVerId.Value.ToString());

                // A value of 1 archives the file into deletedDirectory; any other value deletes it
                // outright.
                int storeDeletedFiles = Convert.ToInt32(fn.GetValueFromIssConfig(IssCfgVariable.StoreDeletedFiles,dbMan));

                DOC_DELETED docDeleted = new DOC_DELETED();
                Mapping mapping = new Mapping();
                // DOC_DELETED receives the version's mapped fields plus who deleted it and when.
                // DeletedFilePath is set only when the file is archived.
                mapping.BaseTableToBaseTable(objDocVer, docDeleted);
                if (storeDeletedFiles == 1)
                {
                    docDeleted.DeletedFilePath.Value = deletedDirectory;
                }
                docDeleted.DeletedUserId.Value = req.UserId;
                docDeleted.DeletedDeptId.Value = req.UserDeptId;
                docDeleted.DeletedDate.Value = DateTime.Now;
                dbMan.Insert(docDeleted);

                #region user size

                // Disk usage is charged back to the version's creator, not to the deleting user,
                // and the customer total is reduced by the same file size.
                DOC_USER objUser = new DOC_USER();
                objUser.UserId.WhereValue = objDocVer.CreatedUserId.Value;
                objUser = (DOC_USER)dbMan.SelectBaseTable(objUser);

                DOC_CUSTOMER objCustomer = new DOC_CUSTOMER();
                objCustomer.CustomerId.WhereValue = req.CustomerId;
                objCustomer = (DOC_CUSTOMER)dbMan.SelectBaseTable(objCustomer);

                objUser.DiskUsage.Value = objUser.DiskUsage.Value.Value - fileSize;
                objUser.UserId.WhereValue = objDocVer.CreatedUserId.Value;
                dbMan.Update(objUser);

                objCustomer.DiskUsage.Value = objCustomer.DiskUsage.Value.Value - fileSize;
                objCustomer.CustomerId.WhereValue = req.CustomerId;
                dbMan.Update(objCustomer);

                #endregion

                // The commit comes before any file is touched, so the files move or disappear only
                // once the database changes are stored.
                dbMan.Commit();

                if (storeDeletedFiles == 1)
                { 
                    FileSystemManager.MoveFile(filePath, deletedDirectory);
                }
                else
                {
                    File.Delete(filePath);
                }

                // Thumbnails are deleted, never archived, and only when a path is recorded.
                if (!String.IsNullOrEmpty(objDocVer.ThumbPath.Value))
                {
                    File.Delete(objDocVer.ThumbPath.Value);
                }
                if (!String.IsNullOrEmpty(objDocVer.MobileThumbPath.Value))
                {
                    File.Delete(objDocVer.MobileThumbPath.Value);
                }

                // The duration covers the database work and the file operations, in milliseconds
                // from Environment.TickCount.
                long duration = Environment.TickCount - tickStart;

                // The category is loaded only to copy its description into the access log entry.
                DOC_CATEGORY objCategory = new DOC_CATEGORY();
                objCategory.CustomerId.WhereValue = req.CustomerId;
                objCategory.DocCategoryId.WhereValue = objDocVer.DocCategoryId.Value;
                objCategory = (DOC_CATEGORY)dbMan.SelectBaseTable(objCategory);

                // The log row is inserted after the commit, outside the transaction that held the
                // delete.
                DOC_ACCESS_LOG objLog = new DOC_ACCESS_LOG();
                objLog.CustomerId.Value = req.CustomerId;
                objLog.UserId.Value = req.UserId;
                objLog.DocId.Value = objDocVer.DocId.Value;
                objLog.DocVerId.Value = objDocVer.DocVerId.Value;
                objLog.DocCategoryId.Value = objDocVer.DocCategoryId.Value;
                objLog.DmlType.Value = DmlType.Delete;
                objLog.ApplicationName.Value = req.ApplicationName;
                objLog.Ip.Value = req.Ip;
                objLog.CreatedDate.Value = DateTime.Now;
                objLog.Duration.Value = duration;
                objLog.FileSize.Value = objDocVer.FileSize.Value;
                objLog.UserName.Value = req.UserName;
                objLog.DocCategoryDesc.Value = objCategory.Description.Value;
                objLog.FileName.Value = objDocVer.FileName.Value;
                dbMan.Insert(objLog);
            }
            catch (DocException dex)
            {
                // The rollback undoes the database changes made by this call when the exception
                // comes before the commit.
                dbMan.Rollback();
                res.ErrorCode = dex.ErrCode;
                res.ErrorMessage = dex.ErrMessage;
                return res;
            }
            catch (Exception ex)
            {
                dbMan.Rollback();
                fn.InsertExceptionLog(ex, req, MethodBase.GetCurrentMethod().Name, req.SearchCriteria.DocId, maxDocVerId);
                res.ErrorCode = 1;
                res.ErrorMessage = Messages.generalErrMsg;
                return res;
            }

            res.Success = true;

            return res;
        }
    }
}
