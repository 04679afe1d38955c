/*
 * The class checks a caller's request when it is built, then serves category lists and document
 * details for that caller. The constructor sets the message language and authenticates the user.
 * It applies the session, static IP, customer and account expiry checks, throwing a DocException
 * on the first one that fails. It then writes the customer id, user id, department, name and
 * IsCustomer flag into the request. The three methods read those request values. Each turns a
 * DocException into ErrorCode and ErrorMessage, and logs any other exception before returning a
 * general message.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Document.Function;
using Util.DataAccess;
using Document.Library;
using Util.TableLibrary;
using Util.DataMapping;
using Util.FileSystemManager;
using Util.Encryption;
using System.Text;
using System.Data.Common;
using Util;
using System.IO;
using Util.Imaging;
using Util.DataLibrary;
using System.Reflection;
using System.Globalization;

namespace Document.Core
{
   public partial class Core
   {

      #region constructor

      /// <summary>
      /// Builds the context for one request, and the request object is changed in place. Every
      /// failed check throws a DocException, so no instance exists for a rejected caller.
      /// </summary>
      public Core(IDocRequest req, DbManager dbMan)
      {
         Function.Function fun = new Function.Function(req.LangCode);

         // Setting the culture here makes every Messages text thrown later in the constructor, and
         // in the methods, come out in the request's language. English is used when no language
         // code is given.
         if (string.IsNullOrEmpty(req.LangCode))
            Messages.Culture = new CultureInfo(LangCode.English);
         else
            Messages.Culture = new CultureInfo(req.LangCode);

         DOC_USER doc_user = fun.AuthenticateUser(req, false, dbMan);

         // The IP is filled in before the static IP comparison below, so a request that arrives
         // without an IP is compared against the address that GetIp reports.
         if (string.IsNullOrEmpty(req.Ip))
            req.Ip = fun.GetIp();

         // Convert.ToInt32 turns a null setting into 0, so an unset value leaves the control off.
         // A non-numeric value throws a FormatException, which is not caught here.
         int uniqueSessCntrl = Convert.ToInt32(fun.GetValueFromIssConfig(IssCfgVariable.UniqueSessionControl, dbMan));

         if (uniqueSessCntrl == 1)
         {
            if (string.IsNullOrEmpty(req.SessionId))
               throw new DocException(1, Messages.sessionIdMandatory);

            // The stored session id belongs to the user's latest login, so a mismatch means this
            // session has been replaced; it ends with SessionEnded instead of the generic code 1.
            if (doc_user.SessionId.Value != req.SessionId)
               throw new DocException(DocErrCode.SessionEnded, Messages.anotherUserLogged);
         }

         // An empty StaticIp means the user has no address restriction; otherwise only an exact
         // string match is accepted.
         if (!string.IsNullOrEmpty(doc_user.StaticIp.Value))
         {
            if (doc_user.StaticIp.Value != req.Ip)
               throw new DocException(1, Messages.staticIpLimit);
         }

         if (doc_user.CustomerId.Value == null)
            throw new DocException(1, Messages.custIdNotFound);

         // Later methods read these values from the request, for example CustomerId to filter
         // categories and UserId and UserName for the access log.
         req.CustomerId = doc_user.CustomerId.Value;
         req.UserId = doc_user.UserId.Value;
         req.UserDeptId = doc_user.DeptId.Value;
         req.UserName = doc_user.Name.Value;

         DOC_CUSTOMER doc_customer = new DOC_CUSTOMER();
         doc_customer.CustomerId.WhereValue = doc_user.CustomerId.Value;
         doc_customer = (DOC_CUSTOMER)dbMan.SelectBaseTable(doc_customer);
         if (doc_customer == null)
            throw new DocException(1, Messages.custNotFound);

         int userExpiryDateCntrl = Convert.ToInt32(fun.GetValueFromIssConfig(IssCfgVariable.UserExpiryDateControl, dbMan));

         if (userExpiryDateCntrl == 1)
         {
            // The account counts as expired three days before its end date. Example: today is the
            // 10th, so the limit is the 13th; an end date of the 12th (12 < 13) expires the
            // account, while one on the 13th does not.
            if (doc_customer.EndDate.Value != null && doc_customer.EndDate.Value < DateTime.Today.AddDays(3))
            {
               // The customer row is read again, and its WhereValue set again, so that Update
               // targets this customer's row while Active is set to 0.
               DOC_CUSTOMER doc_cust = new DOC_CUSTOMER();
               doc_cust.CustomerId.WhereValue = doc_user.CustomerId.Value;
               doc_cust = (DOC_CUSTOMER)dbMan.SelectBaseTable(doc_cust);
               doc_cust.CustomerId.WhereValue = doc_user.CustomerId.Value;
               doc_cust.Active.Value = 0;
               dbMan.Update(doc_cust);

               // The owner is the user linked through the customer's UserId; only the owner's name
               // is used, in the message.
               DOC_USER doc_user_owner = new DOC_USER();
               doc_user_owner.UserId.WhereValue = doc_cust.UserId.Value;
               doc_user_owner = (DOC_USER)dbMan.SelectBaseTable(doc_user_owner);

               string webAddress = fun.GetValueFromIssConfig(IssCfgVariable.ProjectWebAddress, dbMan);
               // The message has one line each for the owner's name, the expiry notice and the end
               // date, followed by the configured web address.
               string msg = Messages.accountOwner + ": " + doc_user_owner.Name.Value + Environment.NewLine + Messages.accountExpired + Environment.NewLine + Messages.expiryDay + ": " + doc_customer.EndDate.Value.Value.ToShortDateString();
               msg += (Environment.NewLine + webAddress);

               // The Update has already been issued before this throw, so the account is
               // deactivated even though construction fails.
               throw new DocException(DocErrCode.AccountExpired, msg);
            }
         }

         // IsCustomer becomes true when this user is the owning user of at least one customer row;
         // otherwise the request's existing value is kept.
         DOC_CUSTOMER customer = new DOC_CUSTOMER();
         customer.UserId.WhereValue = req.UserId;
         List<DOC_CUSTOMER> customers = (List<DOC_CUSTOMER>)dbMan.SelectBaseTableList(customer);
         if (customers.Count > 0)
            req.IsCustomer = true;


      }

      #endregion

      #region method

      /// <summary>
      /// Appends every descendant of cat to result in depth-first order, each child straight after
      /// its parent, with DeepLevel one more than the parent and the description prefixed by
      /// Helper.GetLineStr for that depth. Example: root A with children B and C, and D under B,
      /// gives A, B, D, C. Siblings keep their order in fullList.
      /// </summary>
      private void AddChildNode(DocCategoryExtended cat, List<DocCategoryExtended> fullList, List<DocCategoryExtended> result)
      {
         List<DocCategoryExtended> children = fullList.FindAll(DocCategoryExtended => DocCategoryExtended.ParentDocCategoryId == cat.DocCategoryId);

         foreach (var childCat in children)
         {
            childCat.DeepLevel = cat.DeepLevel + 1;
            childCat.DescriptionWithDeep = Helper.GetLineStr(childCat.DeepLevel) + childCat.Description;
            result.Add(childCat);

            // This lookup only decides whether to recurse; the recursive call repeats the same
            // search for childCat.
            List<DocCategoryExtended> children2 = fullList.FindAll(DocCategoryExtended => DocCategoryExtended.ParentDocCategoryId == childCat.DocCategoryId);
            if (children2.Count > 0)
               AddChildNode(childCat, fullList, result);
         }
      }

      /// <summary>
      /// Returns the caller's categories as a flattened tree, optionally narrowed to one category
      /// or to one parent. Categories the user may not select are removed unless the request is
      /// marked IsCustomer.
      /// </summary>
      public DocCategoryResponse GetCategoryList(IDocRequest req, DbManager dbMan)
      {
         DocCategoryResponse resp = new DocCategoryResponse();

         Mapping mapping = new Mapping();
         Function.Function fun = new Function.Function(req.LangCode);
         try
         {
            StringBuilder sql = new StringBuilder();
            List<DbParameter> parameters = new List<DbParameter>();

            // Each clause ends with " AND " so further clauses can be appended; the trailing one
            // is cut off before ORDER BY.
            sql.Append(@"SELECT *
                                    FROM DOC_CATEGORY
                                   WHERE CUSTOMER_ID=@prm1 AND ");
            // Only the customer filter is always applied, so categories of other customers are
            // never returned.
            DbParameter prm1 = dbMan.GetNewDbParameter("prm1", req.CustomerId, DbType.String);
            parameters.Add(prm1);

            if (req.SearchCriteria.CategoryId != null)
            {
               sql.Append("DOC_CATEGORY_ID =@prm2 AND ");
               DbParameter prm2 = dbMan.GetNewDbParameter("prm2", req.SearchCriteria.CategoryId, DbType.Int64);
               parameters.Add(prm2);
            }

            if (req.SearchCriteria.ParentCategoryId != null)
            {
               sql.Append("PARENT_DOC_CATEGORY_ID =@prm3 AND ");
               DbParameter prm3 = dbMan.GetNewDbParameter("prm3", req.SearchCriteria.ParentCategoryId, DbType.Int64);
               parameters.Add(prm3);
            }

            // Removes the last five characters, " AND ". Example: with no extra criteria, "WHERE
            // CUSTOMER_ID=@prm1 AND " becomes "WHERE CUSTOMER_ID=@prm1".
            if (sql.ToString().EndsWith(" AND "))
               sql.Remove(sql.Length - 5, 5);

            sql.Append(" ORDER BY DESCRIPTION");

            List<DocCategoryExtended> categories = new List<DocCategoryExtended>();
            DataTable dtCategories = dbMan.ExecuteDataTable(sql.ToString(), parameters);

            // When no rows match, the response still succeeds, with an empty list.
            if (dtCategories.Rows.Count > 0)
            {
               List<DocCategoryExtended> fullList = new List<DocCategoryExtended>();
               foreach (DataRow rowCategory in dtCategories.Rows)
               {
                  DocCategoryExtended cat = new DocCategoryExtended();
                  mapping.DataRowToObject(rowCategory, cat);
                  fullList.Add(cat);
               }

               // When ParentCategoryId is given, the SQL has already loaded only that parent's
               // direct children, so the tree built below has a single level.
               if (req.SearchCriteria.CategoryId != null)
                  // tek bir kategori aranıyorsa sonuç bu
                  categories.Add(fullList[0]);
               else
               {
                  // sadece en üst düzeyde olan kategorilerin listesin oluştur
                  List<DocCategoryExtended> parentCategories = fullList.FindAll(DocCategoryExtended => DocCategoryExtended.ParentDocCategoryId == req.SearchCriteria.ParentCategoryId);

                  // başlangıç olarak bu kategorileri ana listeye ekle. 
                  // bunların çocukları (torunları, altları) nede ekle
                  foreach (DocCategoryExtended parentCategory in parentCategories)
                  {
                     // Roots are shown at depth 0 without a prefix, and AddChildNode then places
                     // their descendants right after them.
                     parentCategory.DeepLevel = 0;
                     parentCategory.DescriptionWithDeep = parentCategory.Description;
                     categories.Add(parentCategory);

                     AddChildNode(parentCategory, fullList, categories);
                  }
               }

               // eğer rapor bir müşteri yetkilisi tarafından alınmıyorsa kullanıcı güvenlik kurallarını dikkate alarak erişmesine izin verilmeyen ilgili kategoriler nelerse onları
               // rapor sonucundan çıkart

               if (req.IsCustomer == false)
               {

                  // Pruning goes group by group, one group per root. A denied category waits in
                  // tmpRemoveList, and an allowed descendant later in the same group takes its
                  // ancestors out of that list. Example: A is denied and its child B is allowed,
                  // so A is queued and then dropped from the queue, and both stay. If C under A is
                  // denied, it is removed.
                  List<DocCategoryExtended> removeList = new List<DocCategoryExtended>();
                  List<DocCategoryExtended> tmpRemoveList = new List<DocCategoryExtended>();

                  foreach (DocCategoryExtended tmp in categories)
                  {
                     // A depth 0 entry starts a new group. Because ancestors always come before
                     // their descendants, the previous group's pending entries can no longer be
                     // rescued and are committed.
                     if (tmp.DeepLevel == 0)
                     {
                        // yeni bir kategori grubu başlıyor. tmpRemoveList isimli geçici listeyi seninkiyle birleştir.
                        if (tmpRemoveList.Count > 0)
                           removeList.AddRange(tmpRemoveList);

                        // artık tmp listesini geri kalanlar için kullanabiliriz
                        tmpRemoveList.Clear();
                     }

                     // Only a DocException counts as a denial; any other exception leaves the loop
                     // and reaches the general error handler.
                     try
                     {
                        // güvenlik kurallarına göre erişim kontrolü
                        fun.UserRoleControl(req, tmp.DocCategoryId, DmlType.Select, dbMan);

                        // erişim var. üst kategorileri çıkarılacaklar listesinden çıkart
                        RemoveParentId(tmp.ParentDocCategoryId, ref tmpRemoveList);
                     }
                     catch (DocException)
                     {
                        // erişim yok. çıkarılacaklar listesine ekle
                        tmpRemoveList.Add(tmp);
                     }
                  }

                  // The last group is not followed by a depth 0 entry, so its pending entries are
                  // committed here.
                  if (tmpRemoveList.Count > 0)// burası son eleman
                     removeList.AddRange(tmpRemoveList);

                  // Entries are removed by id, so every list entry with that category id is
                  // removed.
                  foreach (DocCategoryExtended catEx in removeList)
                     categories.RemoveAll(DocCategoryExtended => DocCategoryExtended.DocCategoryId == catEx.DocCategoryId);
               }

            }

            resp.CategoryList = categories;
         }
         catch (DocException ex)
         {
            // A DocException keeps its own code and message, and Success stays false.
            resp.ErrorCode = ex.ErrCode;
            resp.ErrorMessage = ex.ErrMessage;
            return resp;
         }
         catch (Exception ex)
         {
            // Other failures are logged with the method name and reported as code 2 with the
            // general message.
            fun.InsertExceptionLog(ex, req, MethodBase.GetCurrentMethod().Name);
            resp.ErrorCode = 2;
            resp.ErrorMessage = Messages.generalErrMsg;
            return resp;
         }

         resp.Success = true;
         return resp;
      }

      /// <summary>
      /// Removes parentCatId from the pending list, then follows the removed entry's own parent
      /// upward. The walk stops at the first ancestor not in the list; that ancestor is either
      /// allowed or was already cleared, along with its own ancestors, by an earlier allowed entry.
      /// </summary>
      private void RemoveParentId(long? parentCatId, ref List<DocCategoryExtended> list)
      {
         DocCategoryExtended ex = list.Find(DocCategoryExtended => DocCategoryExtended.DocCategoryId == parentCatId);
         list.RemoveAll(DocCategoryExtended => DocCategoryExtended.DocCategoryId == parentCatId);
         if (ex != null && ex.ParentDocCategoryId != null)
            RemoveParentId(ex.ParentDocCategoryId, ref list);
      }

      /// <summary>
      /// Loads one document version and its category description, tags and creator name, after the
      /// user's select access to its category is checked, and writes an access log row on success.
      /// </summary>
      public DocResponse GetDocInfo(IDocRequest req, DbManager dbMan)
      {
         // TickCount counts milliseconds, and the duration logged covers the lookups up to just
         // before the log insert.
         long startTime = Environment.TickCount;
         DocResponse resp = new DocResponse();
         Mapping mapping = new Mapping();
         DOC_VER doc_ver = new DOC_VER();
         Function.Function fun = new Function.Function(req.LangCode);
         try
         {
            long? docVerId = req.SearchCriteria.DocVerId;

            if (req.SearchCriteria.DocId == null && req.SearchCriteria.DocVerId == null)
            {
               resp.ErrorCode = 1;
               resp.ErrorMessage = Messages.DocIdOrDocVerIdMandatory;
               return resp;
            }

            // DocVerId takes priority; DocId is used only when no version is given, and it
            // resolves to the version stored on the document row.
            if (req.SearchCriteria.DocId != null && req.SearchCriteria.DocVerId == null)
            {
               DOC doc = new DOC();
               doc.DocId.WhereValue = req.SearchCriteria.DocId.Value;
               doc = (DOC)dbMan.SelectBaseTable(doc);
               if (doc == null)
               {
                  resp.ErrorCode = 1;
                  resp.ErrorMessage = Messages.docNotFound + ": " + req.SearchCriteria.DocId.ToString();
                  return resp;
               }

               docVerId = doc.DocVerId.Value;
            }

            doc_ver.DocVerId.WhereValue = docVerId;
            doc_ver = (DOC_VER)dbMan.SelectBaseTable(doc_ver);

            if (doc_ver == null)
            {
               resp.ErrorCode = 1;
               resp.ErrorMessage = Messages.docNotFound + ": " + docVerId.ToString();
               return resp;
            }

            // A denied category throws a DocException, which the catch turns into the response
            // error before any details are loaded.
            fun.UserRoleControl(req, doc_ver.DocCategoryId.Value, DmlType.Select, dbMan);

            DocVerExtended docInfo = new DocVerExtended();
            mapping.BaseTableToObject(doc_ver, docInfo);

            // The category is looked up only within the caller's customer.
            DOC_CATEGORY doc_category = new DOC_CATEGORY();
            doc_category.CustomerId.WhereValue = req.CustomerId;
            doc_category.DocCategoryId.WhereValue = doc_ver.DocCategoryId.Value;
            doc_category = (DOC_CATEGORY)dbMan.SelectBaseTable(doc_category);
            docInfo.DocCategoryDesc = doc_category.Description.Value;


            // Tags are read for the resolved version, not for the document id.
            DOC_TAG tag = new DOC_TAG();
            tag.DocVerId.WhereValue = docVerId;
            List<DOC_TAG> tagList = (List<DOC_TAG>)dbMan.SelectBaseTableList(tag);
            List<string> tagStringList = new List<string>();
            foreach (DOC_TAG tmp in tagList)
               tagStringList.Add(tmp.Tag.Value);

            docInfo.TagList = tagStringList;

            // veri içerisindeki kullanıcı id'lerinden ekrana düzgün basabilmemiz içi kullanıcı isimlerini ilet
            DOC_USER user;

            // kaydı oluşturan kullanıcının ismini bul
            user = new DOC_USER();
            // Only the creator's id is turned into a name here.
            user.UserId.WhereValue = docInfo.CreatedUserId;
            user = (DOC_USER)dbMan.SelectBaseTable(user);
            docInfo.CreatedUserName = user.Name.Value;

            resp.Doc = docInfo;

            long duration = Environment.TickCount - startTime;

            DOC_ACCESS_LOG dal;

            // A Select entry is logged for each successful read, with the document, version,
            // category, file name and size copied from the rows just loaded.
            dal = new DOC_ACCESS_LOG();
            dal.CustomerId.Value = req.CustomerId;
            dal.UserId.Value = req.UserId;
            dal.UserName.Value = req.UserName;
            dal.DocId.Value = doc_ver.DocId.Value;
            dal.DocVerId.Value = doc_ver.DocVerId.Value;
            dal.DocCategoryId.Value = doc_category.DocCategoryId.Value;
            dal.DmlType.Value = DmlType.Select;
            dal.ApplicationName.Value = req.ApplicationName;
            dal.Ip.Value = req.Ip;
            dal.CreatedDate.Value = DateTime.Now;
            dal.Duration.Value = duration;
            dal.FileSize.Value = doc_ver.FileSize.Value;
            dal.DocCategoryDesc.Value = doc_category.Description.Value;
            dal.FileName.Value = doc_ver.FileName.Value;

            dbMan.Insert(dal);

         }
         catch (DocException ex)
         {
            resp.ErrorCode = ex.ErrCode;
            resp.ErrorMessage = ex.ErrMessage;
            return resp;
         }
         catch (Exception ex)
         {
            // The log call passes the document and version ids read so far, and the code reported
            // here is 1, unlike the 2 used by GetCategoryList.
            fun.InsertExceptionLog(ex, req, MethodBase.GetCurrentMethod().Name, doc_ver.DocId.Value, doc_ver.DocVerId.Value);
            resp.ErrorCode = 1;
            resp.ErrorMessage = Messages.generalErrMsg;
            return resp;
         }

         resp.Success = true;
         return resp;
      }

      /// <summary>
      /// Returns details of a deleted document version with creator, deleter and modifier names and
      /// whether the stored file still exists, and logs the access. OnlyCustomerCanDoControl runs
      /// first, and a DocException from it ends up in the catch below.
      /// </summary>
      public DeletedDocResponse GetDeletedDocInfo(IDocRequest req, DbManager dbMan)
      {
         long startTime = Environment.TickCount;
         DeletedDocResponse resp = new DeletedDocResponse();
         Mapping mapping = new Mapping();
         DOC_DELETED doc_deleted = new DOC_DELETED();
         Function.Function fun = new Function.Function(req.LangCode);
         try
         {
            OnlyCustomerCanDoControl(req, dbMan);

            long? docVerId = req.SearchCriteria.DocVerId;

            // Deleted entries are looked up only by version id; DocId is not used here.
            if (req.SearchCriteria.DocVerId == null)
            {
               resp.ErrorCode = 1;
               resp.ErrorMessage = Messages.docVerIdMandatory;
               return resp;
            }

            doc_deleted.DocVerId.WhereValue = docVerId;
            List<DOC_DELETED> deletedDocList = (List<DOC_DELETED>)dbMan.SelectBaseTableList(doc_deleted);

            if (deletedDocList.Count == 0)
            {
               resp.ErrorCode = 1;
               resp.ErrorMessage = Messages.docNotFound + ": " + docVerId.ToString();
               return resp;
            }

            // When several deleted rows share the version id, only the first one returned is used.
            doc_deleted = deletedDocList[0];

            // A deleted version belonging to another customer is refused with insufficient
            // privileges instead of being reported as not found.
            if (doc_deleted.CustomerId.Value != req.CustomerId)
            {
               resp.ErrorCode = 1;
               resp.ErrorMessage = Messages.insufficientPrivileges;
               return resp;
            }

            DeletedDocVerExtended deletedDocInfo = new DeletedDocVerExtended();
            mapping.BaseTableToObject(doc_deleted, deletedDocInfo);

            DOC_CATEGORY doc_category = new DOC_CATEGORY();
            doc_category.CustomerId.WhereValue = req.CustomerId;
            doc_category.DocCategoryId.WhereValue = doc_deleted.DocCategoryId.Value;
            doc_category = (DOC_CATEGORY)dbMan.SelectBaseTable(doc_category);

            // A category that no longer exists leaves DocCategoryDesc unset instead of failing.
            if (doc_category != null)
               deletedDocInfo.DocCategoryDesc = doc_category.Description.Value;

            DOC_TAG_DELETED tag = new DOC_TAG_DELETED();
            tag.DocVerId.WhereValue = docVerId;
            List<DOC_TAG_DELETED> tagList = (List<DOC_TAG_DELETED>)dbMan.SelectBaseTableList(tag);
            List<string> tagStringList = new List<string>();
            foreach (DOC_TAG_DELETED tmp in tagList)
               tagStringList.Add(tmp.Tag.Value);

            deletedDocInfo.TagList = tagStringList;

            // DOC_VER'dan gelen ve kullanıcı bilgisi geçen ilgili alanlara kullanıcıların isimlerini koy (genellikle bu GetList'te yapılan bir şey)
            DOC_USER user;

            // bu doc'u oluşturmuş olan kullanıcının ismini bul
            user = new DOC_USER();
            // Creator, deleter and modifier names each come from a separate user lookup by id.
            user.UserId.WhereValue = deletedDocInfo.CreatedUserId;
            user = (DOC_USER)dbMan.SelectBaseTable(user);
            deletedDocInfo.CreatedUserName = user.Name.Value;

            // bu doc'u silmiş olan kullanıcının ismini bul
            DOC_USER userDeleted = new DOC_USER();
            userDeleted.UserId.WhereValue = deletedDocInfo.DeletedUserId;
            userDeleted = (DOC_USER)dbMan.SelectBaseTable(userDeleted);
            deletedDocInfo.DeletedUserName = userDeleted.Name.Value;

            DOC_USER userModified = new DOC_USER();
            userModified.UserId.WhereValue = deletedDocInfo.ModifiedUserId;
            userModified = (DOC_USER)dbMan.SelectBaseTable(userModified);
            deletedDocInfo.ModifiedUserName = userModified.Name.Value;

            // FileExists is set only when a deleted file path is stored; FileInfo.Exists is false
            // for a path that is not there.
            if (!string.IsNullOrEmpty(doc_deleted.DeletedFilePath.Value))
            {
               FileInfo docFileInfo = new FileInfo(doc_deleted.DeletedFilePath.Value);
               deletedDocInfo.FileExists = docFileInfo.Exists;
            }

            resp.Doc = deletedDocInfo;

            long duration = Environment.TickCount - startTime;

            DOC_ACCESS_LOG dal;

            // access log atıyorsun
            dal = new DOC_ACCESS_LOG();
            dal.CustomerId.Value = req.CustomerId;
            dal.UserId.Value = req.UserId;
            dal.UserName.Value = req.UserName;
            dal.DocId.Value = doc_deleted.DocId.Value;
            dal.DocVerId.Value = doc_deleted.DocVerId.Value;
            dal.DocCategoryId.Value = doc_deleted.DocCategoryId.Value;
            dal.DmlType.Value = DmlType.Select;
            dal.ApplicationName.Value = req.ApplicationName;
            dal.Ip.Value = req.Ip;
            dal.CreatedDate.Value = DateTime.Now;
            dal.Duration.Value = duration;
            dal.FileSize.Value = doc_deleted.FileSize.Value;
            // The description comes from the result object, so it stays unset when the category
            // lookup above returned nothing.
            dal.DocCategoryDesc.Value = deletedDocInfo.DocCategoryDesc;
            dal.FileName.Value = doc_deleted.FileName.Value;

            dbMan.Insert(dal);

         }
         catch (DocException ex)
         {
            resp.ErrorCode = ex.ErrCode;
            resp.ErrorMessage = ex.ErrMessage;
            return resp;
         }
         catch (Exception ex)
         {
            // The log call passes the ids from the deleted row when it has been loaded, and the
            // failure is reported as code 1 with the general message.
            fun.InsertExceptionLog(ex, req, MethodBase.GetCurrentMethod().Name, doc_deleted.DocId.Value, doc_deleted.DocVerId.Value);
            resp.ErrorCode = 1;
            resp.ErrorMessage = Messages.generalErrMsg;
            return resp;
         }

         resp.Success = true;
         return resp;
      }

      #endregion
   }
}
