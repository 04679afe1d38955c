/*
 * Updates a stored document version's metadata and tags, and shares documents by e-mail either as
 * attachments or as download links. Private helpers check disk quota and customer ownership and
 * throw DocException when a check fails. UpdateDocInfo validates the request, reads the version
 * row, opens a transaction on the given DbManager, updates the row and replaces its tags. It then
 * enforces the new category's mandatory fields and writes an access log before committing. Both
 * send methods copy recipients from req.MailMsg into a MailMessage, resolve each requested version
 * through GetDocInfo and pass the message to Function.SendEmail. Errors come back in ErrorCode and
 * ErrorMessage, and Success is set only on each public method's last lines.
 */
using Document.Library;
using System;
using System.Net.Mail;
using Util.DataAccess;
using Util.DataLibrary;
using Util.DataMapping;
using Util.FileSystemManager;
using Util.Imaging;
using Util.TableLibrary;
using Util;

namespace Document.Core
{
    using Function = Document.Function.Function;

    public partial class Core
    {

        #region UpdateDocInfo
        /// <summary>
        /// Returns a DocResponse instead of throwing. Every exit after BeginTransaction rolls back,
        /// except the commit path, so a failed check leaves neither the row update nor the tag
        /// changes in place.
        /// </summary>
        public DocResponse UpdateDocInfo(DocUpdateRequest req, DbManager dbMan)
        {
            // TickCount counts milliseconds, so the duration logged later is elapsed milliseconds
            // up to the end of tag insertion.
            long startTime = Environment.TickCount;
            DocResponse res = new DocResponse();

            // Holds the stored row. The same object is later filled with the new values for the
            // update and is then read again for the access log.
            DOC_VER docVerForLogControl = new DOC_VER();

            Function func = new Function(req.LangCode);
            try
            {
                // Controls of incoming parameters
                if (req.SearchCriteria == null)
                {
                    res.ErrorCode = 1;
                    res.ErrorMessage = Messages.searchCriMandatory;
                    return res;
                }

                if (req.SearchCriteria.DocVerId == null)
                {
                    res.ErrorCode = 1;
                    res.ErrorMessage = Messages.docVerIdMandatory;
                    return res;
                }

                if (req.CategoryId == null)
                {
                    res.ErrorCode = 1;
                    res.ErrorMessage = Messages.catIdMandatory;
                    return res;
                }

                // An empty description passes here, but a one-character one is rejected. Whether
                // an empty description is allowed is decided later by the category's
                // IsDescMandatory flag.
                if (!string.IsNullOrEmpty(req.Description) && req.Description.Length < 2)
                {
                    res.ErrorCode = 1;
                    res.ErrorMessage = Messages.descShouldBeMin;
                    return res;
                }

                if (string.IsNullOrEmpty(req.FileName))
                {
                    res.ErrorCode = 1;
                    res.ErrorMessage = Messages.fileNameMandatory;
                    return res;
                }

                DocRequest dReq = new DocRequest();

                dReq.CustomerId = req.CustomerId;

                docVerForLogControl.DocVerId.WhereValue = req.SearchCriteria.DocVerId.Value;
                // A null result means no version has this id. That case is checked only after the
                // transaction is opened, so it rolls back like every later failure.
                docVerForLogControl = (DOC_VER)dbMan.SelectBaseTable(docVerForLogControl);

                dbMan.BeginTransaction();

                if(docVerForLogControl == null)
                {
                    res.ErrorCode = 1;
                    res.ErrorMessage = Messages.docNotFound + ": " + req.SearchCriteria.DocVerId.ToString();
                    dbMan.Rollback();
                    return res;
                }

                DocVerExtended doc = new DocVerExtended();
                // A second read of the same row is mapped into a DocVerExtended so CanSaveDoc sees
                // the stored fields overlaid with the requested description, category, expiry,
                // file name and tags.
                DOC_VER docVerTbl = new DOC_VER();
                docVerTbl.DocVerId.WhereValue = req.SearchCriteria.DocVerId.Value;
                docVerTbl = (DOC_VER)dbMan.SelectBaseTable(docVerTbl);

                Mapping m = new Mapping();
                m.BaseTableToObject(docVerTbl, doc);
                doc.Description = req.Description;
                doc.DocCategoryId = req.CategoryId;
                doc.ExpiryDate = req.ExpiryDate;
                doc.FileName = req.FileName;
                doc.TagList = req.TagList;


                dReq.Doc = doc;

                dReq.UserId = req.UserId;
                dReq.UserName = req.UserName;
                dReq.CustomerId = req.CustomerId;
                dReq.IsCustomer = req.IsCustomer;


                // CanSaveDoc gets the proposed document plus the caller's identity. A false
                // Success is copied into the response unchanged.
                var canSaveResult = CanSaveDoc(dReq, dbMan);

                if (!canSaveResult.Success)
                {
                    res.ErrorCode = canSaveResult.ErrorCode;
                    res.ErrorMessage = canSaveResult.ErrorMessage;
                    dbMan.Rollback();
                    return res;
                }

                // User category control
                func.UserRoleControl(req, docVerForLogControl.DocCategoryId.Value, DmlType.Update, dbMan);

                docVerForLogControl.ModifiedDate.Value = DateTime.Now;
                docVerForLogControl.ModifiedUserId.Value = req.UserId;
                docVerForLogControl.ModifiedDeptId.Value = req.UserDeptId;
                docVerForLogControl.Description.Value = req.Description;
                docVerForLogControl.DocCategoryId.Value = req.CategoryId;
                docVerForLogControl.ExpiryDate.Value = req.ExpiryDate;
                docVerForLogControl.FileName.Value = req.FileName;
                // The file type is derived again from the new file name so it stays consistent
                // with FileName after a rename.
                docVerForLogControl.FileType.Value = FileSystemManager.GetFileType(req.FileName);

                docVerForLogControl.DocVerId.WhereValue = req.SearchCriteria.DocVerId.Value;
                // The CustomerId filter restricts the update to a row owned by the requesting
                // customer.
                docVerForLogControl.CustomerId.WhereValue = req.CustomerId;

                dbMan.Update(docVerForLogControl);


                // Tag
                DOC_TAG tagTbl = new DOC_TAG();
                // All existing tags of the version are deleted and the list is inserted again, so
                // a null TagList leaves the version with no tags.
                tagTbl.DocVerId.WhereValue = req.SearchCriteria.DocVerId.Value;
                dbMan.DeleteRows(tagTbl);

                if (req.TagList != null)
                {
                    foreach (string tag in req.TagList)
                    {
                        // Null, empty and whitespace-only entries are skipped. Any other entry is
                        // inserted once per occurrence, so duplicates in the list become duplicate
                        // rows.
                        if (!string.IsNullOrEmpty(tag) && !string.IsNullOrWhiteSpace(tag))
                        {
                            DOC_TAG newTagTbl = new DOC_TAG();
                            newTagTbl.DocVerId.Value = req.SearchCriteria.DocVerId.Value;
                            newTagTbl.Tag.Value = tag;

                            newTagTbl.CustomerId.Value = req.CustomerId;

                            dbMan.Insert(newTagTbl);
                        }
                    }
                }


                long duration = Environment.TickCount - startTime;

                DOC_CATEGORY catgTbl = new DOC_CATEGORY();
                catgTbl.CustomerId.WhereValue = req.CustomerId;
                catgTbl.DocCategoryId.WhereValue = docVerForLogControl.DocCategoryId.Value;
                // DocCategoryId now holds req.CategoryId, so the mandatory-field rules come from
                // the category being assigned, not the previous one.
                catgTbl = (DOC_CATEGORY) dbMan.SelectBaseTable(catgTbl);

                // These checks run after the update and the tag rewrite. The Rollback in each
                // branch undoes both.
                if(catgTbl.IsDescMandatory.Value == 1 && string.IsNullOrEmpty(req.Description))
                {
                    res.ErrorCode = 1;
                    res.ErrorMessage = Messages.descIsMandatory;
                    dbMan.Rollback();
                    return res;
                }

                if (catgTbl.IsExpiryDateMandatory.Value == 1 && !req.ExpiryDate.HasValue)
                {
                    res.ErrorCode = 1;
                    res.ErrorMessage = Messages.expiryDateIsMandatory;
                    dbMan.Rollback();
                    return res;
                }

                if (catgTbl.IsTagMandatory.Value == 1 )
                {
                    // A null list and an empty list are treated alike and fail when tags are
                    // mandatory.
                    if(req.TagList == null || req.TagList.Count == 0)
                    {
                        res.ErrorCode = 1;
                        res.ErrorMessage = Messages.tagIsMandatory;
                        dbMan.Rollback();
                        return res;
                    } 
                }

                // Log
                DOC_ACCESS_LOG logTbl = new DOC_ACCESS_LOG();
                logTbl.CustomerId.Value = req.CustomerId;
                logTbl.UserId.Value = req.UserId;
                // DocId and FileSize come from the stored row. FileName and DocCategoryId hold the
                // new values assigned above.
                logTbl.DocId.Value = docVerForLogControl.DocId.Value;
                logTbl.DocVerId.Value = docVerForLogControl.DocVerId.Value;
                logTbl.DocCategoryId.Value = docVerForLogControl.DocCategoryId.Value;
                logTbl.DmlType.Value = DmlType.Update;
                logTbl.ApplicationName.Value = req.ApplicationName;
                logTbl.Ip.Value = req.Ip;
                logTbl.CreatedDate.Value = DateTime.Now;
                logTbl.Duration.Value = duration;
                logTbl.FileSize.Value = docVerForLogControl.FileSize.Value;
                logTbl.UserName.Value = req.UserName;
                logTbl.DocCategoryDesc.Value = catgTbl.Description.Value;
                logTbl.FileName.Value = docVerForLogControl.FileName.Value;

                dbMan.Insert(logTbl);
                // The log insert shares the transaction, so the update, tags and log are committed
                // together.
                dbMan.Commit();
            }
            catch (DocException ex)
            {
                // A DocException from a check such as UserRoleControl or CanSaveDoc supplies its
                // own code and message to the caller.
                dbMan.Rollback();
                res.ErrorCode = ex.ErrCode;
                res.ErrorMessage = ex.ErrMessage;
                return res;
            }
            catch (Exception ex)
            {
                dbMan.Rollback();
                // Other exceptions are recorded with the document and version ids, and the caller
                // receives only the general error message.
                func.InsertExceptionLog(ex, req, System.Reflection.MethodBase.GetCurrentMethod().Name,
                       docVerForLogControl.DocId.Value, req.SearchCriteria.DocVerId);
                res.ErrorCode = 1;
                res.ErrorMessage = Messages.generalErrMsg;
                return res;
            }
            res.Success = true;
            return res;
        }
        #endregion

