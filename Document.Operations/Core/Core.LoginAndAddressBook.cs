using System;
using Document.Function;
using Document.Library;
using Util.DataAccess;
using Util.DataLibrary;
using Util.DataMapping;
using Util.Encryption;
using Util.Imaging;
using Util.TableLibrary;

namespace Document.Core
{
    public partial class Core
    {
        /// <summary>
        /// Merges the department's extra roles into extRole as a logical OR. A dept flag of 1 sets
        /// the user flag to 1, and any other dept value leaves the user flag as it was, so this
        /// never takes a right away. With no deptId or no dept row, extRole is unchanged.
        /// </summary>
        private void AddDeptExtRole(DOC_USER_EXT_ROLE extRole, long? deptId, DbManager dbMan)
        {
            if (deptId.HasValue)
            {
                var docDeptExtRole = new DOC_DEPT_EXT_ROLE();
                docDeptExtRole.DeptId.WhereValue = deptId;
                // The lookup returns null when the department has no ext role row, which is why
                // the merge below is guarded.
                docDeptExtRole = (DOC_DEPT_EXT_ROLE)dbMan.SelectBaseTable(docDeptExtRole);
                if (docDeptExtRole != null)
                {
                    extRole.AddAddress.Value = docDeptExtRole.AddAddress.Value == 1 ? 1 : extRole.AddAddress.Value;
                    extRole.UpdateAddress.Value = docDeptExtRole.UpdateAddress.Value == 1 ? 1 : extRole.UpdateAddress.Value;
                    extRole.DeleteAddress.Value = docDeptExtRole.DeleteAddress.Value == 1 ? 1 : extRole.DeleteAddress.Value;
                    extRole.AddCategory.Value = docDeptExtRole.AddCategory.Value == 1 ? 1 : extRole.AddCategory.Value;
                    extRole.UpdateCategory.Value = docDeptExtRole.UpdateCategory.Value == 1 ? 1 : extRole.UpdateCategory.Value;
                    extRole.DeleteCategory.Value = docDeptExtRole.DeleteCategory.Value == 1 ? 1 : extRole.DeleteCategory.Value;
                    extRole.ViewDoccountbycat.Value = docDeptExtRole.ViewDoccountbycat.Value == 1 ? 1 : extRole.ViewDoccountbycat.Value;
                }
            }
        }
        
