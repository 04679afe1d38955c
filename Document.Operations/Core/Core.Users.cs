/*
 * Creates, updates and soft-deletes users, updates a customer's profile, lists address-book
 * entries and merges extended permissions from groups and departments. The public methods all
 * follow one pattern: validation failures return ErrorCode 1 early, a DocException passes its own
 * code and message through, and any other exception is logged and reported as code 2 with a
 * generic message. Success is set only after the whole method body finishes. Every database call
 * goes through the DbManager the caller passes in. Multi-row writes are wrapped in a transaction
 * begun and committed on that same manager.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Reflection;
using Document.Function;
using Document.Library;
using Util;
using Util.DataAccess;
using Util.DataLibrary;
using Util.DataMapping;
using Util.Encryption;
using Util.FileSystemManager;
using Util.TableLibrary;

namespace Document.Core
{
    public partial class Core
    {

        /// <summary>
        /// Kullanıcı Ekle
        /// Kullanıcı Sil
        /// Kullanıcı Güncelle
        /// </summary>
        public IDocResponse UserDml(DocUserRequest req, DbManager dbMan)
        {
            // s carries the result. Each validation failure sets ErrorCode 1 and returns at once,
            // and Success is set only after the chosen branch finishes.
            IDocResponse s = new IDocResponse();
            // y is built with the request's language code and supplies the config values, sequence
            // ids, welcome mail and exception logging used below.
            Function.Function y = new Function.Function(req.LangCode);

            try
            {
                // The customer check runs before any input validation; a DocException raised here
                // or later is turned into the response by the first catch.
                OnlyCustomerCanDoControl(req, dbMan);

                if (req.User == null)
                {
                    s.ErrorCode = 1;
                    s.ErrorMessage = Messages.userMandatory;
                    return s;
                }
                // DmlType selects one of three branches; a value matching none of Insert, Update
                // or Delete passes through all of them and reaches the Success assignment.
                if (string.IsNullOrEmpty(req.DmlType))
                {
                    s.ErrorCode = 1;
                    s.ErrorMessage = Messages.dmlTypeMandatory;
                    return s;
                }

                // DOC_USER objesinin hazırlanması
                Mapping mapp = new Mapping();
                DOC_USER du = new DOC_USER();
                // Copies the request user's properties into the table object; the WhereValue
                // assignments that follow set the row filter used by later operations on it.
                mapp.ObjectToBaseTable(req.User, du, false, null); // MAPPING YAP
                du.UserId.WhereValue = du.UserId.Value; // Gönderilen UserID için
                du.CustomerId.Value = req.CustomerId;
                du.CustomerId.WhereValue = req.CustomerId; // Müşteri, sadece kendine ait olanları işlemleri devam ettirebilmek için

                // INSERT
                if (req.DmlType == DmlType.Insert)
                {
                    // Diger gerekli fieldların kontrolu
                    if (string.IsNullOrEmpty(du.Password.Value))
                    {
                        s.ErrorCode = 1;
                        s.ErrorMessage = Messages.passwordMandatory;
                        return s;
                    }
                    if (string.IsNullOrEmpty(du.Name.Value))
                    {
                        s.ErrorCode = 1;
                        s.ErrorMessage = Messages.nameMandatory;
                        return s;
                    }
                    // The config value is read as an integer and only 1 turns the disk rule on;
                    // the same flag later gates the comparison against the customer's own disk
                    // limit.
                    int diskControl = Convert.ToInt32(y.GetValueFromIssConfig(IssCfgVariable.UserDiskLimitControl, dbMan));
                    if (diskControl == 1 && du.DiskLimit.Value == null)
                    {
                        s.ErrorCode = 1;
                        s.ErrorMessage = Messages.diskLimitMandatory;
                        return s;
                    }

                    // Email-kontrolu
                    DOC_USER duu = new DOC_USER();
                    // The uniqueness query filters only on e-mail and Active, so an active user of
                    // any customer blocks the address, while deactivated users do not.
                    duu.EMail.WhereValue = req.User.EMail;
                    duu.Active.WhereValue = 1;
                    List<DOC_USER> aList = (List<DOC_USER>)dbMan.SelectBaseTableList(duu);
                    if (aList.Count > 0)
                    {
                        s.ErrorCode = 1;
                        s.ErrorMessage = Messages.emailInUse;
                        return s;
                    }

                    // The transaction opens only after the read-only checks pass; from here the
                    // insert, the limit checks and the customer update commit or roll back
                    // together.
                    dbMan.BeginTransaction();
                    // The plain password is kept before encryption because the welcome mail sent
                    // after the commit receives it.
                    string oldPassword = du.Password.Value;
                    string md5Key = y.GetValueFromIssConfig(IssCfgVariable.Md5Key, dbMan).ToString();

                    // Tüm kontroller tamam, ekleme yapabiliriz
                    du.UserId.Value = y.GetNextValueFromSeq(SeqVariable.DocUserId);                    
                    du.Password.Value = Encryption.Encrypt(du.Password.Value, md5Key);                    
                    du.DiskUsage.Value = 0;
                    du.CustomerId.Value = req.CustomerId;
                    du.Active.Value = 1;

                    // The row is inserted before the limits are checked; a failing check below
                    // undoes it with Rollback.
                    dbMan.Insert(du);

                    // Update DOC_CUSTOMER.USER_COUNT field
                    // CUSTOMER Tablosundaki userCount değerinin update edilmesi
                    DOC_CUSTOMER oCustomer = new DOC_CUSTOMER();
                    oCustomer.CustomerId.WhereValue = req.CustomerId;
                    oCustomer = (DOC_CUSTOMER)dbMan.SelectBaseTable(oCustomer);

                    int userLimitControl = Convert.ToInt32(y.GetValueFromIssConfig(IssCfgVariable.CustUserLimitControl, dbMan));
                    // UserCount is the stored counter, not yet refreshed for the new row. Example:
                    // UserLimit 5 with UserCount 5 rejects and rolls back; UserCount 4 passes and
                    // the counter is then recounted to 5. A null UserLimit or a config value other
                    // than 1 skips the check.
                    if (userLimitControl  == 1 && oCustomer.UserLimit.Value != null && oCustomer.UserCount.Value >= oCustomer.UserLimit.Value)
                    {
                        // Kullanıcı limiti için kontrol
                        dbMan.Rollback();
                        s.ErrorCode = 1;
                        // The message reports both the customer's limit and its current stored
                        // count, each on its own line.
                        s.ErrorMessage = Messages.userLimit + ": " + oCustomer.UserLimit.Value + Environment.NewLine + Messages.userCount + ": " + oCustomer.UserCount.Value + Environment.NewLine;
                        return s;
                    }
                    // Example: a requested user limit of 10 GB against a customer limit of 5 GB
                    // rolls back the insert and reports the customer limit formatted by
                    // ConvertByteToStr.
                    if (diskControl == 1 && du.DiskLimit.Value > oCustomer.DiskLimit.Value)
                    {
                        // Disk limiti için kontrol
                        dbMan.Rollback();
                        s.ErrorCode = 1;
                        s.ErrorMessage = Messages.maxDiskLimit + ": " + FileSystemManager.ConvertByteToStr((long)oCustomer.DiskLimit.Value);
                        return s;
                    }

                    // Update DOC_CUSTOMER.USER_COUNT field
                    DOC_USER dDuser = new DOC_USER();
                    dDuser.CustomerId.WhereValue = req.CustomerId;
                    dDuser.Active.WhereValue = 1;
                    // The recount runs inside the transaction, so it includes the just-inserted
                    // active user; the counter is rebuilt from rows rather than incremented.
                    List<DOC_USER> lDuser = (List<DOC_USER>)dbMan.SelectBaseTableList(dDuser);

                    oCustomer.CustomerId.WhereValue = req.CustomerId;
                    oCustomer.UserCount.Value = lDuser.Count;

                    dbMan.Update(oCustomer);

                    dbMan.Commit();

                    // Mail goes out only after the commit, so the user and the counter are already
                    // stored if sending throws and the generic catch returns code 2.
                    y.SendWelcomeMail(du, oCustomer, oldPassword, dbMan);
                }
                else if (req.DmlType == DmlType.Update)
                {

                    // Update and Delete require an explicit user id, unlike Insert, which takes
                    // its id from the sequence.
                    if (du.UserId.Value == null)
                    {
                        s.ErrorCode = 1;
                        s.ErrorMessage = Messages.userIdMandatory;
                        return s;
                    }

                    // The owner check uses the id from the request object and runs before the name
                    // and disk validations.
                    OnlyUserOwnerCanDoControl(req, req.User.UserId, dbMan);

                    //Gerekli fieldların kontrolü
                    if (string.IsNullOrEmpty(du.Name.Value))
                    {
                        s.ErrorCode = 1;
                        s.ErrorMessage = Messages.nameMandatory;
                        return s;
                    }
                    int diskControl = Convert.ToInt32(y.GetValueFromIssConfig(IssCfgVariable.UserDiskLimitControl, dbMan));
                    if (diskControl == 1 && du.DiskLimit.Value == null)
                    {
                        s.ErrorCode = 1;
                        s.ErrorMessage = Messages.diskLimitMandatory;
                        return s;
                    }

                    //Kullanıcı disk limiti kurum disk limitini aşıyorsa hata mesajı
                    DOC_CUSTOMER oCustomer = new DOC_CUSTOMER();
                    oCustomer.CustomerId.WhereValue = req.CustomerId;
                    oCustomer = (DOC_CUSTOMER)dbMan.SelectBaseTable(oCustomer);
                    // Same customer disk comparison as on insert, but no transaction is open in
                    // this branch, so there is nothing to roll back.
                    if (diskControl == 1 && du.DiskLimit.Value > oCustomer.DiskLimit.Value)
                    {
                        // Disk limiti için kontrol
                        s.ErrorCode = 1;
                        s.ErrorMessage = Messages.maxDiskLimit + ": " + FileSystemManager.ConvertByteToStr((long)oCustomer.DiskLimit.Value);
                        return s;
                    }

                    DOC_USER oldDuser = new DOC_USER();
                    oldDuser.UserId.WhereValue = du.UserId.Value;
                    oldDuser.CustomerId.WhereValue = req.CustomerId;
                    // Loading by both user id and customer id means only a user of the caller's
                    // customer matches.
                    oldDuser = (DOC_USER)dbMan.SelectBaseTable(oldDuser);

                    // Email-kontrolu
                    if (oldDuser.EMail.Value != du.EMail.Value)
                    {
                        DOC_USER duu = new DOC_USER();
                        duu.EMail.WhereValue = du.EMail.Value;
                        duu.Active.WhereValue = 1;
                        if (((List<DOC_USER>)dbMan.SelectBaseTableList(duu)).Count > 0)
                        {
                            s.ErrorCode = 1;
                            s.ErrorMessage = Messages.emailInUse;
                            return s;
                        }
                    }
                    // Filters are set again on the loaded object so the update targets exactly
                    // this user of this customer.
                    oldDuser.UserId.WhereValue = du.UserId.Value;
                    oldDuser.CustomerId.WhereValue = req.CustomerId;
                    // Only these seven fields are taken from the request; password, Active,
                    // DiskUsage and CustomerId keep their stored values.
                    oldDuser.EMail.Value = du.EMail.Value;
                    oldDuser.Name.Value = du.Name.Value;
                    oldDuser.Gsm.Value = du.Gsm.Value;
                    oldDuser.DiskLimit.Value = du.DiskLimit.Value;
                    oldDuser.StaticIp.Value = du.StaticIp.Value;
                    oldDuser.DeptId.Value = du.DeptId.Value;
                    oldDuser.IkiAdimliDogrulama.Value = du.IkiAdimliDogrulama.Value;

                    dbMan.Update(oldDuser);
                }
                else if (req.DmlType == DmlType.Delete)
                {

                    if (du.UserId.Value == null)
                    {
                        s.ErrorCode = 1;
                        s.ErrorMessage = Messages.userIdMandatory;
                        return s;
                    }

                    OnlyUserOwnerCanDoControl(req, req.User.UserId, dbMan);

                    // req.UserId is the caller, so a user cannot deactivate their own account.
                    if (req.User.UserId == req.UserId)
                    {
                        s.ErrorCode = 1;
                        s.ErrorMessage = Messages.userDeleteItself;
                        return s;
                    }

                    // Kullanıcı tablosundan silinmeyecek - Sadece aktif değeri güncellenecek
                    dbMan.BeginTransaction();
                    DOC_USER duser = new DOC_USER();
                    duser.UserId.WhereValue = req.User.UserId;
                    // The user is loaded by id alone, then the filter is set again so the update
                    // writes back to the same row.
                    duser = (DOC_USER)dbMan.SelectBaseTable(duser);
                    duser.UserId.WhereValue = req.User.UserId;
                    // The row is kept; Active 0 removes it from the active-user count below and
                    // from the Active-filtered e-mail checks.
                    duser.Active.Value = 0;
                    dbMan.Update(duser);

                    //DOC_CUSTOMER tablosundaki userCount alanında müşteriye ait aktif olan kullanıcılar sayılıyor
                    DOC_CUSTOMER dCustomer = new DOC_CUSTOMER();
                    dCustomer.CustomerId.WhereValue = req.CustomerId;
                    dCustomer = (DOC_CUSTOMER)dbMan.SelectBaseTable(dCustomer);
                    dCustomer.CustomerId.WhereValue = req.CustomerId;
                    DOC_USER oDoc_User = new DOC_USER();

                    // Update işleminde selectCount diye bir parametre gelmiyor. Select sonucunda gelen count bilgisi alındı

                    oDoc_User.CustomerId.WhereValue = req.CustomerId;
                    oDoc_User.Active.WhereValue = 1;
                    // Counted after the deactivation in the same transaction, so the deactivated
                    // user is no longer included in UserCount.
                    List<DOC_USER> ls = (List<DOC_USER>)dbMan.SelectBaseTableList(oDoc_User);

                    // Select cümlesinden gelen sonuça göre userCount ve diskUsage'da update edildi
                    string sql = @"SELECT SUM(FILE_SIZE) 
                                     FROM DOC_VER 
                                    WHERE CUSTOMER_ID =@prm1";
                    DbParameter prm1 = dbMan.GetNewDbParameter("prm1", req.CustomerId, DbType.Int64);
                    // DiskUsage is rebuilt from the file sizes of all the customer's versions
                    // rather than reduced by this user's share.
                    object result = dbMan.ExecuteScalar(sql, prm1);
                    long? diskSize = Helper.GetNullableLong(result);
                    // SUM over no rows yields NULL, so a customer without any versions gets a disk
                    // usage of 0.
                    if (diskSize == null)
                        diskSize = 0;

                    dCustomer.UserCount.Value = ls.Count;
                    dCustomer.DiskUsage.Value = diskSize;

                    // USER_ROLE table
                    DOC_USER_ROLE oRole = new DOC_USER_ROLE();
                    oRole.UserId.WhereValue = req.User.UserId;
                    oRole.CustomerId.WhereValue = req.CustomerId.Value;
                    // Role rows are removed for this user within this customer only.
                    dbMan.DeleteRows(oRole);

                    // USER_EXT_ROLE table
                    DOC_USER_EXT_ROLE oExtRol = new DOC_USER_EXT_ROLE();
                    oExtRol.UserId.WhereValue = req.User.UserId;
                    // Extended role rows are matched on user id alone and removed with Delete
                    // rather than DeleteRows.
                    dbMan.Delete(oExtRol);

                    // USER_GROUP_ROLE table
                    DOC_USER_GROUP_USER ogu = new DOC_USER_GROUP_USER();
                    ogu.UserId.WhereValue = req.User.UserId;
                    ogu.CustomerId.WhereValue = req.CustomerId.Value;
                    // The user's group memberships in this customer are removed, so group
                    // permissions no longer reach this user.
                    dbMan.DeleteRows(ogu);

                    // Update DOC_CUSTOMER.USER_COUNT field
                    dbMan.Update(dCustomer);

                    dbMan.Commit();
                }
            }
            catch (DocException de)
            {
                // A DocException keeps its own code and message in the response.
                s.ErrorCode = de.ErrCode;
                s.ErrorMessage = de.ErrMessage;
                return s;
            }
            catch (Exception ex)
            {
                // Any other exception triggers Rollback, is logged under this method's name, and
                // the caller receives only the generic message with code 2.
                dbMan.Rollback();
                y.InsertExceptionLog(ex, req, MethodBase.GetCurrentMethod().Name, null, null);
                s.ErrorCode = 2;
                s.ErrorMessage = Messages.generalErrMsg;
                return s;
            }

            s.Success = true;
            return s;
        }

        /// <summary>
        /// Müşteri kullanıcısının ve müşterinin bilgilerini günceller
        /// </summary>
        public IDocResponse UpdateCustomer(DocCustomerRequest req, DbManager dbMan)
        {
            // Changes the calling user's contact fields and the customer's company fields
            // together; validation failures return code 1 before any transaction starts.
            IDocResponse res = new IDocResponse();
            Function.Function func = new Function.Function(req.LangCode);

            try
            {
                OnlyCustomerCanDoControl(req, dbMan);

                if (req.Customer == null)
                {
                    res.ErrorCode = 1;
                    res.ErrorMessage = Messages.customerMandatory;
                    return res;
                }
                if (string.IsNullOrEmpty(req.Customer.EMail))
                {
                    res.ErrorCode = 1;
                    res.ErrorMessage = Messages.emailMandatory;
                    return res;
                }
                // The format check runs only after the empty check, so an empty address always
                // reports emailMandatory.
                if (!Helper.IsValidEmail(req.Customer.EMail))
                {
                    res.ErrorCode = 1;
                    res.ErrorMessage = Messages.invalidEmail;
                    return res;
                }

                // The transaction covers the e-mail lookup and both updates, so user and customer
                // rows change together or not at all.
                dbMan.BeginTransaction();

                DOC_USER oUser = new DOC_USER();
                // Email-kontrolu
                oUser.UserId.WhereValue = req.UserId;
                // The edited user is always the caller, req.UserId, not a user named inside the
                // Customer object.
                oUser = (DOC_USER)dbMan.SelectBaseTable(oUser);
                oUser.UserId.WhereValue = req.UserId;
                // Uniqueness is checked only when the address differs from the one already stored.
                if (oUser.EMail.Value != req.Customer.EMail)
                {
                    DOC_USER duu = new DOC_USER();
                    duu.EMail.WhereValue = req.Customer.EMail;
                    // This lookup filters only on e-mail, so a deactivated user holding the
                    // address also counts as a conflict, unlike the Active-filtered checks in
                    // UserDml.
                    DataTable dt = dbMan.Select(duu);

                    if (dt.Rows.Count > 0)
                    {
                        // The transaction is already open here, so it is rolled back before
                        // returning.
                        dbMan.Rollback();
                        res.ErrorCode = 1;
                        res.ErrorMessage = Messages.emailInUse;
                        return res;
                    }
                }

                // Only e-mail, name and GSM are copied onto the user row; all other user fields
                // keep their stored values.
                oUser.EMail.Value = req.Customer.EMail;
                oUser.Name.Value = req.Customer.Name;
                oUser.Gsm.Value = req.Customer.Gsm;

                DOC_CUSTOMER oCustomer = new DOC_CUSTOMER();
                oCustomer.CustomerId.WhereValue = req.CustomerId;
                oCustomer = (DOC_CUSTOMER)dbMan.SelectBaseTable(oCustomer);

                oCustomer.CustomerId.WhereValue = req.CustomerId;
                oCustomer.CompanyName.Value = req.Customer.CompanyName;
                oCustomer.TaxOffice.Value = req.Customer.TaxOffice;
                oCustomer.TaxNumber.Value = req.Customer.TaxNumber;
                oCustomer.TradeRegNum.Value = req.Customer.TradeRegNum;
                oCustomer.TcKn.Value = req.Customer.TcKn;
                oCustomer.InvoiceAddress.Value = req.Customer.InvoiceAddress;

                // Both rows are written in the same transaction; if the second update throws, the
                // generic catch rolls back the first.
                dbMan.Update(oUser);
                dbMan.Update(oCustomer);

                dbMan.Commit();
            }
            catch (DocException de)
            {
                res.ErrorCode = de.ErrCode;
                res.ErrorMessage = de.ErrMessage;
                return res;
            }
            catch (Exception ex)
            {
                dbMan.Rollback();
                func.InsertExceptionLog(ex, req, MethodBase.GetCurrentMethod().Name, null, null);
                res.ErrorCode = 2;
                res.ErrorMessage = Messages.generalErrMsg;
                return res;
            }
            res.Success = true;
            return res;
        }

        /// <summary>
        /// Adres Defterinde kayıtlı kişileri response eder.
        /// </summary>
        public DocAddressBookResponse GetAddressList(IDocRequest req, DbManager dbMan)
        {
            // Read-only: no transaction is opened, and the generic catch only logs without a
            // rollback.
            DocAddressBookResponse res = new DocAddressBookResponse();
            Function.Function func = new Function.Function(req.LangCode);
            List<DocAddressBook> addressList = new List<DocAddressBook>();
            Mapping mapp = new Mapping();

            try
            {
                DOC_ADDRESS_BOOK dab = new DOC_ADDRESS_BOOK();
                dab.CustomerId.WhereValue = req.CustomerId;
                // User id and address book id come from SearchCriteria, while the customer id is
                // always taken from the request itself.
                dab.UserId.WhereValue = req.SearchCriteria.UserId;
                dab.DocAddressBookId.WhereValue = req.SearchCriteria.AddressBookId;

                List<DOC_ADDRESS_BOOK> tableList = new List<DOC_ADDRESS_BOOK>();
                tableList = (List<DOC_ADDRESS_BOOK>)dbMan.SelectBaseTableList(dab);
                foreach (DOC_ADDRESS_BOOK item in tableList)
                {
                    DocAddressBook adb = new DocAddressBook();
                    // Each table row is mapped into a DocAddressBook object, keeping the order the
                    // query returned.
                    mapp.BaseTableToObject(item, adb, false, null); // MAPPING YAP
                    addressList.Add(adb);
                }

                // AddressList is assigned only on success; error responses leave it unset.
                res.AddressList = addressList;
            }
            catch (DocException de)
            {
                res.ErrorCode = de.ErrCode;
                res.ErrorMessage = de.ErrMessage;
                return res;
            }
            catch (Exception ex)
            {
                func.InsertExceptionLog(ex, req, MethodBase.GetCurrentMethod().Name, null, null);
                res.ErrorCode = 2;
                res.ErrorMessage = Messages.generalErrMsg;
                return res;
            }
            res.Success = true;
            return res;
        }

        /// <summary>
        /// Merges group-level extended permissions into extRole as a logical OR: a flag already 1
        /// stays 1, and any group with the flag at 1 raises it. Example: AddAddress 0 with group A
        /// at 0 and group B at 1 ends as 1. Memberships are looked up by user id only.
        /// </summary>
        private void AddGroupExtRole(DocUserExtRole extRole, long? userId, DbManager dbMan)
        {
            DOC_USER_GROUP_USER ogu = new DOC_USER_GROUP_USER();
            ogu.UserId.WhereValue = userId;
            List<DOC_USER_GROUP_USER> lOgu = (List<DOC_USER_GROUP_USER>)dbMan.SelectBaseTableList(ogu);
            
            foreach (DOC_USER_GROUP_USER item in lOgu)
            {
                DOC_USER_GROUP_EXT_ROLE oGer = new DOC_USER_GROUP_EXT_ROLE();
                oGer.GroupId.WhereValue = item.GroupId.Value;

                // A group without an extended role row yields null and is skipped.
                oGer = (DOC_USER_GROUP_EXT_ROLE)dbMan.SelectBaseTable(oGer);
                if (oGer != null)
                {
                    // Values other than 1, including null, leave the current flag unchanged, so
                    // this merge never lowers a permission.
                    extRole.AddAddress = oGer.AddAddress.Value == 1 ? 1 : extRole.AddAddress;
                    extRole.UpdateAddress = oGer.UpdateAddress.Value == 1 ? 1 : extRole.UpdateAddress;
                    extRole.DeleteAddress = oGer.DeleteAddress.Value == 1 ? 1 : extRole.DeleteAddress;

                    extRole.AddCategory = oGer.AddCategory.Value == 1 ? 1 : extRole.AddCategory;
                    extRole.UpdateCategory = oGer.UpdateCategory.Value == 1 ? 1 : extRole.UpdateCategory;
                    extRole.DeleteCategory = oGer.DeleteCategory.Value == 1 ? 1 : extRole.DeleteCategory;
                    extRole.ViewDoccountbycat = oGer.ViewDoccountbycat.Value == 1 ? 1 : extRole.ViewDoccountbycat;
                }
            }

        }

        /// <summary>
        /// Same OR-merge as the overload above, but writes into the Value fields of a table row
        /// instead of object properties; a flag added to one overload needs the same line in the
        /// other.
        /// </summary>
        private void AddGroupExtRole(DOC_USER_EXT_ROLE extRole, long? userId, DbManager dbMan)
        {
            DOC_USER_GROUP_USER ogu = new DOC_USER_GROUP_USER();
            ogu.UserId.WhereValue = userId;
            List<DOC_USER_GROUP_USER> lOgu = (List<DOC_USER_GROUP_USER>)dbMan.SelectBaseTableList(ogu);

            foreach (DOC_USER_GROUP_USER item in lOgu)
            {
                DOC_USER_GROUP_EXT_ROLE oGer = new DOC_USER_GROUP_EXT_ROLE();
                oGer.GroupId.WhereValue = item.GroupId.Value;

                oGer = (DOC_USER_GROUP_EXT_ROLE)dbMan.SelectBaseTable(oGer);
                if (oGer != null)
                {
                    extRole.AddAddress.Value = oGer.AddAddress.Value == 1 ? 1 : extRole.AddAddress.Value;
                    extRole.UpdateAddress.Value = oGer.UpdateAddress.Value == 1 ? 1 : extRole.UpdateAddress.Value;
                    extRole.DeleteAddress.Value = oGer.DeleteAddress.Value == 1 ? 1 : extRole.DeleteAddress.Value;

                    extRole.AddCategory.Value = oGer.AddCategory.Value == 1 ? 1 : extRole.AddCategory.Value;
                    extRole.UpdateCategory.Value = oGer.UpdateCategory.Value == 1 ? 1 : extRole.UpdateCategory.Value;
                    extRole.DeleteCategory.Value = oGer.DeleteCategory.Value == 1 ? 1 : extRole.DeleteCategory.Value;
                    extRole.ViewDoccountbycat.Value = oGer.ViewDoccountbycat.Value == 1 ? 1 : extRole.ViewDoccountbycat.Value;
                }
            }

        }

        /// <summary>
        /// Applies the same OR-merge from the department's extended role row; a null deptId or a
        /// department without such a row leaves extRole unchanged.
        /// </summary>
        private void AddDeptExtRole(DocUserExtRole extRole, long? deptId, DbManager dbMan)
        {
            if (deptId != null)
            {
                DOC_DEPT_EXT_ROLE oDDer = new DOC_DEPT_EXT_ROLE();
                oDDer.DeptId.WhereValue = deptId;

                oDDer = (DOC_DEPT_EXT_ROLE)dbMan.SelectBaseTable(oDDer);

                if (oDDer != null)
                {
                    // As with groups, a department flag of 1 grants the permission, and any other
                    // value keeps what extRole already holds.
                    extRole.AddAddress = oDDer.AddAddress.Value == 1 ? 1 : extRole.AddAddress;
                    extRole.UpdateAddress = oDDer.UpdateAddress.Value == 1 ? 1 : extRole.UpdateAddress;
                    extRole.DeleteAddress = oDDer.DeleteAddress.Value == 1 ? 1 : extRole.DeleteAddress;

                    extRole.AddCategory = oDDer.AddCategory.Value == 1 ? 1 : extRole.AddCategory;
                    extRole.UpdateCategory = oDDer.UpdateCategory.Value == 1 ? 1 : extRole.UpdateCategory;
                    extRole.DeleteCategory = oDDer.DeleteCategory.Value == 1 ? 1 : extRole.DeleteCategory;
                    extRole.ViewDoccountbycat = oDDer.ViewDoccountbycat.Value == 1 ? 1 : extRole.ViewDoccountbycat;
                }
            }
        }
    }
}
