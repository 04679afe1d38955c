/*
 * Holds one desktop session: the path of the XML settings file, client parameters read from the
 * application's appSettings, and lazily made WCF channels to the document and document-file
 * services. FillRequestInfo copies the identity held in ClientInfo onto each request, so e-mail,
 * password and session id must be set there first, as the main window does after login. GetProxy
 * and GetFileProxy keep one channel per service and make a new one only when none exists or the
 * current one has faulted. CheckLdap turns every failure into a message box and false; xSelectTag
 * shows a failed response the same way but lets exceptions from the call pass.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.DirectoryServices;
using System.IO;
using System.ServiceModel;
using System.Windows.Forms;
using Document.FileOperations.Interface;
using Document.Library;
using Document.Operations.Interface;

namespace Doc.Client
{
    /// <summary>
    /// The client's session: settings file, client info and parameters, and the channels to the two services.
    /// </summary>
    public class DocClient
    {
        #region Private fields

        /// <summary>
        /// The same key goes to both the load and the save call, so reads and writes use one key.
        /// </summary>
        private const string _settingsKey = "Doc.Client.DocSettings";
        private string _settingsFilePath;
        /// <summary>
        /// Created here so the constructor can fill it at once; ClientPrm, LangCode,
        /// LdapAuthentication and GetClientInfo all read through this one instance.
        /// </summary>
        private DocClientParam _clientPrm = new DocClientParam();
        /// <summary>
        /// One factory and one cached channel per service; GetChannel fills them on first use and
        /// swaps the channel after a fault.
        /// </summary>
        private ChannelFactory<IDocumentOperations> _factory;
        private ChannelFactory<IDocumentFileOperations> _fileFactory;
        private IDocumentOperations _proxy;
        private IDocumentFileOperations _fileProxy;

        #endregion

        #region Constructors

        /// <summary>
        /// Default location is a Doc folder under the current Windows user's application-data
        /// folder.
        /// </summary>
        public DocClient()
            : this(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Doc", "DocSettings.xml"))
        {
        }

        public DocClient(string settingsFilePath)
        {
            _settingsFilePath = settingsFilePath;
            // A missing key yields null for the version.
            _clientPrm.ProductVersion = ConfigurationManager.AppSettings.Get("product.version");
            // Only the exact string "1" turns the check on; a missing key, "true" or "0" all leave
            // it off.
            _clientPrm.CheckForNewVersion = ConfigurationManager.AppSettings.Get("check.for.new.version") == "1";
            _clientPrm.ClientInfo.AppName = ApplicationName.Desktop;
        }

        #endregion

        #region Properties

        public DocClientParam ClientPrm
        {
            get { return _clientPrm; }
        }

        /// <summary>
        /// FillRequestInfo copies this value onto every request, so a change here affects all later
        /// calls.
        /// </summary>
        public string LangCode
        {
            get { return _clientPrm.ClientInfo.LangCode; }
            set { _clientPrm.ClientInfo.LangCode = value; }
        }

        public bool LdapAuthentication
        {
            get { return _clientPrm.ClientInfo.LdapAuthentication; }
            set { _clientPrm.ClientInfo.LdapAuthentication = value; }
        }

        #endregion

        #region Settings

        /// <summary>
        /// Each call reads the file again; callers that change one field read, change and save the
        /// whole object, as FrmBase and FrmNewVersion do.
        /// </summary>
        public DocSettings GetSettings()
        {
            return Function.GetSettings(_settingsFilePath, _settingsKey);
        }

        public void SaveSettings(DocSettings settings)
        {
            Function.SaveSettings(settings, _settingsFilePath, _settingsKey);
        }

        #endregion

        #region Service

        public ClientInfo GetClientInfo()
        {
            return _clientPrm.ClientInfo;
        }

        /// <summary>
        /// The same channel comes back on later calls until it faults.
        /// </summary>
        public IDocumentOperations GetProxy()
        {
            return GetChannel(ref _factory, ref _proxy, "DocumentOperations");
        }

        public IDocumentFileOperations GetFileProxy()
        {
            return GetChannel(ref _fileFactory, ref _fileProxy, "DocumentFileOperations");
        }

        /// <summary>The channel to an App.config endpoint, made again when it has faulted.</summary>
        private static T GetChannel<T>(ref ChannelFactory<T> factory, ref T proxy, string endpointName)
        {
            // A faulted WCF channel cannot be used again, so a new one is made from the kept
            // factory.
            if (proxy == null || ((ICommunicationObject)proxy).State == CommunicationState.Faulted)
            {
                // The endpoint name must match a client endpoint in the configuration file, or the
                // ChannelFactory constructor throws.
                if (factory == null)
                    factory = new ChannelFactory<T>(endpointName);
                proxy = factory.CreateChannel();
            }
            return proxy;
        }

        /// <summary>
        /// The password travels with the session id on each request. DomainUserName is set only
        /// when LDAP authentication is on; otherwise the request keeps whatever value it already
        /// had.
        /// </summary>
        public void FillRequestInfo(IDocRequest req)
        {
            ClientInfo ci = GetClientInfo();
            req.EMail = ci.EMail;
            req.Password = ci.Password;
            req.SessionId = ci.SessionId;
            req.LangCode = ci.LangCode;
            req.ApplicationName = ci.AppName;
            req.LdapAuthentication = ci.LdapAuthentication;
            if (ci.LdapAuthentication)
                req.DomainUserName = GetDomainUsername();
        }

        /// <summary>
        /// Any exception, from making the channel or from the call, counts as the service being
        /// down, so this method never throws.
        /// </summary>
        public bool IsServiceAlive()
        {
            try
            {
                return GetProxy().IsAlive();
            }
            catch (Exception)
            {
                return false;
            }
        }

        #endregion

        #region LDAP

        /// <summary>
        /// The logon name of the user running the process, without the domain part.
        /// </summary>
        public string GetDomainUsername()
        {
            return Environment.UserName;
        }

        /// <summary>
        /// Asks the service for a directory path and bind account, then searches that directory for
        /// the current Windows user. Returns true only when a match is found; a failed response, an
        /// empty path, no match or any exception shows a message and returns false.
        /// </summary>
        public bool CheckLdap()
        {
            try
            {
                IDocRequest req = new IDocRequest();
                FillRequestInfo(req);
                LdapInfoResponse res = GetProxy().GetLdapInfo(req);
                if (!res.Success)
                {
                    MessageBox.Show(res.ErrorMessage, rs.error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                if (string.IsNullOrEmpty(res.LdapPath))
                {
                    MessageBox.Show(rs.ldapPathNotFound, rs.error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                // Binds with the account the service returned, not the user's own; entry and
                // searcher are disposed when the search ends.
                using (DirectoryEntry entry = new DirectoryEntry(res.LdapPath, res.LdapUsername, res.LdapPassword))
                using (DirectorySearcher searcher = new DirectorySearcher(entry))
                {
                    // For user user1 the filter is (sAMAccountName=user1); FindOne gives the first
                    // match or null.
                    searcher.Filter = "(sAMAccountName=" + GetDomainUsername() + ")";
                    if (searcher.FindOne() != null)
                        return true;
                }
                // Reached only when the search found no entry.
                MessageBox.Show(rs.userNotFound + ": " + GetDomainUsername(), rs.error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, rs.error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return false;
        }

        #endregion

        #region Tags

        /// <summary>
        /// Tags from every group, plus the tags already used, are offered in FrmSelectDialog. Picks
        /// A and B give tagStr "A,B," with a trailing comma; closing without OK gives an empty rows
        /// list and a null tagStr. On a failed response both ref values stay as they were.
        /// </summary>
        public void xSelectTag(ref string tagStr, ref List<DataRow> rows, bool multiSelect)
        {
            IDocRequest req = new IDocRequest();
            FillRequestInfo(req);
            req.SearchCriteria = new DocSearchCriteria();
            req.SearchCriteria.IncludeTagUsed = true;
            req.SearchCriteria.IncludeTagGroupItems = true;

            TagGroupResponse res = GetProxy().GetTagGroupList(req);
            if (!res.Success)
            {
                MessageBox.Show(res.ErrorMessage, rs.error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Column names match the dialog's column names and its display and value member, so
            // the grid binds to them by name. Group items are labelled with their group's name and
            // used tags with one fixed label; a tag in both lists appears twice.
            DataTable dt = new DataTable();
            dt.Columns.Add("Tag", typeof(string));
            dt.Columns.Add("TagGroup", typeof(string));
            if (res.List != null)
                foreach (DocTagGroupExtended group in res.List)
                    foreach (DocTagGroupItem item in group.ItemList)
                        dt.Rows.Add(item.Tag, group.Name);
            if (res.UsedTagList != null)
                foreach (string tag in res.UsedTagList)
                    dt.Rows.Add(tag, rs.tagUsed);

            // These columns carry only name, header and visibility; FrmSelectDialog builds its own
            // text columns from them.
            using (FrmSelectDialog frm = new FrmSelectDialog())
            {
                List<DataGridViewColumn> columnList = new List<DataGridViewColumn>();
                DataGridViewColumn column = new DataGridViewColumn();
                column.Name = "Tag";
                column.HeaderText = rs.tag;
                columnList.Add(column);
                column = new DataGridViewColumn();
                column.Name = "TagGroup";
                column.HeaderText = rs.tagGroup;
                columnList.Add(column);

                frm.xColumnList = columnList;
                frm.xDataSource = dt;
                frm.xDisplayMember = "Tag";
                frm.xValueMember = "Tag";
                frm.xFormCaption = rs.tagList;
                frm.xMultiSelect = multiSelect;
                frm.ShowDialog();

                // The dialog's list is empty unless OK was used.
                rows = frm.xSelectedRows;
                tagStr = null;
                foreach (DataRow row in rows)
                    tagStr = tagStr + row["Tag"] + ",";
            }
        }

        #endregion
    }
}