        #region SendDocsByEMail

        /// <summary>
        /// Unlike UpdateDocInfo, this method opens no transaction. The finally block disposes the
        /// attachments and the message on every path, including the early returns inside try.
        /// </summary>
        public IDocResponse SendDocsByEMail(DocEMailRequest req, DbManager dbMan)
        {
            IDocResponse res = new IDocResponse();

            Function func = new Function(req.LangCode);

            #region mailMessage
            DocMailMessage dmmsg = req.MailMsg;
            // The message is built before the try block, so the finally can always dispose it.
            MailMessage msg = new MailMessage();
            
            foreach (string to in dmmsg.ToList)
            {
                msg.To.Add(to);
            }
            foreach (string cc in dmmsg.CcList)
            {
                msg.CC.Add(cc);
            }
            foreach (string bcc in dmmsg.BccList)
            {
                msg.Bcc.Add(bcc);
            }
            msg.Body = dmmsg.Body;
            msg.Subject = dmmsg.Subject;
            #endregion
            try
            {
                // An empty id list is rejected before the size query is built.
                if (req.DocVerIdList == null || req.DocVerIdList.Count == 0)
                {
                    res.ErrorCode = 1;
                    res.ErrorMessage = Messages.docVerIdMandatory;
                    return res;
                }

                // Size Control
                string idsStr = req.DocVerIdList[0].ToString();
                // Joins the ids with commas for the IN clause. For example, ids 5 and 9 give
                // "5,9", and the query reads DOC_VER_ID IN(5,9).
                for (int i = 1; i < req.DocVerIdList.Count; i++)
                {
                    idsStr = idsStr + "," + req.DocVerIdList[i].ToString();
                }


                string sizeSql = @"select SUM(FILE_SIZE)
                                 from DOC_VER
                                where DOC_VER_ID IN({0})";
                sizeSql = string.Format(sizeSql, idsStr);

                // The sum covers every requested version, so the limit applies to the whole mail,
                // not to each file.
                long totalSize = Convert.ToInt64(dbMan.ExecuteScalar(sizeSql));
                long maxMailSize = Convert.ToInt64(func.GetValueFromIssConfig(IssCfgVariable.MaxMailSize, dbMan));
                // For example, versions of 3,000,000 and 4,000,000 bytes against a MaxMailSize of
                // 5,000,000 give 7,000,000 > 5,000,000. The response then reports both sizes
                // formatted by ConvertByteToStr.
                if (totalSize > maxMailSize)
                {
                    string totalSizeMb = FileSystemManager.ConvertByteToStr(totalSize);
                    string maxMailSizeMb = FileSystemManager.ConvertByteToStr(maxMailSize);

                    res.ErrorCode = 1;
                    res.ErrorMessage = Messages.mailSizeLimitExceeded + ": " + totalSizeMb + " > "+ maxMailSizeMb;
                    return res;
                }

                // Each id is resolved through GetDocInfo with the caller's credentials. The first
                // id that returns a nonzero ErrorCode stops the whole send with that message.
                foreach (long? docVerId in req.DocVerIdList)
                {
                    IDocRequest dReq = new IDocRequest();
                    DocResponse dRes = new DocResponse();
                    DocSearchCriteria sc = new DocSearchCriteria();

                    dReq.ApplicationName = req.ApplicationName;
                    dReq.UserId = req.UserId;
                    dReq.UserName = req.UserName;
                    dReq.CustomerId = req.CustomerId;
                    dReq.EMail = req.EMail;
                    dReq.Password = req.Password;

                    sc.DocVerId = docVerId;

                    dReq.SearchCriteria = sc;

                    dRes = GetDocInfo(dReq, dbMan);

                    if (dRes.ErrorCode == 0)
                    {
                        // The open stream is owned by the Attachment. Disposing msg.Attachments in
                        // the finally releases it.
                        var fileStream = System.IO.File.OpenRead(dRes.Doc.FilePath);
                        msg.Attachments.Add(new Attachment(fileStream, dRes.Doc.FileName));
                    }
                    else
                    {
                        res.ErrorCode = 1;
                        res.ErrorMessage = dRes.ErrorMessage;
                        return res;
                    }

                }


                // The mail is sent only after every requested document has been attached.
                func.SendEmail(msg, dbMan);

            }
            catch (DocException ex)
            {
                res.ErrorCode = ex.ErrCode;
                res.ErrorMessage = ex.ErrMessage;
                return res;
            }
            catch (Exception ex)
            {
                func.InsertExceptionLog(ex, req, System.Reflection.MethodBase.GetCurrentMethod().Name, null, null);
                res.ErrorCode = 1;
                res.ErrorMessage = Messages.generalErrMsg;
                return res;
            }
            finally
            {
                msg.Attachments.Dispose();
                msg.Dispose();
            }
            res.Success = true;
            return res;
        }
        #endregion


