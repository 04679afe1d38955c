/*
 * Shared service helpers for a document system: configuration lookup, request validation,
 * permission checks, audit logging, password and session generation, e-mail, iOS push notification
 * and user login. Most methods take the caller's DbManager and read their settings through
 * GetValueFromIssConfig on every call, so a configuration change takes effect on the next call.
 * Validation and permission methods return nothing and signal failure by throwing DocException
 * with code 1 and a message from LocalizedStrings. InsertExceptionLog and InsertDocExceptionLog
 * open their own DbManager, and the fire-and-forget paths (SendWelcomeMail, IosPushNotification)
 * catch every exception and record it through InsertExceptionLog instead of rethrowing.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Mail;
using System.Text;
using System.Net.Sockets;
using System.ServiceModel.Channels;
using System.ServiceModel;
using System.Threading;
using System.Web.Hosting;
using Document.Library;
using System.Security.Cryptography;
using Util.Encryption;
using Util.DataAccess;
using Util.TableLibrary;
using System.Collections.Generic;
using Util.FileSystemManager;
using System.Data.Common;
using System.Data;
using System.DirectoryServices;
using System.IO;
using System.Reflection;
using Util;

namespace Document.Function
{
    public class Function
    {
        public Function() : this(null) { }

        /// <summary>
        /// Sets the culture on LocalizedStrings through its type name, so every later message from
        /// any Function instance uses the culture set by the most recently constructed one; a null
        /// or empty code falls back to English.
        /// </summary>
        public Function(string langCode)
        {
            if (string.IsNullOrEmpty(langCode))
            {
                LocalizedStrings.Culture = new System.Globalization.CultureInfo(LangCode.English);
            }
            else
            {
                LocalizedStrings.Culture = new System.Globalization.CultureInfo(langCode);
            }
        }

        /// <summary>
        /// Builds a random string of exactly `length` characters from cryptographic random bytes.
        /// For length 20, 20 bytes encode to 28 Base64 characters, and Remove(20) keeps the first
        /// 20. The result can hold letters, digits and 'x', since '/' and '+' both become 'x'; the
        /// '=' padding sits only at the end of the encoding and is always cut off. Also used by
        /// AuthenticateUser to make session ids.
        /// </summary>
        public string GeneratePassword(int length)
        {
            byte[] randomBytes = new byte[length];
            RandomNumberGenerator rand = RandomNumberGenerator.Create();
            rand.GetBytes(randomBytes);
            string str = Convert.ToBase64String(randomBytes).Remove(length);
            str = str.Replace("/", "x");
            str = str.Replace("+", "x");
            return str;
        }

        /// <summary>
        /// Reads one named setting from DOC_ISS_CONFIG by filling the Name filter and selecting the
        /// base table; a missing row throws a DocException naming the setting, so callers never get
        /// null for an absent name. Numeric settings are parsed by the caller with Convert.
        /// </summary>
        public string GetValueFromIssConfig(string name, DbManager dbMan)
        {
            DOC_ISS_CONFIG issConfig = new DOC_ISS_CONFIG();
            issConfig.Name.WhereValue = name;
            issConfig = (DOC_ISS_CONFIG)dbMan.SelectBaseTable(issConfig);

            if (issConfig == null)
            {
                throw new DocException(1, LocalizedStrings.valNotFound + ": " + name);
            }

            return issConfig.Value.Value;
        }

        /// <summary>
        /// Writes a per-call audit row only when the LogMethod setting equals 1; any other value,
        /// including an empty one that Convert turns into 0, skips logging. The error message is
        /// passed through StringLeft with 4000 before storing.
        /// </summary>
        public void InsertMethodLog(IDocRequest req, IDocResponse res, DbManager dbMan, long duration, string methodName)
        {
            int logMethod = Convert.ToInt32(GetValueFromIssConfig(IssCfgVariable.LogMethod, dbMan));

            if (logMethod == 1)
            {
                DOC_METHOD_LOG log = new DOC_METHOD_LOG();
                log.CustomerId.Value = req.CustomerId;
                log.UserId.Value = req.UserId;
                log.MethodName.Value = methodName;
                log.Ip.Value = req.Ip;
                log.CreatedDate.Value = DateTime.Now;
                log.Duration.Value = duration;
                log.ErrCode.Value = res.ErrorCode;
                log.ErrMessage.Value = Util.Helper.StringLeft(res.ErrorMessage, 4000);
                dbMan.Insert(log);
            }
        }

        /// <summary>
        /// Records an unexpected exception with request context and optional document ids. It opens
        /// its own DbManager rather than taking the caller's, so it can be called from catch blocks
        /// that hold no DbManager, as SendWelcomeMail and IosPushNotification do with an empty
        /// IDocRequest.
        /// </summary>
        public void InsertExceptionLog(Exception ex, IDocRequest req, string methodName, long? documentId = null, long? documentVersionId = null)
        {
            using (DbManager dbMan = new DbManager())
            {
                DOC_EXCEPTION_LOG log = new DOC_EXCEPTION_LOG();

                log.UserId.Value = req.UserId;
                log.CreatedDate.Value = DateTime.Now;
                log.ExMessage.Value = Util.Helper.StringLeft(ex.Message, 4000);
                log.MethodName.Value = methodName;
                log.ApplicationName.Value = req.ApplicationName;
                log.Ip.Value = req.Ip;

                // InnerException is optional; ToString() is used here so the nested exception's
                // type and stack are kept, not only its message.
                if (ex.InnerException != null)
                {
                    log.InnerException.Value = Util.Helper.StringLeft(ex.InnerException.ToString(), 4000);
                }

                log.StackTrace.Value = Util.Helper.StringLeft(ex.StackTrace, 4000);
                log.DocId.Value = documentId;
                log.DocVerId.Value = documentVersionId;
                log.CustomerId.Value = req.CustomerId;
                dbMan.Insert(log);
            }
        }

        /// <summary>
        /// Variant for DocException that stores ErrMessage and leaves the inner-exception and
        /// stack-trace columns unset, since these are expected business errors rather than faults.
        /// </summary>
        public void InsertDocExceptionLog(DocException ex, IDocRequest req, string methodName, long? documentId, long? documentVersionId)
        {
            using (DbManager dbMan = new DbManager())
            {
                DOC_EXCEPTION_LOG log = new DOC_EXCEPTION_LOG();

                log.UserId.Value = req.UserId;
                log.CreatedDate.Value = DateTime.Now;
                log.ExMessage.Value = Util.Helper.StringLeft(ex.ErrMessage, 4000);
                log.MethodName.Value = methodName;
                log.ApplicationName.Value = req.ApplicationName;
                log.Ip.Value = req.Ip;
                log.DocId.Value = documentId;
                log.DocVerId.Value = documentVersionId;
                log.CustomerId.Value = req.CustomerId;
                dbMan.Insert(log);
            }
        }

        /// <summary>
        /// Returns the first IPv4 address of this host, or null when no network is available or the
        /// host has no IPv4 address.
        /// </summary>
        public IPAddress GetLocalIPAddress()
        {
            if (!NetworkInterface.GetIsNetworkAvailable())
            {
                return null;
            }

            IPHostEntry host = Dns.GetHostEntry(Dns.GetHostName());
            return host.AddressList.FirstOrDefault(ip => ip.AddressFamily == AddressFamily.InterNetwork);
        }

        /// <summary>
        /// When hosted, the address is taken from the WCF remote endpoint of the current incoming
        /// message, so it is the caller's address; otherwise it falls back to this machine's own
        /// IPv4 address. May return null in either branch.
        /// </summary>
        public string GetIp()
        {
            string ip = null;
            if (HostingEnvironment.IsHosted)
            {
                //We are running inside ASP.NET
                MessageProperties prop = OperationContext.Current.IncomingMessageProperties;
                RemoteEndpointMessageProperty endpoint = prop[RemoteEndpointMessageProperty.Name] as RemoteEndpointMessageProperty;
                if (endpoint != null)
                {
                    ip = endpoint.Address;
                }
            }
            else
            {
                IPAddress ipAddress = GetLocalIPAddress();
                ip = ipAddress?.ToString();
            }

            return ip;
        }

        /// <summary>
        /// Validates and fills the paging window on req.SearchCriteria in place, using the
        /// PageRowCount setting as the maximum span. A null bound passes the first two checks
        /// because a lifted comparison with null is false. With PageRowCount 50: start 11 and no
        /// end gives end 61; end 120 and no start gives start 70; end 30 and no start gives start
        /// 1; neither given gives 1..50; start 1 and end 100 throws because 99 exceeds 50.
        /// </summary>
        public void PageRowCountControl(IDocRequest req, DbManager dbMan)
        {
            if (req.SearchCriteria.RowStartId < 1)
            {
                throw new DocException(1, LocalizedStrings.rowStartIdMin);
            }

            if (req.SearchCriteria.RowEndId < 1)
            {
                throw new DocException(1, LocalizedStrings.rowEndIdMin);
            }

            long? iPageRowCount = Convert.ToInt64(GetValueFromIssConfig(IssCfgVariable.PageRowCount, dbMan));

            // Only one bound is missing in each of the next three blocks, so at most one of them
            // fills values; the final check then sees both bounds set.
            if (req.SearchCriteria.RowStartId != null && req.SearchCriteria.RowEndId == null)
            {
                req.SearchCriteria.RowEndId = (req.SearchCriteria.RowStartId + iPageRowCount);
            }

            if (req.SearchCriteria.RowEndId != null && req.SearchCriteria.RowStartId == null)
            {
                if (req.SearchCriteria.RowEndId > iPageRowCount && req.SearchCriteria.RowEndId != null && iPageRowCount != null)
                {
                    req.SearchCriteria.RowStartId = (req.SearchCriteria.RowEndId - iPageRowCount);
                }
                else
                {
                    req.SearchCriteria.RowStartId = 1;
                }
            }

            if (req.SearchCriteria.RowEndId == null && req.SearchCriteria.RowStartId == null)
            {
                req.SearchCriteria.RowStartId = 1;
                req.SearchCriteria.RowEndId = iPageRowCount;
            }

            if (req.SearchCriteria.RowStartId != null && req.SearchCriteria.RowEndId != null)
            {
                // The span is end minus start, so a filled-in window of exactly PageRowCount
                // passes while any wider explicit window throws.
                if (req.SearchCriteria.RowEndId - req.SearchCriteria.RowStartId > iPageRowCount)
                {
                    throw new DocException(1, LocalizedStrings.maxRowIdRangeDiffer + ": " + iPageRowCount.ToString());
                }
            }
        }

        /// <summary>
        /// Walks the category tree depth first and appends every descendant id of catId to result,
        /// each preceded by a comma. For parent 1 with children 2 and 3, where 2 has child 4, a
        /// result of "1" becomes "1,2,4,3". The caller supplies the starting text, and dtCat must
        /// hold the PARENT_DOC_CATEGORY_ID and DOC_CATEGORY_ID columns.
        /// </summary>
        public void AddChildCatId(DataTable dtCat, string catId, ref string result)
        {
            DataRow[] rows = dtCat.Select("PARENT_DOC_CATEGORY_ID=" + catId);

            foreach (DataRow dr in rows)
            {
                string childCatId = dr["DOC_CATEGORY_ID"].ToString();
                result += "," + childCatId;
                AddChildCatId(dtCat, childCatId, ref result);
            }
        }

        /// <summary>
        /// Throws on the first character outside the allowed set of Latin letters, digits and ! _ -
        /// *; an empty password passes since no character is checked.
        /// </summary>
        public void ControlPasswordCharacter(string password)
        {
            string validChars = "abcdefghijklmnoprstuvyzqwx0123456789ABCDEFGHIJKLMNOPRSTUVYZQWX!_-*";

            foreach (char ch in password.ToCharArray())
            {
                if (!validChars.Contains(ch))
                {
                    throw new DocException(1, LocalizedStrings.allowedChars);
                }
            }
        }

        /// <summary>
        /// Increments the named counter row and then reads it back inside one transaction, so the
        /// row stays locked by this caller's update while it reads its own new value. NEXTVAL 41
        /// becomes 42 and 42 is returned. For an unknown name nothing is updated, ExecuteScalar
        /// returns null and Convert.ToInt64 gives 0.
        /// </summary>
        public long? GetNextValueFromSeq(string sequenceName)
        {
            long? nextVal = null;

            using (DbManager dbMan = new DbManager())
            {
                dbMan.BeginTransaction();
                string updateSql = @"update DOC_SEQUENCE  
                                    set NEXTVAL=NEXTVAL + 1
                                    where NAME=@prm1";

                DbParameter prm1 = dbMan.GetNewDbParameter("prm1", sequenceName);
                dbMan.ExecuteNonQuery(updateSql, prm1);

                string selectSql = @"select NEXTVAL
                                    from DOC_SEQUENCE
                                    where NAME=@prm2";

                DbParameter prm2 = dbMan.GetNewDbParameter("prm2", sequenceName);
                nextVal = Convert.ToInt64(dbMan.ExecuteScalar(selectSql, prm2));
                dbMan.Commit();
            }

            return nextVal;
        }

        /// <summary>
        /// Requires both search dates, a start not after the end, and a start not after today; the
        /// end date may lie in the future.
        /// </summary>
        public void SearchLogDateControl(IDocRequest req)
        {
            if (req.SearchCriteria.StartDateIsBiggerThan == null)
            {
                throw new DocException(1, LocalizedStrings.startDateMandatory);
            }

            if (req.SearchCriteria.EndDateIsSmallerThan == null)
            {
                throw new DocException(1, LocalizedStrings.endDateMandatory);
            }

            if (req.SearchCriteria.StartDateIsBiggerThan > req.SearchCriteria.EndDateIsSmallerThan)
            {
                throw new DocException(1, LocalizedStrings.startDateBiggerThanEnd);
            }

            if (req.SearchCriteria.StartDateIsBiggerThan > DateTime.Today)
            {
                throw new DocException(1, LocalizedStrings.startDateBiggerThanSystem);
            }
        }

        /// <summary>
        /// Sends the message with SMTP settings and sender identity read from configuration, then
        /// optionally logs each recipient. The signature is appended to the caller's MailMessage,
        /// so sending the same object twice appends it twice. Logging runs only after Send returns,
        /// so a failed send leaves no log rows.
        /// </summary>
        public void SendEmail(MailMessage mailMsg, DbManager dbMan)
        {
            SmtpClient smtpClient = new SmtpClient();
            smtpClient.DeliveryMethod = SmtpDeliveryMethod.Network;
            string mailUser = GetValueFromIssConfig(IssCfgVariable.MailUser, dbMan);
            string mailUserPass = GetValueFromIssConfig(IssCfgVariable.MailUserPass, dbMan);
            string mailDisplayName = GetValueFromIssConfig(IssCfgVariable.MailDisplayName, dbMan);
            string mailSignature = GetValueFromIssConfig(IssCfgVariable.MailSignature, dbMan);
            mailMsg.Body += mailSignature;
            mailMsg.From = new MailAddress(mailUser, mailDisplayName);
            // Bodies are built with "<br>" tags, so they must be sent as HTML for the line breaks
            // to show.
            mailMsg.IsBodyHtml = true;
            mailMsg.BodyEncoding = Encoding.UTF8;
            mailMsg.Priority = MailPriority.Normal;
            smtpClient.Host = GetValueFromIssConfig(IssCfgVariable.SmtpAddress, dbMan);
            smtpClient.Port = Convert.ToInt32(GetValueFromIssConfig(IssCfgVariable.SmtpPort, dbMan));
            smtpClient.Credentials = new NetworkCredential(mailUser, mailUserPass);
            using (smtpClient)
            {
                smtpClient.Send(mailMsg);
            }

            // With the LogMail setting at 1, one DOC_MAIL_LOG row is written per non-empty address
            // in To, then CC, then Bcc, each storing the body with "<br>" turned into newlines.
            int insertMailLog = Convert.ToInt32(GetValueFromIssConfig(IssCfgVariable.LogMail, dbMan));

            if (insertMailLog == 1)
            {
                foreach (MailAddress rcpnt in mailMsg.To)
                {
                    if (!string.IsNullOrEmpty(rcpnt.Address))
                    {
                        DOC_MAIL_LOG mailLog = new DOC_MAIL_LOG();
                        mailLog.EMail.Value = rcpnt.Address;
                        mailLog.Subject.Value = mailMsg.Subject;
                        mailLog.Body.Value = Util.Helper.StringLeft(mailMsg.Body.Replace("<br>", Environment.NewLine), 4000);
                        mailLog.CreatedDate.Value = DateTime.Now;
                        dbMan.Insert(mailLog);
                    }
                }

                foreach (MailAddress rcpnt in mailMsg.CC)
                {
                    if (!string.IsNullOrEmpty(rcpnt.Address))
                    {
                        DOC_MAIL_LOG mailLog = new DOC_MAIL_LOG();
                        mailLog.EMail.Value = rcpnt.Address;
                        mailLog.Subject.Value = mailMsg.Subject;
                        mailLog.Body.Value = Util.Helper.StringLeft(mailMsg.Body.Replace("<br>", Environment.NewLine), 4000);
                        mailLog.CreatedDate.Value = DateTime.Now;
                        dbMan.Insert(mailLog);
                    }
                }

                foreach (MailAddress rcpnt in mailMsg.Bcc)
                {
                    if (!string.IsNullOrEmpty(rcpnt.Address))
                    {
                        DOC_MAIL_LOG mailLog = new DOC_MAIL_LOG();
                        mailLog.EMail.Value = rcpnt.Address;
                        mailLog.Subject.Value = mailMsg.Subject;
                        mailLog.Body.Value = Util.Helper.StringLeft(mailMsg.Body.Replace("<br>", Environment.NewLine), 4000);
                        mailLog.CreatedDate.Value = DateTime.Now;
                        dbMan.Insert(mailLog);
                    }
                }
            }
        }

        /// <summary>
        /// Composes and sends the account-created mail with the customer's limits and the new
        /// user's login data. Every failure, including a null StartDate or a failed send, is caught
        /// and logged, so account creation is never interrupted by mail problems.
        /// </summary>
        public void SendWelcomeMail(DOC_USER user, DOC_CUSTOMER cust, string password, DbManager dbMan)
        {
            try
            {
                MailMessage mailMsg = new MailMessage();
                mailMsg.To.Add(user.EMail.Value);
                string projectName = GetValueFromIssConfig(IssCfgVariable.ProjectName, dbMan);
                mailMsg.Subject = projectName + " - " + LocalizedStrings.accountCreated;
                StringBuilder sb = new StringBuilder();
                sb.AppendLine(LocalizedStrings.dear + " " + user.Name.Value);
                sb.AppendLine("<br><br>" + LocalizedStrings.welcome + ",");
                sb.AppendLine("<br><br>" + LocalizedStrings.accountInfo);
                // StartDate is read through .Value.Value, so a customer without a start date
                // throws here and the mail is not sent.
                sb.AppendLine("<br>" + LocalizedStrings.startDate + ": " + cust.StartDate.Value.Value.ToShortDateString());
                sb.AppendLine("<br>" + LocalizedStrings.endDate + ": ");
                // Optional fields leave their label followed by an empty value instead of dropping
                // the line.
                if (cust.EndDate.Value != null)
                {
                    sb.AppendLine(cust.EndDate.Value.Value.ToShortDateString());
                }
                sb.AppendLine("<br>" + LocalizedStrings.userLimit + ": ");
                if (cust.UserLimit.Value != null)
                {
                    sb.AppendLine(cust.UserLimit.Value.ToString());
                }
                sb.AppendLine("<br>" + LocalizedStrings.diskLimit + ": ");
                if (cust.DiskLimit.Value != null)
                {
                    sb.AppendLine(FileSystemManager.ConvertByteToStr(cust.DiskLimit.Value.Value));
                }
                sb.AppendLine("<br><br>" + LocalizedStrings.downloadDesktopApp);
                string projectWebAddress = GetValueFromIssConfig(IssCfgVariable.ProjectWebAddress, dbMan);
                sb.AppendLine("<br>" + projectWebAddress);
                sb.AppendLine("<br><br>" + LocalizedStrings.loginInfo);
                sb.AppendLine("<br>" + LocalizedStrings.email + ": " + user.EMail.Value);
                sb.AppendLine("<br>" + LocalizedStrings.pass + ": " + password);
                mailMsg.Body = sb.ToString();
                SendEmail(mailMsg, dbMan);
            }
            catch (Exception ex)
            {
                // A blank request is logged because this method has no caller request; the log row
                // then has no user, customer or IP.
                IDocRequest req = new IDocRequest();
                this.InsertExceptionLog(ex, req, MethodBase.GetCurrentMethod().Name, null, null);
            }
        }

        /// <summary>
        /// Throws unless the user holds the flag for dmlType on the category through at least one
        /// of three sources: a direct user role, a role of any group the user belongs to, or the
        /// role of the user's department. Each source adds the same flag filter, and the UNION of
        /// the three selects decides. A dmlType that matches none of the four DmlType values adds
        /// no filter, so any role row for the category is enough.
        /// </summary>
        public void UserRoleControl(IDocRequest req, long? catId, string dmlType, DbManager dbMan)
        {
            if (!req.UserId.HasValue)
            {
                throw new DocException(1, LocalizedStrings.userIdMandatory);
            }

            if (string.IsNullOrEmpty(dmlType))
            {
                throw new DocException(1, LocalizedStrings.dmlTypeMandatory);
            }

            if (!catId.HasValue)
            {
                throw new DocException(1, LocalizedStrings.catIdMandatory);
            }

            DataTable dt = new DataTable();
            List<DbParameter> prms = new List<DbParameter>();

            string sql = @"SELECT XREAD
                             FROM DOC_USER_ROLE
                            WHERE USER_ID = @prm1 
                              AND DOC_CATEGORY_ID = @prm2";

            // Maps the requested operation to its flag column: Select to XREAD, Insert to XWRITE,
            // Update to XUPDATE, Delete to XDELETE.
            if (dmlType == DmlType.Select)
            {
                sql += " AND XREAD = 1";
            }
            else if (dmlType == DmlType.Insert)
            {
                sql += " AND XWRITE = 1";
            }
            else if (dmlType == DmlType.Update)
            {
                sql += " AND XUPDATE = 1";
            }
            else if (dmlType == DmlType.Delete)
            {
                sql += " AND XDELETE = 1";
            }

            sql += @" UNION 
                     SELECT XREAD 
                       FROM DOC_USER_GROUP_ROLE gr,DOC_USER_GROUP_USER gu
                      WHERE gr.GROUP_ID = gu.GROUP_ID 
                        AND gu.USER_ID = @prm4 
                        AND gr.DOC_CATEGORY_ID = @prm5";

            if (dmlType == DmlType.Select)
            {
                sql += " AND gr.XREAD = 1";
            }
            else if (dmlType == DmlType.Insert)
            {
                sql += " AND gr.XWRITE = 1";
            }
            else if (dmlType == DmlType.Update)
            {
                sql += " AND gr.XUPDATE = 1";
            }
            else if (dmlType == DmlType.Delete)
            {
                sql += " AND gr.XDELETE = 1";
            }

            sql += @" UNION 
                     SELECT XREAD 
                       FROM DOC_DEPT_ROLE dr,DOC_USER du
                      WHERE dr.DEPT_ID = du.DEPT_ID 
                        AND du.USER_ID = @prm7 
                        AND dr.DOC_CATEGORY_ID = @prm8";

            if (dmlType == DmlType.Select)
            {
                sql += " AND dr.XREAD = 1";
            }
            else if (dmlType == DmlType.Insert)
            {
                sql += " AND dr.XWRITE = 1";
            }
            else if (dmlType == DmlType.Update)
            {
                sql += " AND dr.XUPDATE = 1";
            }
            else if (dmlType == DmlType.Delete)
            {
                sql += " AND dr.XDELETE = 1";
            }

            // The user id and category id are bound three times under separate names, one pair for
            // each part of the UNION.
            DbParameter prm1 = dbMan.GetNewDbParameter("prm1", req.UserId);
            prms.Add(prm1);

            DbParameter prm2 = dbMan.GetNewDbParameter("prm2", catId);
            prms.Add(prm2);

            DbParameter prm4 = dbMan.GetNewDbParameter("prm4", req.UserId);
            prms.Add(prm4);

            DbParameter prm5 = dbMan.GetNewDbParameter("prm5", catId);
            prms.Add(prm5);

            DbParameter prm7 = dbMan.GetNewDbParameter("prm7", req.UserId);
            prms.Add(prm7);

            DbParameter prm8 = dbMan.GetNewDbParameter("prm8", catId);
            prms.Add(prm8);

            dt = dbMan.ExecuteDataTable(sql, prms);

            // No matching row means no permission; the category is looked up within the request's
            // customer only to choose the message, "category not found" or an
            // insufficient-privileges text naming the category and operation.
            if (dt.Rows.Count == 0)
            {
                string msg = null;

                DOC_CATEGORY cat = new DOC_CATEGORY();
                cat.CustomerId.WhereValue = req.CustomerId;
                cat.DocCategoryId.WhereValue = catId;
                cat = (DOC_CATEGORY)dbMan.SelectBaseTable(cat);

                if (cat == null)
                {
                    msg = LocalizedStrings.catNotFound + ": " + catId.ToString();
                }
                else
                {
                    msg = LocalizedStrings.insufficientPrivileges + ". ";
                    msg += LocalizedStrings.cat + ": " + cat.Description.Value + ": " + catId.ToString() + ". ";
                    msg += LocalizedStrings.dmlType + ": " + GetDmlTypeDesc(dmlType);
                }

                throw new DocException(1, (msg));
            }
        }

        /// <summary>
        /// Turns a DmlType code into its localized verb for messages; an unknown code returns null.
        /// </summary>
        private string GetDmlTypeDesc(string dmlType)
        {
            string desc = null;

            if (dmlType == DmlType.Insert)
            {
                desc = LocalizedStrings.save2;
            }
            else if (dmlType == DmlType.Delete)
            {
                desc = LocalizedStrings.delete2;
            }
            else if (dmlType == DmlType.Update)
            {
                desc = LocalizedStrings.update2;
            }
            else if (dmlType == DmlType.Select)
            {
                desc = LocalizedStrings.read2;
            }

            return desc;
        }

        /// <summary>
        /// When the SendIosNotification setting equals 1, copies the inputs into a
        /// PushNotificationPrm and starts a new thread, so the caller does not wait for the
        /// permission checks and HTTP call. The caller's dbMan is not handed to the thread; the
        /// worker opens its own.
        /// </summary>
        public void IosPushNotificationThread(long? custId, long? userId, long? categoryId, string msg, DbManager dbMan)
        {
            long? iosPushNotification = Convert.ToInt64(GetValueFromIssConfig(IssCfgVariable.SendIosNotification, dbMan));

            if (iosPushNotification == 1)
            {
                PushNotificationPrm param = new PushNotificationPrm();
                param.UserId = userId;
                param.CustomerId = custId;
                param.CategoryId = categoryId;
                param.Message = msg;
                Thread thread = new Thread(new ParameterizedThreadStart(this.IosPushNotification));
                thread.Start(param);
            }
        }

        /// <summary>
        /// Thread entry point. It sends one push to every other user of the customer who has an iOS
        /// token and may read the category, and logs any failure with an empty request. With no
        /// customer id nothing is sent; with no category id UserRoleControl throws for every user,
        /// so no token is collected.
        /// </summary>
        private void IosPushNotification(Object param)
        {
            try
            {
                PushNotificationPrm prm = (PushNotificationPrm)param;

                if (prm.CustomerId != null)
                {
                    string devicesIosToken = null;

                    using (DbManager dbMan = new DbManager())
                    {
                        DOC_USER user = new DOC_USER();
                        user.CustomerId.WhereValue = prm.CustomerId;
                        List<DOC_USER> users = (List<DOC_USER>)dbMan.SelectBaseTableList(user);

                        foreach (DOC_USER item in users)
                        {
                            // The sending user is skipped so they are not notified of their own
                            // action.
                            if (item.UserId.Value != prm.UserId && !string.IsNullOrEmpty(item.IosToken.Value))
                            {
                                try
                                {
                                    IDocRequest newReq = new IDocRequest();
                                    newReq.UserId = item.UserId.Value;
                                    newReq.CustomerId = prm.CustomerId;
                                    // A user without read permission makes UserRoleControl throw;
                                    // the empty catch just leaves that user out.
                                    this.UserRoleControl(newReq, prm.CategoryId, DmlType.Select, dbMan);
                                    devicesIosToken += "\"" + item.IosToken.Value + "\",";
                                }
                                catch (Exception)
                                {
                                }
                            }
                        }

                        if (!string.IsNullOrEmpty(devicesIosToken))
                        {
                            // Tokens are gathered as a quoted, comma-terminated list, so the last
                            // comma is cut to leave a valid JSON array: tokens A and B give
                            // "A","B", and cutting the last comma leaves "A","B".
                            devicesIosToken = devicesIosToken.Remove(devicesIosToken.Length - 1);
                            string pushUserName = GetValueFromIssConfig(IssCfgVariable.IosPushUserName, dbMan);
                            string pushPassword = GetValueFromIssConfig(IssCfgVariable.IosPushPassword, dbMan);
                            WebRequest request = WebRequest.Create("https://go.urbanairship.com/api/push/");
                            request.Credentials = new NetworkCredential(pushUserName, pushPassword);
                            request.Method = "POST";
                            // The payload raises the badge by one and shows the message; the
                            // message is put into the JSON as given.
                            string postData = "{\"aps\": {\"badge\": \"+1\", \"alert\":\"" + prm.Message + "\"}, \"device_tokens\": [" + devicesIosToken + "]}";
                            byte[] byteArray = Encoding.UTF8.GetBytes(postData);
                            request.ContentType = "application/json";
                            request.ContentLength = byteArray.Length;

                            using (Stream dataStream = request.GetRequestStream())
                            {
                                dataStream.Write(byteArray, 0, byteArray.Length);
                                // The response is requested inside the using block after the body
                                // is written, and only closed; its content is not read.
                                WebResponse response = request.GetResponse();
                                response.Close();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                IDocRequest req = new IDocRequest();
                this.InsertExceptionLog(ex, req, MethodBase.GetCurrentMethod().Name, null, null);
            }
        }

        /// <summary>
        /// Checks the request's credentials by LDAP or by e-mail and password and returns the first
        /// matching DOC_USER; when getSessionId is true a fresh 20-character session id is also
        /// stored on that user. Every failure throws a DocException, and an unknown user or wrong
        /// e-mail/password first inserts a failed DOC_LOGIN_LOG row.
        /// </summary>
        public DOC_USER AuthenticateUser(IDocRequest req, bool getSessionId, DbManager dbMan)
        {
            DOC_USER user = new DOC_USER();
            List<DOC_USER> users = new List<DOC_USER>();

            if (string.IsNullOrEmpty(req.ApplicationName))
            {
                throw new DocException(1, LocalizedStrings.applicationMandatory);
            }

            // LDAP login is refused unless the LdapAuthentication setting is 1, and is accepted
            // only from the Desktop application.
            long? ldapAut = Convert.ToInt64(GetValueFromIssConfig(IssCfgVariable.LdapAuthentication, dbMan));
            if (req.LdapAuthentication && ldapAut != 1)
            {
                throw new DocException(1, LocalizedStrings.ldapAutNotAvailable);
            }

            if (req.LdapAuthentication)
            {
                if (req.ApplicationName != ApplicationName.Desktop)
                {
                    throw new DocException(1, LocalizedStrings.invalidChannel);
                }

                // The local account is matched on DomainUserName before the directory is
                // contacted, so a directory user with no matching DOC_USER row is rejected here.
                user.DomainUserName.WhereValue = req.DomainUserName;
                users = (List<DOC_USER>)dbMan.SelectBaseTableList(user);

                if (users.Count == 0)
                {
                    DOC_LOGIN_LOG logLogin = new DOC_LOGIN_LOG();
                    logLogin.CustomerId.Value = req.CustomerId;
                    logLogin.UserId.Value = req.UserId;
                    logLogin.Success.Value = 0;
                    logLogin.Ip.Value = req.Ip;
                    logLogin.CreatedDate.Value = DateTime.Now;
                    dbMan.Insert(logLogin);
                    throw new DocException(1, LocalizedStrings.userNotFound + ": " + req.DomainUserName);
                }

                // the directory checks the domain account's own password
                if (string.IsNullOrEmpty(req.Password))
                {
                    throw new DocException(1, LocalizedStrings.passwordMandatory);
                }

                // A service account from configuration searches the directory for the login name,
                // and a second bind with the found account's distinguished name and the given
                // password proves the password. RefreshCache forces that bind. A failed bind, or a
                // search that found nothing (account is null), throws inside the try and becomes
                // the generic invalid e-mail or password error.
                using (DirectoryEntry entry = new DirectoryEntry(GetValueFromIssConfig(IssCfgVariable.LdapPath, dbMan), GetValueFromIssConfig(IssCfgVariable.LdapUsername, dbMan), GetValueFromIssConfig(IssCfgVariable.LdapPassword, dbMan)))
                using (DirectorySearcher searcher = new DirectorySearcher(entry, "(sAMAccountName=" + req.DomainUserName + ")"))
                {
                    SearchResult account = searcher.FindOne();
                    try
                    {
                        using (DirectoryEntry accountEntry = new DirectoryEntry(account.Path, account.Properties["distinguishedName"][0].ToString(), req.Password))
                        {
                            accountEntry.RefreshCache();
                        }
                    }
                    catch (Exception)
                    {
                        throw new DocException(1, LocalizedStrings.invalidEmailPass);
                    }
                }
            }
            else
            {
                if (string.IsNullOrEmpty(req.EMail))
                {
                    throw new DocException(1, LocalizedStrings.emailMandatory);
                }

                if (string.IsNullOrEmpty(req.Password))
                {
                    throw new DocException(1, LocalizedStrings.passwordMandatory);
                }

                // The password is encrypted with the configured key and compared in the database,
                // so a row is found only when e-mail and encrypted password both match.
                string key = GetValueFromIssConfig(IssCfgVariable.Md5Key, dbMan).ToString();
                user.EMail.WhereValue = req.EMail;
                user.Password.WhereValue = Encryption.Encrypt(req.Password, key);
                users = (List<DOC_USER>)dbMan.SelectBaseTableList(user);

                if (users.Count == 0)
                {
                    DOC_LOGIN_LOG logLogin = new DOC_LOGIN_LOG();
                    logLogin.CustomerId.Value = req.CustomerId;
                    logLogin.UserId.Value = req.UserId;
                    logLogin.Success.Value = 0;
                    logLogin.Ip.Value = req.Ip;
                    logLogin.CreatedDate.Value = DateTime.Now;
                    logLogin.EMail.Value = req.EMail;
                    dbMan.Insert(logLogin);
                    throw new DocException(1, LocalizedStrings.invalidEmailPass);
                }
            }

            // If several rows match, the first one returned is used.
            user = users[0];

            if (getSessionId)
            {
                string sessionId = GeneratePassword(20);
                // The update is filtered on the user's own id, and the returned object carries the
                // new session id.
                user.UserId.WhereValue = user.UserId.Value;
                user.SessionId.Value = sessionId;
                dbMan.Update(user);
            }

            return user;
        }
    }
}
