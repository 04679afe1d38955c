/*
 * Read-only multiline box for the text, plus one Close button that both Enter and Esc trigger,
 * ending the dialog with Cancel.
 */
using System.Windows.Forms;

namespace Doc.Client
{
    /// <summary>
    /// Shows the service's account-expiry message (owner, end date, the project's web address).
    /// </summary>
    internal class FrmExpiryWarning : Form
    {
        private TextBox txtWarning;
        private Button btnClose;

        #region Public properties

        /// <summary>
        /// Write-only; the text box exists from the constructor on, so it can be set before the
        /// dialog is shown.
        /// </summary>
        public string xWarning
        {
            set { txtWarning.Text = value; }
        }

        #endregion

        #region Constructors

        public FrmExpiryWarning()
        {
            InitializeComponent();
            Text = rs.warning;
            btnClose.Text = rs.close;
        }

        #endregion Constructors

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            txtWarning = new TextBox();
            btnClose = new Button();
            SuspendLayout();
            // 
            // txtWarning
            // 
            txtWarning.Location = new System.Drawing.Point(12, 12);
            txtWarning.Multiline = true;
            txtWarning.ReadOnly = true;
            txtWarning.Size = new System.Drawing.Size(360, 110);
            txtWarning.TabStop = false;
            // 
            // btnClose
            // 
            btnClose.DialogResult = DialogResult.Cancel;
            btnClose.Image = Properties.Resources.cancel10;
            btnClose.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            btnClose.Location = new System.Drawing.Point(272, 132);
            btnClose.Size = new System.Drawing.Size(100, 25);
            // 
            // FrmExpiryWarning
            // 
            AcceptButton = btnClose;
            CancelButton = btnClose;
            ClientSize = new System.Drawing.Size(384, 167);
            Controls.Add(txtWarning);
            Controls.Add(btnClose);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FrmExpiryWarning";
            StartPosition = FormStartPosition.CenterScreen;
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