        /// <summary>
        /// Sends one mail whose body lists a download link per document instead of attaching files.
        /// Each link is stored as a DOC_LINK row that carries its own expiry and download counter.
        /// </summary>
        public IDocResponse SendDocsByLink(DocEMailRequest req, DbManager dbMan)
        {
            IDocResponse res = new IDocResponse();

            Function func = new Function(req.LangCode);

            DocMailMessage dmmsg = null;
            MailMessage msg = null;
            long? shareFilePolicy = null;


            long? docVerId = null;
            long? fileLinkValidityDuration = null;
            long? fileLinkDownloadLimit = null;


            try
            {
                #region
                dmmsg = req.MailMsg;
                msg = new MailMessage();

                foreach (string to in dmmsg.ToList)
                {
                    msg.To.Add(to);
                }
                foreach (string cc in dmmsg.CcList)
                {
                    msg.CC.Add(cc);
                }
                foreach (string bcc in dmmsg.BccList)
                {
                    msg.Bcc.Add(bcc);
                }
                msg.Body = dmmsg.Body;
                msg.Subject = dmmsg.Subject;
                #endregion
                #region
                // Link sharing is enabled only when the ShareFileByLink setting converts to 1.
                shareFilePolicy = Convert.ToInt64(func.GetValueFromIssConfig(IssCfgVariable.ShareFileByLink, dbMan));
                if (shareFilePolicy != 1)
                {
                    res.ErrorCode = 1;
                    res.ErrorMessage = Messages.shareByLinkNotAllowed;
                    return res;
                }


                if (req.DocVerIdList == null || req.DocVerIdList.Count == 0)
                {
                    res.ErrorCode = 1;
                    res.ErrorMessage = Messages.docVerIdMandatory;
                    return res;
                }
                #endregion

                // Send mail by link msg text
                docVerId = req.DocVerIdList[0];
                msg.Body += "<br>";
                // The validity setting is read in milliseconds, and a null value means links get
                // no EndDate.
                fileLinkValidityDuration = Util.Helper.GetNullableLong(func.GetValueFromIssConfig(IssCfgVariable.FileLinkValidityDuration, dbMan));
                if (fileLinkValidityDuration != null)
                {
                    TimeSpan tmsph = TimeSpan.FromMilliseconds(fileLinkValidityDuration.Value);
                    // The cast truncates to whole hours. For example, 86,400,000 ms shows as 24,
                    // and 5,400,000 ms (90 minutes) shows as 1.
                    msg.Body += "<br>" + Messages.validityPeriod + ": " + (long)tmsph.TotalHours + " " + Messages.hours;
                }
                fileLinkDownloadLimit = Util.Helper.GetNullableLong(func.GetValueFromIssConfig(IssCfgVariable.FileLinkDownloadLimit, dbMan));
                if (fileLinkDownloadLimit != null)
                {
                    msg.Body += "<br>" + Messages.downloadCountLimit + ": " + fileLinkDownloadLimit;
                }
                // The text block ends here, and the link lines for all documents follow it in the
                // body.
                msg.Body = msg.Body + "<br><br>" + Messages.startDownloadByClick;


                foreach (long? docVerId2 in req.DocVerIdList)
                {
                    IDocRequest dReq = new IDocRequest();
                    DocResponse dRes = new DocResponse();
                    DocSearchCriteria sc = new DocSearchCriteria();



                    dReq.ApplicationName = req.ApplicationName;
                    dReq.UserId = req.UserId;
                    dReq.UserName = req.UserName;
                    dReq.CustomerId = req.CustomerId;
                    dReq.EMail = req.EMail;
                    dReq.Password = req.Password;

                    sc.DocVerId = docVerId2;

                    dReq.SearchCriteria = sc;

                    dRes = GetDocInfo(dReq, dbMan);

                    if (dRes.ErrorCode == 0)
                    {
                        // A 30-character value from GeneratePassword becomes both the DOC_LINK key
                        // and the path segment of the URL.
                        string link = func.GeneratePassword(30);

                        DOC_LINK lTbl = new DOC_LINK();

                        lTbl.CustomerId.Value = req.CustomerId;
                        lTbl.Id.Value = link;
                        lTbl.DocVerId.Value = docVerId2;
                        // New links start with zero downloads and are valid from the moment of
                        // insertion.
                        lTbl.DownloadCount.Value = 0;
                        lTbl.StartDate.Value = DateTime.Now;
                        if (fileLinkValidityDuration != null)
                        {
                            lTbl.EndDate.Value = DateTime.Now.AddMilliseconds(fileLinkValidityDuration.Value);
                        }

                        dbMan.Insert(lTbl);

                        // Spaces are removed, and "/", "?" and "+" become ".". For example, "My
                        // file?.pdf" becomes "Myfile..pdf".
                        var fileName = dRes.Doc.FileName.Replace(" ", null).Replace("/", ".").Replace("?", ".").Replace("+",".");

                        string url = Helper.GetValueFromWebConfig("ShareFileUrl").ToString();

                        string restUrl = string.Format("<br>{0}/{1}/{2}", url, link, fileName);

                        msg.Body = msg.Body + Environment.NewLine + restUrl;
                    }
                    else
                    {
                        // A failing document ends the method before sending, so no mail goes out
                        // if any requested version cannot be resolved.
                        res.ErrorCode = 1;
                        res.ErrorMessage = dRes.ErrorMessage;
                        return res;
                    }

                }


                func.SendEmail(msg, dbMan);

            }
            catch (DocException ex)
            {
                res.ErrorCode = ex.ErrCode;
                res.ErrorMessage = ex.ErrMessage;
                return res;
            }
            catch (Exception ex)
            {
                func.InsertExceptionLog(ex, req, System.Reflection.MethodBase.GetCurrentMethod().Name, null, null);
                res.ErrorCode = 1;
                res.ErrorMessage = Messages.generalErrMsg;
                return res;
            }
            res.Success = true;
            return res;
        }


