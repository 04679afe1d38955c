/*
 * Exposes file upload and download as a WCF service. Each call first sets the culture of the
 * message resources from the request's language code. It then authenticates the caller by building
 * a Core.Core over a database session, does the file work and writes a method log with the elapsed
 * ticks. Uploads are appended in 2048-byte chunks to a path checked to lie inside the configured
 * temporary document folder. Downloads open the stored path of a document version and return the
 * open stream positioned at the requested byte. Failures become error codes on the response rather
 * than faults.
 */
using Document.Core;
using Document.FileOperations.Interface;
using Document.Function;
using Document.Library;
using System;
using System.IO;
using System.Reflection;
using System.ServiceModel;
using rs = Document.Core.Messages;

namespace Document.Operations
{
    /// <summary>
    /// ConcurrencyMode.Multiple lets WCF dispatch several calls on the same instance at once.
    /// </summary>
    [ServiceBehavior(ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class DocumentFileOperations : IDocumentFileOperations
    {
        /// <summary>
        /// A null or empty code falls back to English; any other value goes straight to the
        /// CultureInfo constructor, which throws for an unknown culture name.
        /// </summary>
        private void SelectLang(string langCode)
        {
            if (String.IsNullOrEmpty(langCode))
                rs.Culture = new System.Globalization.CultureInfo(LangCode.English);
            else
                rs.Culture = new System.Globalization.CultureInfo(langCode);
        }

        /// <summary>
        /// Filled once by the constructor and copied into every method and exception log row.
        /// </summary>
        string _ip = null;

        /// <summary>
        /// Both paths go through GetFullPath so ".." segments collapse before the prefix test, and
        /// the comparison ignores case. The trailing separator on the prefix keeps a sibling such
        /// as "C:\docs2\a" from passing for base "C:\docs". Example: base "C:\docs" with name
        /// "..\x.txt" gives "C:\x.txt", which lacks the prefix "C:\docs\" and throws. A rooted name
        /// is kept as-is by Path.Combine, so it passes only if it already lies under the base.
        /// </summary>
        private static string ResolveInsideFolder(string baseFolder, string relativeName)
        {
            string baseFull = Path.GetFullPath(String.IsNullOrEmpty(baseFolder) ? "." : baseFolder);
            string prefix = baseFull.EndsWith(Path.DirectorySeparatorChar.ToString()) ? baseFull : baseFull + Path.DirectorySeparatorChar;
            string combined = Path.GetFullPath(Path.Combine(baseFull, relativeName));
            if (!combined.StartsWith(prefix, StringComparison.OrdinalIgnoreCase))
                throw new ArgumentException("File name must point inside the temporary document folder.");
            return combined;
        }

        public DocumentFileOperations()
        {
            Function.Function function = new Function.Function();
            _ip = function.GetIp();
        }

        public StreamResponse UploadFile(StreamFile req)
        {
            long startTicks = System.Environment.TickCount;
            SelectLang(req.LangCode);
            Function.Function function = new Function.Function(req.LangCode);
            StreamResponse response = new StreamResponse();
            IDocRequest ir = new IDocRequest();

            try
            {
                // Thrown as DocException, so it comes back as code 1 with the localized message
                // and is not written to the exception log.
                if (String.IsNullOrEmpty(req.FileName))
                    throw new DocException(1, rs.fileNameMandatory);

                IDocRequest ircust = new IDocRequest();

                // Begin new dbSession

                Core.Core core;
                string docTempLocationPath = null;
                IDocRequest irout;
                IDocResponse iresp;
                long processTimeSpan;

                // This session serves only authentication and the config lookup. It is disposed
                // before the stream is copied, so no session is open during the transfer.
                using (Util.DataAccess.DbManager dbSessionGlobal = new Util.DataAccess.DbManager())
                {
                    // Authenticate user
                    ircust.EMail = req.EMail;
                    ircust.Password = req.Password;
                    ircust.ApplicationName = req.ApplicationName;
                    ircust.SessionId = req.SessionId;
                    ircust.LdapAuthentication = req.LdapAuthentication;
                    ircust.DomainUserName = req.DomainUserName;
                    ircust.LangCode = req.LangCode;
                    core = new Core.Core(ircust, dbSessionGlobal);
                    // Copied after Core is built so that the catch block below can log which
                    // customer and user failed.
                    ir.CustomerId = ircust.CustomerId;
                    ir.UserId = ircust.UserId;

                    // Get Doc Temp Path
                    docTempLocationPath = function.GetValueFromIssConfig(IssCfgVariable.DocTempPath, dbSessionGlobal).ToString();
                }

                // End dbSession

                string uploadedFileName = ResolveInsideFolder(docTempLocationPath, req.FileName);

                // Covers names that include subfolders below the temporary folder.
                if (!Directory.Exists(Path.GetDirectoryName(uploadedFileName)))
                    Directory.CreateDirectory((Path.GetDirectoryName(uploadedFileName)));

                // Append mode means an upload that reuses an existing name extends that file
                // instead of replacing it.
                using (FileStream targetStream = new FileStream(uploadedFileName, FileMode.Append, FileAccess.Write))
                {
                    const int bufferLength = 2048;
                    var buffer = new byte[bufferLength];

                    while (true)
                    {
                        // Read may return fewer bytes than asked, so only bytesRead bytes are
                        // written. Zero marks the end of the stream.
                        int bytesRead = req.FileByteStream.Read(buffer, 0, bufferLength);
                        if (bytesRead == 0) break;
                        targetStream.Write(buffer, 0, bytesRead);
                    }
                    targetStream.Close();
                }

                // Log

                irout = new IDocRequest();
                irout.CustomerId = ircust.CustomerId;
                irout.UserId = ircust.UserId;
                iresp = new IDocResponse();
                irout.Ip = _ip;
                // TickCount is in milliseconds, so this is the wall time of the whole call,
                // including authentication.
                processTimeSpan = System.Environment.TickCount - startTicks;
                using (Util.DataAccess.DbManager dbSessionCust = new Util.DataAccess.DbManager())
                {
                    function.InsertMethodLog(irout, iresp, dbSessionCust, processTimeSpan, MethodBase.GetCurrentMethod().Name);
                }
            }
            catch (DocException dex)
            {
                response.ErrorCode = dex.ErrCode;
                response.ErrorMessage = dex.ErrMessage;
                return response;
            }
            catch (Exception ex)
            {
                ir.EMail = req.EMail;
                ir.ApplicationName = req.ApplicationName;
                ir.Ip = _ip;
                function.InsertExceptionLog(ex, ir, MethodBase.GetCurrentMethod().Name);
                response.ErrorCode = 2;
                response.ErrorMessage = ex.Message;
                return response;
            }

            response.Success = true;
            return response;
        }

        public StreamResponseFile DownloadFile(StreamFileRequest req)
        {
            long startTicks = System.Environment.TickCount;
            SelectLang(req.LangCode);
            StreamResponseFile response = new StreamResponseFile();
            IDocRequest ir = new IDocRequest();
            Function.Function function = new Function.Function(req.LangCode);

            try
            {
                // Rejected before any database work, with code 1.
                if (req.DocVerId == null)
                {
                    response.ErrorCode = 1;
                    response.ErrorMessage = rs.docVerIdMandatory;
                    return response;
                }

                IDocRequest ircust = new IDocRequest();

                // Begin new dbSession
                using (Util.DataAccess.DbManager dbSessionGlobal = new Util.DataAccess.DbManager())
                {
                    // Authenticate user
                    ircust.EMail = req.EMail;
                    ircust.Password = req.Password;
                    ircust.ApplicationName = req.ApplicationName;
                    ircust.SessionId = req.SessionId;
                    ircust.LdapAuthentication = req.LdapAuthentication;
                    ircust.DomainUserName = req.DomainUserName;
                    ircust.LangCode = req.LangCode;
                    // The version id travels in the search criteria so that GetDocInfo below can
                    // find the stored file path.
                    ircust.SearchCriteria = new DocSearchCriteria() { DocVerId = req.DocVerId };
                    Core.Core core = new Core.Core(ircust, dbSessionGlobal);
                    ir.CustomerId = ircust.CustomerId;
                    ir.UserId = ircust.UserId;

                    // Get document information
                    DocResponse getDocInfo = core.GetDocInfo(ircust, dbSessionGlobal);

                    // Prepare stream
                    string fileName = ((DocVer)getDocInfo.Doc).FilePath;
                    if (!File.Exists(fileName))
                        throw new DocException(1, rs.fileNotFound);

                    // The stream is not disposed on success; it is left open inside the response
                    // for the caller to read after this method returns.
                    FileStream fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read);
                    response.FileByteStream = fileStream;
                    // Seeking lets a client resume a transfer. Length is the whole file size, not
                    // the remainder: for a 1000-byte file and ByteStart 400, 600 bytes are read
                    // but Length reports 1000.
                    fileStream.Seek(req.ByteStart, SeekOrigin.Begin);
                    response.Length = fileStream.Length;

                    // Log

                    IDocRequest irout = new IDocRequest();
                    irout.CustomerId = ircust.CustomerId;
                    irout.UserId = ircust.UserId;
                    IDocResponse iresp = new IDocResponse();
                    irout.Ip = _ip;
                    long processTimeSpan = System.Environment.TickCount - startTicks;
                    // Unlike UploadFile, the log is written on the same session used for
                    // authentication.
                    function.InsertMethodLog(irout, iresp, dbSessionGlobal, processTimeSpan, MethodBase.GetCurrentMethod().Name);
                }
            }

            // End dbSession
            catch (DocException dex)
            {
                response.ErrorCode = dex.ErrCode;
                response.ErrorMessage = dex.ErrMessage;
                return response;
            }
            catch (Exception ex)
            {
                // The response is disposed before its error fields are set. The caller gets code 1
                // and the generic localized message, never the exception text.
                response.Dispose();
                ir.EMail = req.EMail;
                ir.ApplicationName = req.ApplicationName;
                ir.Ip = _ip;
                function.InsertExceptionLog(ex, ir, MethodBase.GetCurrentMethod().Name);
                response.ErrorCode = 1;
                response.ErrorMessage = rs.generalErrMsg;
                return response;
            }

            response.Success = true;
            return response;
        }

        /// <summary>
        /// Ignores the request and returns a success response with no stream or length set.
        /// </summary>
        public StreamResponseFile DownloadFile2(StreamFileRequest req)
        {
            StreamResponseFile response = new StreamResponseFile();
            response.Success = true;
            return response;
        }

        /// <summary>
        /// Takes no request and returns a success response with no stream or length set.
        /// </summary>
        public StreamResponseFile DownloadFile3()
        {
            StreamResponseFile response = new StreamResponseFile();
            response.Success = true;
            return response;
        }

        /// <summary>
        /// Returns true without touching instance state, the database or the file system.
        /// </summary>
        public bool Test()
        {
            return true;
        }
    }
}
