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

    public class DocumentOperations : IDocumentOperations
    {
        private string _ip = null;

        public DocumentOperations()
        {
            Function function = new Function(null);
            this._ip = function.GetIp();
        }

        #region Internal

        private void Initialize(IDocRequest req)
        {
            req.Ip = this._ip;

            if (string.IsNullOrEmpty(req.LangCode))
            {
                LocalizedStrings.Culture = new System.Globalization.CultureInfo(LangCode.English);
            }
            else
            {
                LocalizedStrings.Culture = new System.Globalization.CultureInfo(req.LangCode);
            }
        }

        #endregion


        public LoginAuthenticationResponse LoginAuthentication(LoginAuthenticationRequest req)
        {
            LoginAuthenticationResponse RESP = new LoginAuthenticationResponse();
            try
            {
                if (string.IsNullOrEmpty(req.Username))
                {
                    throw new Exception("Kullanıcı adı girilmeli");
                }

                if (string.IsNullOrEmpty(req.Password))
                {
                    throw new Exception("Şifre girilmeli");
                }

                Function FUNCTION = new Function("Tr-tr");
                using (DbManager dbManager = new DbManager())
                {
                    Util.TableLibrary.DOC_USER UTIL_DOC_USER = new Util.TableLibrary.DOC_USER();
                    List<Util.TableLibrary.DOC_USER> lstUtilDocUser = new List<Util.TableLibrary.DOC_USER>();
                    string md5Key = FUNCTION.GetValueFromIssConfig(IssCfgVariable.Md5Key, dbManager).ToString();
                    UTIL_DOC_USER.EMail.WhereValue = req.Username;
                    UTIL_DOC_USER.Password.WhereValue = Util.Encryption.Encryption.Encrypt(req.Password, md5Key);

                    lstUtilDocUser = dbManager.SelectBaseTableList(UTIL_DOC_USER).Cast<Util.TableLibrary.DOC_USER>().ToList();
                    if (lstUtilDocUser.Count > 0)
                    {
                        RESP.Success = true;
                    }
                    else if (lstUtilDocUser.Count == 0)
                    {
                        throw new Exception("Kullanıcı bulunamadı");
                    }
                }

                return RESP;
            }
            catch (Exception ex)
            {
                RESP.ErrorCode = -1;
                RESP.ErrorMessage = Util.Helper.StringLeft(ex.Message, 4000);
                return RESP;
            }
        }

        public DocResponse DeleteDoc(IDocRequest req)
        {
            long beginTick = Environment.TickCount;

            Initialize(req);

            Function FUNCTION = new Function(req.LangCode);
            DocResponse RESP = new DocResponse();

            // 1. dbManager create
            using (DbManager dbManager = new DbManager())
            {
                // 2. Core create
                try
                {
                    Core.Core CORE = new Core.Core(req, dbManager);

                    // 3. Exec func
                    RESP = CORE.DeleteDoc(req, dbManager);
                }
                catch (DocException DOCEXCEP)
                {
                    RESP.ErrorCode = DOCEXCEP.ErrCode;
                    RESP.ErrorMessage = DOCEXCEP.ErrMessage;

                    return RESP;
                }
                catch (Exception EXCEP)
                {
                    RESP.ErrorCode = 2;
                    RESP.ErrorMessage = Util.Helper.StringLeft(EXCEP.Message, 4000);

                    return RESP;
                }

                // 5. log insert
                long procTime = Environment.TickCount - beginTick;
                FUNCTION.InsertMethodLog(req, RESP, dbManager, procTime, MethodBase.GetCurrentMethod().Name);
            }

            // 6. return RESP

            return RESP;
        }

        public DocResponse UpdateDocInfo(DocUpdateRequest req)
        {
            long beginTick = Environment.TickCount;

            Initialize(req);

            Function FUNCTION = new Function(req.LangCode);
            DocResponse RESP = new DocResponse();

            // 1. dbManager create
            using (DbManager dbManager = new DbManager())
            {
                // 2. Core create
                try
                {
                    Core.Core CORE = new Core.Core(req, dbManager);

                    // 3. Exec func
                    RESP = CORE.UpdateDocInfo(req, dbManager);
                }
                catch (DocException DOCEXCEP)
                {
                    RESP.ErrorCode = DOCEXCEP.ErrCode;
                    RESP.ErrorMessage = DOCEXCEP.ErrMessage;

                    return RESP;
                }
                catch (Exception EXCEP)
                {
                    RESP.ErrorCode = 2;
                    RESP.ErrorMessage = Util.Helper.StringLeft(EXCEP.Message, 4000);

                    return RESP;
                }

                // 5. log insert
                long procTime = Environment.TickCount - beginTick;
                FUNCTION.InsertMethodLog(req, RESP, dbManager, procTime, MethodBase.GetCurrentMethod().Name);
            }

            // 6. return RESP

            return RESP;
        }

        public DocResponse GetDocInfo(IDocRequest req)
        {
            long beginTick = Environment.TickCount;

            Initialize(req);

            Function FUNCTION = new Function(req.LangCode);
            DocResponse RESP = new DocResponse();

            // 1. dbManager create
            using (DbManager dbManager = new DbManager())
            {
                // 2. Core create
                try
                {
                    Core.Core CORE = new Core.Core(req, dbManager);

                    // 3. Exec func
                    RESP = CORE.GetDocInfo(req, dbManager);
                }
                catch (DocException DOCEXCEP)
                {
                    RESP.ErrorCode = DOCEXCEP.ErrCode;
                    RESP.ErrorMessage = DOCEXCEP.ErrMessage;

                    return RESP;
                }
                catch (Exception EXCEP)
                {
                    RESP.ErrorCode = 2;
                    RESP.ErrorMessage = Util.Helper.StringLeft(EXCEP.Message, 4000);

                    return RESP;
                }

                // 5. log insert
                long procTime = Environment.TickCount - beginTick;
                FUNCTION.InsertMethodLog(req, RESP, dbManager, procTime, MethodBase.GetCurrentMethod().Name);
            }

            // 6. return RESP

            return RESP;
        }

        public DocListResponse SearchDoc(IDocRequest req)
        {
            long beginTick = Environment.TickCount;

            Initialize(req);

            Function FUNCTION = new Function(req.LangCode);
            DocListResponse RESP = new DocListResponse();

            // 1. dbManager create
            using (DbManager dbManager = new DbManager())
            {
                // 2. Core create
                try
                {
                    Core.Core CORE = new Core.Core(req, dbManager);

                    // 3. Exec func
                    RESP = CORE.SearchDoc(req, dbManager);
                }
                catch (DocException DOCEXCEP)
                {
                    RESP.ErrorCode = DOCEXCEP.ErrCode;
                    RESP.ErrorMessage = DOCEXCEP.ErrMessage;

                    return RESP;
                }
                catch (Exception EXCEP)
                {
                    RESP.ErrorCode = 2;
                    RESP.ErrorMessage = Util.Helper.StringLeft(EXCEP.Message, 4000);

                    return RESP;
                }

                // 5. log insert
                long procTime = Environment.TickCount - beginTick;
                FUNCTION.InsertMethodLog(req, RESP, dbManager, procTime, MethodBase.GetCurrentMethod().Name);
            }

            // 6. return RESP

            return RESP;
        }

        public DocCategoryResponse GetCategoryList(IDocRequest req)
        {
            long beginTick = Environment.TickCount;

            Initialize(req);

            Function FUNCTION = new Function(req.LangCode);
            DocCategoryResponse RESP = new DocCategoryResponse();

            // 1. dbManager create
            using (DbManager dbManager = new DbManager())
            {
                // 2. Core create
                try
                {
                    Core.Core CORE = new Core.Core(req, dbManager);

                    // 3. Exec func
                    RESP = CORE.GetCategoryList(req, dbManager);
                }
                catch (DocException DOCEXCEP)
                {
                    RESP.ErrorCode = DOCEXCEP.ErrCode;
                    RESP.ErrorMessage = DOCEXCEP.ErrMessage;

                    return RESP;
                }
                catch (Exception EXCEP)
                {
                    RESP.ErrorCode = 2;
                    RESP.ErrorMessage = Util.Helper.StringLeft(EXCEP.Message, 4000);

                    return RESP;
                }

                // 5. log insert
                long procTime = Environment.TickCount - beginTick;
                FUNCTION.InsertMethodLog(req, RESP, dbManager, procTime, MethodBase.GetCurrentMethod().Name);
            }

            // 6. return RESP

            return RESP;
        }

        public DocUserRoleResponse GetUserRoleList(IDocRequest req)
        {
            long beginTick = Environment.TickCount;

            Initialize(req);

            Function FUNCTION = new Function(req.LangCode);
            DocUserRoleResponse RESP = new DocUserRoleResponse();

            // 1. dbManager create
            using (DbManager dbManager = new DbManager())
            {
                // 2. Core create
                try
                {
                    Core.Core CORE = new Core.Core(req, dbManager);

                    // 3. Exec func
                    RESP = CORE.GetUserRoleList(req, dbManager);
                }
                catch (DocException DOCEXCEP)
                {
                    RESP.ErrorCode = DOCEXCEP.ErrCode;
                    RESP.ErrorMessage = DOCEXCEP.ErrMessage;

                    return RESP;
                }
                catch (Exception EXCEP)
                {
                    RESP.ErrorCode = 2;
                    RESP.ErrorMessage = Util.Helper.StringLeft(EXCEP.Message, 4000);

                    return RESP;
                }

                // 5. log insert
                long procTime = Environment.TickCount - beginTick;
                FUNCTION.InsertMethodLog(req, RESP, dbManager, procTime, MethodBase.GetCurrentMethod().Name);
            }

            // 6. return RESP

            return RESP;
        }

        public DocUserGroupRoleResponse GetUserGroupRoleList(IDocRequest req)
        {
            long beginTick = Environment.TickCount;

            Initialize(req);

            Function FUNCTION = new Function(req.LangCode);
            DocUserGroupRoleResponse RESP = new DocUserGroupRoleResponse();

            // 1. dbManager create
            using (DbManager dbManager = new DbManager())
            {
                // 2. Core create
                try
                {
                    Core.Core CORE = new Core.Core(req, dbManager);

                    // 3. Exec func
                    RESP = CORE.GetUserGroupRoleList(req, dbManager);
                }
                catch (DocException DOCEXCEP)
                {
                    RESP.ErrorCode = DOCEXCEP.ErrCode;
                    RESP.ErrorMessage = DOCEXCEP.ErrMessage;

                    return RESP;
                }
                catch (Exception EXCEP)
                {
                    RESP.ErrorCode = 2;
                    RESP.ErrorMessage = Util.Helper.StringLeft(EXCEP.Message, 4000);

                    return RESP;
                }

                // 5. log insert
                long procTime = Environment.TickCount - beginTick;
                FUNCTION.InsertMethodLog(req, RESP, dbManager, procTime, MethodBase.GetCurrentMethod().Name);
            }

            // 6. return RESP

            return RESP;
        }

        public DocAccessLogResponse SearchAccessLog(IDocRequest req)
        {
            long beginTick = Environment.TickCount;

            Initialize(req);

            Function FUNCTION = new Function(req.LangCode);
            DocAccessLogResponse RESP = new DocAccessLogResponse();

            // 1. dbManager create
            using (DbManager dbManager = new DbManager())
            {
                // 2. Core create
                try
                {
                    Core.Core CORE = new Core.Core(req, dbManager);

                    // 3. Exec func
                    RESP = CORE.SearchAccessLog(req, dbManager);
                }
                catch (DocException DOCEXCEP)
                {
                    RESP.ErrorCode = DOCEXCEP.ErrCode;
                    RESP.ErrorMessage = DOCEXCEP.ErrMessage;

                    return RESP;
                }
                catch (Exception EXCEP)
                {
                    RESP.ErrorCode = 2;
                    RESP.ErrorMessage = Util.Helper.StringLeft(EXCEP.Message, 4000);

                    return RESP;
                }

                // 5. log insert
                long procTime = Environment.TickCount - beginTick;
                FUNCTION.InsertMethodLog(req, RESP, dbManager, procTime, MethodBase.GetCurrentMethod().Name);
            }

            // 6. return RESP

            return RESP;
        }

        public IDocResponse UserRoleDml(DocUserRoleRequest req)
        {
            long beginTick = Environment.TickCount;

            Initialize(req);

            Function FUNCTION = new Function(req.LangCode);
            IDocResponse RESP = new IDocResponse();

            // 1. dbManager create
            using (DbManager dbManager = new DbManager())
            {
                // 2. Core create
                try
                {
                    Core.Core CORE = new Core.Core(req, dbManager);

                    // 3. Exec func
                    RESP = CORE.UserRoleDml(req, dbManager);
                }
                catch (DocException DOCEXCEP)
                {
                    RESP.ErrorCode = DOCEXCEP.ErrCode;
                    RESP.ErrorMessage = DOCEXCEP.ErrMessage;

                    return RESP;
                }
                catch (Exception EXCEP)
                {
                    RESP.ErrorCode = 2;
                    RESP.ErrorMessage = Util.Helper.StringLeft(EXCEP.Message, 4000);

                    return RESP;
                }

                // 5. log insert
                long procTime = Environment.TickCount - beginTick;
                FUNCTION.InsertMethodLog(req, RESP, dbManager, procTime, MethodBase.GetCurrentMethod().Name);
            }

            // 6. return RESP

            return RESP;
        }

        public IDocResponse UserGroupRoleDml(DocUserGroupRoleRequest req)
        {
            long beginTick = Environment.TickCount;

            Initialize(req);

            Function FUNCTION = new Function(req.LangCode);
            IDocResponse RESP = new IDocResponse();

            // 1. dbManager create
            using (DbManager dbManager = new DbManager())
            {
                // 2. Core create
                try
                {
                    Core.Core CORE = new Core.Core(req, dbManager);

                    // 3. Exec func
                    RESP = CORE.UserGroupRoleDml(req, dbManager);
                }
                catch (DocException DOCEXCEP)
                {
                    RESP.ErrorCode = DOCEXCEP.ErrCode;
                    RESP.ErrorMessage = DOCEXCEP.ErrMessage;

                    return RESP;
                }
                catch (Exception EXCEP)
                {
                    RESP.ErrorCode = 2;
                    RESP.ErrorMessage = Util.Helper.StringLeft(EXCEP.Message, 4000);

                    return RESP;
                }

                // 5. log insert
                long procTime = Environment.TickCount - beginTick;
                FUNCTION.InsertMethodLog(req, RESP, dbManager, procTime, MethodBase.GetCurrentMethod().Name);
            }

            // 6. return RESP

            return RESP;
        }

        public IDocResponse CategoryDml(DocCategoryRequest req)
        {
            long beginTick = Environment.TickCount;

            Initialize(req);

            Function FUNCTION = new Function(req.LangCode);
            IDocResponse RESP = new IDocResponse();

            // 1. dbManager create
            using (DbManager dbManager = new DbManager())
            {
                // 2. Core create
                try
                {
                    Core.Core CORE = new Core.Core(req, dbManager);

                    // 3. Exec func
                    RESP = CORE.CategoryDml(req, dbManager);
                }
                catch (DocException DOCEXCEP)
                {
                    RESP.ErrorCode = DOCEXCEP.ErrCode;
                    RESP.ErrorMessage = DOCEXCEP.ErrMessage;

                    return RESP;
                }
                catch (Exception EXCEP)
                {
                    RESP.ErrorCode = 2;
                    RESP.ErrorMessage = Util.Helper.StringLeft(EXCEP.Message, 4000);

                    return RESP;
                }

                // 5. log insert
                long procTime = Environment.TickCount - beginTick;
                FUNCTION.InsertMethodLog(req, RESP, dbManager, procTime, MethodBase.GetCurrentMethod().Name);
            }

            // 6. return RESP

            return RESP;
        }

        public DocGroupUserResponse GetGroupUserList(IDocRequest req)
        {
            long beginTick = Environment.TickCount;

            Initialize(req);

            Function FUNCTION = new Function(req.LangCode);
            DocGroupUserResponse RESP = new DocGroupUserResponse();

            // 1. dbManager create
            using (DbManager dbManager = new DbManager())
            {
                // 2. Core create
                try
                {
                    Core.Core CORE = new Core.Core(req, dbManager);

                    // 3. Exec func
                    RESP = CORE.GetGroupUserList(req, dbManager);
                }
                catch (DocException DOCEXCEP)
                {
                    RESP.ErrorCode = DOCEXCEP.ErrCode;
                    RESP.ErrorMessage = DOCEXCEP.ErrMessage;

                    return RESP;
                }
                catch (Exception EXCEP)
                {
                    RESP.ErrorCode = 2;
                    RESP.ErrorMessage = Util.Helper.StringLeft(EXCEP.Message, 4000);

                    return RESP;
                }

                // 5. log insert
                long procTime = Environment.TickCount - beginTick;
                FUNCTION.InsertMethodLog(req, RESP, dbManager, procTime, MethodBase.GetCurrentMethod().Name);
            }

            // 6. return RESP

            return RESP;
        }

        public IDocResponse UserGroupDml(DocUserGroupRequest req)
        {
            long beginTick = Environment.TickCount;

            Initialize(req);

            Function FUNCTION = new Function(req.LangCode);
            IDocResponse RESP = new IDocResponse();

            // 1. dbManager create
            using (DbManager dbManager = new DbManager())
            {
                // 2. Core create
                try
                {
                    Core.Core CORE = new Core.Core(req, dbManager);

                    // 3. Exec func
                    RESP = CORE.UserGroupDml(req, dbManager);
                }
                catch (DocException DOCEXCEP)
                {
                    RESP.ErrorCode = DOCEXCEP.ErrCode;
                    RESP.ErrorMessage = DOCEXCEP.ErrMessage;

                    return RESP;
                }
                catch (Exception EXCEP)
                {
                    RESP.ErrorCode = 2;
                    RESP.ErrorMessage = Util.Helper.StringLeft(EXCEP.Message, 4000);

                    return RESP;
                }

                // 5. log insert
                long procTime = Environment.TickCount - beginTick;
                FUNCTION.InsertMethodLog(req, RESP, dbManager, procTime, MethodBase.GetCurrentMethod().Name);
            }

            // 6. return RESP

            return RESP;
        }

        public DocUserResponse GetUserList(IDocRequest req)
        {
            long beginTick = Environment.TickCount;

            Initialize(req);

            Function FUNCTION = new Function(req.LangCode);
            DocUserResponse RESP = new DocUserResponse();

            // 1. dbManager create
            using (DbManager dbManager = new DbManager())
            {
                // 2. Core create
                try
                {
                    Core.Core CORE = new Core.Core(req, dbManager);

                    // 3. Exec func
                    RESP = CORE.GetUserList(req, dbManager);
                }
                catch (DocException DOCEXCEP)
                {
                    RESP.ErrorCode = DOCEXCEP.ErrCode;
                    RESP.ErrorMessage = DOCEXCEP.ErrMessage;

                    return RESP;
                }
                catch (Exception EXCEP)
                {
                    RESP.ErrorCode = 2;
                    RESP.ErrorMessage = Util.Helper.StringLeft(EXCEP.Message, 4000);

                    return RESP;
                }

                // 5. log insert
                long procTime = Environment.TickCount - beginTick;
                FUNCTION.InsertMethodLog(req, RESP, dbManager, procTime, MethodBase.GetCurrentMethod().Name);
            }

            // 6. return RESP

            return RESP;
        }

        public DocUserGroupResponse GetUserGroupList(IDocRequest req)
        {
            long beginTick = Environment.TickCount;

            Initialize(req);

            Function FUNCTION = new Function(req.LangCode);
            DocUserGroupResponse RESP = new DocUserGroupResponse();

            // 1. dbManager create
            using (DbManager dbManager = new DbManager())
            {
                // 2. Core create
                try
                {
                    Core.Core CORE = new Core.Core(req, dbManager);

                    // 3. Exec func
                    RESP = CORE.GetUserGroupList(req, dbManager);
                }
                catch (DocException DOCEXCEP)
                {
                    RESP.ErrorCode = DOCEXCEP.ErrCode;
                    RESP.ErrorMessage = DOCEXCEP.ErrMessage;

                    return RESP;
                }
                catch (Exception EXCEP)
                {
                    RESP.ErrorCode = 2;
                    RESP.ErrorMessage = Util.Helper.StringLeft(EXCEP.Message, 4000);

                    return RESP;
                }

                // 5. log insert
                long procTime = Environment.TickCount - beginTick;
                FUNCTION.InsertMethodLog(req, RESP, dbManager, procTime, MethodBase.GetCurrentMethod().Name);
            }

            // 6. return RESP

            return RESP;
        }

        public IDocResponse UserDml(DocUserRequest req)
        {
            long beginTick = Environment.TickCount;

            Initialize(req);

            Function FUNCTION = new Function(req.LangCode);
            IDocResponse RESP = new IDocResponse();

            // 1. dbManager create
            using (DbManager dbManager = new DbManager())
            {
                // 2. Core create
                try
                {
                    Core.Core CORE = new Core.Core(req, dbManager);

                    // 3. Exec func
                    RESP = CORE.UserDml(req, dbManager);
                }
                catch (DocException DOCEXCEP)
                {
                    RESP.ErrorCode = DOCEXCEP.ErrCode;
                    RESP.ErrorMessage = DOCEXCEP.ErrMessage;

                    return RESP;
                }
                catch (Exception EXCEP)
                {
                    RESP.ErrorCode = 2;
                    RESP.ErrorMessage = Util.Helper.StringLeft(EXCEP.Message, 4000);

                    return RESP;
                }

                // 5. log insert
                long procTime = Environment.TickCount - beginTick;
                FUNCTION.InsertMethodLog(req, RESP, dbManager, procTime, MethodBase.GetCurrentMethod().Name);
            }

            // 6. return RESP

            return RESP;
        }

        public IDocResponse SendDocsByEMail(DocEMailRequest req)
        {
            long beginTick = Environment.TickCount;

            Initialize(req);

            Function FUNCTION = new Function(req.LangCode);
            IDocResponse RESP = new IDocResponse();

            // 1. dbManager create
            using (DbManager dbManager = new DbManager())
            {
                // 2. Core create
                try
                {
                    Core.Core CORE = new Core.Core(req, dbManager);

                    // 3. Exec func
                    RESP = CORE.SendDocsByEMail(req, dbManager);
                }
                catch (DocException DOCEXCEP)
                {
                    RESP.ErrorCode = DOCEXCEP.ErrCode;
                    RESP.ErrorMessage = DOCEXCEP.ErrMessage;

                    return RESP;
                }
                catch (Exception EXCEP)
                {
                    RESP.ErrorCode = 2;
                    RESP.ErrorMessage = Util.Helper.StringLeft(EXCEP.Message, 4000);

                    return RESP;
                }

                // 5. log insert
                long procTime = Environment.TickCount - beginTick;
                FUNCTION.InsertMethodLog(req, RESP, dbManager, procTime, MethodBase.GetCurrentMethod().Name);
            }

            // 6. return RESP

            return RESP;
        }

        public IDocResponse SendDocsByLink(DocEMailRequest req)
        {
            long beginTick = Environment.TickCount;

            Initialize(req);

            Function FUNCTION = new Function(req.LangCode);
            IDocResponse RESP = new IDocResponse();

            // 1. dbManager create
            using (DbManager dbManager = new DbManager())
            {
                // 2. Core create
                try
                {
                    Core.Core CORE = new Core.Core(req, dbManager);

                    // 3. Exec func
                    RESP = CORE.SendDocsByLink(req, dbManager);
                }
                catch (DocException DOCEXCEP)
                {
                    RESP.ErrorCode = DOCEXCEP.ErrCode;
                    RESP.ErrorMessage = DOCEXCEP.ErrMessage;

                    return RESP;
                }
                catch (Exception EXCEP)
                {
                    RESP.ErrorCode = 2;
                    RESP.ErrorMessage = Util.Helper.StringLeft(EXCEP.Message, 4000);

                    return RESP;
                }

                // 5. log insert
                long procTime = Environment.TickCount - beginTick;
                FUNCTION.InsertMethodLog(req, RESP, dbManager, procTime, MethodBase.GetCurrentMethod().Name);
            }

            // 6. return RESP

            return RESP;
        }

        public DocAddressBookResponse GetAddressList(IDocRequest req)
        {
            long beginTick = Environment.TickCount;

            Initialize(req);

            Function FUNCTION = new Function(req.LangCode);
            DocAddressBookResponse RESP = new DocAddressBookResponse();

            // 1. dbManager create
            using (DbManager dbManager = new DbManager())
            {
                // 2. Core create
                try
                {
                    Core.Core CORE = new Core.Core(req, dbManager);

                    // 3. Exec func
                    RESP = CORE.GetAddressList(req, dbManager);
                }
                catch (DocException DOCEXCEP)
                {
                    RESP.ErrorCode = DOCEXCEP.ErrCode;
                    RESP.ErrorMessage = DOCEXCEP.ErrMessage;

                    return RESP;
                }
                catch (Exception EXCEP)
                {
                    RESP.ErrorCode = 2;
                    RESP.ErrorMessage = Util.Helper.StringLeft(EXCEP.Message, 4000);

                    return RESP;
                }
                // 5. log insert
                long procTime = Environment.TickCount - beginTick;
                FUNCTION.InsertMethodLog(req, RESP, dbManager, procTime, MethodBase.GetCurrentMethod().Name);
            }

            // 6. return RESP

            return RESP;
        }

        public LoginResponse Login(IDocRequest req)
        {
            long beginTick = Environment.TickCount;

            Initialize(req);

            Function FUNCTION = new Function(req.LangCode);
            LoginResponse RESP = new LoginResponse();

            // 1. dbManager create
            using (DbManager dbManager = new DbManager())
            {
                // 2. Core create
                try
                {
                    Util.TableLibrary.DOC_USER UTIL_DOC_USER = FUNCTION.AuthenticateUser(req, true, dbManager);
                    req.SessionId = UTIL_DOC_USER.SessionId.Value;
                    Core.Core CORE = new Core.Core(req, dbManager);
                    // 3. Exec func
                    RESP = CORE.Login(req, dbManager);
                    RESP.SessionId = UTIL_DOC_USER.SessionId.Value;
                }
                catch (DocException DOCEXCEP)
                {
                    RESP.ErrorCode = DOCEXCEP.ErrCode;
                    RESP.ErrorMessage = DOCEXCEP.ErrMessage;

                    return RESP;
                }
                catch (Exception EXCEP)
                {
                    RESP.ErrorCode = 2;
                    RESP.ErrorMessage = Util.Helper.StringLeft(EXCEP.Message, 4000);

                    return RESP;
                }

                // 5. log insert
                long procTime = Environment.TickCount - beginTick;
                FUNCTION.InsertMethodLog(req, RESP, dbManager, procTime, MethodBase.GetCurrentMethod().Name);
            }

            // 6. return RESP

            return RESP;
        }

        public IDocResponse AddressBookDml(DocAddressBookRequest req)
        {
            long beginTick = Environment.TickCount;

            Initialize(req);

            Function FUNCTION = new Function(req.LangCode);
            IDocResponse RESP = new IDocResponse();

            // 1. dbManager create
            using (DbManager dbManager = new DbManager())
            {
                // 2. Core create
                try
                {
                    dbManager.BeginTransaction();
                    Core.Core CORE = new Core.Core(req, dbManager);
                    // 3. Exec func
                    RESP = CORE.AddressBookDml(req, dbManager);
                    dbManager.Commit();
                }
                catch (DocException DOCEXCEP)
                {
                    RESP.ErrorCode = DOCEXCEP.ErrCode;
                    RESP.ErrorMessage = DOCEXCEP.ErrMessage;

                    return RESP;
                }
                catch (Exception EXCEP)
                {
                    RESP.ErrorCode = 2;
                    RESP.ErrorMessage = Util.Helper.StringLeft(EXCEP.Message, 4000);

                    return RESP;
                }

                // 5. log insert
                long procTime = Environment.TickCount - beginTick;
                FUNCTION.InsertMethodLog(req, RESP, dbManager, procTime, MethodBase.GetCurrentMethod().Name);
            }

            // 6. return RESP

            return RESP;
        }

        public IDocResponse UpdateCustomer(DocCustomerRequest req)
        {
            long beginTick = Environment.TickCount;

            Initialize(req);

            Function FUNCTION = new Function(req.LangCode);
            IDocResponse RESP = new IDocResponse();

            // 1. dbManager create
            using (DbManager dbManager = new DbManager())
            {
                // 2. Core create
                try
                {
                    Core.Core CORE = new Core.Core(req, dbManager);

                    // 3. Exec func
                    RESP = CORE.UpdateCustomer(req, dbManager);
                }
                catch (DocException DOCEXCEP)
                {
                    RESP.ErrorCode = DOCEXCEP.ErrCode;
                    RESP.ErrorMessage = DOCEXCEP.ErrMessage;

                    return RESP;
                }
                catch (Exception EXCEP)
                {
                    RESP.ErrorCode = 2;
                    RESP.ErrorMessage = Util.Helper.StringLeft(EXCEP.Message, 4000);

                    return RESP;
                }

                // 5. log insert
                long procTime = Environment.TickCount - beginTick;
                FUNCTION.InsertMethodLog(req, RESP, dbManager, procTime, MethodBase.GetCurrentMethod().Name);
            }

            // 6. return RESP

            return RESP;
        }

        public IDocResponse ChangePassword(DocChangePasswordRequest req)
        {
            long beginTick = Environment.TickCount;

            Initialize(req);

            Function FUNCTION = new Function(req.LangCode);
            IDocResponse RESP = new IDocResponse();

            // 1. dbManager create
            using (DbManager dbManager = new DbManager())
            {
                // 2. Core create
                try
                {
                    Core.Core CORE = new Core.Core(req, dbManager);

                    // 3. Exec func
                    RESP = CORE.ChangePassword(req, dbManager);
                }
                catch (DocException DOCEXCEP)
                {
                    RESP.ErrorCode = DOCEXCEP.ErrCode;
                    RESP.ErrorMessage = DOCEXCEP.ErrMessage;

                    return RESP;
                }
                catch (Exception EXCEP)
                {
                    RESP.ErrorCode = 2;
                    RESP.ErrorMessage = Util.Helper.StringLeft(EXCEP.Message, 4000);

                    return RESP;
                }

                // 5. log insert
                long procTime = Environment.TickCount - beginTick;
                FUNCTION.InsertMethodLog(req, RESP, dbManager, procTime, MethodBase.GetCurrentMethod().Name);
            }

            // 6. return RESP

            return RESP;
        }

        public IDocResponse ForgotPassword(IDocRequest req)
        {
            long beginTick = Environment.TickCount;

            Initialize(req);

            Function function = new Function(req.LangCode);

            IDocResponse resp = new IDocResponse();


            using (DbManager dbManager = new DbManager())
            {
                try
                {
                    if (string.IsNullOrEmpty(req.EMail))
                    {
                        resp.ErrorCode = 1;
                        resp.ErrorMessage = LocalizedStrings.emailMandatory;
                        return resp;
                    }
                    else if (req.ApplicationName != ApplicationName.Desktop && req.ApplicationName != ApplicationName.Ios && req.ApplicationName != ApplicationName.Android && req.ApplicationName != ApplicationName.Web)
                    {
                        resp.ErrorCode = 1;
                        resp.ErrorMessage = LocalizedStrings.generalErrMsg;
                        return resp;
                    }

                    TableLibrary.DOC_USER table = new TableLibrary.DOC_USER();
                    table.EMail.WhereValue = req.EMail;

                    List<TableLibrary.DOC_USER> dbUserList = dbManager.SelectBaseTableList(table).Cast<TableLibrary.DOC_USER>().ToList();
                    if (dbUserList.Count == 0)
                    {
                        resp.ErrorCode = 1;
                        resp.ErrorMessage = LocalizedStrings.userNotFound;
                        return resp;
                    }

                    table = dbUserList[0];

                    string md5Key = function.GetValueFromIssConfig(IssCfgVariable.Md5Key, dbManager).ToString();

                    string newPassword = function.GeneratePassword(11);
                    string encryptedPassword = Encryption.Encrypt(newPassword, md5Key);

                    table.UserId.WhereValue = table.UserId.Value;
                    table.Password.Value = encryptedPassword;

                    // Mail gönderme
                    MailMessage mail = new MailMessage();
                    mail.To.Add(req.EMail);
                    mail.Subject = LocalizedStrings.changePassReqDesc1;
                    StringBuilder MAIL_BODY = new StringBuilder();
                    MAIL_BODY.AppendLine(LocalizedStrings.dear + " " + table.Name.Value);
                    MAIL_BODY.AppendLine("<br><br>" + LocalizedStrings.changePassReqDesc2);
                    MAIL_BODY.AppendLine("<br><br>" + LocalizedStrings.changePassReqDesc3 + ": " + newPassword);
                    MAIL_BODY.AppendLine("<br>" + LocalizedStrings.changePassReqDesc4);
                    MAIL_BODY.AppendLine("<br><br>" + LocalizedStrings.informationSystem);
                    mail.Body = MAIL_BODY.ToString();

                    // stored before it is mailed, so a mailed password always logs in
                    dbManager.Update(table);

                    function.SendEmail(mail, dbManager);
                }
                catch (DocException ex)
                {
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

                long procTime = Environment.TickCount - beginTick;
                function.InsertMethodLog(req, resp, dbManager, procTime, MethodBase.GetCurrentMethod().Name);
            }

            resp.Success = true;

            return resp;
        }

        public CanSaveDocResponse CanSaveDoc(DocRequest req)
        {
            long beginTick = Environment.TickCount;

            Initialize(req);

            Function FUNCTION = new Function(req.LangCode);
            CanSaveDocResponse RESP = new CanSaveDocResponse();

            // 1. dbManager create
            using (DbManager dbManager = new DbManager())
            {
                // 2. Core create
                try
                {
                    Core.Core CORE = new Core.Core(req, dbManager);

                    // 3. Exec func
                    RESP = CORE.CanSaveDoc(req, dbManager);
                }
                catch (DocException DOCEXCEP)
                {
                    RESP.ErrorCode = DOCEXCEP.ErrCode;
                    RESP.ErrorMessage = DOCEXCEP.ErrMessage;

                    return RESP;
                }
                catch (Exception EXCEP)
                {
                    RESP.ErrorCode = 2;
                    RESP.ErrorMessage = Util.Helper.StringLeft(EXCEP.Message, 4000);

                    return RESP;
                }

                // 5. log insert
                long procTime = Environment.TickCount - beginTick;
                FUNCTION.InsertMethodLog(req, RESP, dbManager, procTime, MethodBase.GetCurrentMethod().Name);
            }

            // 6. return RESP

            return RESP;
        }

        public SaveDocResponse SaveDoc(DocRequest req)
        {
            long beginTick = Environment.TickCount;

            Initialize(req);

            Function FUNCTION = new Function(req.LangCode);
            SaveDocResponse RESP = new SaveDocResponse();

            // 1. dbManager create
            using (DbManager dbManager = new DbManager())
            {
                // 2. Core create
                try
                {
                    Core.Core CORE = new Core.Core(req, dbManager);

                    // 3. Exec func
                    RESP = CORE.SaveDoc(req, dbManager);
                }
                catch (DocException DOCEXCEP)
                {
                    RESP.ErrorCode = DOCEXCEP.ErrCode;
                    RESP.ErrorMessage = DOCEXCEP.ErrMessage;

                    return RESP;
                }
                catch (Exception EXCEP)
                {
                    RESP.ErrorCode = 2;
                    RESP.ErrorMessage = Util.Helper.StringLeft(EXCEP.Message, 4000);

                    return RESP;
                }

                // 5. log insert
                long procTime = Environment.TickCount - beginTick;
                FUNCTION.InsertMethodLog(req, RESP, dbManager, procTime, MethodBase.GetCurrentMethod().Name);
            }

            // 6. return RESP

            return RESP;
        }

        public DocResponse GetDocThumb(IDocRequest req)
        {
            long beginTick = Environment.TickCount;

            Initialize(req);

            Function FUNCTION = new Function(req.LangCode);
            DocResponse RESP = new DocResponse();

            // 1. dbManager create
            using (DbManager dbManager = new DbManager())
            {
                // 2. Core create
                try
                {
                    Core.Core CORE = new Core.Core(req, dbManager);

                    // 3. Exec func
                    RESP = CORE.GetDocThumb(req, dbManager);
                }
                catch (DocException DOCEXCEP)
                {
                    RESP.ErrorCode = DOCEXCEP.ErrCode;
                    RESP.ErrorMessage = DOCEXCEP.ErrMessage;

                    return RESP;
                }
                catch (Exception EXCEP)
                {
                    RESP.ErrorCode = 2;
                    RESP.ErrorMessage = Util.Helper.StringLeft(EXCEP.Message, 4000);

                    return RESP;
                }

                // 5. log insert
                long procTime = Environment.TickCount - beginTick;
                FUNCTION.InsertMethodLog(req, RESP, dbManager, procTime, MethodBase.GetCurrentMethod().Name);
            }

            // 6. return RESP

            return RESP;
        }

        public DocResponse GetDocMobileThumb(IDocRequest req)
        {
            long beginTick = Environment.TickCount;

            Initialize(req);

            Function FUNCTION = new Function(req.LangCode);
            DocResponse RESP = new DocResponse();

            // 1. dbManager create
            using (DbManager dbManager = new DbManager())
            {
                // 2. Core create
                try
                {
                    Core.Core CORE = new Core.Core(req, dbManager);

                    // 3. Exec func
                    RESP = CORE.GetDocMobileThumb(req, dbManager);
                }
                catch (DocException DOCEXCEP)
                {
                    RESP.ErrorCode = DOCEXCEP.ErrCode;
                    RESP.ErrorMessage = DOCEXCEP.ErrMessage;

                    return RESP;
                }
                catch (Exception EXCEP)
                {
                    RESP.ErrorCode = 2;
                    RESP.ErrorMessage = Util.Helper.StringLeft(EXCEP.Message, 4000);

                    return RESP;
                }

                // 5. log insert
                long procTime = Environment.TickCount - beginTick;
                FUNCTION.InsertMethodLog(req, RESP, dbManager, procTime, MethodBase.GetCurrentMethod().Name);
            }

            // 6. return RESP

            return RESP;
        }

        public IDocResponse ChangeThumbnail(DocRequest req)
        {
            long beginTick = Environment.TickCount;

            Initialize(req);

            Function FUNCTION = new Function(req.LangCode);
            IDocResponse RESP = new IDocResponse();

            // 1. dbManager create
            using (DbManager dbManager = new DbManager())
            {
                // 2. Core create
                try
                {
                    Core.Core CORE = new Core.Core(req, dbManager);

                    // 3. Exec func
                    RESP = CORE.ChangeThumbnail(req, dbManager);
                }
                catch (DocException DOCEXCEP)
                {
                    RESP.ErrorCode = DOCEXCEP.ErrCode;
                    RESP.ErrorMessage = DOCEXCEP.ErrMessage;

                    return RESP;
                }
                catch (Exception EXCEP)
                {
                    RESP.ErrorCode = 2;
                    RESP.ErrorMessage = Util.Helper.StringLeft(EXCEP.Message, 4000);

                    return RESP;
                }

                // 5. log insert
                long procTime = Environment.TickCount - beginTick;
                FUNCTION.InsertMethodLog(req, RESP, dbManager, procTime, MethodBase.GetCurrentMethod().Name);
            }

            // 6. return RESP

            return RESP;
        }

        public bool IsAlive()
        {
            return true;
        }

        public DocCustomerResponse GetCustomer(IDocRequest req)
        {
            long beginTick = Environment.TickCount;

            Initialize(req);

            Function FUNCTION = new Function(req.LangCode);
            DocCustomerResponse RESP = new DocCustomerResponse();

            // 1. dbManager create
            using (DbManager dbManager = new DbManager())
            {
                // 2. Core create
                try
                {
                    Core.Core CORE = new Core.Core(req, dbManager);

                    // 3. Exec func
                    RESP = CORE.GetCustomer(req, dbManager);
                }
                catch (DocException DOCEXCEP)
                {
                    RESP.ErrorCode = DOCEXCEP.ErrCode;
                    RESP.ErrorMessage = DOCEXCEP.ErrMessage;

                    return RESP;
                }
                catch (Exception EXCEP)
                {
                    RESP.ErrorCode = 2;
                    RESP.ErrorMessage = Util.Helper.StringLeft(EXCEP.Message, 4000);

                    return RESP;
                }

                // 5. log insert
                long procTime = Environment.TickCount - beginTick;
                FUNCTION.InsertMethodLog(req, RESP, dbManager, procTime, MethodBase.GetCurrentMethod().Name);
            }

            // 6. return RESP

            return RESP;
        }

        public DocCountByCatReportResponse SearchDocCountByCat(IDocRequest req)
        {
            long beginTick = Environment.TickCount;

            Initialize(req);

            Function FUNCTION = new Function(req.LangCode);
            DocCountByCatReportResponse RESP = new DocCountByCatReportResponse();

            // 1. dbManager create
            using (DbManager dbManager = new DbManager())
            {
                // 2. Core create
                try
                {
                    Core.Core CORE = new Core.Core(req, dbManager);

                    // 3. Exec func
                    RESP = CORE.SearchDocCountByCat(req, dbManager);
                }
                catch (DocException DOCEXCEP)
                {
                    RESP.ErrorCode = DOCEXCEP.ErrCode;
                    RESP.ErrorMessage = DOCEXCEP.ErrMessage;

                    return RESP;
                }
                catch (Exception EXCEP)
                {
                    RESP.ErrorCode = 2;
                    RESP.ErrorMessage = Util.Helper.StringLeft(EXCEP.Message, 4000);

                    return RESP;
                }

                // 5. log insert
                long procTime = Environment.TickCount - beginTick;
                FUNCTION.InsertMethodLog(req, RESP, dbManager, procTime, MethodBase.GetCurrentMethod().Name);
            }

            // 6. return RESP

            return RESP;
        }

        public TagGroupResponse GetTagGroupList(IDocRequest req)
        {
            long beginTick = Environment.TickCount;

            Initialize(req);

            Function FUNCTION = new Function(req.LangCode);
            TagGroupResponse RESP = new TagGroupResponse();

            // 1. dbManager create
            using (DbManager dbManager = new DbManager())
            {
                // 2. Core create
                try
                {
                    Core.Core CORE = new Core.Core(req, dbManager);

                    // 3. Exec func
                    RESP = CORE.GetTagGroupList(req, dbManager);
                }
                catch (DocException DOCEXCEP)
                {
                    RESP.ErrorCode = DOCEXCEP.ErrCode;
                    RESP.ErrorMessage = DOCEXCEP.ErrMessage;

                    return RESP;
                }
                catch (Exception EXCEP)
                {
                    RESP.ErrorCode = 2;
                    RESP.ErrorMessage = Util.Helper.StringLeft(EXCEP.Message, 4000);

                    return RESP;
                }

                // 5. log insert
                long procTime = Environment.TickCount - beginTick;
                FUNCTION.InsertMethodLog(req, RESP, dbManager, procTime, MethodBase.GetCurrentMethod().Name);
            }

            // 6. return RESP

            return RESP;
        }

        public IDocResponse TagGroupDml(TagGroupRequest req)
        {
            long beginTick = Environment.TickCount;

            Initialize(req);

            Function FUNCTION = new Function(req.LangCode);
            IDocResponse RESP = new IDocResponse();

            // 1. dbManager create
            using (DbManager dbManager = new DbManager())
            {
                // 2. Core create
                try
                {
                    Core.Core CORE = new Core.Core(req, dbManager);

                    // 3. Exec func
                    RESP = CORE.TagGroupDml(req, dbManager);
                }
                catch (DocException DOCEXCEP)
                {
                    RESP.ErrorCode = DOCEXCEP.ErrCode;
                    RESP.ErrorMessage = DOCEXCEP.ErrMessage;

                    return RESP;
                }
                catch (Exception EXCEP)
                {
                    RESP.ErrorCode = 2;
                    RESP.ErrorMessage = Util.Helper.StringLeft(EXCEP.Message, 4000);

                    return RESP;
                }

                // 5. log insert
                long procTime = Environment.TickCount - beginTick;
                FUNCTION.InsertMethodLog(req, RESP, dbManager, procTime, MethodBase.GetCurrentMethod().Name);
            }

            // 6. return RESP

            return RESP;
        }

        public NotificationResponse GetNotificationList(IDocRequest req)
        {
            long beginTick = Environment.TickCount;

            Initialize(req);

            Function FUNCTION = new Function(req.LangCode);
            NotificationResponse RESP = new NotificationResponse();

            // 1. dbManager create
            using (DbManager dbManager = new DbManager())
            {
                // 2. Core create
                try
                {
                    Core.Core CORE = new Core.Core(req, dbManager);

                    // 3. Exec func
                    RESP = CORE.GetNotificationList(req, dbManager);
                }
                catch (DocException DOCEXCEP)
                {
                    RESP.ErrorCode = DOCEXCEP.ErrCode;
                    RESP.ErrorMessage = DOCEXCEP.ErrMessage;

                    return RESP;
                }
                catch (Exception EXCEP)
                {
                    RESP.ErrorCode = 2;
                    RESP.ErrorMessage = Util.Helper.StringLeft(EXCEP.Message, 4000);

                    return RESP;
                }

                // 5. log insert
                long procTime = Environment.TickCount - beginTick;
                FUNCTION.InsertMethodLog(req, RESP, dbManager, procTime, MethodBase.GetCurrentMethod().Name);
            }

            // 6. return RESP

            return RESP;
        }

        public IDocResponse NotificationDml(NotificationRequest req)
        {
            long beginTick = Environment.TickCount;

            Initialize(req);

            Function FUNCTION = new Function(req.LangCode);
            IDocResponse RESP = new IDocResponse();

            // 1. dbManager create
            using (DbManager dbManager = new DbManager())
            {
                // 2. Core create
                try
                {
                    Core.Core CORE = new Core.Core(req, dbManager);

                    // 3. Exec func
                    RESP = CORE.NotificationDml(req, dbManager);
                }
                catch (DocException DOCEXCEP)
                {
                    RESP.ErrorCode = DOCEXCEP.ErrCode;
                    RESP.ErrorMessage = DOCEXCEP.ErrMessage;

                    return RESP;
                }
                catch (Exception EXCEP)
                {
                    RESP.ErrorCode = 2;
                    RESP.ErrorMessage = Util.Helper.StringLeft(EXCEP.Message, 4000);

                    return RESP;
                }

                // 5. log insert
                long procTime = Environment.TickCount - beginTick;
                FUNCTION.InsertMethodLog(req, RESP, dbManager, procTime, MethodBase.GetCurrentMethod().Name);
            }

            // 6. return RESP

            return RESP;
        }

        public DeptResponse GetDeptList(IDocRequest req)
        {
            long beginTick = Environment.TickCount;

            Initialize(req);

            Function FUNCTION = new Function(req.LangCode);
            DeptResponse RESP = new DeptResponse();

            // 1. dbManager create
            using (DbManager dbManager = new DbManager())
            {
                // 2. Core create
                try
                {
                    Core.Core CORE = new Core.Core(req, dbManager);

                    // 3. Exec func
                    RESP = CORE.GetDeptList(req, dbManager);
                }
                catch (DocException DOCEXCEP)
                {
                    RESP.ErrorCode = DOCEXCEP.ErrCode;
                    RESP.ErrorMessage = DOCEXCEP.ErrMessage;

                    return RESP;
                }
                catch (Exception EXCEP)
                {
                    RESP.ErrorCode = 2;
                    RESP.ErrorMessage = Util.Helper.StringLeft(EXCEP.Message, 4000);

                    return RESP;
                }

                // 5. log insert
                long procTime = Environment.TickCount - beginTick;
                FUNCTION.InsertMethodLog(req, RESP, dbManager, procTime, MethodBase.GetCurrentMethod().Name);
            }

            // 6. return RESP

            return RESP;
        }

        public IDocResponse DeptDml(DeptRequest req)
        {
            long beginTick = Environment.TickCount;

            Initialize(req);

            Function FUNCTION = new Function(req.LangCode);
            IDocResponse RESP = new IDocResponse();

            // 1. dbManager create
            using (DbManager dbManager = new DbManager())
            {
                // 2. Core create
                try
                {
                    Core.Core CORE = new Core.Core(req, dbManager);

                    // 3. Exec func
                    RESP = CORE.DeptDml(req, dbManager);
                }
                catch (DocException DOCEXCEP)
                {
                    RESP.ErrorCode = DOCEXCEP.ErrCode;
                    RESP.ErrorMessage = DOCEXCEP.ErrMessage;

                    return RESP;
                }
                catch (Exception EXCEP)
                {
                    RESP.ErrorCode = 2;
                    RESP.ErrorMessage = Util.Helper.StringLeft(EXCEP.Message, 4000);

                    return RESP;
                }

                // 5. log insert
                long procTime = Environment.TickCount - beginTick;
                FUNCTION.InsertMethodLog(req, RESP, dbManager, procTime, MethodBase.GetCurrentMethod().Name);
            }

            // 6. return RESP

            return RESP;
        }

        public DocDeptRoleResponse GetDeptRoleList(IDocRequest req)
        {
            long beginTick = Environment.TickCount;

            Initialize(req);

            Function FUNCTION = new Function(req.LangCode);
            DocDeptRoleResponse RESP = new DocDeptRoleResponse();

            // 1. dbManager create
            using (DbManager dbManager = new DbManager())
            {
                // 2. Core create
                try
                {
                    Core.Core CORE = new Core.Core(req, dbManager);

                    // 3. Exec func
                    RESP = CORE.GetDeptRoleList(req, dbManager);
                }
                catch (DocException DOCEXCEP)
                {
                    RESP.ErrorCode = DOCEXCEP.ErrCode;
                    RESP.ErrorMessage = DOCEXCEP.ErrMessage;

                    return RESP;
                }
                catch (Exception EXCEP)
                {
                    RESP.ErrorCode = 2;
                    RESP.ErrorMessage = Util.Helper.StringLeft(EXCEP.Message, 4000);

                    return RESP;
                }

                // 5. log insert
                long procTime = Environment.TickCount - beginTick;
                FUNCTION.InsertMethodLog(req, RESP, dbManager, procTime, MethodBase.GetCurrentMethod().Name);
            }

            // 6. return RESP

            return RESP;
        }

        public IDocResponse DeptRoleDml(DocDeptRoleRequest req)
        {
            long beginTick = Environment.TickCount;

            Initialize(req);

            Function FUNCTION = new Function(req.LangCode);
            IDocResponse RESP = new IDocResponse();

            // 1. dbManager create
            using (DbManager dbManager = new DbManager())
            {
                // 2. Core create
                try
                {
                    Core.Core CORE = new Core.Core(req, dbManager);

                    // 3. Exec func
                    RESP = CORE.DeptRoleDml(req, dbManager);
                }
                catch (DocException DOCEXCEP)
                {
                    RESP.ErrorCode = DOCEXCEP.ErrCode;
                    RESP.ErrorMessage = DOCEXCEP.ErrMessage;

                    return RESP;
                }
                catch (Exception EXCEP)
                {
                    RESP.ErrorCode = 2;
                    RESP.ErrorMessage = Util.Helper.StringLeft(EXCEP.Message, 4000);

                    return RESP;
                }

                // 5. log insert
                long procTime = Environment.TickCount - beginTick;
                FUNCTION.InsertMethodLog(req, RESP, dbManager, procTime, MethodBase.GetCurrentMethod().Name);
            }

            // 6. return RESP

            return RESP;
        }

        public LdapInfoResponse GetLdapInfo(IDocRequest req)
        {
            long beginTick = Environment.TickCount;

            Initialize(req);

            Function FUNCTION = new Function(req.LangCode);
            LdapInfoResponse RESP = new LdapInfoResponse();

            // 1. dbManager create
            using (DbManager dbManager = new DbManager())
            {
                try
                {
                    if (req.ApplicationName != ApplicationName.Desktop)
                    {
                        throw new DocException(1, LocalizedStrings.invalidChannel);
                    }

                    // the directory's service account stays here: Function.AuthenticateUser uses it to check the domain password
                    RESP.LdapPath = FUNCTION.GetValueFromIssConfig(IssCfgVariable.LdapPath, dbManager);
                }
                catch (DocException DOCEXCEP)
                {
                    RESP.ErrorCode = DOCEXCEP.ErrCode;
                    RESP.ErrorMessage = DOCEXCEP.ErrMessage;

                    return RESP;
                }
                catch (Exception EXCEP)
                {
                    RESP.ErrorCode = 2;
                    RESP.ErrorMessage = Util.Helper.StringLeft(EXCEP.Message, 4000);

                    return RESP;
                }

                // 5. log insert
                long procTime = Environment.TickCount - beginTick;
                FUNCTION.InsertMethodLog(req, RESP, dbManager, procTime, MethodBase.GetCurrentMethod().Name);
            }

            // 6. return RESP

            RESP.Success = true;

            return RESP;
        }

        public DeletedDocListResponse SearchDeletedDoc(IDocRequest req)
        {
            long beginTick = Environment.TickCount;

            Initialize(req);

            Function FUNCTION = new Function(req.LangCode);
            DeletedDocListResponse RESP = new DeletedDocListResponse();

            // 1. dbManager create
            using (DbManager dbManager = new DbManager())
            {
                // 2. Core create
                try
                {
                    Core.Core CORE = new Core.Core(req, dbManager);

                    // 3. Exec func
                    RESP = CORE.SearchDeletedDoc(req, dbManager);
                }
                catch (DocException DOCEXCEP)
                {
                    RESP.ErrorCode = DOCEXCEP.ErrCode;
                    RESP.ErrorMessage = DOCEXCEP.ErrMessage;

                    return RESP;
                }
                catch (Exception EXCEP)
                {
                    RESP.ErrorCode = 2;
                    RESP.ErrorMessage = Util.Helper.StringLeft(EXCEP.Message, 4000);

                    return RESP;
                }

                // 5. log insert
                long procTime = Environment.TickCount - beginTick;
                FUNCTION.InsertMethodLog(req, RESP, dbManager, procTime, MethodBase.GetCurrentMethod().Name);
            }

            // 6. return RESP

            return RESP;
        }

        public DeletedDocResponse GetDeletedDocInfo(IDocRequest req)
        {
            long beginTick = Environment.TickCount;

            Initialize(req);

            Function FUNCTION = new Function(req.LangCode);
            DeletedDocResponse RESP = new DeletedDocResponse();

            // 1. dbManager create
            using (DbManager dbManager = new DbManager())
            {
                // 2. Core create
                try
                {
                    Core.Core CORE = new Core.Core(req, dbManager);

                    // 3. Exec func
                    RESP = CORE.GetDeletedDocInfo(req, dbManager);
                }
                catch (DocException DOCEXCEP)
                {
                    RESP.ErrorCode = DOCEXCEP.ErrCode;
                    RESP.ErrorMessage = DOCEXCEP.ErrMessage;

                    return RESP;
                }
                catch (Exception EXCEP)
                {
                    RESP.ErrorCode = 2;
                    RESP.ErrorMessage = Util.Helper.StringLeft(EXCEP.Message, 4000);

                    return RESP;
                }

                // 5. log insert
                long procTime = Environment.TickCount - beginTick;
                FUNCTION.InsertMethodLog(req, RESP, dbManager, procTime, MethodBase.GetCurrentMethod().Name);
            }

            // 6. return RESP

            return RESP;
        }

        public UpdateFilenameResponse UpdateFilenameWithTag(UpdateFilenameRequest req)
        {
            long beginTick = Environment.TickCount;

            Initialize(req);

            Function FUNCTION = new Function(req.LangCode);
            UpdateFilenameResponse RESP = new UpdateFilenameResponse();

            // 1. dbManager create
            using (DbManager dbManager = new DbManager())
            {
                // 2. Core create
                try
                {
                    Core.Core CORE = new Core.Core(req, dbManager);

                    // 3. Exec func
                    RESP = CORE.UpdateFilenameWithTag(req, dbManager);
                }
                catch (DocException DOCEXCEP)
                {
                    RESP.ErrorCode = DOCEXCEP.ErrCode;
                    RESP.ErrorMessage = DOCEXCEP.ErrMessage;

                    return RESP;
                }
                catch (Exception EXCEP)
                {
                    RESP.ErrorCode = 2;
                    RESP.ErrorMessage = Util.Helper.StringLeft(EXCEP.Message, 4000);

                    return RESP;
                }

                // 5. log insert
                long procTime = Environment.TickCount - beginTick;
                FUNCTION.InsertMethodLog(req, RESP, dbManager, procTime, MethodBase.GetCurrentMethod().Name);
            }

            // 6. return RESP

            return RESP;
        }
    }
}