        #region Helper

        /// <summary>
        /// Throw DocExp
        /// </summary>
        private void DiskLimitControl(IDocRequest req, long? fileSize, DbManager dbMan)
        {
            DOC_USER uTbl = new DOC_USER();
            uTbl.UserId.WhereValue = req.UserId;
            uTbl = (DOC_USER)dbMan.SelectBaseTable(uTbl);


            // The limit is multiplied by 1024 before the comparison, and the message labels
            // DiskLimit in mb and DiskUsage divided by 1024 in mb. For example, a limit of 10
            // gives 10,240, and a usage of 10,000 plus a fileSize of 300 gives 10,300, so the
            // method throws.
            if (uTbl.DiskLimit.Value.Value * 1024 < uTbl.DiskUsage.Value + fileSize)
            {
                string err = Messages.diskLimit + ": " + uTbl.DiskLimit.Value.Value + " mb." +
                    Environment.NewLine + Messages.diskUsage + ": " + uTbl.DiskUsage.Value / 1024 + " mb.";

                throw new DocException(1, err);
            }

            // The same quota rule is applied again to the customer's totals, so an upload must fit
            // under both the user's limit and the customer's limit.
            DOC_CUSTOMER cTbl = new DOC_CUSTOMER();
            cTbl.CustomerId.WhereValue = req.CustomerId;
            cTbl = (DOC_CUSTOMER)dbMan.SelectBaseTable(cTbl);
            if (cTbl.DiskLimit.Value.Value * 1024 < cTbl.DiskUsage.Value + fileSize)
            {
                string err = Messages.diskLimit + ": " + cTbl.DiskLimit.Value.Value + " mb." +
                    Environment.NewLine + Messages.diskUsage + ": " + cTbl.DiskUsage.Value / 1024 + " mb.";

                throw new DocException(1, err);
            }
        }

