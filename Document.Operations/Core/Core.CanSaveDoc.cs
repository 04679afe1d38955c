/*
 * Checks whether an uploaded document may be saved, and rejects it as soon as one rule fails. It
 * checks the request's own fields first, then the rules of the customer's category: mandatory
 * description, expiry date and tags, tag groups, size limit, role and file kind. It then checks
 * user and customer disk quotas, whether the target document exists and tag lengths. The database
 * reads all go through the passed DbManager, and the role and config checks go through a Function
 * helper built for the request language. On success the response carries either a newly generated
 * temp file name or the caller's checked temp path, plus the streamed size when that file exists.
 */
using System;
using Document.Function;
using Document.Library;
using Util.Encryption;
using Util.FileSystemManager;
using System.IO;
using System.Data;
using Util.TableLibrary;
using Util.DataLibrary;
using Util.DataMapping;
using System.Reflection;
using System.Collections.Generic;
using Util.DataAccess;
using Util.Imaging;
using System.Data.Common;

namespace Document.Core
{
    /// <summary>
    /// core processor
    /// </summary>
    public partial class Core
    {
        /// <summary>
        /// according to the current category settings,
        /// according to the uploaded document, 
        /// it determines that the uploaded document can be processed.
        /// </summary>
        public CanSaveDocResponse CanSaveDoc(DocRequest req, DbManager dbMan)
        {
            // The response starts at its defaults, and every rejection below sets ErrorCode to 1
            // with a message and returns at once. Only the end of the method sets Success, so the
            // first failed rule decides the message.
            CanSaveDocResponse res = new CanSaveDocResponse();
            Function.Function fnc = new Function.Function(req.LangCode);
            try
            {
                if (req.Doc == null)
                {
                    res.ErrorCode = 1;
                    res.ErrorMessage = Messages.docMandatory;
                    return res;
                }
                DocVerExtended doc = req.Doc;
                if (doc.FileSize == 0)
                {
                    res.ErrorCode = 1;
                    res.ErrorMessage = Messages.fileSize + ": 0";
                    return res;
                }
                if (string.IsNullOrEmpty(doc.FileName))
                {
                    res.ErrorCode = 1;
                    res.ErrorMessage = Messages.fileNameMandatory;
                    return res;
                }
                // Names of up to 150 characters pass; a 151-character name is rejected.
                if (doc.FileName.Length > 150)
                {
                    res.ErrorCode = 1;
                    res.ErrorMessage = Messages.maxFileNameLength;
                    return res;
                }
                if (doc.DocCategoryId == null)
                {
                    res.ErrorCode = 1;
                    res.ErrorMessage = Messages.catIdMandatory;
                    return res;
                }
                // A description is optional here, but if one is given it needs at least two
                // characters, so "A" is rejected and "AB" passes.
                if (!string.IsNullOrEmpty(doc.Description))
                {
                    if (req.Doc.Description.Length < 2)
                    {
                        res.ErrorCode = 1;
                        res.ErrorMessage = Messages.descShouldBeMin;
                        return res;
                    }
                }
                // Both the customer id and the category id are used as filters, so a category id
                // that belongs to another customer comes back null and is reported as not found.
                DOC_CATEGORY category = new DOC_CATEGORY();
                category.CustomerId.WhereValue = req.CustomerId;
                category.DocCategoryId.WhereValue = doc.DocCategoryId;
                category = (DOC_CATEGORY)dbMan.SelectBaseTable(category);
                if (category == null)
                {
                    res.ErrorCode = 1;
                    res.ErrorMessage = Messages.catNotFound + ": " + doc.DocCategoryId;
                    return res;
                }
                // Each category flag counts as set only when it equals 1; any other value leaves
                // the rule off.
                if (category.IsDescMandatory.Value == 1 && string.IsNullOrEmpty(doc.Description))
                {
                    res.ErrorCode = 1;
                    res.ErrorMessage = Messages.descIsMandatory;
                    return res;
                }
                if (category.IsExpiryDateMandatory.Value == 1 && doc.ExpiryDate == null)
                {
                    res.ErrorCode = 1;
                    res.ErrorMessage = Messages.expiryDateIsMandatory;
                    return res;
                }
                if (category.IsTagMandatory.Value == 1)
                {
                    if (doc.TagList == null || doc.TagList.Count == 0)
                    {
                        res.ErrorCode = 1;
                        res.ErrorMessage = Messages.tagIsMandatory;
                        return res;
                    }
                }
                if (category.IsAddressTagMandatory.Value == 1)
                {
                    // When the category requires an address tag, the customer's address book names
                    // are loaded. If the book is empty the rule is skipped. Otherwise at least one
                    // request tag must equal a name exactly (case-sensitive string equality), so a
                    // tag "Head Office" does not match a name "head office".
                    List<string> addNames = new List<string>();
                    string sql = @"SELECT NAME
                                     FROM DOC_ADDRESS_BOOK
                                    WHERE CUSTOMER_ID  =@prm1";
                    DbParameter prm1 = dbMan.GetNewDbParameter("prm1", req.CustomerId, DbType.Int64);
                    DataTable tbl = dbMan.ExecuteDataTable(sql, prm1);
                    foreach (DataRow row in tbl.Rows)
                    {
                        addNames.Add(row["NAME"].ToString());
                    }
                    if (addNames.Count > 0)
                    {
                        bool IsAdd = false;
                        if (req.Doc.TagList != null)
                        {
                            foreach (string tag in req.Doc.TagList)
                            {
                                string found = addNames.Find(s => s == tag);
                                if (found != null)
                                {
                                    IsAdd = true;
                                    break;
                                }
                            }
                        }
                        if (IsAdd == false)
                        {
                            res.ErrorCode = 1;
                            res.ErrorMessage = Messages.addressTagMandatory;
                            return res;
                        }
                    }
                }
                // This works the same way as the address rule, but against the customer's
                // department names: with no departments defined nothing is required, and otherwise
                // one tag must equal a DEPT_NAME exactly.
                if (category.IsDeptTagMandatory.Value == 1)
                {
                    List<string> deptNames = new List<string>();
                    string sql = @"SELECT DEPT_NAME
                                     FROM DOC_DEPT
                                    WHERE CUSTOMER_ID  =@prm1";
                    DbParameter prm1 = dbMan.GetNewDbParameter("prm1", req.CustomerId, DbType.Int64);
                    DataTable tbl = dbMan.ExecuteDataTable(sql, prm1);
                    foreach (DataRow row in tbl.Rows)
                    {
                        deptNames.Add(row["DEPT_NAME"].ToString());
                    }
                    if (deptNames.Count > 0)
                    {
                        bool IsAdd = false;
                        if (req.Doc.TagList != null)
                        {
                            foreach (string tag in req.Doc.TagList)
                            {
                                string found = deptNames.Find(s => s == tag);
                                if (found != null)
                                {
                                    IsAdd = true;
                                    break;
                                }
                            }
                        }
                        if (IsAdd == false)
                        {
                            res.ErrorCode = 1;
                            res.ErrorMessage = Messages.deptTagMandatory;
                            return res;
                        }
                    }
                }
                // MandatoryTagGroup holds comma-separated tag group ids. Convert.ToInt64 throws on
                // a non-numeric id, which ends in the general error message. Ids with no group row
                // for this customer are skipped. Each group is checked, so the message can name
                // every group with no matching tag, not just the first.
                if (!string.IsNullOrEmpty(category.MandatoryTagGroup.Value))
                {
                    List<string> groupIdList = Util.Helper.GetList(category.MandatoryTagGroup.Value, ",");
                    string catGroupNames = null;
                    foreach (string groupId in groupIdList)
                    {
                        DOC_TAG_GROUP group = new DOC_TAG_GROUP();
                        group.CustomerId.WhereValue = req.CustomerId;
                        group.TagGroupId.WhereValue = Convert.ToInt64(groupId);
                        group = (DOC_TAG_GROUP)dbMan.SelectBaseTable(group);
                        if (group != null)
                        {
                            DOC_TAG_GROUP_ITEM item = new DOC_TAG_GROUP_ITEM();
                            item.CustomerId.WhereValue = req.CustomerId;
                            item.TagGroupId.WhereValue = group.TagGroupId.Value;
                            List<DOC_TAG_GROUP_ITEM> list = (List<DOC_TAG_GROUP_ITEM>)dbMan.SelectBaseTableList(item);
                            bool boolIsFound = false;
                            if (req.Doc.TagList != null)
                            {
                                foreach (string s in req.Doc.TagList)
                                {
                                    // A group is satisfied when any request tag equals the Tag
                                    // value of one of the group's items.
                                    DOC_TAG_GROUP_ITEM bulunan = list.Find(DOC_TAG_GROUP_ITEM => DOC_TAG_GROUP_ITEM.Tag.Value == s);
                                    if (bulunan != null)
                                    {
                                        boolIsFound = true;
                                        break;
                                    }
                                }
                            }
                            if (boolIsFound == false)
                            {
                                catGroupNames = catGroupNames + group.Name + ", ";
                            }
                        }
                    }
                    if (!string.IsNullOrEmpty(catGroupNames))
                    {
                        // This drops the trailing ", " left by the loop. For example, missing
                        // groups Invoices and Contracts build "Invoices, Contracts, ", which
                        // becomes "Invoices, Contracts" after tagIsMandatory.
                        catGroupNames = catGroupNames.Substring(0, catGroupNames.Length - 2);
                        catGroupNames = Messages.tagIsMandatory + ": " + catGroupNames;
                        res.ErrorCode = 1;
                        res.ErrorMessage = catGroupNames;
                        return res;
                    }
                }
                // The same group ids are checked a second time through GetTagGroupList. For each
                // id the request's SearchCriteria is replaced with one asking for that group with
                // its items, address names and departments included. This pass runs only when the
                // first pass found no missing group.
                if (!string.IsNullOrEmpty(category.MandatoryTagGroup.Value))
                {
                    List<string> groupIdList = Util.Helper.GetList(category.MandatoryTagGroup.Value, ",");
                    string catGroupNames = null;
                    foreach (string groupId in groupIdList)
                    {
                        IDocRequest req2 = req;
                        req2.SearchCriteria = new DocSearchCriteria();
                        req2.SearchCriteria.TagGroupId = Convert.ToInt64(groupId);
                        req2.SearchCriteria.IncludeTagGroupItems = true;
                        req2.SearchCriteria.IncludeTagAddressName = true;
                        req2.SearchCriteria.IncludeTagDept = true;
                        TagGroupResponse tagRes = GetTagGroupList(req2, dbMan);
                        // A failed call or an empty list skips that group, so it never counts as
                        // missing. Otherwise the first returned group is matched against the
                        // request tags by each item's Tag.
                        if (tagRes.Success && tagRes.List.Count>0)
                        {
                            DocTagGroupExtended group = tagRes.List[0];
                            bool boolIsFound = false;
                            if (req.Doc.TagList != null)
                            {
                                foreach (string s in req.Doc.TagList)
                                {
                                    DocTagGroupItem bulunan = group.ItemList.Find(DocTagGroupItem => DocTagGroupItem.Tag == s);
                                    if (bulunan != null)
                                    {
                                        boolIsFound = true;
                                        break;
                                    }
                                }
                            }
                            if (boolIsFound == false)
                            {
                                catGroupNames = catGroupNames + group.Name + ", ";
                            }
                        }
                    }
                    if (!string.IsNullOrEmpty(catGroupNames))
                    {
                        catGroupNames = catGroupNames.Substring(0, catGroupNames.Length - 2);
                        catGroupNames = Messages.tagIsMandatory + ": " + catGroupNames;
                        res.ErrorCode = 1;
                        res.ErrorMessage = catGroupNames;
                        return res;
                    }
                }
                // A null MaxFileSize means no limit. The comparison is strict, so with a limit of
                // 10485760 bytes a file of exactly that size passes and one byte more is rejected.
                // The message shows the limit through ConvertByteToStr.
                if (category.MaxFileSize.Value != null && doc.FileSize > category.MaxFileSize.Value)
                {
                    res.ErrorCode = 1;
                    res.ErrorMessage = Messages.fileSizeLimit + ": " + FileSystemManager.ConvertByteToStr((long)category.MaxFileSize.Value);
                    return res;
                }
                // Role control for inserting into this category runs after the category rules. Any
                // DocException it throws ends up in the first catch below, which returns its code
                // and message as they are.
                fnc.UserRoleControl(req, req.Doc.DocCategoryId, DmlType.Insert, dbMan);
                // The category must have FileSave equal to 1 to take files at all; any other value
                // rejects every upload to it.
                if (category.FileSave.Value != 1)
                {
                    res.ErrorCode = 1;
                    res.ErrorMessage = Messages.catFileNotSaved;
                    return res;
                }
                // FileType is a string of letters naming allowed kinds: P photo, O office, V
                // video, M music. For example "PO" accepts photos and office files and rejects a
                // video. A kind outside these four is not checked, and an empty FileType skips the
                // whole check.
                if (!string.IsNullOrEmpty(category.FileType.Value))
                {
                    string kind = Util.FileSystemManager.FileSystemManager.GetFileType(doc.FileName);
                    if (kind == FileType.Photo)
                    {
                        if (category.FileType.Value.Contains("P") == false)
                        {
                            res.ErrorCode = 1;
                            res.ErrorMessage = Messages.catPhotoFileNotSaved;
                            return res;
                        }
                    }
                    else if (kind == FileType.Office)
                    {
                        if (category.FileType.Value.Contains("O") == false)
                        {
                            res.ErrorCode = 1;
                            res.ErrorMessage = Messages.catOfficeFileNotSaved;
                            return res;
                        }
                    }
                    else if (kind == FileType.Video)
                    {
                        if (category.FileType.Value.Contains("V") == false)
                        {
                            res.ErrorCode = 1;
                            res.ErrorMessage = Messages.catVideoFileNotSaved;
                            return res;
                        }
                    }
                    else if (kind == FileType.Music)
                    {
                        if (category.FileType.Value.Contains("M") == false)
                        {
                            res.ErrorCode = 1;
                            res.ErrorMessage = Messages.catMusicFileNotSaved;
                            return res;
                        }
                    }
                }
                // The user quota is checked only when a DiskLimit is set. Current usage plus the
                // new file size must not go over the limit. With a limit of 1000 and usage of 900,
                // a 100-byte file gives exactly 1000 and passes, while a 150-byte file gives 1050
                // and is rejected.
                DOC_USER user = new DOC_USER();
                user.UserId.WhereValue = req.UserId;
                user = (DOC_USER)dbMan.SelectBaseTable(user);
                if (user.DiskLimit.Value != null)
                {
                    long size = (long)user.DiskLimit.Value;
                    long? fileSize = (long)user.DiskUsage.Value + doc.FileSize;
                    if (fileSize > size)
                    {
                        // The message lists the limit and the current usage, both through
                        // ConvertByteToStr, on separate lines after the insufficient-disk text.
                        string message = Messages.insufficientDisk + Environment.NewLine;
                        message += Messages.diskLimit + ": " + Util.FileSystemManager.FileSystemManager.ConvertByteToStr((long)user.DiskLimit.Value) + Environment.NewLine;
                        message += Messages.diskUsage + ": " + Util.FileSystemManager.FileSystemManager.ConvertByteToStr((long)user.DiskUsage.Value);
                        res.ErrorCode = 1;
                        res.ErrorMessage = message;
                        return res;
                    }
                }
                // The customer quota is checked the same way as the user quota, so a file must fit
                // under both limits. The user check comes first, so its message wins when both are
                // exceeded.
                DOC_CUSTOMER cust = new DOC_CUSTOMER();
                cust.CustomerId.WhereValue = req.CustomerId;
                cust = (DOC_CUSTOMER)dbMan.SelectBaseTable(cust);
                if (cust.DiskLimit.Value != null)
                {
                    long size = (long)cust.DiskLimit.Value;
                    long? fileSize = (long)cust.DiskUsage.Value + doc.FileSize;
                    if (fileSize > size)
                    {
                        string message = Messages.insufficientDisk + Environment.NewLine;
                        message += Messages.diskLimit + ": " + Util.FileSystemManager.FileSystemManager.ConvertByteToStr((long)cust.DiskLimit.Value) + Environment.NewLine;
                        message += Messages.diskUsage + ": " + Util.FileSystemManager.FileSystemManager.ConvertByteToStr((long)cust.DiskUsage.Value);
                        res.ErrorCode = 1;
                        res.ErrorMessage = message;
                        return res;
                    }
                }
                DataTable dtDoc = new DataTable();
                // A DocId means the upload targets an existing document. The query joins DOC to
                // the DOC_VER row whose id equals the document's DOC_VER_ID. An id with no such
                // row is rejected as document not found.
                if (doc.DocId != null)
                {
                    string sql = @"SELECT VER_LEVEL0, VER_LEVEL1, DOC_CATEGORY_ID
                                     FROM DOC Doc, DOC_VER Ver
                                    WHERE Doc.DOC_ID=Ver.DOC_ID
                                      AND Doc.DOC_VER_ID=Ver.DOC_VER_ID
                                      AND Doc.DOC_ID=@prm1";
                    DbParameter prm1 = dbMan.GetNewDbParameter("prm1", doc.DocId, DbType.Int64);
                    dtDoc = dbMan.ExecuteDataTable(sql, prm1);
                    if (dtDoc.Rows.Count == 0)
                    {
                        res.ErrorCode = 1;
                        res.ErrorMessage = Messages.docNotFound + ": " + doc.DocId;
                        return res;
                    }
                }
                // Null, empty and whitespace-only tags are skipped, but any other tag must have at
                // least two characters, so "x" fails and "xy" passes. This runs after the
                // tag-group matching above.
                if (doc.TagList != null)
                {
                    foreach (string tag in req.Doc.TagList)
                    {
                        if (!string.IsNullOrEmpty(tag) && !string.IsNullOrWhiteSpace(tag))
                        {
                            if (tag.Length < 2)
                            {
                                res.ErrorCode = 1;
                                res.ErrorMessage = Messages.tagShouldBeMin;
                                return res;
                            }
                        }
                    }
                }
                // With no temp path yet, a new temp file name is built from the user id, the
                // request IP, Environment.TickCount and the file size, joined by dots. The tick
                // count makes repeated uploads of the same size by one user and IP get different
                // names.
                if (string.IsNullOrEmpty(doc.TempFilePath))
                {
                    res.TempFilePath = req.UserId + "." + req.Ip + "." + Environment.TickCount + "." + req.Doc.FileSize;
                }
                else
                {
                    // With a given temp path, it is resolved against the DocTempPath config value.
                    // Path.Combine returns the second part alone when that part is rooted, so the
                    // IsInsideFolder check is what holds the resolved path to the temp folder. Any
                    // other result gets only the general error message.
                    string DocTempPath = fnc.GetValueFromIssConfig(IssCfgVariable.DocTempPath, dbMan).ToString();
                    string path = Path.Combine(DocTempPath, doc.TempFilePath);
                    if (!IsInsideFolder(DocTempPath, path))
                    {
                        res.ErrorCode = 1;
                        res.ErrorMessage = Messages.generalErrMsg;
                        return res;
                    }
                    res.TempFilePath = doc.TempFilePath;
                    // FileInfo.Length throws for a file that does not exist, so the existence
                    // check comes first. When the file is absent, StreamedFileSize keeps its
                    // default and the caller's path is still returned.
                    FileInfo fi = new FileInfo(path);
                    if (System.IO.File.Exists(path))
                    {
                        res.StreamedFileSize = fi.Length;
                    }
                }
            }
            catch (DocException ex)
            {
                // A DocException already carries a code and message meant for the caller, so it is
                // passed through without being logged.
                res.ErrorCode = ex.ErrCode;
                res.ErrorMessage = ex.ErrMessage;
                return res;
            }
            catch (Exception ex)
            {
                // Any other exception is logged with the request, the method name and the document
                // id. The caller sees only the general error message. req.Doc is non-null here
                // because a null document returns before the try body can throw.
                fnc.InsertExceptionLog(ex, req, MethodBase.GetCurrentMethod().Name, req.Doc.DocId, null);
                res.ErrorCode = 1;
                res.ErrorMessage = Messages.generalErrMsg;
                return res;
            }
            res.Success = true;
            return res;
        }
    }
}
