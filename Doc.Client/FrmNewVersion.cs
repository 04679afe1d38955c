/*
 * Dialog working with the session's DocClient: on load it writes the current version from
 * ClientPrm and the version set through xNewProductVersion into the text, the link hands its own
 * text to the shell, and on close a ticked box writes DontAskForUpgrade into the settings file.
 * Both properties must be set before the dialog is shown.
 */
using System;
using System.Windows.Forms;

namespace Doc.Client
{
    /// <summary>
    /// Offers the new desktop version: versions, the project's web address, and "don't show again" (DocSettings.DontAskForUpgrade).
    /// </summary>
    internal class FrmNewVersion : Form
    {
        private DocClient _docClient;
        private string _newProductVersion;

        private Label labelDesc;
        private LinkLabel linkWebAddress;
        private CheckBox cBoxDontShowAgain;
        private Button btnOk;

        #region Public properties

        public string xNewProductVersion
        {
            set { _newProductVersion = value; }
        }

        public string xProjectWebAddress
        {
            set { linkWebAddress.Text = value; }
        }

        #endregion

        #region Constructors

        public FrmNewVersion(DocClient docClient)
        {
            _docClient = docClient;
            InitializeComponent();
            Text = rs.frmNewVersionCaption;
            cBoxDontShowAgain.Text = rs.frmNewVersionDontShowAgain;
            btnOk.Text = rs.frmNewVersionBtnCaption;
        }

        #endregion Constructors

        #region Event handling

        private void FrmNewVersion_Load(object sender, EventArgs e)
        {
            labelDesc.Text = string.Format(rs.frmNewVersionDesc0, _docClient.ClientPrm.ProductVersion, _newProductVersion)
                + Environment.NewLine + Environment.NewLine + rs.frmNewVersionDesc1;
        }

        private void linkWebAddress_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Process.Start passes the text to the shell, so a web address opens in the default
            // browser.
            System.Diagnostics.Process.Start(linkWebAddress.Text);
        }

        private void FrmNewVersion_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Runs however the dialog closes, by OK or by the window's close box. Settings are
            // read afresh first, so their other saved fields are written back unchanged.
            if (cBoxDontShowAgain.Checked)
            {
                DocSettings settings = _docClient.GetSettings();
                settings.DontAskForUpgrade = true;
                _docClient.SaveSettings(settings);
            }
        }

        #endregion Event handling

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            labelDesc = new Label();
            linkWebAddress = new LinkLabel();
            cBoxDontShowAgain = new CheckBox();
            btnOk = new Button();
            SuspendLayout();
            // 
            // labelDesc
            // 
            labelDesc.Location = new System.Drawing.Point(12, 12);
            labelDesc.Size = new System.Drawing.Size(400, 110);
            // 
            // linkWebAddress
            // 
            linkWebAddress.Location = new System.Drawing.Point(12, 126);
            linkWebAddress.Size = new System.Drawing.Size(400, 17);
            linkWebAddress.LinkClicked += linkWebAddress_LinkClicked;
            // 
            // cBoxDontShowAgain
            // 
            cBoxDontShowAgain.Location = new System.Drawing.Point(12, 152);
            cBoxDontShowAgain.Size = new System.Drawing.Size(290, 21);
            // 
            // btnOk
            // 
            btnOk.DialogResult = DialogResult.OK;
            btnOk.Location = new System.Drawing.Point(312, 150);
            btnOk.Size = new System.Drawing.Size(100, 25);
            // 
            // FrmNewVersion
            // 
            AcceptButton = btnOk;
            ClientSize = new System.Drawing.Size(424, 185);
            Controls.Add(labelDesc);
            Controls.Add(linkWebAddress);
            Controls.Add(cBoxDontShowAgain);
            Controls.Add(btnOk);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FrmNewVersion";
            StartPosition = FormStartPosition.CenterScreen;
            Load += FrmNewVersion_Load;
            FormClosed += FrmNewVersion_FormClosed;
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