        /// <summary>
        /// Throw exp if not customer
        /// </summary>
        private void OnlyCustomerCanDoControl(IDocRequest req, DbManager dbMan)
        {
            if (!req.IsCustomer)
            {
                throw new DocException(1, Messages.insufficientPrivileges);
            }
        }

        /// <summary>
        /// Throw exp if user id is not customer that have this user
        /// </summary>
        private void OnlyUserOwnerCanDoControl(IDocRequest req, long? userId, DbManager dbMan)
        {
            DOC_USER uTbl = new DOC_USER();
            uTbl.UserId.WhereValue = userId;
            uTbl = (DOC_USER)dbMan.SelectBaseTable(uTbl);

            // A missing user and a user belonging to another customer are rejected with the same
            // privilege message.
            if (uTbl == null || req.CustomerId != uTbl.CustomerId.Value)
            {
                throw new DocException(1, Messages.insufficientPrivileges);
            }
        }

        /// <summary>
        /// Throw exp if group is not that customer group
        /// </summary>
        private void OnlyGroupOwnerCanDoControl(IDocRequest req, long? groupId, DbManager dbMan)
        {
            DOC_USER_GROUP gTbl = new DOC_USER_GROUP();
            gTbl.GroupId.WhereValue = groupId;
            // The customer is also part of the lookup filter, so a group owned by another customer
            // comes back as no row and fails the null check.
            gTbl.CustomerId.WhereValue = req.CustomerId;
            gTbl = (DOC_USER_GROUP)dbMan.SelectBaseTable(gTbl);

            if (gTbl == null || req.CustomerId != gTbl.CustomerId.Value)
            {
                throw new DocException(1, Messages.insufficientPrivileges);
            }
        }
        #endregion
    }
}
