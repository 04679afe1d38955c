/*
 * Searches the deleted document versions of the request's customer by building one SQL query from
 * whichever search criteria are filled in, and returns each row as a DeletedDocVerExtended. The
 * fixed SELECT and FROM text goes into sqlStrTemp, while sqlStr collects the WHERE clause. Every
 * condition ends in ' AND ', and each value travels as a named parameter in paramList. The
 * trailing ' AND ' is cut before ORDER BY is added. The two builders are then joined and run
 * through ExecuteDataTable, and the rows are mapped one by one, with the tag list copied
 * separately.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data;
using System.Text;
using System.Reflection;
using Document.Function;
using Document.Library;
using Util.DataAccess;
using Util.DataMapping;
using Util.DataLibrary;
using Util.TableLibrary;
namespace Document.Core
{
    public partial class Core
    {
        /// <summary>
        /// Search deleted doc
        /// </summary>
        public DeletedDocListResponse SearchDeletedDoc(IDocRequest req, DbManager dbMan)
        {
            var res = new DeletedDocListResponse();

           
            var mapping = new Mapping();

            // Each criterion uses its own fixed parameter name, and a parameter is added only when
            // its @prm marker is appended to sqlStr.
            var paramList = new List<DbParameter>();

            var sqlStrTemp = new StringBuilder();
            var sqlStr = new StringBuilder();

           
            var func = new Function.Function(req.LangCode);

            try
            {
                // Runs before the query is built; a DocException thrown here becomes the response
                // error.
                OnlyCustomerCanDoControl(req, dbMan);

                var docList = new List<DeletedDocVerExtended>();

                var dt = new DataTable();

                // The correlated subquery joins a version's tags from DOC_TAG_DELETED in
                // alphabetical order, each followed by ', ', through SQL Server FOR XML PATH('');
                // for example, tags b and a give 'a, b, '. Creator and deleter names come from two
                // aliases of DOC_USER joined in the WHERE clause below, so a row appears only when
                // both users exist in DOC_USER.
                sqlStrTemp.Append(
                @"SELECT D.CUSTOMER_ID,
                                             D.DOC_ID,
                                             D.DOC_VER_ID,
                                             D.VER_LEVEL0,
                                             D.DESCRIPTION,  
                                             U.NAME CREATED_USER_NAME,
                                             U2.NAME DELETED_USER_NAME,
                                             D.FILE_NAME,
                                             D.FILE_SIZE,
                                             D.CREATED_USER_ID,                                                                                      
                                             D.APPLICATION_NAME,
                                             D.DOC_CATEGORY_ID,
                                             D.VER_LEVEL1,                                        
                                             D.FILE_EXTENSION,         
                                             D.FILE_TYPE,
                                             D.HEIGHT,
                                             D.WIDTH,
                                             D.CREATED_DATE,
                                             D.EXPIRY_DATE,
                                             D.MODIFIED_USER_ID,
                                             D.MODIFIED_DATE,
                                             D.LENGTH,
                                             D.DELETED_USER_ID,
                                             D.DELETED_DATE,
                                             D.DELETED_DESCRIPTION,
                                        (SELECT TAG +', ' FROM DOC_TAG_DELETED WHERE DOC_VER_ID=D.DOC_VER_ID ORDER BY TAG FOR XML path('') , TYPE) AS TAG_LIST_STR
                                    FROM DOC_DELETED D, 
                                         DOC_USER U,
                                         DOC_USER U2");

                // The base condition always ends with ' AND ', so the WHERE clause is never empty
                // even when no optional criterion is set, and the final trim removes that ending.
                sqlStr.Append(@" WHERE U.USER_ID = D.CREATED_USER_ID  
                                    AND U2.USER_ID  = D.DELETED_USER_ID
                                    AND D.CUSTOMER_ID =@prm1 AND ");

                var prm = dbMan.GetNewDbParameter("prm1", req.CustomerId, DbType.Int64);
                paramList.Add(prm);



                // Each optional criterion appends its condition and parameter only when it is set;
                // unset criteria add nothing to the filter.
                if (req.SearchCriteria.CreatedUserId.HasValue)
                {
                    sqlStr.Append("D.CREATED_USER_ID =@prm2 AND ");
                    var prm2 = dbMan.GetNewDbParameter("prm2", req.SearchCriteria.CreatedUserId, DbType.Int64);
                    paramList.Add(prm2);
                }
                if (req.SearchCriteria.CategoryId.HasValue)
                {
                    sqlStr.Append("D.DOC_CATEGORY_ID =@prm5 AND ");
                    var prm5 = dbMan.GetNewDbParameter("prm5", req.SearchCriteria.CategoryId, DbType.Int64);
                    paramList.Add(prm5);
                }
                if (req.SearchCriteria.DeletedUserId.HasValue)
                {
                    sqlStr.Append("D.DELETED_USER_ID =@prm6 AND ");
                    var prm6 = dbMan.GetNewDbParameter("prm6", req.SearchCriteria.DeletedUserId, DbType.Int64);
                    paramList.Add(prm6);
                }
                if (req.SearchCriteria.DocId.HasValue)
                {
                    sqlStr.Append("D.DOC_ID =@prm7 AND ");
                    var prm7 = dbMan.GetNewDbParameter("prm7", req.SearchCriteria.DocId, DbType.Int64);
                    paramList.Add(prm7);
                }
                if (req.SearchCriteria.DocVerId.HasValue)
                {
                    sqlStr.Append("D.DOC_VER_ID =@prm8 AND ");
                    var prm8 = dbMan.GetNewDbParameter("prm8", req.SearchCriteria.DocVerId, DbType.Int64);
                    paramList.Add(prm8);
                }
                if (!string.IsNullOrEmpty(req.SearchCriteria.ApplicationName))
                {
                    sqlStr.Append("D.APPLICATION_NAME =@prm9 AND ");
                    var prm9 = dbMan.GetNewDbParameter("prm9", req.SearchCriteria.ApplicationName, DbType.String);
                    paramList.Add(prm9);
                }
                if (req.SearchCriteria.StartDateIsBiggerThan != null)
                {
                    sqlStr.Append("D.CREATED_DATE >=@prm10 AND ");
                    var prm10 = dbMan.GetNewDbParameter("prm10", req.SearchCriteria.StartDateIsBiggerThan.Value, DbType.DateTime);
                    paramList.Add(prm10);
                }
                // The end date is moved one day later and compared with '<', so documents created
                // at any time on the chosen end day are included. For example, an end date of
                // midnight on day D becomes CREATED_DATE < midnight of day D+1.
                if (req.SearchCriteria.EndDateIsSmallerThan != null)
                {
                    sqlStr.Append("D.CREATED_DATE <@prm11 AND ");
                    var prm11 = dbMan.GetNewDbParameter("prm11", req.SearchCriteria.EndDateIsSmallerThan.Value.AddDays(1), DbType.DateTime);
                    paramList.Add(prm11);
                }

                if (req.SearchCriteria.DeletedDateIsBiggerThan != null)
                {
                    sqlStr.Append("D.DELETED_DATE >=@prm15 AND ");
                    var prm15 = dbMan.GetNewDbParameter("prm15", req.SearchCriteria.DeletedDateIsBiggerThan.Value, DbType.DateTime);
                    paramList.Add(prm15);
                }
                // Uses the same one-day shift for the upper bound of the deletion date range.
                if (req.SearchCriteria.DeletedDateIsSmallerThan != null)
                {
                    sqlStr.Append("D.DELETED_DATE <@prm16 AND ");
                    var prm16 = dbMan.GetNewDbParameter("prm16", req.SearchCriteria.DeletedDateIsSmallerThan.Value.AddDays(1), DbType.DateTime);
                    paramList.Add(prm16);
                }
                // The value is wrapped in % on both sides so LIKE matches the text anywhere in the
                // file name. The wildcards go into the parameter value, not into the SQL text.
                if (!string.IsNullOrEmpty(req.SearchCriteria.FileName))
                {
                    sqlStr.Append("D.FILE_NAME like @prm13 AND ");
                    var prm13 = dbMan.GetNewDbParameter("prm13", "%" + req.SearchCriteria.FileName + "%", DbType.String);
                    paramList.Add(prm13);
                }
                if (!string.IsNullOrEmpty(req.SearchCriteria.DocDescription))
                {
                    sqlStr.Append("D.DESCRIPTION like @prm17 AND ");
                    var prm17 = dbMan.GetNewDbParameter("prm17", "%" + req.SearchCriteria.DocDescription + "%", DbType.String);
                    paramList.Add(prm17);
                }



                // Only the first size flag that is set applies, because of the else-if chain. The
                // bounds are 1048576 (1024*1024 bytes), 10485760 (ten times that) and 52428800
                // (fifty times that). A file of exactly 1048576 bytes, like one of exactly
                // 10485760 bytes, falls in the 1-to-10 range.
                if (req.SearchCriteria.SizeSmallerThan1mb)
                {
                    sqlStr.Append("D.FILE_SIZE < 1048576 AND ");
                }
                else if (req.SearchCriteria.SizeBetween1and10)
                {
                    sqlStr.Append("D.FILE_SIZE <= 10485760 AND D.FILE_SIZE >= 1048576 AND ");
                }
                else if (req.SearchCriteria.SizeBetween10and50)
                {
                    sqlStr.Append("D.FILE_SIZE <= 52428800 AND D.FILE_SIZE > 10485760 AND ");
                }
                else if (req.SearchCriteria.SizeBiggerThan50mb)
                {
                    sqlStr.Append("D.FILE_SIZE > 52428800 AND ");
                }

                //Eger preVersion'lar gelmeyecekse DOC_VER_ID = DOC_VER_ID
                if (!req.SearchCriteria.PreviousVersionInclude)
                {
                    sqlStr.Append("D.DOC_VER_ID = D.DOC_VER_ID AND ");
                }

                // A tag string containing commas is split, and a piece is kept only when its
                // length before trimming is above 1; it is then trimmed. For example, 'ab,c, de'
                // keeps 'ab' and 'de' and drops 'c'. A string without a comma is used whole and
                // untrimmed.
                if (!string.IsNullOrEmpty(req.SearchCriteria.Tag))
                {
                    var tempTagStrList = new List<string>();

                    if (req.SearchCriteria.Tag.Contains(","))
                    {
                        string[] tempTagArr = req.SearchCriteria.Tag.Split(',');

                        foreach (string tempTag in tempTagArr)
                        {
                            if (tempTag.Length > 1)
                            {
                                tempTagStrList.Add(tempTag.Trim());
                            }
                        }
                    }
                    else
                    {
                        tempTagStrList.Add(req.SearchCriteria.Tag);
                    }

                    if (tempTagStrList.Count > 0)
                    {
                        // Matches versions that carry any one of the listed tags, not all of them.
                        // Each tag gets its own parameter, and the parameters are joined by
                        // commas; for example, two tags give IN (@prmTag0,@prmTag1)).
                        sqlStr.Append("D.DOC_VER_ID IN (SELECT TAG.DOC_VER_ID FROM DOC_TAG_DELETED TAG WHERE TAG.TAG IN (");

                        for (int i = 0; i < tempTagStrList.Count; i++)
                        {
                            var tagPrm = dbMan.GetNewDbParameter("prmTag" + i, tempTagStrList[i], DbType.String);
                            paramList.Add(tagPrm);

                            if (i == tempTagStrList.Count - 1)
                            {
                                sqlStr.Append("@prmTag" + i);
                            }
                            else
                            {
                                sqlStr.Append("@prmTag" + i + ",");
                            }

                        }

                        sqlStr.Append(")) ");
                    }



                }

                // When the last condition added was the tag clause, the text ends in ')) ' and
                // nothing is cut. Otherwise removing five characters drops both the space and 'AND
                // ', so ORDER BY follows a complete condition.
                if (sqlStr.ToString().EndsWith("AND "))
                {
                    sqlStr.Remove(sqlStr.Length - 5, 5); // remove the ending 'and '
                }



                sqlStr.Append(" ORDER BY DELETED_DATE DESC");

                // AppendLine places the WHERE and ORDER BY text after the FROM list in sqlStrTemp,
                // which is the only string executed.
                sqlStrTemp.AppendLine(sqlStr.ToString());

                dt = dbMan.ExecuteDataTable(sqlStrTemp.ToString(), paramList);

                foreach (DataRow row in dt.Rows)
                {
                    var doc = new DeletedDocVerExtended();

                    mapping.DataRowToObject(row, doc);

                    // TAG_LIST_STR is copied by hand after DataRowToObject. When a version has no
                    // tags the subquery returns NULL, and DBNull's ToString turns that into an
                    // empty string.
                    doc.TagListStr = row["TAG_LIST_STR"].ToString();
                    docList.Add(doc);
                }

                res.DocList = docList;
            }
            catch (DocException ex)
            {
                res.ErrorCode = ex.ErrCode;
                res.ErrorMessage = ex.ErrMessage;
                return res;
            }
            catch (Exception ex)
            {
                // Logs DocId and DocVerId from the criteria together with the request; this method
                // returns code 1 with the general message.
                func.InsertExceptionLog(ex, req, MethodBase.GetCurrentMethod().Name, req.SearchCriteria.DocId, req.SearchCriteria.DocVerId);
                res.ErrorCode = 1;
                res.ErrorMessage = Messages.generalErrMsg;
                return res;
            }

            res.Success = true;
            return res;
        }
    }
}