        public LoginResponse Login(IDocRequest req, DbManager dbMan)
        {
            LoginResponse res = new LoginResponse();
            Mapping mapping = new Mapping();
            Function.Function function = new Function.Function(req.LangCode);
            try
            {
                string key = function.GetValueFromIssConfig(IssCfgVariable.Md5Key, dbMan).ToString();             

                DOC_USER user = new DOC_USER();
                user.UserId.WhereValue = req.UserId;
                user = (DOC_USER)dbMan.SelectBaseTable(user);

                var docLoginLog = new DOC_LOGIN_LOG();
                docLoginLog.EMail.Value = req.EMail;
                docLoginLog.CustomerId.Value = req.CustomerId;
                docLoginLog.UserId.Value = req.UserId;
                // Every log row written here is marked successful, since the insert happens only
                // when the whole try block succeeds.
                docLoginLog.Success.Value = 1;
                docLoginLog.Ip.Value = req.Ip;
                docLoginLog.CreatedDate.Value = DateTime.Now;

                IssConfig config = new IssConfig();
                UserInfo userInfo = new UserInfo();
                // If no user row exists, this dereference throws. The request then gets error code
                // 1 and the general message.
                userInfo.UserName = user.Name.Value;
                userInfo.IsCustomer = req.IsCustomer;
                userInfo.UserId = user.UserId.Value;
                userInfo.CustomerId = user.CustomerId.Value;
                userInfo.IkiAdimliDogrulama = user.IkiAdimliDogrulama.Value == 1 ? true : false;

                // Numeric config values go through GetNullableLong, so each one can reach the
                // client as null. The text values are passed through unchanged.
                config.PageRowCount = Util.Helper.GetNullableLong(function.GetValueFromIssConfig(IssCfgVariable.PageRowCount, dbMan));
                config.DesktopVersion = function.GetValueFromIssConfig(IssCfgVariable.DesktopVersion, dbMan);
                // MAX_UPLOAD_FILE_SIZE CONFIG VARIABLE'I
                config.MaxFileUploadSize = Util.Helper.GetNullableLong(function.GetValueFromIssConfig(IssCfgVariable.MaxFileUploadSize, dbMan));
                config.ThumbWidth = Util.Helper.GetNullableLong(function.GetValueFromIssConfig(IssCfgVariable.ThumbnailWidth, dbMan));
                config.ThumbHeight = Util.Helper.GetNullableLong(function.GetValueFromIssConfig(IssCfgVariable.ThumbnailHeight, dbMan));
                config.MobileThumbWidth = Util.Helper.GetNullableLong(function.GetValueFromIssConfig(IssCfgVariable.MobileThumbnailWidth, dbMan));
                config.MobileThumbHeight = Util.Helper.GetNullableLong(function.GetValueFromIssConfig(IssCfgVariable.MobileThumbnailHeight, dbMan));
                config.MaxMailSize = Util.Helper.GetNullableLong(function.GetValueFromIssConfig(IssCfgVariable.MaxMailSize, dbMan));
                config.ShareFileByLink = Util.Helper.GetNullableLong(function.GetValueFromIssConfig(IssCfgVariable.ShareFileByLink, dbMan));           
                config.FileLinkDownloadLimit = Util.Helper.GetNullableLong(function.GetValueFromIssConfig(IssCfgVariable.FileLinkDownloadLimit, dbMan));
                config.ServerDesc = function.GetValueFromIssConfig(IssCfgVariable.ServerDesc, dbMan);
                config.DownloadDeletedDoc = Util.Helper.GetNullableLong(function.GetValueFromIssConfig(IssCfgVariable.DownloadDeletedDoc, dbMan));
                config.ProjectName = function.GetValueFromIssConfig(IssCfgVariable.ProjectName, dbMan);
                config.ProjectWebAddress = function.GetValueFromIssConfig(IssCfgVariable.ProjectWebAddress, dbMan);

                res.UserInfo = userInfo;
                res.IssConfig = config;

                DocUserExtRole role = new DocUserExtRole();
                DOC_USER_EXT_ROLE extRole = new DOC_USER_EXT_ROLE();
                extRole.UserId.WhereValue = req.UserId;
                // The user's own ext role row is optional. Without it, role keeps its default
                // values before the group and dept rights are merged in.
                extRole = (DOC_USER_EXT_ROLE)dbMan.SelectBaseTable(extRole);
                if (extRole != null)
                {
                    mapping.BaseTableToObject(extRole, role);
                }
                // Verilen kişinin grub extra rolu bulur ve dashboardan gelen extra role set atılır
                AddGroupExtRole(role, req.UserId, dbMan);
                // Verilen kişinin dept extra rolu bulur ve dashboardan gelen extra role set atılır
                AddDeptExtRole(role, req.UserDeptId, dbMan);
                res.ExtraRole = role;

                // The transaction opens only after all reads. The login log insert and the user
                // updates are then committed together or not at all.
                dbMan.BeginTransaction();
                dbMan.Insert(docLoginLog);
                // An empty token leaves the stored iOS token untouched rather than clearing it.
                if (!string.IsNullOrEmpty(req.IosToken))
                {
                    user.UserId.WhereValue = req.UserId;
                    user.IosToken.Value = req.IosToken;
                    dbMan.Update(user);
                }
                // An empty token leaves the stored Android token untouched rather than clearing
                // it.
                if (!string.IsNullOrEmpty(req.AndroidToken))
                {
                    user.UserId.WhereValue = req.UserId;
                    user.AndroidToken.Value = req.AndroidToken;
                    dbMan.Update(user);
                }
                // The language code is written on every login, so the user's stored LangCode
                // follows the language of the latest request.
                user.UserId.WhereValue = req.UserId;
                user.LangCode.Value = req.LangCode;
                dbMan.Update(user);
                dbMan.Commit();
            }
            catch (DocException docException)
            {
                // DocException keeps its own code and message, and no rollback is done here.
                res.ErrorCode = docException.ErrCode;
                res.ErrorMessage = docException.ErrMessage;
                return res; // Aşağıda catch veya finally bloğu olmadığı için direk return edebiliriz. Eğer catch veya finally bloğu olsaydı bu noktada return etmemiz uygun olmazdı.
            }
            catch (Exception exc)
            {
                // Any other failure rolls back the login log insert and the user updates, and
                // returns code 1. AddressBookDml and ChangePassword use code 2 for the same case.
                dbMan.Rollback();
                function.InsertExceptionLog(exc, req, System.Reflection.MethodBase.GetCurrentMethod().Name);
                res.ErrorCode = 1;
                res.ErrorMessage = Messages.generalErrMsg;
                return res; // Aşağıda catch veya finally bloğu olmadığı için direk return edebiliriz. Eğer catch veya finally bloğu olsaydı bu noktada return etmemiz uygun olmazdı.
            }
            res.Success = true;
            return res;
        }

