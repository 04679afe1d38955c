/*
 * Set xUsername before showing the dialog; after it closes, xDogrulandi is true only when the
 * service accepted the password. Closing the window any other way leaves it false.
 */
using System;
using System.Windows.Forms;
using Document.Library;

namespace Doc.Client
{
    /// <summary>
    /// Two-step check: the user's password is asked again and verified through the service's LoginAuthentication.
    /// </summary>
    internal class FrmLoginAuth : Form
    {
        private string _username;
        /// <summary>
        /// Set only in btnOk_Click after a successful response; nothing resets it.
        /// </summary>
        private bool _dogrulandi;

        private Label labelUsername;
        private Label labelPassword;
        private TextBox txtPassword;
        private Button btnOk;

        #region Public properties

        public string xUsername
        {
            set { _username = value; }
        }

        public bool xDogrulandi
        {
            get { return _dogrulandi; }
        }

        #endregion

        #region Constructors

        public FrmLoginAuth()
        {
            InitializeComponent();
            btnOk.Text = rs.ok;
        }

        #endregion Constructors

        #region Event handling

        private void FrmLoginAuth_Load(object sender, EventArgs e)
        {
            labelUsername.Text = _username;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            LoginAuthenticationRequest req = new LoginAuthenticationRequest();
            req.Username = _username;
            req.Password = txtPassword.Text;

            LoginAuthenticationResponse res;
            try
            {
                Cursor = Cursors.WaitCursor;
                // A new DocClient, and with it a new channel factory, is made per click; no
                // session data is used, so the request carries only user name and password.
                res = new DocClient().GetProxy().LoginAuthentication(req);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, rs.error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            finally
            {
                // Runs before the early return too, so the cursor always goes back to default.
                Cursor = Cursors.Default;
            }

            // A rejected password keeps the dialog open and puts focus back in the box for another
            // try.
            if (res.Success)
            {
                _dogrulandi = true;
                Close();
            }
            else
            {
                MessageBox.Show(res.ErrorMessage, rs.error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                txtPassword.Select();
            }
        }

        #endregion Event handling

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            labelUsername = new Label();
            labelPassword = new Label();
            txtPassword = new TextBox();
            btnOk = new Button();
            SuspendLayout();
            // 
            // labelUsername
            // 
            labelUsername.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            labelUsername.Location = new System.Drawing.Point(12, 9);
            labelUsername.Size = new System.Drawing.Size(300, 17);
            // 
            // labelPassword / txtPassword
            // 
            labelPassword.Location = new System.Drawing.Point(12, 38);
            labelPassword.Size = new System.Drawing.Size(80, 17);
            labelPassword.Text = "Password";
            txtPassword.Location = new System.Drawing.Point(98, 35);
            txtPassword.PasswordChar = '*';
            txtPassword.Size = new System.Drawing.Size(214, 21);
            txtPassword.TabIndex = 0;
            // 
            // btnOk
            // 
            btnOk.Image = Properties.Resources.ok10;
            btnOk.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            btnOk.Location = new System.Drawing.Point(212, 66);
            btnOk.Size = new System.Drawing.Size(100, 25);
            btnOk.TabIndex = 1;
            btnOk.Click += btnOk_Click;
            // 
            // FrmLoginAuth
            // 
            AcceptButton = btnOk;
            ClientSize = new System.Drawing.Size(324, 101);
            Controls.Add(labelUsername);
            Controls.Add(labelPassword);
            Controls.Add(txtPassword);
            Controls.Add(btnOk);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FrmLoginAuth";
            StartPosition = FormStartPosition.CenterScreen;
            Text = rs.info;
            Load += FrmLoginAuth_Load;
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
