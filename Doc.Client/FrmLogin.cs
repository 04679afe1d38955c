/*
 * Login window that loads saved DocSettings, picks the language and authentication mode, and sends
 * a login request through DocClient. Load fills the combo boxes and any remembered credentials.
 * Login checks the input, saves the settings and calls the service. It then handles the upgrade
 * prompt, the second verification step and the expired-account case. _settings and _loginRes are
 * shared across the handlers, and the caller reads them through xSettings and xLoginRes after the
 * form closes. The form closes only on a successful login or a cancel. On other failures it stays
 * open, so the user can retry.
 */
using System;
using System.Windows.Forms;
using Document.Library;
using Document.Operations.Interface;
using Document.FileOperations.Interface;

namespace Doc.Client
{
    partial class FrmLogin : Form
    {
        private DocSettings _settings;
        private DocClient _docClient;
        /// <summary>
        /// Hover image for the login button; Localize sets it to match the language, so it is null
        /// until Localize first runs.
        /// </summary>
        private System.Drawing.Image _imgButtonPressed;

        #region Public properties

        /// <summary>
        /// Starts as an empty LoginResponse; Login, Escape and the close button replace or update
        /// it, so the caller must check Success and ErrorCode after the dialog returns.
        /// </summary>
        public LoginResponse xLoginRes
        {
            get { return _loginRes; }
        }

        public string xDescription
        {
            set {labelDesc.Text=value;}
        }

        public ClientInfo xClientInfo
        {
            get { return _ci; }
            set { _ci = value; }
        }

        /// <summary>
        /// Null until Load calls GetSettings, so it must not be read before the form has loaded.
        /// </summary>
        public DocSettings xSettings
        {
            get { return _settings; }
        }

        #endregion

        #region Private fields

        /// <summary>
        /// Login fills its EMail and Password from the text boxes just before the service check.
        /// </summary>
        private ClientInfo _ci = new ClientInfo();
        private LoginResponse _loginRes = new LoginResponse();

        #endregion

        #region Constructors

