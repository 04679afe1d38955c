/*
 * Dialog that takes an e-mail address and sends a forgotten-password request for it to the service
 * through the shared DocClient proxy. The constructor stores the DocClient before the controls are
 * built. The Load handler then swaps the designer's fixed captions for rs strings. The button
 * handler checks the field, sends the request under a wait cursor and shows the service's answer.
 * The dialog closes after any reply, but stays open when the field is empty or the call throws.
 */
using System;
using System.Windows.Forms;
using Document.Library;
using Document.Operations.Interface;

namespace Doc.Client
{
    internal class FrmForgotPass : FrmBase
    {
        /// <summary>
        /// Owned by the caller; it supplies the proxy and the language code for the request, and
        /// the dialog never disposes it.
        /// </summary>
        private DocClient _docClient;
        private System.Windows.Forms.TextBox txtEMail;
        private System.Windows.Forms.Label labelEMail;
        private System.Windows.Forms.Label labelDesc;
        private System.Windows.Forms.Button btnOk;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Constructors

        public FrmForgotPass(DocClient docClient)
        {
            _docClient = docClient;
            InitializeComponent();
        }

        #endregion Constructors

        #region Event handling

        /// <summary>
        /// Runs once before the dialog is first shown, so the caption and labels set here replace
        /// the English text assigned in InitializeComponent.
        /// </summary>
        private void FrmForgotPassword_Load(object sender, EventArgs e)
        {
            Text = rs.frmForgotPassCaption;
            labelEMail.Text = rs.eMailAdress;
            labelDesc.Text = rs.frmForgotPassDesc;
            btnOk.Text = rs.frmForgotPassBtnCaption;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Only null or empty text is rejected; a value of spaces passes and goes to the
            // service unchecked.
            if (String.IsNullOrEmpty(txtEMail.Text))
            {
                MessageBox.Show(rs.frmForgotPassEnterEMail, rs.warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtEMail.Select();
            }
            else
            {
                // This placeholder is always replaced by the proxy result below; if ForgotPassword
                // throws, the exception leaves the handler before res is read.
                IDocResponse res = new IDocResponse();
                IDocRequest req = new IDocRequest();
                req.ApplicationName = ApplicationName.Desktop;
                req.EMail = txtEMail.Text;

                Cursor = Cursors.WaitCursor;
                // The request carries the client's current language code, which the login form
                // sets during its Load.
                req.LangCode=_docClient.LangCode;
                try
                {
                    res = _docClient.GetProxy().ForgotPassword(req);
                }
                finally
                {
                    // Restoring the cursor in finally keeps the wait cursor from sticking when the
                    // service call throws.
                    Cursor = Cursors.Default;
                }

                if (res.Success)
                {
                    // The typed address is inserted into the rs.frmForgotPassResult format string.
                    MessageBox.Show(string.Format(rs.frmForgotPassResult, txtEMail.Text), rs.info, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    MessageBox.Show(res.ErrorMessage, rs.error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                // Reached on both success and failure, so a failed request also ends the dialog,
                // and the user must reopen it to retry.
                Close();
            }
        }

        #endregion Event handling

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components is never assigned and stays null, so only the base form disposes the
            // controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Sets the caption, label texts and the 50-character limit on the address field; Load
        /// overwrites the texts afterwards.
        /// </summary>
        private void InitializeComponent()
        {
            txtEMail = new System.Windows.Forms.TextBox();
            labelEMail = new System.Windows.Forms.Label();
            labelDesc = new System.Windows.Forms.Label();
            btnOk = new System.Windows.Forms.Button();
            SuspendLayout();
            // 
            // txtEMail
            // 
            txtEMail.Location = new System.Drawing.Point(111, 33);
            txtEMail.MaxLength = 50;
            txtEMail.Name = "txtEMail";
            txtEMail.Size = new System.Drawing.Size(233, 21);
            txtEMail.TabIndex = 43;
            // 
            // labelEMail
            // 
            labelEMail.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            labelEMail.Location = new System.Drawing.Point(2, 35);
            labelEMail.Name = "labelEMail";
            labelEMail.Size = new System.Drawing.Size(104, 17);
            labelEMail.TabIndex = 44;
            labelEMail.Text = "E-mail address";
            labelEMail.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelDesc
            // 
            labelDesc.AutoSize = true;
            labelDesc.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            labelDesc.Location = new System.Drawing.Point(15, 84);
            labelDesc.Name = "labelDesc";
            labelDesc.Size = new System.Drawing.Size(278, 13);
            labelDesc.TabIndex = 45;
            labelDesc.Text = "New password will be sent to this E-mail account";
            // 
            // btnOk
            // 
            btnOk.BackColor = System.Drawing.Color.FromArgb(187, 214, 242);
            btnOk.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            btnOk.ForeColor = System.Drawing.Color.Black;
            btnOk.Image = Properties.Resources.ok10;
            btnOk.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            btnOk.Location = new System.Drawing.Point(14, 127);
            btnOk.Name = "btnOk";
            btnOk.Size = new System.Drawing.Size(140, 25);
            btnOk.TabIndex = 52;
            btnOk.Text = "Reset password";
            btnOk.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            btnOk.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            btnOk.UseVisualStyleBackColor = false;
            btnOk.Click += btnOk_Click;
            // 
            // FrmForgotPass
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(379, 164);
            Controls.Add(btnOk);
            Controls.Add(labelDesc);
            Controls.Add(txtEMail);
            Controls.Add(labelEMail);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            Name = "FrmForgotPass";
            Text = "Password Reset Request";
            Load += FrmForgotPassword_Load;
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