        public IDocResponse AddressBookDml(DocAddressBookRequest req, DbManager dbMan)
        {
            IDocResponse res = new IDocResponse();
            Function.Function function = new Function.Function(req.LangCode);
            try
            {
                var userExtRole = new DOC_USER_EXT_ROLE();
                userExtRole.UserId.WhereValue = req.UserId;
                userExtRole = (DOC_USER_EXT_ROLE)dbMan.SelectBaseTable(userExtRole);
                // With no user ext role row, every flag starts unset, so only the group and dept
                // roles merged below can grant the action.
                if (userExtRole == null)
                {
                    userExtRole = new DOC_USER_EXT_ROLE();
                }
                // Verilen kişinin grub extra rolu bulur ve dashboardan gelen extra role set atılır
                AddGroupExtRole(userExtRole, req.UserId, dbMan);
                // Verilen kişinin dept extra rolu bulur ve dashboardan gelen extra role set atılır
                AddDeptExtRole(userExtRole, req.UserDeptId, dbMan);
                
                // The privilege checks run before the null and DmlType checks. An empty or unknown
                // DmlType passes all three and is rejected later, by dmlTypeMandatory or the final
                // else.
                if (req.DmlType == DmlType.Insert && userExtRole.AddAddress.Value != 1)
                {
                    res.ErrorCode = 1;
                    res.ErrorMessage = Messages.insufficientPrivileges;
                    return res;
                }
                if (req.DmlType == DmlType.Update && userExtRole.UpdateAddress.Value != 1)
                {
                    res.ErrorCode = 1;
                    res.ErrorMessage = Messages.insufficientPrivileges;
                    return res;
                }
                if (req.DmlType == DmlType.Delete && userExtRole.DeleteAddress.Value != 1)
                {
                    res.ErrorCode = 1;
                    res.ErrorMessage = Messages.insufficientPrivileges;
                    return res;
                }
                if (req.AddressBook == null)
                {
                    res.ErrorCode = 1;
                    res.ErrorMessage = Messages.addressBookMandatory;
                    return res; // Aşağıda catch veya finally bloğu olmadığı için direk return edebiliriz. Eğer catch veya finally bloğu olsaydı bu noktada return etmemiz uygun olmazdı.
                }
                if (string.IsNullOrEmpty(req.DmlType))
                {
                    res.ErrorCode = 1;
                    res.ErrorMessage = Messages.dmlTypeMandatory;
                    return res; // Aşağıda catch veya finally bloğu olmadığı için direk return edebiliriz. Eğer catch veya finally bloğu olsaydı bu noktada return etmemiz uygun olmazdı.
                }

                Mapping mapping = new Mapping();
                var docAddressBook = new DOC_ADDRESS_BOOK();
                mapping.ObjectToBaseTable(req.AddressBook, docAddressBook);
                docAddressBook.CustomerId.Value = req.CustomerId;
                // Scopes Update and Delete to the caller's customer, so an id belonging to another
                // customer matches no row.
                docAddressBook.CustomerId.WhereValue = req.CustomerId;
                docAddressBook.UserId.Value = req.UserId;
                // The Where id comes from the client-sent id before the Insert branch replaces
                // Value from the sequence. So Update and Delete target the sent id, while an
                // Insert never stores a client-chosen id.
                docAddressBook.DocAddressBookId.WhereValue = docAddressBook.DocAddressBookId.Value;

                if (req.DmlType == DmlType.Insert)
                {              
                    // The id is taken before the name and e-mail checks, so a rejected insert
                    // still calls the sequence.
                    docAddressBook.DocAddressBookId.Value = function.GetNextValueFromSeq(SeqVariable.DocAddrBookId);
                    if (string.IsNullOrEmpty(docAddressBook.Name.Value))
                    {
                        res.ErrorCode = 1;
                        res.ErrorMessage = Messages.nameMandatory;
                        return res;
                    }
                    // E-mail is optional. It is validated only when present, so an empty value is
                    // stored as sent.
                    if (!string.IsNullOrEmpty(docAddressBook.EMail.Value) && !Util.Helper.IsValidEmail(docAddressBook.EMail.Value))
                    {
                        res.ErrorCode = 1;
                        res.ErrorMessage = Messages.invalidEmail;
                        return res;
                    }
                    // Trimming comes after the empty check, so a name of only spaces passes the
                    // check and is stored as an empty string.
                    docAddressBook.Name.Value = docAddressBook.Name.Value.Trim();
                    dbMan.Insert(docAddressBook);
                }
                else if (req.DmlType == DmlType.Update)
                {
                    if (docAddressBook.DocAddressBookId.Value == null)
                    {
                        res.ErrorCode = 1;
                        res.ErrorMessage = Messages.idMandatory;
                        return res; // Aşağıda catch veya finally bloğu olmadığı için direk return edebiliriz. Eğer catch veya finally bloğu olsaydı bu noktada return etmemiz uygun olmazdı.
                    }
                    // Update applies the same name and e-mail rules as Insert, after the id check.
                    if (string.IsNullOrEmpty(docAddressBook.Name.Value))
                    {
                        res.ErrorCode = 1;
                        res.ErrorMessage = Messages.nameMandatory;
                        return res;                        
                    }
                    if (!string.IsNullOrEmpty(docAddressBook.EMail.Value) && !Util.Helper.IsValidEmail(docAddressBook.EMail.Value))
                    {
                        res.ErrorCode = 1;
                        res.ErrorMessage = Messages.invalidEmail;
                        return res;
                    }

                    var adressBook = new DOC_ADDRESS_BOOK();
                    adressBook.DocAddressBookId.WhereValue = docAddressBook.DocAddressBookId.Value;
                    adressBook.CustomerId.WhereValue = req.CustomerId;
                    adressBook = (DOC_ADDRESS_BOOK)dbMan.SelectBaseTable(adressBook);
                    // A missing row and a row of another customer both give
                    // insufficientPrivileges, so the caller cannot tell them apart.
                    if (adressBook == null)
                    {
                        res.ErrorCode = 1;
                        res.ErrorMessage = Messages.insufficientPrivileges;
                        return res;
                    }
                    // Renaming an entry also renames this customer's DOC_TAG rows that carried the
                    // old name. The comparison uses the untrimmed new name, so "Bob " against a
                    // stored "Bob" still runs the query, which then rewrites "Bob" to "Bob" with
                    // no net change.
                    if (adressBook.Name.Value != docAddressBook.Name.Value)
                    {
                        string query =
                            @"UPDATE DOC_TAG SET TAG=@prm1
                                        WHERE CUSTOMER_ID=@prm2 
                                          AND TAG=@prm3 ";
                        var prms = new System.Collections.Generic.List<System.Data.Common.DbParameter>();                       
                        // The new name is trimmed here to match the value stored by the Update
                        // below.
                        prms.Add(dbMan.GetNewDbParameter("prm1", docAddressBook.Name.Value.Trim(), System.Data.DbType.String));
                        prms.Add(dbMan.GetNewDbParameter("prm2", adressBook.CustomerId.Value, System.Data.DbType.Int64));
                        // The old name is the stored value, not the request's, so the match uses
                        // the name the tags were saved with.
                        prms.Add(dbMan.GetNewDbParameter("prm3", adressBook.Name.Value, System.Data.DbType.String));

                        dbMan.ExecuteNonQuery(query, prms);
                    }
                    docAddressBook.Name.Value = docAddressBook.Name.Value.Trim();
                    dbMan.Update(docAddressBook);
                }
                else if (req.DmlType == DmlType.Delete)
                {
                    // Delete needs only the id. Name and e-mail are not checked, and the customer
                    // Where above still limits the row.
                    if (docAddressBook.DocAddressBookId.Value == null)
                    {
                        res.ErrorCode = 1;
                        res.ErrorMessage = Messages.idMandatory;
                        return res; // Aşağıda catch veya finally bloğu olmadığı için direk return edebiliriz. Eğer catch veya finally bloğu olsaydı bu noktada return etmemiz uygun olmazdı.
                    }
                    dbMan.Delete(docAddressBook);
                }
                else
                {
                    res.ErrorCode = 1;
                    res.ErrorMessage = Messages.invalidDmlType;
                    return res; // Aşağıda catch veya finally bloğu olmadığı için direk return edebiliriz. Eğer catch veya finally bloğu olsaydı bu noktada return etmemiz uygun olmazdı.
                }
            }
            catch (DocException docException)
            {
                res.ErrorCode = docException.ErrCode;
                res.ErrorMessage = docException.ErrMessage;
                return res; // Aşağıda catch veya finally bloğu olmadığı için direk return edebiliriz. Eğer catch veya finally bloğu olsaydı bu noktada return etmemiz uygun olmazdı.
            }
            catch (Exception exc)
            {
                function.InsertExceptionLog(exc, req, System.Reflection.MethodBase.GetCurrentMethod().Name);
                res.ErrorCode = 2;
                res.ErrorMessage = Messages.generalErrMsg;
                return res; // Aşağıda catch veya finally bloğu olmadığı için direk return edebiliriz. Eğer catch veya finally bloğu olsaydı bu noktada return etmemiz uygun olmazdı.
            }
            res.Success = true;
            return res;
        }
        