        public FrmLogin(DocClient docClient)
        {
            this._docClient = docClient;
            InitializeComponent();
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Index 0 selects English and index 1 Turkish; any other index changes nothing but the
        /// tooltip. It sets the thread UI culture and rs.Culture, the form background and the login
        /// hover image together, so the language choice must keep all four in step.
        /// </summary>
        private void Localize()
        {
            if (cBoxLang.SelectedIndex == 0)
            {
                System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(LangCode.English);
                rs.Culture = new System.Globalization.CultureInfo(LangCode.English);
                pBoxLang.BackgroundImage = global::Doc.Client.Properties.Resources.eng_16;

                BackgroundImage = global::Doc.Client.Properties.Resources.frmLogin;
                _imgButtonPressed = global::Doc.Client.Properties.Resources.login_button_true;

                pBoxLang.BackgroundImage = global::Doc.Client.Properties.Resources.eng_16;
            }
            else if (cBoxLang.SelectedIndex == 1)
            {
                System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(LangCode.Turkish);
                rs.Culture = new System.Globalization.CultureInfo(LangCode.Turkish);
                pBoxLang.BackgroundImage = global::Doc.Client.Properties.Resources.tr_16;

                BackgroundImage = global::Doc.Client.Properties.Resources.frmLoginTr;
                _imgButtonPressed = global::Doc.Client.Properties.Resources.login_tr_button_true;
                pBoxLang.BackgroundImage = global::Doc.Client.Properties.Resources.tr_16;
            }

            // Added after the culture switch so the tooltip text follows the newly chosen
            // language.
            Function.AddToolTip(this.pBoxForgotPass, rs.frmLoginHelpForgotPass);
        }

        private void FrmLogin_Load(object sender, EventArgs e)
        {
            string projName = System.Configuration.ConfigurationManager.AppSettings.Get("project.name");
            if (projName != null)
            {
                // The check ignores case, so any casing of this project name swaps in its logo; a
                // missing key leaves the designer logo.
                if (projName.ToUpper() == "SELLEREN")
                {
                    pBoxLogo.BackgroundImage = Properties.Resources.sellerenLogo;
                }
            }

            string ldapEnabled = System.Configuration.ConfigurationManager.AppSettings.Get("show.ldap.option");
            // The LDAP option appears only when the setting is exactly "1"; any other value or a
            // missing key hides it.
            cBoxAuthentication.Visible = ldapEnabled == "1";

            _settings = _docClient.GetSettings();

            string langCode = _settings.LangCode;

            // With no stored language, the current UI culture name is used; any code other than
            // LangCode.Turkish falls through to index 0, English.
            if (string.IsNullOrEmpty(_settings.LangCode))
            {
                System.Globalization.CultureInfo cinfo = System.Threading.Thread.CurrentThread.CurrentUICulture;
                langCode = cinfo.Name;
            }

            _docClient.LangCode = langCode;

            if (langCode == LangCode.Turkish)
            {
                // Setting SelectedIndex raises cBoxLang_SelectedIndexChanged, which already calls
                // Localize. The explicit call below runs it again, so Localize must stay harmless
                // to repeat.
                cBoxLang.SelectedIndex = 1;
            }
            else
            {
                cBoxLang.SelectedIndex = 0;
            }

            // LDAP is chosen only when both the config switch and the stored setting enable it.
            // Setting this index raises the handler that fills labelDomainUsername.
            if (ldapEnabled=="1" && _settings.LdapAuthentication == 1)
            {
                _docClient.LdapAuthentication = true;
                cBoxAuthentication.SelectedIndex = 1;
            }
            else 
            {
                _docClient.LdapAuthentication = false;
                cBoxAuthentication.SelectedIndex = 0;
            }
            Localize();

            // E-mail
            if (!string.IsNullOrEmpty(_settings.EMail))
            {
                // With a remembered address, focus moves on to the password field.
                txtEMail.Text = _settings.EMail;
                txtPassword.Select();
            }

            // Password
            if (!string.IsNullOrEmpty(_settings.Password))
            {
                // A stored password also turns on the remember marker, because pBoxRemember's
                // image serves as its checked state, and focus moves to the login button.
                txtPassword.Text = _settings.Password;
                txtPassword.PasswordChar = '*';

                pBoxRemember.BackgroundImage = global::Doc.Client.Properties.Resources.login_check;
                pBoxLogin.Select();
            }

            if (System.Diagnostics.Debugger.IsAttached)
            {
                txtEMail.Text = "admin";
                txtPassword.Text = "admin";
            }
        }

        private void pBoxLogin_Click(object sender, EventArgs e)
        {
            Login();
        }

        /// <summary>
        /// Called from the login button, from Enter in the password box and from the form's
        /// KeyDown. It persists the settings before contacting the service, so the language and
        /// remember choices are saved even when the login then fails.
        /// </summary>
        private void Login()
        {
            // The empty-field checks apply only in mode 0; in LDAP mode empty fields are sent as
            // typed.
            if (cBoxAuthentication.SelectedIndex == 0)
            {
                if (String.IsNullOrEmpty(txtEMail.Text))
                {
                    MessageBox.Show(rs.frmLoginEnterEMail, rs.warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtEMail.Select();
                    return;
                }
                else if (String.IsNullOrEmpty(txtPassword.Text))
                {
                    MessageBox.Show(rs.frmLoginEnterPass, rs.warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtPassword.Select();
                    return;
                }
            }

            // Save settings
            if (pBoxRemember.BackgroundImage != null) // Benimle Hatirla
            {
                // A non-null image on pBoxRemember means "remember", so the typed credentials are
                // stored; otherwise the stored ones are cleared.
                _settings.EMail = this.txtEMail.Text;
                _settings.Password = this.txtPassword.Text;
            }
            else
            {
                _settings.EMail = null;
                _settings.Password = null;
            }

            if (cBoxLang.SelectedIndex == 0)
            {
                _settings.LangCode = LangCode.English;
            }
            else if (cBoxLang.SelectedIndex == 1)
            {
                _settings.LangCode = LangCode.Turkish;
            }

            if (cBoxAuthentication.SelectedIndex == 0)
            {
                _settings.LdapAuthentication = 0;
            }
            else if (cBoxAuthentication.SelectedIndex == 1)
            {
                // When CheckLdap fails, the error goes into _loginRes and the method returns
                // before SaveSettings, with no message shown and the form left open.
                if (!_docClient.CheckLdap())
                {
                    _loginRes.ErrorCode = 1;
                    _loginRes.ErrorMessage = rs.userNotFound;
                    return;
                }
                _settings.LdapAuthentication = 1;
            }
            _docClient.SaveSettings(_settings);

            _ci.EMail = this.txtEMail.Text;
            _ci.Password = this.txtPassword.Text;

            // When the service is unreachable, the error is recorded and shown; the form stays
            // open, so the user can retry.
            if (!_docClient.IsServiceAlive())
            {
                _loginRes.ErrorCode = 1;
                _loginRes.ErrorMessage = rs.serviceUnreachableWarning;
                MessageBox.Show(rs.serviceUnreachableWarning, rs.error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                IDocRequest req = new IDocRequest();
                req.LangCode = _settings.LangCode;
                req.ApplicationName = _docClient.GetClientInfo().AppName;
                req.EMail = this.txtEMail.Text;
                req.Password = this.txtPassword.Text;

                if (cBoxAuthentication.SelectedIndex == 1)
                {
                    req.LdapAuthentication = true;
                    // In LDAP mode the request also carries the domain user name from DocClient
                    // alongside the typed fields.
                    req.DomainUserName = _docClient.GetDomainUsername();
                }

                _loginRes = _docClient.GetProxy().Login(req);

                if (_loginRes.Success)
                {
                    // The upgrade prompt appears only when version checks are on, the user has not
                    // opted out, and CompareVersion returns 1 for the server's desktop version
                    // against ProductVersion.
                    if (_docClient.ClientPrm.CheckForNewVersion &&
                        !_settings.DontAskForUpgrade &&
                        Util.Helper.CompareVersion(_loginRes.IssConfig.DesktopVersion, _docClient.ClientPrm.ProductVersion) == 1)
                    {
                        using (var frm = new FrmNewVersion(_docClient))
                        {
                            frm.xNewProductVersion = _loginRes.IssConfig.DesktopVersion;
                            frm.xProjectWebAddress = _loginRes.IssConfig.ProjectWebAddress;
                            frm.ShowDialog();
                        }
                    }

                    if (_loginRes.UserInfo.IkiAdimliDogrulama)
                    {
                        using (FrmLoginAuth frmAuth = new FrmLoginAuth())
                        {
                            frmAuth.xUsername = this.txtEMail.Text;
                            frmAuth.ShowDialog();
                            // Success is overwritten with the second-step result. If that step is
                            // not passed, the form stays open and xLoginRes reports failure.
                            _loginRes.Success = frmAuth.xDogrulandi;
                            if (frmAuth.xDogrulandi)
                            {
                                Close();
                            }
                        }
                    }
                    else
                    {
                        Close();
                    }
                }
                else
                {
                    // An expired account gets its own warning dialog instead of the generic error
                    // box; in both cases the form stays open.
                    if (_loginRes.ErrorCode == DocErrCode.AccountExpired)
                    {
                        // Hesabı hatırlatma ekranı gösterilir.
                        using (FrmExpiryWarning frm = new FrmExpiryWarning())
                        {
                            frm.xWarning = _loginRes.ErrorMessage;
                            frm.ShowDialog();
                        }
                    }
                    else
                    {
                        MessageBox.Show(_loginRes.ErrorMessage, rs.error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }

        #endregion Methods

        #region Event handling

        private void txtEMail_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter moves on to the password only when an address is present; otherwise nothing
            // happens.
            if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Return)
            {
                if (!string.IsNullOrEmpty(txtEMail.Text))
                {
                    txtPassword.Select();
                }
            }
        }

        private void txtPassword_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Return)
            {
                if (!string.IsNullOrEmpty(txtPassword.Text))
                {
                    Login();
                }
            }
        }

        /// <summary>
        /// KeyPreview is on, so this runs before the text boxes' own handlers. The focus checks
        /// below keep Enter in either box from logging in twice.
        /// </summary>
        private void FrmLogin_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                // Escape keeps the existing _loginRes object but marks it as cancelled before
                // closing.
                _loginRes.ErrorCode = DocErrCode.Cancelled;
                _loginRes.ErrorMessage = rs.cancelled;
                Close();
            }
            else if (e.KeyCode == Keys.Space || e.KeyCode == Keys.Enter || e.KeyCode == Keys.Return)
            {
                // Space or Enter logs in only when both fields are filled and focus is on some
                // other control, such as a combo box.
                if (!string.IsNullOrEmpty(txtEMail.Text) && !string.IsNullOrEmpty(txtPassword.Text) && txtEMail.Focused == false && txtPassword.Focused == false)
                {
                    Login();
                }
            }
        }

        private void pBoxLogin_MouseHover(object sender, EventArgs e)
        {
            pBoxLogin.BackgroundImage = _imgButtonPressed;
            Cursor = Cursors.Hand;
        }

        private void pBoxLogin_MouseLeave(object sender, EventArgs e)
        {
            // Clearing the image returns the button to the look painted in the form background.
            pBoxLogin.BackgroundImage = null;
            Cursor = Cursors.Default;
        }

        private void pBoxRemember_MouseHover(object sender, EventArgs e)
        {
            Cursor = Cursors.Hand;
        }

        private void pBoxRemember_MouseLeave(object sender, EventArgs e)
        {
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// The image is the only record of the remember choice; Login, the close button and Load
        /// all read or set it.
        /// </summary>
        private void pBoxRemember_Click(object sender, EventArgs e)
        {
            if (pBoxRemember.BackgroundImage == null)
            {
                pBoxRemember.BackgroundImage = global::Doc.Client.Properties.Resources.login_check;
            }
            else
            {
                pBoxRemember.BackgroundImage = null;
            }
        }

        private void pBoxForgotPass_Click(object sender, EventArgs e)
        {
            // The dialog shares this form's DocClient, so it uses the language code set during
            // Load.
            using (FrmForgotPass frm = new FrmForgotPass(_docClient))
            {
                frm.ShowDialog();
            }
        }

        private void pBoxForgotPass_MouseHover(object sender, EventArgs e)
        {
            Cursor = Cursors.Hand;
        }

        private void pBoxForgotPass_MouseLeave(object sender, EventArgs e)
        {
            Cursor = Cursors.Default;
        }

        private void pBoxClose_MouseHover(object sender, EventArgs e)
        {
            Cursor = Cursors.Hand;
        }

        private void pBoxClose_MouseLeave(object sender, EventArgs e)
        {
            Cursor = Cursors.Default;
        }

        private void pBoxClose_Click(object sender, EventArgs e)
        {
            // When remember is off, the stored address and password are cleared and saved before
            // cancelling.
            if (pBoxRemember.BackgroundImage == null)
            {
                this._settings.EMail = null;
                this._settings.Password = null;
                _docClient.SaveSettings(_settings);
            }

            // A fresh response replaces any earlier failed result, so the caller sees only the
            // cancellation.
            _loginRes = new LoginResponse();
            _loginRes.Success = false;
            _loginRes.ErrorCode = DocErrCode.Cancelled;
            _loginRes.ErrorMessage = rs.cancelled;

            Close();
        }

        private void cBoxLang_SelectedIndexChanged(object sender, EventArgs e)
        {
            Localize();
        }

        private void cBoxAuthentication_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cBoxAuthentication.SelectedIndex == 0)
            {
                labelDomainUsername.Text = null;
            }
            else if (cBoxAuthentication.SelectedIndex == 1)
            {
                // Shows the domain user name when LDAP is selected; mode 0 clears the label.
                labelDomainUsername.Text = _docClient.GetDomainUsername();
            }
        }
        #endregion Event handling
    }
}
