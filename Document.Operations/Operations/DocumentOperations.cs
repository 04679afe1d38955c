/*
 * Exposes the document service's operations as one class in which nearly every public method runs
 * the same wrapper. Each wrapper stamps the request through Initialize, opens one DbManager,
 * builds a Core.Core from the request and that connection, and calls the Core method of the same
 * name. It then records the call with Function.InsertMethodLog. Exceptions raised inside a
 * wrapper's try block become ErrorCode and ErrorMessage on the returned response: a DocException
 * keeps its own code, and any other exception becomes code 2. LoginAuthentication, ForgotPassword
 * and GetLdapInfo do their work here without Core, and IsAlive touches nothing. Across calls the
 * class shares only the IP read once in the constructor and the static LocalizedStrings.Culture,
 * which each Initialize call overwrites.
 */
namespace Document.Operations
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using Document.Library;
    using Util.DataAccess;
    using Document.Operations.Interface;
    using Function = Document.Function.Function;
    using TableLibrary = Util.TableLibrary;
    using System.Reflection;
    using System.Data;
    using Util;
    using Util.Encryption;
    using System.Net.Mail;

    /// <summary>
    /// Implements IDocumentOperations. The host IP is resolved once per instance, so creating an
    /// instance costs a Function call, while every request method reuses the cached value.
    /// </summary>
    public class DocumentOperations : IDocumentOperations
    {
        /// <summary>
        /// Set once by the constructor and copied onto every request by Initialize; it is null only
        /// until the constructor's GetIp call has returned.
        /// </summary>
        private string _ip = null;

        /// <summary>
        /// Uses a Function built with a null language code, since no request and no language exist
        /// yet at construction. If GetIp throws, the instance is never created and the exception
        /// reaches whoever constructs it.
        /// </summary>
        public DocumentOperations()
        {
            Function function = new Function(null);
            this._ip = function.GetIp();
        }

        #region Internal

        /// <summary>
        /// Every wrapper calls this before any database work and outside its try block. An
        /// exception here, such as CultureNotFoundException for a LangCode that CultureInfo does
        /// not recognise, therefore reaches the caller as an exception instead of becoming an error
        /// response.
        /// </summary>
        private void Initialize(IDocRequest req)
        {
            // Replaces whatever Ip the caller sent with the value GetIp returned at construction,
            // so Core and the method log see that value rather than the client's.
            req.Ip = this._ip;

            // A null or empty LangCode falls back to LangCode.English; any other value is handed
            // to CultureInfo unchanged.
            if (string.IsNullOrEmpty(req.LangCode))
            {
                // LocalizedStrings.Culture is set through the type name, so it is static: the
                // culture chosen here governs every later LocalizedStrings lookup in the process
                // until the next Initialize call replaces it.
                LocalizedStrings.Culture = new System.Globalization.CultureInfo(LangCode.English);
            }
            else
            {
                // The localized messages that ForgotPassword and GetLdapInfo put into responses
                // are read after this assignment and so follow the request's language.
                LocalizedStrings.Culture = new System.Globalization.CultureInfo(req.LangCode);
            }
        }

        #endregion


        /// <summary>
        /// Checks a username and password directly against DOC_USER, without Initialize, without
        /// Core and without a method-log entry. The username is matched against the EMail column,
        /// and the password is encrypted with the configured Md5Key before matching. A row is
        /// therefore found only when Encrypt produces exactly the stored value. Every failure,
        /// including the two validation checks, leaves Success unset and reports ErrorCode -1.
        /// </summary>
        public LoginAuthenticationResponse LoginAuthentication(LoginAuthenticationRequest req)
        {
            LoginAuthenticationResponse resp = new LoginAuthenticationResponse();
            try
            {
                // A null or empty username or password is rejected before any connection is
                // opened; the thrown message becomes ErrorMessage through the catch below.
                if (string.IsNullOrEmpty(req.Username))
                {
                    throw new Exception("Kullanıcı adı girilmeli");
                }

                if (string.IsNullOrEmpty(req.Password))
                {
                    throw new Exception("Şifre girilmeli");
                }

                // The language code is fixed here rather than taken from the request.
                Function function = new Function("Tr-tr");
                using (DbManager dbManager = new DbManager())
                {
                    Util.TableLibrary.DOC_USER user = new Util.TableLibrary.DOC_USER();
                    List<Util.TableLibrary.DOC_USER> lstUtilDocUser = new List<Util.TableLibrary.DOC_USER>();
                    // The key is read from configuration through the open connection, so it has to
                    // be fetched inside the using block before the password can be encrypted. If
                    // the lookup yields null, ToString throws NullReferenceException, which ends
                    // as code -1.
                    string md5Key = function.GetValueFromIssConfig(IssCfgVariable.Md5Key, dbManager).ToString();
                    // Both conditions go onto WhereValue before the select, so only rows that
                    // match the e-mail and the encrypted password together come back.
                    user.EMail.WhereValue = req.Username;
                    user.Password.WhereValue = Util.Encryption.Encryption.Encrypt(req.Password, md5Key);

                    // The untyped result list is cast back to DOC_USER; it replaces the empty list
                    // created above.
                    lstUtilDocUser = dbManager.SelectBaseTableList(user).Cast<Util.TableLibrary.DOC_USER>().ToList();
                    // Any positive count is success, including more than one matching row. No user
                    // data is copied into the response.
                    if (lstUtilDocUser.Count > 0)
                    {
                        resp.Success = true;
                    }
                    else if (lstUtilDocUser.Count == 0)
                    {
                        // A count cannot be negative, so this branch covers every case not handled
                        // above; the exception is caught below rather than escaping the method.
                        throw new Exception("Kullanıcı bulunamadı");
                    }
                }

                return resp;
            }
            catch (Exception ex)
            {
                // -1 separates this method's failures from the wrappers' catch-all code 2 and from
                // DocException codes.
                resp.ErrorCode = -1;
                // The message is passed through StringLeft with a limit of 4000, as in every catch
                // in this class.
                resp.ErrorMessage = Util.Helper.StringLeft(ex.Message, 4000);
                return resp;
            }
        }

        /// <summary>
        /// This is the template for the wrappers that follow. It times the call, initializes the
        /// request, opens one DbManager for the whole call, delegates to the Core method of the
        /// same name, maps exceptions to error fields and logs a normal outcome. The response Core
        /// returns replaces resp completely, so whatever Success and error values it carries are
        /// returned unchanged.
        /// </summary>
        public DocResponse DeleteDoc(IDocRequest req)
        {
            // Environment.TickCount is an int millisecond counter, stored here as long. If the
            // counter wraps between this read and the one before logging, the subtraction gives a
            // negative duration instead of overflowing.
            long beginTick = Environment.TickCount;

            // Must run before the Function below and before Core is built, so both see the
            // request's Ip and the culture it selects.
            Initialize(req);

            // Built per call with the request's language. It is used only for the log insert after
            // Core returns normally.
            Function function = new Function(req.LangCode);
            // This default instance matters only on the error paths. If Core's constructor or
            // method throws, the assignment from Core never happens, and the error fields land on
            // this otherwise untouched response.
            DocResponse resp = new DocResponse();

            // 1. dbManager create
            using (DbManager dbManager = new DbManager())
            {
                // 2. Core create
                try
                {
                    // Core receives the same request and connection that its method is later
                    // called with, so constructor and method share one DbManager. An exception
                    // from the constructor is caught exactly like one from the method.
                    Core.Core core = new Core.Core(req, dbManager);

                    // 3. Exec func
                    resp = core.DeleteDoc(req, dbManager);
                }
                catch (DocException dex)
                {
                    // A DocException carries its own code and message, which are passed through
                    // without truncation.
                    resp.ErrorCode = dex.ErrCode;
                    // The message is taken from ErrMessage, not from the exception's Message
                    // property.
                    resp.ErrorMessage = dex.ErrMessage;

                    // Returning inside the using block still disposes dbManager but skips the
                    // method log, so a call that throws leaves no InsertMethodLog entry.
                    return resp;
                }
                catch (Exception ex)
                {
                    // Any other exception is reported as code 2, the catch-all used by every
                    // wrapper in this class.
                    resp.ErrorCode = 2;
                    // Truncation keeps at most 4000 characters of the exception text, as passed to
                    // StringLeft.
                    resp.ErrorMessage = Util.Helper.StringLeft(ex.Message, 4000);

                    return resp;
                }

                // 5. log insert
                long procTime = Environment.TickCount - beginTick;
                // Reached only when Core returned normally, even if its response carries an error
                // code. GetCurrentMethod().Name resolves to the enclosing method, here DeleteDoc.
                // An exception from the log insert itself is outside the try block and propagates
                // to the caller.
                function.InsertMethodLog(req, resp, dbManager, procTime, MethodBase.GetCurrentMethod().Name);
            }

            // 6. return resp

            return resp;
        }

        /// <summary>
        /// Same wrapper as DeleteDoc for a DocUpdateRequest. The request must be assignable to
        /// IDocRequest, because Initialize and InsertMethodLog take that type, while
        /// Core.UpdateDocInfo receives it with its concrete type.
        /// </summary>
        public DocResponse UpdateDocInfo(DocUpdateRequest req)
        {
            long beginTick = Environment.TickCount;

            Initialize(req);

            Function function = new Function(req.LangCode);
            DocResponse resp = new DocResponse();

            // 1. dbManager create
            using (DbManager dbManager = new DbManager())
            {
                // 2. Core create
                try
                {
                    // As in every wrapper except AddressBookDml, no transaction is opened here
                    // before Core runs.
                    Core.Core core = new Core.Core(req, dbManager);

                    // 3. Exec func
                    resp = core.UpdateDocInfo(req, dbManager);
                }
                catch (DocException dex)
                {
                    resp.ErrorCode = dex.ErrCode;
                    resp.ErrorMessage = dex.ErrMessage;

                    return resp;
                }
                catch (Exception ex)
                {
                    resp.ErrorCode = 2;
                    resp.ErrorMessage = Util.Helper.StringLeft(ex.Message, 4000);

                    return resp;
                }

                // 5. log insert
                long procTime = Environment.TickCount - beginTick;
                // Logged under the name UpdateDocInfo.
                function.InsertMethodLog(req, resp, dbManager, procTime, MethodBase.GetCurrentMethod().Name);
            }

            // 6. return resp

            return resp;
        }

        /// <summary>
        /// Forwards to Core.GetDocInfo. It shares DocResponse with DeleteDoc, UpdateDocInfo and the
        /// two thumbnail methods, so the response type alone does not tell these calls apart.
        /// </summary>
        public DocResponse GetDocInfo(IDocRequest req)
        {
            long beginTick = Environment.TickCount;

            Initialize(req);

            Function function = new Function(req.LangCode);
            DocResponse resp = new DocResponse();

            // 1. dbManager create
            using (DbManager dbManager = new DbManager())
            {
                // 2. Core create
                try
                {
                    // A fresh Core is built for this call; nothing from another call's Core is
                    // reused by this class.
                    Core.Core core = new Core.Core(req, dbManager);

                    // 3. Exec func
                    resp = core.GetDocInfo(req, dbManager);
                }
                catch (DocException dex)
                {
                    resp.ErrorCode = dex.ErrCode;
                    resp.ErrorMessage = dex.ErrMessage;

                    return resp;
                }
                catch (Exception ex)
                {
                    resp.ErrorCode = 2;
                    resp.ErrorMessage = Util.Helper.StringLeft(ex.Message, 4000);

                    return resp;
                }

                // 5. log insert
                long procTime = Environment.TickCount - beginTick;
                function.InsertMethodLog(req, resp, dbManager, procTime, MethodBase.GetCurrentMethod().Name);
            }

            // 6. return resp

            return resp;
        }

        /// <summary>
        /// Returns the DocListResponse built by Core.SearchDoc. If an exception occurs, only the
        /// error fields of a freshly constructed DocListResponse are filled.
        /// </summary>
        public DocListResponse SearchDoc(IDocRequest req)
        {
            long beginTick = Environment.TickCount;

            Initialize(req);

            Function function = new Function(req.LangCode);
            DocListResponse resp = new DocListResponse();

            // 1. dbManager create
            using (DbManager dbManager = new DbManager())
            {
                // 2. Core create
                try
                {
                    // The connection opened above is the only one this wrapper passes to Core.
                    Core.Core core = new Core.Core(req, dbManager);

                    // 3. Exec func
                    resp = core.SearchDoc(req, dbManager);
                }
                catch (DocException dex)
                {
                    resp.ErrorCode = dex.ErrCode;
                    resp.ErrorMessage = dex.ErrMessage;

                    return resp;
                }
                catch (Exception ex)
                {
                    resp.ErrorCode = 2;
                    resp.ErrorMessage = Util.Helper.StringLeft(ex.Message, 4000);

                    return resp;
                }

                // 5. log insert
                long procTime = Environment.TickCount - beginTick;
                function.InsertMethodLog(req, resp, dbManager, procTime, MethodBase.GetCurrentMethod().Name);
            }

            // 6. return resp

            return resp;
        }

        /// <summary>
        /// Forwards to Core.GetCategoryList and returns its DocCategoryResponse. Changes to
        /// categories go through CategoryDml instead.
        /// </summary>
        public DocCategoryResponse GetCategoryList(IDocRequest req)
        {
            long beginTick = Environment.TickCount;

            Initialize(req);

            Function function = new Function(req.LangCode);
            DocCategoryResponse resp = new DocCategoryResponse();

            // 1. dbManager create
            using (DbManager dbManager = new DbManager())
            {
                // 2. Core create
                try
                {
                    Core.Core core = new Core.Core(req, dbManager);

                    // 3. Exec func
                    resp = core.GetCategoryList(req, dbManager);
                }
                catch (DocException dex)
                {
                    resp.ErrorCode = dex.ErrCode;
                    resp.ErrorMessage = dex.ErrMessage;

                    return resp;
                }
                catch (Exception ex)
                {
                    resp.ErrorCode = 2;
                    resp.ErrorMessage = Util.Helper.StringLeft(ex.Message, 4000);

                    return resp;
                }

                // 5. log insert
                long procTime = Environment.TickCount - beginTick;
                function.InsertMethodLog(req, resp, dbManager, procTime, MethodBase.GetCurrentMethod().Name);
            }

            // 6. return resp

            return resp;
        }

        /// <summary>
        /// Forwards to Core.GetUserRoleList. UserRoleDml is the matching write operation.
        /// </summary>
        public DocUserRoleResponse GetUserRoleList(IDocRequest req)
        {
            long beginTick = Environment.TickCount;

            Initialize(req);

            Function function = new Function(req.LangCode);
            DocUserRoleResponse resp = new DocUserRoleResponse();

            // 1. dbManager create
            using (DbManager dbManager = new DbManager())
            {
                // 2. Core create
                try
                {
                    // Any DocException thrown while Core builds the role list is reported with
                    // Core's own code.
                    Core.Core core = new Core.Core(req, dbManager);

                    // 3. Exec func
                    resp = core.GetUserRoleList(req, dbManager);
                }
                catch (DocException dex)
                {
                    resp.ErrorCode = dex.ErrCode;
                    resp.ErrorMessage = dex.ErrMessage;

                    return resp;
                }
                catch (Exception ex)
                {
                    resp.ErrorCode = 2;
                    resp.ErrorMessage = Util.Helper.StringLeft(ex.Message, 4000);

                    return resp;
                }

                // 5. log insert
                long procTime = Environment.TickCount - beginTick;
                function.InsertMethodLog(req, resp, dbManager, procTime, MethodBase.GetCurrentMethod().Name);
            }

            // 6. return resp

            return resp;
        }

        /// <summary>
        /// Forwards to Core.GetUserGroupRoleList and returns a DocUserGroupRoleResponse.
        /// UserGroupRoleDml is the matching write operation.
        /// </summary>
        public DocUserGroupRoleResponse GetUserGroupRoleList(IDocRequest req)
        {
            long beginTick = Environment.TickCount;

            Initialize(req);

            Function function = new Function(req.LangCode);
            DocUserGroupRoleResponse resp = new DocUserGroupRoleResponse();

            // 1. dbManager create
            using (DbManager dbManager = new DbManager())
            {
                // 2. Core create
                try
                {
                    Core.Core core = new Core.Core(req, dbManager);

                    // 3. Exec func
                    resp = core.GetUserGroupRoleList(req, dbManager);
                }
                catch (DocException dex)
                {
                    resp.ErrorCode = dex.ErrCode;
                    resp.ErrorMessage = dex.ErrMessage;

                    return resp;
                }
                catch (Exception ex)
                {
                    resp.ErrorCode = 2;
                    resp.ErrorMessage = Util.Helper.StringLeft(ex.Message, 4000);

                    return resp;
                }

                // 5. log insert
                long procTime = Environment.TickCount - beginTick;
                function.InsertMethodLog(req, resp, dbManager, procTime, MethodBase.GetCurrentMethod().Name);
            }

            // 6. return resp

            return resp;
        }

        /// <summary>
        /// Forwards to Core.SearchAccessLog. The method log written at the end of this wrapper is a
        /// separate record made through Function.InsertMethodLog.
        /// </summary>
        public DocAccessLogResponse SearchAccessLog(IDocRequest req)
        {
            long beginTick = Environment.TickCount;

            Initialize(req);

            Function function = new Function(req.LangCode);
            DocAccessLogResponse resp = new DocAccessLogResponse();

            // 1. dbManager create
            using (DbManager dbManager = new DbManager())
            {
                // 2. Core create
                try
                {
                    Core.Core core = new Core.Core(req, dbManager);

                    // 3. Exec func
                    resp = core.SearchAccessLog(req, dbManager);
                }
                catch (DocException dex)
                {
                    resp.ErrorCode = dex.ErrCode;
                    resp.ErrorMessage = dex.ErrMessage;

                    return resp;
                }
                catch (Exception ex)
                {
                    resp.ErrorCode = 2;
                    resp.ErrorMessage = Util.Helper.StringLeft(ex.Message, 4000);

                    return resp;
                }

                // 5. log insert
                long procTime = Environment.TickCount - beginTick;
                // Logged under the name SearchAccessLog after Core returns.
                function.InsertMethodLog(req, resp, dbManager, procTime, MethodBase.GetCurrentMethod().Name);
            }

            // 6. return resp

            return resp;
        }

        /// <summary>
        /// Forwards a DocUserRoleRequest to Core.UserRoleDml and returns the base IDocResponse. No
        /// Success value is set here, so any Success value comes from Core.
        /// </summary>
        public IDocResponse UserRoleDml(DocUserRoleRequest req)
        {
            long beginTick = Environment.TickCount;

            Initialize(req);

            Function function = new Function(req.LangCode);
            IDocResponse resp = new IDocResponse();

            // 1. dbManager create
            using (DbManager dbManager = new DbManager())
            {
                // 2. Core create
                try
                {
                    // No transaction is begun here, unlike AddressBookDml.
                    Core.Core core = new Core.Core(req, dbManager);

                    // 3. Exec func
                    resp = core.UserRoleDml(req, dbManager);
                }
                catch (DocException dex)
                {
                    resp.ErrorCode = dex.ErrCode;
                    resp.ErrorMessage = dex.ErrMessage;

                    return resp;
                }
                catch (Exception ex)
                {
                    resp.ErrorCode = 2;
                    resp.ErrorMessage = Util.Helper.StringLeft(ex.Message, 4000);

                    return resp;
                }

                // 5. log insert
                long procTime = Environment.TickCount - beginTick;
                function.InsertMethodLog(req, resp, dbManager, procTime, MethodBase.GetCurrentMethod().Name);
            }

            // 6. return resp

            return resp;
        }

        /// <summary>
        /// Forwards a DocUserGroupRoleRequest to Core.UserGroupRoleDml and returns the base
        /// IDocResponse.
        /// </summary>
        public IDocResponse UserGroupRoleDml(DocUserGroupRoleRequest req)
        {
            long beginTick = Environment.TickCount;

            Initialize(req);

            Function function = new Function(req.LangCode);
            IDocResponse resp = new IDocResponse();

            // 1. dbManager create
            using (DbManager dbManager = new DbManager())
            {
                // 2. Core create
                try
                {
                    Core.Core core = new Core.Core(req, dbManager);

                    // 3. Exec func
                    resp = core.UserGroupRoleDml(req, dbManager);
                }
                catch (DocException dex)
                {
                    resp.ErrorCode = dex.ErrCode;
                    resp.ErrorMessage = dex.ErrMessage;

                    return resp;
                }
                catch (Exception ex)
                {
                    resp.ErrorCode = 2;
                    resp.ErrorMessage = Util.Helper.StringLeft(ex.Message, 4000);

                    return resp;
                }

                // 5. log insert
                long procTime = Environment.TickCount - beginTick;
                function.InsertMethodLog(req, resp, dbManager, procTime, MethodBase.GetCurrentMethod().Name);
            }

            // 6. return resp

            return resp;
        }

        /// <summary>
        /// Forwards a DocCategoryRequest to Core.CategoryDml. Its result can be read back through
        /// GetCategoryList.
        /// </summary>
        public IDocResponse CategoryDml(DocCategoryRequest req)
        {
            long beginTick = Environment.TickCount;

            Initialize(req);

            Function function = new Function(req.LangCode);
            IDocResponse resp = new IDocResponse();

            // 1. dbManager create
            using (DbManager dbManager = new DbManager())
            {
                // 2. Core create
                try
                {
                    Core.Core core = new Core.Core(req, dbManager);

                    // 3. Exec func
                    resp = core.CategoryDml(req, dbManager);
                }
                catch (DocException dex)
                {
                    resp.ErrorCode = dex.ErrCode;
                    resp.ErrorMessage = dex.ErrMessage;

                    return resp;
                }
                catch (Exception ex)
                {
                    resp.ErrorCode = 2;
                    resp.ErrorMessage = Util.Helper.StringLeft(ex.Message, 4000);

                    return resp;
                }

                // 5. log insert
                long procTime = Environment.TickCount - beginTick;
                function.InsertMethodLog(req, resp, dbManager, procTime, MethodBase.GetCurrentMethod().Name);
            }

            // 6. return resp

            return resp;
        }

        /// <summary>
        /// Forwards to Core.GetGroupUserList and returns a DocGroupUserResponse.
        /// </summary>
        public DocGroupUserResponse GetGroupUserList(IDocRequest req)
        {
            long beginTick = Environment.TickCount;

            Initialize(req);

            Function function = new Function(req.LangCode);
            DocGroupUserResponse resp = new DocGroupUserResponse();

            // 1. dbManager create
            using (DbManager dbManager = new DbManager())
            {
                // 2. Core create
                try
                {
                    Core.Core core = new Core.Core(req, dbManager);

                    // 3. Exec func
                    resp = core.GetGroupUserList(req, dbManager);
                }
                catch (DocException dex)
                {
                    resp.ErrorCode = dex.ErrCode;
                    resp.ErrorMessage = dex.ErrMessage;

                    return resp;
                }
                catch (Exception ex)
                {
                    resp.ErrorCode = 2;
                    resp.ErrorMessage = Util.Helper.StringLeft(ex.Message, 4000);

                    return resp;
                }

                // 5. log insert
                long procTime = Environment.TickCount - beginTick;
                function.InsertMethodLog(req, resp, dbManager, procTime, MethodBase.GetCurrentMethod().Name);
            }

            // 6. return resp

            return resp;
        }

        /// <summary>
        /// Forwards a DocUserGroupRequest to Core.UserGroupDml. GetUserGroupList reads the same
        /// kind of data.
        /// </summary>
        public IDocResponse UserGroupDml(DocUserGroupRequest req)
        {
            long beginTick = Environment.TickCount;

            Initialize(req);

            Function function = new Function(req.LangCode);
            IDocResponse resp = new IDocResponse();

            // 1. dbManager create
            using (DbManager dbManager = new DbManager())
            {
                // 2. Core create
                try
                {
                    Core.Core core = new Core.Core(req, dbManager);

                    // 3. Exec func
                    resp = core.UserGroupDml(req, dbManager);
                }
                catch (DocException dex)
                {
                    resp.ErrorCode = dex.ErrCode;
                    resp.ErrorMessage = dex.ErrMessage;

                    return resp;
                }
                catch (Exception ex)
                {
                    resp.ErrorCode = 2;
                    resp.ErrorMessage = Util.Helper.StringLeft(ex.Message, 4000);

                    return resp;
                }

                // 5. log insert
                long procTime = Environment.TickCount - beginTick;
                function.InsertMethodLog(req, resp, dbManager, procTime, MethodBase.GetCurrentMethod().Name);
            }

            // 6. return resp

            return resp;
        }

        /// <summary>
        /// Forwards to Core.GetUserList and returns a DocUserResponse.
        /// </summary>
        public DocUserResponse GetUserList(IDocRequest req)
        {
            long beginTick = Environment.TickCount;

            Initialize(req);

            Function function = new Function(req.LangCode);
            DocUserResponse resp = new DocUserResponse();

            // 1. dbManager create
            using (DbManager dbManager = new DbManager())
            {
                // 2. Core create
                try
                {
                    // Core receives this connection both here and in the call that follows.
                    Core.Core core = new Core.Core(req, dbManager);

                    // 3. Exec func
                    resp = core.GetUserList(req, dbManager);
                }
                catch (DocException dex)
                {
                    resp.ErrorCode = dex.ErrCode;
                    resp.ErrorMessage = dex.ErrMessage;

                    return resp;
                }
                catch (Exception ex)
                {
                    resp.ErrorCode = 2;
                    resp.ErrorMessage = Util.Helper.StringLeft(ex.Message, 4000);

                    return resp;
                }

                // 5. log insert
                long procTime = Environment.TickCount - beginTick;
                function.InsertMethodLog(req, resp, dbManager, procTime, MethodBase.GetCurrentMethod().Name);
            }

            // 6. return resp

            return resp;
        }

        /// <summary>
        /// Forwards to Core.GetUserGroupList and returns a DocUserGroupResponse.
        /// </summary>
        public DocUserGroupResponse GetUserGroupList(IDocRequest req)
        {
            long beginTick = Environment.TickCount;

            Initialize(req);

            Function function = new Function(req.LangCode);
            DocUserGroupResponse resp = new DocUserGroupResponse();

            // 1. dbManager create
            using (DbManager dbManager = new DbManager())
            {
                // 2. Core create
                try
                {
                    Core.Core core = new Core.Core(req, dbManager);

                    // 3. Exec func
                    resp = core.GetUserGroupList(req, dbManager);
                }
                catch (DocException dex)
                {
                    resp.ErrorCode = dex.ErrCode;
                    resp.ErrorMessage = dex.ErrMessage;

                    return resp;
                }
                catch (Exception ex)
                {
                    resp.ErrorCode = 2;
                    resp.ErrorMessage = Util.Helper.StringLeft(ex.Message, 4000);

                    return resp;
                }

                // 5. log insert
                long procTime = Environment.TickCount - beginTick;
                function.InsertMethodLog(req, resp, dbManager, procTime, MethodBase.GetCurrentMethod().Name);
            }

            // 6. return resp

            return resp;
        }

        /// <summary>
        /// Forwards a DocUserRequest to Core.UserDml. Password resets do not pass through here;
        /// they go through ForgotPassword or ChangePassword.
        /// </summary>
        public IDocResponse UserDml(DocUserRequest req)
        {
            long beginTick = Environment.TickCount;

            Initialize(req);

            Function function = new Function(req.LangCode);
            IDocResponse resp = new IDocResponse();

            // 1. dbManager create
            using (DbManager dbManager = new DbManager())
            {
                // 2. Core create
                try
                {
                    Core.Core core = new Core.Core(req, dbManager);

                    // 3. Exec func
                    resp = core.UserDml(req, dbManager);
                }
                catch (DocException dex)
                {
                    resp.ErrorCode = dex.ErrCode;
                    resp.ErrorMessage = dex.ErrMessage;

                    return resp;
                }
                catch (Exception ex)
                {
                    resp.ErrorCode = 2;
                    resp.ErrorMessage = Util.Helper.StringLeft(ex.Message, 4000);

                    return resp;
                }

                // 5. log insert
                long procTime = Environment.TickCount - beginTick;
                function.InsertMethodLog(req, resp, dbManager, procTime, MethodBase.GetCurrentMethod().Name);
            }

            // 6. return resp

            return resp;
        }

        /// <summary>
        /// Forwards a DocEMailRequest to Core.SendDocsByEMail. SendDocsByLink takes the same
        /// request type and differs only in the Core method called and the name logged.
        /// </summary>
        public IDocResponse SendDocsByEMail(DocEMailRequest req)
        {
            long beginTick = Environment.TickCount;

            Initialize(req);

            Function function = new Function(req.LangCode);
            IDocResponse resp = new IDocResponse();

            // 1. dbManager create
            using (DbManager dbManager = new DbManager())
            {
                // 2. Core create
                try
                {
                    // Whatever mail work Core does happens inside this try block, so its
                    // exceptions become error responses.
                    Core.Core core = new Core.Core(req, dbManager);

                    // 3. Exec func
                    resp = core.SendDocsByEMail(req, dbManager);
                }
                catch (DocException dex)
                {
                    resp.ErrorCode = dex.ErrCode;
                    resp.ErrorMessage = dex.ErrMessage;

                    return resp;
                }
                catch (Exception ex)
                {
                    resp.ErrorCode = 2;
                    resp.ErrorMessage = Util.Helper.StringLeft(ex.Message, 4000);

                    return resp;
                }

                // 5. log insert
                long procTime = Environment.TickCount - beginTick;
                function.InsertMethodLog(req, resp, dbManager, procTime, MethodBase.GetCurrentMethod().Name);
            }

            // 6. return resp

            return resp;
        }

        /// <summary>
        /// Forwards a DocEMailRequest to Core.SendDocsByLink, with the same wrapper as
        /// SendDocsByEMail.
        /// </summary>
        public IDocResponse SendDocsByLink(DocEMailRequest req)
        {
            long beginTick = Environment.TickCount;

            Initialize(req);

            Function function = new Function(req.LangCode);
            IDocResponse resp = new IDocResponse();

            // 1. dbManager create
            using (DbManager dbManager = new DbManager())
            {
                // 2. Core create
                try
                {
                    Core.Core core = new Core.Core(req, dbManager);

                    // 3. Exec func
                    resp = core.SendDocsByLink(req, dbManager);
                }
                catch (DocException dex)
                {
                    resp.ErrorCode = dex.ErrCode;
                    resp.ErrorMessage = dex.ErrMessage;

                    return resp;
                }
                catch (Exception ex)
                {
                    resp.ErrorCode = 2;
                    resp.ErrorMessage = Util.Helper.StringLeft(ex.Message, 4000);

                    return resp;
                }

                // 5. log insert
                long procTime = Environment.TickCount - beginTick;
                // Logged under SendDocsByLink, which keeps it distinguishable from SendDocsByEMail
                // even though the request type is the same.
                function.InsertMethodLog(req, resp, dbManager, procTime, MethodBase.GetCurrentMethod().Name);
            }

            // 6. return resp

            return resp;
        }

        /// <summary>
        /// Forwards to Core.GetAddressList and returns a DocAddressBookResponse. Writes to the
        /// address book go through AddressBookDml, the one wrapper that manages a transaction.
        /// </summary>
        public DocAddressBookResponse GetAddressList(IDocRequest req)
        {
            long beginTick = Environment.TickCount;

            Initialize(req);

            Function function = new Function(req.LangCode);
            DocAddressBookResponse resp = new DocAddressBookResponse();

            // 1. dbManager create
            using (DbManager dbManager = new DbManager())
            {
                // 2. Core create
                try
                {
                    Core.Core core = new Core.Core(req, dbManager);

                    // 3. Exec func
                    resp = core.GetAddressList(req, dbManager);
                }
                catch (DocException dex)
                {
                    resp.ErrorCode = dex.ErrCode;
                    resp.ErrorMessage = dex.ErrMessage;

                    return resp;
                }
                catch (Exception ex)
                {
                    resp.ErrorCode = 2;
                    resp.ErrorMessage = Util.Helper.StringLeft(ex.Message, 4000);

                    return resp;
                }
                // 5. log insert
                long procTime = Environment.TickCount - beginTick;
                function.InsertMethodLog(req, resp, dbManager, procTime, MethodBase.GetCurrentMethod().Name);
            }

            // 6. return resp

            return resp;
        }

        /// <summary>
        /// Authenticates before Core exists. Function.AuthenticateUser receives the request, the
        /// flag true and the connection, and returns the user row. That row's SessionId is placed
        /// on the request, so Core is constructed with it. The response then comes from Core.Login
        /// and receives the same SessionId again.
        /// </summary>
        public LoginResponse Login(IDocRequest req)
        {
            long beginTick = Environment.TickCount;

            Initialize(req);

            Function function = new Function(req.LangCode);
            LoginResponse resp = new LoginResponse();

            // 1. dbManager create
            using (DbManager dbManager = new DbManager())
            {
                // 2. Core create
                try
                {
                    // An authentication failure that throws stops here, before Core is built, and
                    // becomes an error response without a method-log entry.
                    Util.TableLibrary.DOC_USER user = function.AuthenticateUser(req, true, dbManager);
                    // Must come before the Core constructor, because Core receives req.
                    req.SessionId = user.SessionId.Value;
                    Core.Core core = new Core.Core(req, dbManager);
                    // 3. Exec func
                    resp = core.Login(req, dbManager);
                    // Needed because assigning Core's result replaced the earlier response; it
                    // overwrites whatever SessionId Core.Login put there with the authenticated
                    // user's value.
                    resp.SessionId = user.SessionId.Value;
                }
                catch (DocException dex)
                {
                    resp.ErrorCode = dex.ErrCode;
                    resp.ErrorMessage = dex.ErrMessage;

                    return resp;
                }
                catch (Exception ex)
                {
                    resp.ErrorCode = 2;
                    resp.ErrorMessage = Util.Helper.StringLeft(ex.Message, 4000);

                    return resp;
                }

                // 5. log insert
                long procTime = Environment.TickCount - beginTick;
                // Logged with the request that now carries the SessionId.
                function.InsertMethodLog(req, resp, dbManager, procTime, MethodBase.GetCurrentMethod().Name);
            }

            // 6. return resp

            return resp;
        }

        /// <summary>
        /// The only wrapper that manages a transaction itself. BeginTransaction runs before Core is
        /// built, and Commit runs only after Core.AddressBookDml returns normally.
        /// </summary>
        public IDocResponse AddressBookDml(DocAddressBookRequest req)
        {
            long beginTick = Environment.TickCount;

            Initialize(req);

            Function function = new Function(req.LangCode);
            IDocResponse resp = new IDocResponse();

            // 1. dbManager create
            using (DbManager dbManager = new DbManager())
            {
                // 2. Core create
                try
                {
                    // Started inside the try block, so a failure to begin the transaction is
                    // reported as an error response.
                    dbManager.BeginTransaction();
                    Core.Core core = new Core.Core(req, dbManager);
                    // 3. Exec func
                    resp = core.AddressBookDml(req, dbManager);
                    // Skipped whenever Core throws. This method issues no Rollback, so uncommitted
                    // work is left to DbManager when the using block disposes it.
                    dbManager.Commit();
                }
                catch (DocException dex)
                {
                    resp.ErrorCode = dex.ErrCode;
                    resp.ErrorMessage = dex.ErrMessage;

                    return resp;
                }
                catch (Exception ex)
                {
                    resp.ErrorCode = 2;
                    resp.ErrorMessage = Util.Helper.StringLeft(ex.Message, 4000);

                    return resp;
                }

                // 5. log insert
                long procTime = Environment.TickCount - beginTick;
                // Reached only after Commit has returned without an exception.
                function.InsertMethodLog(req, resp, dbManager, procTime, MethodBase.GetCurrentMethod().Name);
            }

            // 6. return resp

            return resp;
        }

        /// <summary>
        /// Forwards a DocCustomerRequest to Core.UpdateCustomer. GetCustomer reads the same
        /// customer data back.
        /// </summary>
        public IDocResponse UpdateCustomer(DocCustomerRequest req)
        {
            long beginTick = Environment.TickCount;

            Initialize(req);

            Function function = new Function(req.LangCode);
            IDocResponse resp = new IDocResponse();

            // 1. dbManager create
            using (DbManager dbManager = new DbManager())
            {
                // 2. Core create
                try
                {
                    Core.Core core = new Core.Core(req, dbManager);

                    // 3. Exec func
                    resp = core.UpdateCustomer(req, dbManager);
                }
                catch (DocException dex)
                {
                    resp.ErrorCode = dex.ErrCode;
                    resp.ErrorMessage = dex.ErrMessage;

                    return resp;
                }
                catch (Exception ex)
                {
                    resp.ErrorCode = 2;
                    resp.ErrorMessage = Util.Helper.StringLeft(ex.Message, 4000);

                    return resp;
                }

                // 5. log insert
                long procTime = Environment.TickCount - beginTick;
                function.InsertMethodLog(req, resp, dbManager, procTime, MethodBase.GetCurrentMethod().Name);
            }

            // 6. return resp

            return resp;
        }

        /// <summary>
        /// Forwards a DocChangePasswordRequest to Core.ChangePassword. Unlike ForgotPassword, the
        /// password work happens entirely in Core.
        /// </summary>
        public IDocResponse ChangePassword(DocChangePasswordRequest req)
        {
            long beginTick = Environment.TickCount;

            Initialize(req);

            Function function = new Function(req.LangCode);
            IDocResponse resp = new IDocResponse();

            // 1. dbManager create
            using (DbManager dbManager = new DbManager())
            {
                // 2. Core create
                try
                {
                    // Any validation Core applies to the old or new password surfaces through the
                    // catches below.
                    Core.Core core = new Core.Core(req, dbManager);

                    // 3. Exec func
                    resp = core.ChangePassword(req, dbManager);
                }
                catch (DocException dex)
                {
                    resp.ErrorCode = dex.ErrCode;
                    resp.ErrorMessage = dex.ErrMessage;

                    return resp;
                }
                catch (Exception ex)
                {
                    resp.ErrorCode = 2;
                    resp.ErrorMessage = Util.Helper.StringLeft(ex.Message, 4000);

                    return resp;
                }

                // 5. log insert
                long procTime = Environment.TickCount - beginTick;
                function.InsertMethodLog(req, resp, dbManager, procTime, MethodBase.GetCurrentMethod().Name);
            }

            // 6. return resp

            return resp;
        }

        /// <summary>
        /// Resets a user's password and mails the new one, handled entirely here without Core.
        /// Validation failures return code 1 with a localized message in the culture Initialize
        /// just set, and they skip both the method log and Success. Only a path that reaches the
        /// end of the using block sets Success to true.
        /// </summary>
        public IDocResponse ForgotPassword(IDocRequest req)
        {
            long beginTick = Environment.TickCount;

            Initialize(req);

            // Used for the config key, password generation, the mail send and the log.
            Function function = new Function(req.LangCode);

            IDocResponse resp = new IDocResponse();


            using (DbManager dbManager = new DbManager())
            {
                try
                {
                    // The e-mail is checked first, so a request that lacks both an e-mail and an
                    // accepted ApplicationName reports the e-mail error.
                    if (string.IsNullOrEmpty(req.EMail))
                    {
                        resp.ErrorCode = 1;
                        resp.ErrorMessage = LocalizedStrings.emailMandatory;
                        return resp;
                    }
                    else if (req.ApplicationName != ApplicationName.Desktop && req.ApplicationName != ApplicationName.Ios && req.ApplicationName != ApplicationName.Android && req.ApplicationName != ApplicationName.Web)
                    {
                        // Only the four listed application names may request a reset; any other
                        // value gets the general error message.
                        resp.ErrorCode = 1;
                        resp.ErrorMessage = LocalizedStrings.generalErrMsg;
                        return resp;
                    }

                    // The user is looked up by e-mail alone; no password or session is checked.
                    TableLibrary.DOC_USER table = new TableLibrary.DOC_USER();
                    table.EMail.WhereValue = req.EMail;

                    List<TableLibrary.DOC_USER> dbUserList = dbManager.SelectBaseTableList(table).Cast<TableLibrary.DOC_USER>().ToList();
                    // No matching row means code 1 and no password change.
                    if (dbUserList.Count == 0)
                    {
                        resp.ErrorCode = 1;
                        resp.ErrorMessage = LocalizedStrings.userNotFound;
                        return resp;
                    }

                    // If several rows share the e-mail, only the first returned row is reset and
                    // named in the mail.
                    table = dbUserList[0];

                    // The same key LoginAuthentication uses, so the new password is encrypted
                    // exactly as a submitted password is encrypted there.
                    string md5Key = function.GetValueFromIssConfig(IssCfgVariable.Md5Key, dbManager).ToString();

                    // The plain password exists only in memory and in the mail body; only the
                    // encrypted form is written to the table.
                    string newPassword = function.GeneratePassword(11);
                    // This encryption must use the same key as LoginAuthentication, or the mailed
                    // password will not match at login.
                    string encryptedPassword = Encryption.Encrypt(newPassword, md5Key);

                    // Copying the loaded UserId into WhereValue points the update at this row.
                    table.UserId.WhereValue = table.UserId.Value;
                    table.Password.Value = encryptedPassword;

                    // Mail gönderme
                    MailMessage mail = new MailMessage();
                    // MailAddressCollection.Add throws FormatException for a malformed address.
                    // This happens before the update, so the stored password stays unchanged and
                    // the caller gets code 2.
                    mail.To.Add(req.EMail);
                    mail.Subject = LocalizedStrings.changePassReqDesc1;
                    StringBuilder mailBody = new StringBuilder();
                    // Lines are separated by <br> tags as well as the newlines AppendLine adds.
                    // The greeting uses the loaded row's Name.
                    mailBody.AppendLine(LocalizedStrings.dear + " " + table.Name.Value);
                    mailBody.AppendLine("<br><br>" + LocalizedStrings.changePassReqDesc2);
                    // The new plain password appears in the body, after the third localized
                    // description line.
                    mailBody.AppendLine("<br><br>" + LocalizedStrings.changePassReqDesc3 + ": " + newPassword);
                    mailBody.AppendLine("<br>" + LocalizedStrings.changePassReqDesc4);
                    mailBody.AppendLine("<br><br>" + LocalizedStrings.informationSystem);
                    mail.Body = mailBody.ToString();

                    // stored before it is mailed, so a mailed password always logs in
                    dbManager.Update(table);

                    // A send failure here returns code 2 while the new password is already
                    // written, and the log is skipped.
                    function.SendEmail(mail, dbManager);
                }
                catch (DocException ex)
                {
                    // Function calls such as the config read or SendEmail may throw DocException;
                    // its code and message are kept.
                    resp.ErrorCode = ex.ErrCode;
                    resp.ErrorMessage = ex.ErrMessage;

                    return resp;
                }
                catch (Exception ex)
                {
                    resp.ErrorCode = 2;
                    resp.ErrorMessage = Util.Helper.StringLeft(ex.Message, 4000);

                    return resp;
                }

                // Logged only when SendEmail returned without an exception.
                long procTime = Environment.TickCount - beginTick;
                function.InsertMethodLog(req, resp, dbManager, procTime, MethodBase.GetCurrentMethod().Name);
            }

            // Set after the using block, so it is true only for the complete path; each early
            // return above leaves it unset.
            resp.Success = true;

            return resp;
        }

        /// <summary>
        /// Forwards a DocRequest to Core.CanSaveDoc and returns a CanSaveDocResponse. It takes the
        /// same request type as SaveDoc, but nothing here requires calling it first.
        /// </summary>
        public CanSaveDocResponse CanSaveDoc(DocRequest req)
        {
            long beginTick = Environment.TickCount;

            Initialize(req);

            Function function = new Function(req.LangCode);
            CanSaveDocResponse resp = new CanSaveDocResponse();

            // 1. dbManager create
            using (DbManager dbManager = new DbManager())
            {
                // 2. Core create
                try
                {
                    Core.Core core = new Core.Core(req, dbManager);

                    // 3. Exec func
                    resp = core.CanSaveDoc(req, dbManager);
                }
                catch (DocException dex)
                {
                    resp.ErrorCode = dex.ErrCode;
                    resp.ErrorMessage = dex.ErrMessage;

                    return resp;
                }
                catch (Exception ex)
                {
                    resp.ErrorCode = 2;
                    resp.ErrorMessage = Util.Helper.StringLeft(ex.Message, 4000);

                    return resp;
                }

                // 5. log insert
                long procTime = Environment.TickCount - beginTick;
                function.InsertMethodLog(req, resp, dbManager, procTime, MethodBase.GetCurrentMethod().Name);
            }

            // 6. return resp

            return resp;
        }

        /// <summary>
        /// Forwards a DocRequest to Core.SaveDoc and returns a SaveDocResponse.
        /// </summary>
        public SaveDocResponse SaveDoc(DocRequest req)
        {
            long beginTick = Environment.TickCount;

            Initialize(req);

            Function function = new Function(req.LangCode);
            SaveDocResponse resp = new SaveDocResponse();

            // 1. dbManager create
            using (DbManager dbManager = new DbManager())
            {
                // 2. Core create
                try
                {
                    // No transaction is begun here; whatever SaveDoc writes is governed by Core
                    // and the DbManager.
                    Core.Core core = new Core.Core(req, dbManager);

                    // 3. Exec func
                    resp = core.SaveDoc(req, dbManager);
                }
                catch (DocException dex)
                {
                    resp.ErrorCode = dex.ErrCode;
                    resp.ErrorMessage = dex.ErrMessage;

                    return resp;
                }
                catch (Exception ex)
                {
                    resp.ErrorCode = 2;
                    resp.ErrorMessage = Util.Helper.StringLeft(ex.Message, 4000);

                    return resp;
                }

                // 5. log insert
                long procTime = Environment.TickCount - beginTick;
                function.InsertMethodLog(req, resp, dbManager, procTime, MethodBase.GetCurrentMethod().Name);
            }

            // 6. return resp

            return resp;
        }

        /// <summary>
        /// Forwards to Core.GetDocThumb and returns a DocResponse.
        /// </summary>
        public DocResponse GetDocThumb(IDocRequest req)
        {
            long beginTick = Environment.TickCount;

            Initialize(req);

            Function function = new Function(req.LangCode);
            DocResponse resp = new DocResponse();

            // 1. dbManager create
            using (DbManager dbManager = new DbManager())
            {
                // 2. Core create
                try
                {
                    Core.Core core = new Core.Core(req, dbManager);

                    // 3. Exec func
                    resp = core.GetDocThumb(req, dbManager);
                }
                catch (DocException dex)
                {
                    resp.ErrorCode = dex.ErrCode;
                    resp.ErrorMessage = dex.ErrMessage;

                    return resp;
                }
                catch (Exception ex)
                {
                    resp.ErrorCode = 2;
                    resp.ErrorMessage = Util.Helper.StringLeft(ex.Message, 4000);

                    return resp;
                }

                // 5. log insert
                long procTime = Environment.TickCount - beginTick;
                function.InsertMethodLog(req, resp, dbManager, procTime, MethodBase.GetCurrentMethod().Name);
            }

            // 6. return resp

            return resp;
        }

        /// <summary>
        /// Same wrapper as GetDocThumb, but calls Core.GetDocMobileThumb and logs under its own
        /// name.
        /// </summary>
        public DocResponse GetDocMobileThumb(IDocRequest req)
        {
            long beginTick = Environment.TickCount;

            Initialize(req);

            Function function = new Function(req.LangCode);
            DocResponse resp = new DocResponse();

            // 1. dbManager create
            using (DbManager dbManager = new DbManager())
            {
                // 2. Core create
                try
                {
                    Core.Core core = new Core.Core(req, dbManager);

                    // 3. Exec func
                    resp = core.GetDocMobileThumb(req, dbManager);
                }
                catch (DocException dex)
                {
                    resp.ErrorCode = dex.ErrCode;
                    resp.ErrorMessage = dex.ErrMessage;

                    return resp;
                }
                catch (Exception ex)
                {
                    resp.ErrorCode = 2;
                    resp.ErrorMessage = Util.Helper.StringLeft(ex.Message, 4000);

                    return resp;
                }

                // 5. log insert
                long procTime = Environment.TickCount - beginTick;
                function.InsertMethodLog(req, resp, dbManager, procTime, MethodBase.GetCurrentMethod().Name);
            }

            // 6. return resp

            return resp;
        }

        /// <summary>
        /// Forwards a DocRequest to Core.ChangeThumbnail and returns the base IDocResponse.
        /// </summary>
        public IDocResponse ChangeThumbnail(DocRequest req)
        {
            long beginTick = Environment.TickCount;

            Initialize(req);

            Function function = new Function(req.LangCode);
            IDocResponse resp = new IDocResponse();

            // 1. dbManager create
            using (DbManager dbManager = new DbManager())
            {
                // 2. Core create
                try
                {
                    Core.Core core = new Core.Core(req, dbManager);

                    // 3. Exec func
                    resp = core.ChangeThumbnail(req, dbManager);
                }
                catch (DocException dex)
                {
                    resp.ErrorCode = dex.ErrCode;
                    resp.ErrorMessage = dex.ErrMessage;

                    return resp;
                }
                catch (Exception ex)
                {
                    resp.ErrorCode = 2;
                    resp.ErrorMessage = Util.Helper.StringLeft(ex.Message, 4000);

                    return resp;
                }

                // 5. log insert
                long procTime = Environment.TickCount - beginTick;
                function.InsertMethodLog(req, resp, dbManager, procTime, MethodBase.GetCurrentMethod().Name);
            }

            // 6. return resp

            return resp;
        }

        /// <summary>
        /// Returns true without opening a connection, reading configuration or calling Initialize,
        /// so it shows only that the service instance answers.
        /// </summary>
        public bool IsAlive()
        {
            return true;
        }

        /// <summary>
        /// Forwards to Core.GetCustomer and returns a DocCustomerResponse; UpdateCustomer is the
        /// write counterpart.
        /// </summary>
        public DocCustomerResponse GetCustomer(IDocRequest req)
        {
            long beginTick = Environment.TickCount;

            Initialize(req);

            Function function = new Function(req.LangCode);
            DocCustomerResponse resp = new DocCustomerResponse();

            // 1. dbManager create
            using (DbManager dbManager = new DbManager())
            {
                // 2. Core create
                try
                {
                    Core.Core core = new Core.Core(req, dbManager);

                    // 3. Exec func
                    resp = core.GetCustomer(req, dbManager);
                }
                catch (DocException dex)
                {
                    resp.ErrorCode = dex.ErrCode;
                    resp.ErrorMessage = dex.ErrMessage;

                    return resp;
                }
                catch (Exception ex)
                {
                    resp.ErrorCode = 2;
                    resp.ErrorMessage = Util.Helper.StringLeft(ex.Message, 4000);

                    return resp;
                }

                // 5. log insert
                long procTime = Environment.TickCount - beginTick;
                function.InsertMethodLog(req, resp, dbManager, procTime, MethodBase.GetCurrentMethod().Name);
            }

            // 6. return resp

            return resp;
        }

        /// <summary>
        /// Forwards to Core.SearchDocCountByCat and returns a DocCountByCatReportResponse.
        /// </summary>
        public DocCountByCatReportResponse SearchDocCountByCat(IDocRequest req)
        {
            long beginTick = Environment.TickCount;

            Initialize(req);

            Function function = new Function(req.LangCode);
            DocCountByCatReportResponse resp = new DocCountByCatReportResponse();

            // 1. dbManager create
            using (DbManager dbManager = new DbManager())
            {
                // 2. Core create
                try
                {
                    Core.Core core = new Core.Core(req, dbManager);

                    // 3. Exec func
                    resp = core.SearchDocCountByCat(req, dbManager);
                }
                catch (DocException dex)
                {
                    resp.ErrorCode = dex.ErrCode;
                    resp.ErrorMessage = dex.ErrMessage;

                    return resp;
                }
                catch (Exception ex)
                {
                    resp.ErrorCode = 2;
                    resp.ErrorMessage = Util.Helper.StringLeft(ex.Message, 4000);

                    return resp;
                }

                // 5. log insert
                long procTime = Environment.TickCount - beginTick;
                function.InsertMethodLog(req, resp, dbManager, procTime, MethodBase.GetCurrentMethod().Name);
            }

            // 6. return resp

            return resp;
        }

        /// <summary>
        /// Forwards to Core.GetTagGroupList and returns a TagGroupResponse.
        /// </summary>
        public TagGroupResponse GetTagGroupList(IDocRequest req)
        {
            long beginTick = Environment.TickCount;

            Initialize(req);

            Function function = new Function(req.LangCode);
            TagGroupResponse resp = new TagGroupResponse();

            // 1. dbManager create
            using (DbManager dbManager = new DbManager())
            {
                // 2. Core create
                try
                {
                    Core.Core core = new Core.Core(req, dbManager);

                    // 3. Exec func
                    resp = core.GetTagGroupList(req, dbManager);
                }
                catch (DocException dex)
                {
                    resp.ErrorCode = dex.ErrCode;
                    resp.ErrorMessage = dex.ErrMessage;

                    return resp;
                }
                catch (Exception ex)
                {
                    resp.ErrorCode = 2;
                    resp.ErrorMessage = Util.Helper.StringLeft(ex.Message, 4000);

                    return resp;
                }

                // 5. log insert
                long procTime = Environment.TickCount - beginTick;
                function.InsertMethodLog(req, resp, dbManager, procTime, MethodBase.GetCurrentMethod().Name);
            }

            // 6. return resp

            return resp;
        }

        /// <summary>
        /// Forwards a TagGroupRequest to Core.TagGroupDml; the result can be read back through
        /// GetTagGroupList.
        /// </summary>
        public IDocResponse TagGroupDml(TagGroupRequest req)
        {
            long beginTick = Environment.TickCount;

            Initialize(req);

            Function function = new Function(req.LangCode);
            IDocResponse resp = new IDocResponse();

            // 1. dbManager create
            using (DbManager dbManager = new DbManager())
            {
                // 2. Core create
                try
                {
                    Core.Core core = new Core.Core(req, dbManager);

                    // 3. Exec func
                    resp = core.TagGroupDml(req, dbManager);
                }
                catch (DocException dex)
                {
                    resp.ErrorCode = dex.ErrCode;
                    resp.ErrorMessage = dex.ErrMessage;

                    return resp;
                }
                catch (Exception ex)
                {
                    resp.ErrorCode = 2;
                    resp.ErrorMessage = Util.Helper.StringLeft(ex.Message, 4000);

                    return resp;
                }

                // 5. log insert
                long procTime = Environment.TickCount - beginTick;
                function.InsertMethodLog(req, resp, dbManager, procTime, MethodBase.GetCurrentMethod().Name);
            }

            // 6. return resp

            return resp;
        }

        /// <summary>
        /// Forwards to Core.GetNotificationList and returns a NotificationResponse.
        /// </summary>
        public NotificationResponse GetNotificationList(IDocRequest req)
        {
            long beginTick = Environment.TickCount;

            Initialize(req);

            Function function = new Function(req.LangCode);
            NotificationResponse resp = new NotificationResponse();

            // 1. dbManager create
            using (DbManager dbManager = new DbManager())
            {
                // 2. Core create
                try
                {
                    Core.Core core = new Core.Core(req, dbManager);

                    // 3. Exec func
                    resp = core.GetNotificationList(req, dbManager);
                }
                catch (DocException dex)
                {
                    resp.ErrorCode = dex.ErrCode;
                    resp.ErrorMessage = dex.ErrMessage;

                    return resp;
                }
                catch (Exception ex)
                {
                    resp.ErrorCode = 2;
                    resp.ErrorMessage = Util.Helper.StringLeft(ex.Message, 4000);

                    return resp;
                }

                // 5. log insert
                long procTime = Environment.TickCount - beginTick;
                function.InsertMethodLog(req, resp, dbManager, procTime, MethodBase.GetCurrentMethod().Name);
            }

            // 6. return resp

            return resp;
        }

        /// <summary>
        /// Forwards a NotificationRequest to Core.NotificationDml and returns the base
        /// IDocResponse.
        /// </summary>
        public IDocResponse NotificationDml(NotificationRequest req)
        {
            long beginTick = Environment.TickCount;

            Initialize(req);

            Function function = new Function(req.LangCode);
            IDocResponse resp = new IDocResponse();

            // 1. dbManager create
            using (DbManager dbManager = new DbManager())
            {
                // 2. Core create
                try
                {
                    Core.Core core = new Core.Core(req, dbManager);

                    // 3. Exec func
                    resp = core.NotificationDml(req, dbManager);
                }
                catch (DocException dex)
                {
                    resp.ErrorCode = dex.ErrCode;
                    resp.ErrorMessage = dex.ErrMessage;

                    return resp;
                }
                catch (Exception ex)
                {
                    resp.ErrorCode = 2;
                    resp.ErrorMessage = Util.Helper.StringLeft(ex.Message, 4000);

                    return resp;
                }

                // 5. log insert
                long procTime = Environment.TickCount - beginTick;
                function.InsertMethodLog(req, resp, dbManager, procTime, MethodBase.GetCurrentMethod().Name);
            }

            // 6. return resp

            return resp;
        }

        /// <summary>
        /// Forwards to Core.GetDeptList and returns a DeptResponse.
        /// </summary>
        public DeptResponse GetDeptList(IDocRequest req)
        {
            long beginTick = Environment.TickCount;

            Initialize(req);

            Function function = new Function(req.LangCode);
            DeptResponse resp = new DeptResponse();

            // 1. dbManager create
            using (DbManager dbManager = new DbManager())
            {
                // 2. Core create
                try
                {
                    Core.Core core = new Core.Core(req, dbManager);

                    // 3. Exec func
                    resp = core.GetDeptList(req, dbManager);
                }
                catch (DocException dex)
                {
                    resp.ErrorCode = dex.ErrCode;
                    resp.ErrorMessage = dex.ErrMessage;

                    return resp;
                }
                catch (Exception ex)
                {
                    resp.ErrorCode = 2;
                    resp.ErrorMessage = Util.Helper.StringLeft(ex.Message, 4000);

                    return resp;
                }

                // 5. log insert
                long procTime = Environment.TickCount - beginTick;
                function.InsertMethodLog(req, resp, dbManager, procTime, MethodBase.GetCurrentMethod().Name);
            }

            // 6. return resp

            return resp;
        }

        /// <summary>
        /// Forwards a DeptRequest to Core.DeptDml; GetDeptList reads the same kind of data.
        /// </summary>
        public IDocResponse DeptDml(DeptRequest req)
        {
            long beginTick = Environment.TickCount;

            Initialize(req);

            Function function = new Function(req.LangCode);
            IDocResponse resp = new IDocResponse();

            // 1. dbManager create
            using (DbManager dbManager = new DbManager())
            {
                // 2. Core create
                try
                {
                    Core.Core core = new Core.Core(req, dbManager);

                    // 3. Exec func
                    resp = core.DeptDml(req, dbManager);
                }
                catch (DocException dex)
                {
                    resp.ErrorCode = dex.ErrCode;
                    resp.ErrorMessage = dex.ErrMessage;

                    return resp;
                }
                catch (Exception ex)
                {
                    resp.ErrorCode = 2;
                    resp.ErrorMessage = Util.Helper.StringLeft(ex.Message, 4000);

                    return resp;
                }

                // 5. log insert
                long procTime = Environment.TickCount - beginTick;
                function.InsertMethodLog(req, resp, dbManager, procTime, MethodBase.GetCurrentMethod().Name);
            }

            // 6. return resp

            return resp;
        }

        /// <summary>
        /// Forwards to Core.GetDeptRoleList and returns a DocDeptRoleResponse.
        /// </summary>
        public DocDeptRoleResponse GetDeptRoleList(IDocRequest req)
        {
            long beginTick = Environment.TickCount;

            Initialize(req);

            Function function = new Function(req.LangCode);
            DocDeptRoleResponse resp = new DocDeptRoleResponse();

            // 1. dbManager create
            using (DbManager dbManager = new DbManager())
            {
                // 2. Core create
                try
                {
                    Core.Core core = new Core.Core(req, dbManager);

                    // 3. Exec func
                    resp = core.GetDeptRoleList(req, dbManager);
                }
                catch (DocException dex)
                {
                    resp.ErrorCode = dex.ErrCode;
                    resp.ErrorMessage = dex.ErrMessage;

                    return resp;
                }
                catch (Exception ex)
                {
                    resp.ErrorCode = 2;
                    resp.ErrorMessage = Util.Helper.StringLeft(ex.Message, 4000);

                    return resp;
                }

                // 5. log insert
                long procTime = Environment.TickCount - beginTick;
                function.InsertMethodLog(req, resp, dbManager, procTime, MethodBase.GetCurrentMethod().Name);
            }

            // 6. return resp

            return resp;
        }

        /// <summary>
        /// Forwards a DocDeptRoleRequest to Core.DeptRoleDml and returns the base IDocResponse.
        /// </summary>
        public IDocResponse DeptRoleDml(DocDeptRoleRequest req)
        {
            long beginTick = Environment.TickCount;

            Initialize(req);

            Function function = new Function(req.LangCode);
            IDocResponse resp = new IDocResponse();

            // 1. dbManager create
            using (DbManager dbManager = new DbManager())
            {
                // 2. Core create
                try
                {
                    Core.Core core = new Core.Core(req, dbManager);

                    // 3. Exec func
                    resp = core.DeptRoleDml(req, dbManager);
                }
                catch (DocException dex)
                {
                    resp.ErrorCode = dex.ErrCode;
                    resp.ErrorMessage = dex.ErrMessage;

                    return resp;
                }
                catch (Exception ex)
                {
                    resp.ErrorCode = 2;
                    resp.ErrorMessage = Util.Helper.StringLeft(ex.Message, 4000);

                    return resp;
                }

                // 5. log insert
                long procTime = Environment.TickCount - beginTick;
                function.InsertMethodLog(req, resp, dbManager, procTime, MethodBase.GetCurrentMethod().Name);
            }

            // 6. return resp

            return resp;
        }

        /// <summary>
        /// Returns the LdapPath configuration value, read directly without Core and given only to
        /// the Desktop application. This is one of three methods here that set Success themselves.
        /// </summary>
        public LdapInfoResponse GetLdapInfo(IDocRequest req)
        {
            long beginTick = Environment.TickCount;

            Initialize(req);

            Function function = new Function(req.LangCode);
            LdapInfoResponse resp = new LdapInfoResponse();

            // 1. dbManager create
            using (DbManager dbManager = new DbManager())
            {
                try
                {
                    // Any ApplicationName other than Desktop raises DocException code 1 with
                    // invalidChannel. That is caught below and returned before the configuration
                    // is read.
                    if (req.ApplicationName != ApplicationName.Desktop)
                    {
                        throw new DocException(1, LocalizedStrings.invalidChannel);
                    }

                    // the directory's service account stays here: Function.AuthenticateUser uses it to check the domain password
                    resp.LdapPath = function.GetValueFromIssConfig(IssCfgVariable.LdapPath, dbManager);
                }
                catch (DocException dex)
                {
                    resp.ErrorCode = dex.ErrCode;
                    resp.ErrorMessage = dex.ErrMessage;

                    return resp;
                }
                catch (Exception ex)
                {
                    resp.ErrorCode = 2;
                    resp.ErrorMessage = Util.Helper.StringLeft(ex.Message, 4000);

                    return resp;
                }

                // 5. log insert
                long procTime = Environment.TickCount - beginTick;
                function.InsertMethodLog(req, resp, dbManager, procTime, MethodBase.GetCurrentMethod().Name);
            }

            // 6. return resp

            resp.Success = true;

            // Success is set after the using block, so only the Desktop path that read the config
            // and wrote the log reports true.
            return resp;
        }

        /// <summary>
        /// Forwards to Core.SearchDeletedDoc and returns a DeletedDocListResponse.
        /// </summary>
        public DeletedDocListResponse SearchDeletedDoc(IDocRequest req)
        {
            long beginTick = Environment.TickCount;

            Initialize(req);

            Function function = new Function(req.LangCode);
            DeletedDocListResponse resp = new DeletedDocListResponse();

            // 1. dbManager create
            using (DbManager dbManager = new DbManager())
            {
                // 2. Core create
                try
                {
                    Core.Core core = new Core.Core(req, dbManager);

                    // 3. Exec func
                    resp = core.SearchDeletedDoc(req, dbManager);
                }
                catch (DocException dex)
                {
                    resp.ErrorCode = dex.ErrCode;
                    resp.ErrorMessage = dex.ErrMessage;

                    return resp;
                }
                catch (Exception ex)
                {
                    resp.ErrorCode = 2;
                    resp.ErrorMessage = Util.Helper.StringLeft(ex.Message, 4000);

                    return resp;
                }

                // 5. log insert
                long procTime = Environment.TickCount - beginTick;
                function.InsertMethodLog(req, resp, dbManager, procTime, MethodBase.GetCurrentMethod().Name);
            }

            // 6. return resp

            return resp;
        }

        /// <summary>
        /// Forwards to Core.GetDeletedDocInfo and returns a DeletedDocResponse.
        /// </summary>
        public DeletedDocResponse GetDeletedDocInfo(IDocRequest req)
        {
            long beginTick = Environment.TickCount;

            Initialize(req);

            Function function = new Function(req.LangCode);
            DeletedDocResponse resp = new DeletedDocResponse();

            // 1. dbManager create
            using (DbManager dbManager = new DbManager())
            {
                // 2. Core create
                try
                {
                    Core.Core core = new Core.Core(req, dbManager);

                    // 3. Exec func
                    resp = core.GetDeletedDocInfo(req, dbManager);
                }
                catch (DocException dex)
                {
                    resp.ErrorCode = dex.ErrCode;
                    resp.ErrorMessage = dex.ErrMessage;

                    return resp;
                }
                catch (Exception ex)
                {
                    resp.ErrorCode = 2;
                    resp.ErrorMessage = Util.Helper.StringLeft(ex.Message, 4000);

                    return resp;
                }

                // 5. log insert
                long procTime = Environment.TickCount - beginTick;
                function.InsertMethodLog(req, resp, dbManager, procTime, MethodBase.GetCurrentMethod().Name);
            }

            // 6. return resp

            return resp;
        }

        /// <summary>
        /// Forwards an UpdateFilenameRequest to Core.UpdateFilenameWithTag and returns an
        /// UpdateFilenameResponse. Like every Core wrapper here, it opens no transaction of its
        /// own.
        /// </summary>
        public UpdateFilenameResponse UpdateFilenameWithTag(UpdateFilenameRequest req)
        {
            long beginTick = Environment.TickCount;

            Initialize(req);

            Function function = new Function(req.LangCode);
            UpdateFilenameResponse resp = new UpdateFilenameResponse();

            // 1. dbManager create
            using (DbManager dbManager = new DbManager())
            {
                // 2. Core create
                try
                {
                    Core.Core core = new Core.Core(req, dbManager);

                    // 3. Exec func
                    resp = core.UpdateFilenameWithTag(req, dbManager);
                }
                catch (DocException dex)
                {
                    resp.ErrorCode = dex.ErrCode;
                    resp.ErrorMessage = dex.ErrMessage;

                    return resp;
                }
                catch (Exception ex)
                {
                    resp.ErrorCode = 2;
                    resp.ErrorMessage = Util.Helper.StringLeft(ex.Message, 4000);

                    return resp;
                }

                // 5. log insert
                long procTime = Environment.TickCount - beginTick;
                // Logged under UpdateFilenameWithTag after Core returns, with the duration
                // measured from the start of the method.
                function.InsertMethodLog(req, resp, dbManager, procTime, MethodBase.GetCurrentMethod().Name);
            }

            // 6. return resp

            return resp;
        }
    }
}