        public IDocResponse ChangePassword(DocChangePasswordRequest req, DbManager dbMan)
        {
            IDocResponse res = new IDocResponse();
            Function.Function function = new Function.Function(req.LangCode);
            try
            {
                // Both passwords are checked for emptiness before any database access.
                if (string.IsNullOrEmpty(req.CurrentPassword))
                {
                    res.ErrorCode = 1;
                    res.ErrorMessage = Messages.passwordMandatory;
                    return res; // Aşağıda catch veya finally bloğu olmadığı için direk return edebiliriz. Eğer catch veya finally bloğu olsaydı bu noktada return etmemiz uygun olmazdı.
                }
                if (string.IsNullOrEmpty(req.NewPassword))
                {
                    res.ErrorCode = 1;
                    res.ErrorMessage = Messages.newPassMandatory;
                    return res; // Aşağıda catch veya finally bloğu olmadığı için direk return edebiliriz. Eğer catch veya finally bloğu olsaydı bu noktada return etmemiz uygun olmazdı.
                }
                // Runs before any database read, so a new password that fails the character rules
                // is rejected even when the current password is wrong.
                function.ControlPasswordCharacter(req.NewPassword);

                // güncel kullanıcı bilgisi
                DOC_USER user = new DOC_USER();
                user.UserId.WhereValue = req.UserId;
                // If no user row exists for req.UserId, reading user.Password below throws, and
                // the request ends in the general error with code 2.
                user = (DOC_USER)dbMan.SelectBaseTable(user);

                string key = function.GetValueFromIssConfig(IssCfgVariable.Md5Key, dbMan).ToString();
                string currentPassEncrypt = Encryption.Encrypt(req.CurrentPassword, key);

                // The check works only because Encrypt gives the same output for the same input
                // and key. If the stored Md5Key config changes, no existing password will match.
                if (currentPassEncrypt != user.Password.Value)
                {
                    res.ErrorCode = 1;
                    res.ErrorMessage = Messages.invalidPass;
                    return res; // Aşağıda catch veya finally bloğu olmadığı için direk return edebiliriz. Eğer catch veya finally bloğu olsaydı bu noktada return etmemiz uygun olmazdı.
                }
                // The new password is encrypted with the same key used for the comparison, so the
                // next ChangePassword call can match it.
                string NewPassEncrypt = Encryption.Encrypt(req.NewPassword, key);

                user.UserId.WhereValue = req.UserId;
                user.Password.Value = NewPassEncrypt;
                dbMan.Update(user);

            }
            catch (DocException docException)
            {
                res.ErrorCode = docException.ErrCode;
                res.ErrorMessage = docException.ErrMessage;
                return res; // Aşağıda catch veya finally bloğu olmadığı için direk return edebiliriz. Eğer catch veya finally bloğu olsaydı bu noktada return etmemiz uygun olmazdı.
            }
            catch (Exception exc)
            {
                function.InsertExceptionLog(exc, req, System.Reflection.MethodBase.GetCurrentMethod().Name);
                res.ErrorCode = 2;
                res.ErrorMessage = Messages.generalErrMsg;
                return res; // Aşağıda catch veya finally bloğu olmadığı için direk return edebiliriz. Eğer catch veya finally bloğu olsaydı bu noktada return etmemiz uygun olmazdı.
            }
            res.Success = true;
            return res;
        }      
    }
}
