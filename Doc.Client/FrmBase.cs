/*
 * Main window of the desktop client. On load it makes the session, runs the login dialog and
 * closes itself unless login succeeds; otherwise it stores e-mail, password, session id, user id,
 * language and the LDAP choice in the session so later requests carry them. Upload sends a chosen
 * file through FrmUploadFile; Scan opens the scanner form, whose events save the chosen scanner
 * and upload each scanned file. Exceptions that escape UI handlers are shown in a message box.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Document.Library;
using Util.Scan;

namespace Doc.Client
{
    /// <summary>
    /// Base of the client's dialogs and, as itself, the main window: login first, then the client's commands.
    /// </summary>
    public partial class FrmBase : Form
    {
        private DocClient _docClient;
        private FrmScan _frmScan;
        private Button btnUpload;
        private Button btnScan;

        #region Constructors

        public FrmBase()
        {
            // Only the exact FrmBase builds these controls and hooks the thread-exception handler;
            // a derived form skips both, so the handler is added once.
            if (GetType() == typeof(FrmBase))
            {
                Application.ThreadException += Application_ThreadException;
                InitializeComponent();
            }
        }

        #endregion Constructors

        #region Methods

        public string GetTagStr(ListBox lBox)
        {
            return Function.GetTagStr(lBox);
        }

        public void xSetFieldsReadOnly(bool value)
        {
            Function.SetEnableField(this, value);
        }

        #endregion Methods

        #region Event handling

        private void FrmBase_Load(object sender, EventArgs e)
        {
            _docClient = new DocClient();
            using (FrmLogin frm = new FrmLogin(_docClient))
            {
                frm.ShowDialog();
                LoginResponse res = frm.xLoginRes;
                // Both a failed and a cancelled login close the main window, which ends the
                // client.
                if (!res.Success || res.ErrorCode == DocErrCode.Cancelled)
                {
                    Close();
                    return;
                }
                // ClientInfo is changed in place; FillRequestInfo reads it later, so these values
                // reach every later request.
                ClientInfo ci = _docClient.GetClientInfo();
                ci.EMail = frm.xClientInfo.EMail;
                ci.Password = frm.xClientInfo.Password;
                ci.SessionId = res.SessionId;
                ci.UserId = res.UserInfo.UserId;
                _docClient.LangCode = frm.xSettings.LangCode;
                // The setting is stored as a number; only 1 means on.
                _docClient.LdapAuthentication = frm.xSettings.LdapAuthentication == 1;
                Text = ci.EMail;
            }
            btnUpload.Text = rs.frmUploadCaption;
        }

        private void btnUpload_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                if (dlg.ShowDialog() != DialogResult.OK)
                    return;
                using (FrmUploadFile frm = new FrmUploadFile(_docClient))
                {
                    frm.xFilePath = dlg.FileName;
                    frm.ShowDialog();
                }
            }
        }

        /// <summary>A failed service call (unreachable host, fault) is shown as an error instead of ending the client.</summary>
        private void Application_ThreadException(object sender, System.Threading.ThreadExceptionEventArgs e)
        {
            MessageBox.Show(e.Exception.Message, rs.error, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        private void btnScan_Click(object sender, EventArgs e)
        {
            // Kept in a field because the basket handler calls back into the open form; the using
            // disposes it when the dialog closes.
            using (_frmScan = new FrmScan())
            {
                _frmScan.xScanner = _docClient.GetSettings().Scanner;
                _frmScan.xLangCode = _docClient.LangCode;
                _frmScan.xAddToBasketVisible = true;
                _frmScan.xScannerSelect += frmScan_xScannerSelect;
                _frmScan.xAddToBasketClick += frmScan_xAddToBasketClick;
                _frmScan.ShowDialog();
            }
        }

        /// <summary>The chosen scanner is kept in the settings, read afresh from the file.</summary>
        private void frmScan_xScannerSelect(string scanner)
        {
            DocSettings settings = _docClient.GetSettings();
            settings.Scanner = scanner;
            _docClient.SaveSettings(settings);
        }

        /// <summary>Saves the basket's pages under the given file name in the temp folder and uploads each file through FrmUploadFile.</summary>
        private void frmScan_xAddToBasketClick(string fileName)
        {
            Profile profile = _frmScan.xGetProfile();
            // For fileName "a.pdf" the path becomes the temp folder, then DocScan, then a.pdf.
            profile.FilePath = Path.Combine(Path.GetTempPath(), "DocScan", fileName);
            ScanSaveResponse res = _frmScan.xSave(profile);
            if (!res.Success)
                return;
            // Once one upload dialog reports failure the flag stays false and the basket is kept;
            // with no saved files the flag stays true and the basket is cleared.
            bool uploaded = true;
            foreach (string filePath in res.FilePathList)
            {
                using (FrmUploadFile frm = new FrmUploadFile(_docClient))
                {
                    frm.xFilePath = filePath;
                    frm.ShowDialog();
                    uploaded = uploaded && frm.xSuccess;
                }
            }
            if (uploaded)
                _frmScan.xCleanImagesAddedToBasket();
        }

        #endregion Event handling

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            btnUpload = new Button();
            btnScan = new Button();
            SuspendLayout();
            // 
            // btnUpload
            // 
            btnUpload.Image = Properties.Resources.ok10;
            btnUpload.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            btnUpload.Location = new System.Drawing.Point(12, 12);
            btnUpload.Name = "btnUpload";
            btnUpload.Size = new System.Drawing.Size(120, 25);
            btnUpload.TabIndex = 0;
            btnUpload.Click += btnUpload_Click;
            // 
            // btnScan
            // 
            btnScan.Location = new System.Drawing.Point(138, 12);
            btnScan.Name = "btnScan";
            btnScan.Size = new System.Drawing.Size(120, 25);
            btnScan.TabIndex = 1;
            btnScan.Text = "Scan";
            btnScan.Click += btnScan_Click;
            // 
            // FrmBase
            // 
            ClientSize = new System.Drawing.Size(270, 49);
            Controls.Add(btnUpload);
            Controls.Add(btnScan);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            Name = "FrmBase";
            StartPosition = FormStartPosition.CenterScreen;
            Load += FrmBase_Load;
            ResumeLayout(false);
        }

        #endregion
    }
}
