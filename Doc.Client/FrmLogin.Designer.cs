using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Document.Library;
using Document.Operations.Interface;
using Document.FileOperations.Interface;

namespace Doc.Client
{
    partial class FrmLogin
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmLogin));
            txtPassword = new System.Windows.Forms.TextBox();
            txtEMail = new System.Windows.Forms.TextBox();
            labelDesc = new System.Windows.Forms.Label();
            pBoxLogin = new System.Windows.Forms.PictureBox();
            pBoxRemember = new System.Windows.Forms.PictureBox();
            pBoxForgotPass = new System.Windows.Forms.PictureBox();
            pBoxClose = new System.Windows.Forms.PictureBox();
            cBoxLang = new System.Windows.Forms.ComboBox();
            pBoxLang = new System.Windows.Forms.PictureBox();
            cBoxAuthentication = new System.Windows.Forms.ComboBox();
            labelDomainUsername = new System.Windows.Forms.Label();
            pBoxLogo = new PictureBox();
            ((System.ComponentModel.ISupportInitialize)(pBoxLogin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pBoxRemember)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pBoxForgotPass)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pBoxClose)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pBoxLang)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pBoxLogo)).BeginInit();
            SuspendLayout();
            // 
            // txtPassword
            // 
            txtPassword.BackColor = System.Drawing.Color.FromArgb(232, 236, 243);
            txtPassword.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(txtPassword, "txtPassword");
            txtPassword.ForeColor = System.Drawing.Color.Black;
            txtPassword.Name = "txtPassword";
            txtPassword.KeyDown += txtPassword_KeyDown;
            // 
            // txtEMail
            // 
            txtEMail.BackColor = System.Drawing.Color.FromArgb(232, 236, 243);
            txtEMail.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(txtEMail, "txtEMail");
            txtEMail.ForeColor = System.Drawing.Color.Black;
            txtEMail.Name = "txtEMail";
            txtEMail.KeyDown += txtEMail_KeyDown;
            // 
            // labelDesc
            // 
            resources.ApplyResources(labelDesc, "labelDesc");
            labelDesc.BackColor = System.Drawing.Color.Transparent;
            labelDesc.ForeColor = System.Drawing.Color.FromArgb(0, 45, 71);
            labelDesc.Name = "labelDesc";
            // 
            // pBoxLogin
            // 
            pBoxLogin.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(pBoxLogin, "pBoxLogin");
            pBoxLogin.Name = "pBoxLogin";
            pBoxLogin.TabStop = false;
            pBoxLogin.Click += pBoxLogin_Click;
            pBoxLogin.MouseLeave += pBoxLogin_MouseLeave;
            pBoxLogin.MouseHover += pBoxLogin_MouseHover;
            // 
            // pBoxRemember
            // 
            pBoxRemember.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(pBoxRemember, "pBoxRemember");
            pBoxRemember.Name = "pBoxRemember";
            pBoxRemember.TabStop = false;
            pBoxRemember.Click += pBoxRemember_Click;
            pBoxRemember.MouseLeave += pBoxRemember_MouseLeave;
            pBoxRemember.MouseHover += pBoxRemember_MouseHover;
            // 
            // pBoxForgotPass
            // 
            pBoxForgotPass.BackColor = System.Drawing.Color.Transparent;
            pBoxForgotPass.BackgroundImage = Properties.Resources.lock_open;
            resources.ApplyResources(pBoxForgotPass, "pBoxForgotPass");
            pBoxForgotPass.Name = "pBoxForgotPass";
            pBoxForgotPass.TabStop = false;
            pBoxForgotPass.Click += pBoxForgotPass_Click;
            pBoxForgotPass.MouseLeave += pBoxForgotPass_MouseLeave;
            pBoxForgotPass.MouseHover += pBoxForgotPass_MouseHover;
            // 
            // pBoxClose
            // 
            pBoxClose.BackColor = System.Drawing.Color.Transparent;
            pBoxClose.BackgroundImage = Properties.Resources.cancel10;
            resources.ApplyResources(pBoxClose, "pBoxClose");
            pBoxClose.Name = "pBoxClose";
            pBoxClose.TabStop = false;
            pBoxClose.Click += pBoxClose_Click;
            pBoxClose.MouseLeave += pBoxClose_MouseLeave;
            pBoxClose.MouseHover += pBoxClose_MouseHover;
            // 
            // cBoxLang
            // 
            cBoxLang.BackColor = System.Drawing.Color.FromArgb(177, 199, 227);
            cBoxLang.DropDownStyle = ComboBoxStyle.DropDownList;
            resources.ApplyResources(cBoxLang, "cBoxLang");
            cBoxLang.FormattingEnabled = true;
            cBoxLang.Items.AddRange(new object[] { resources.GetString("cBoxLang.Items"), resources.GetString("cBoxLang.Items1") });
            cBoxLang.Name = "cBoxLang";
            cBoxLang.SelectedIndexChanged += cBoxLang_SelectedIndexChanged;
            // 
            // pBoxLang
            // 
            pBoxLang.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(pBoxLang, "pBoxLang");
            pBoxLang.Name = "pBoxLang";
            pBoxLang.TabStop = false;
            // 
            // cBoxAuthentication
            // 
            cBoxAuthentication.BackColor = System.Drawing.Color.FromArgb(177, 199, 227);
            cBoxAuthentication.DropDownStyle = ComboBoxStyle.DropDownList;
            resources.ApplyResources(cBoxAuthentication, "cBoxAuthentication");
            cBoxAuthentication.FormattingEnabled = true;
            cBoxAuthentication.Items.AddRange(new object[] { resources.GetString("cBoxAuthentication.Items"), resources.GetString("cBoxAuthentication.Items1") });
            cBoxAuthentication.Name = "cBoxAuthentication";
            cBoxAuthentication.SelectedIndexChanged += cBoxAuthentication_SelectedIndexChanged;
            // 
            // labelDomainUsername
            // 
            resources.ApplyResources(labelDomainUsername, "labelDomainUsername");
            labelDomainUsername.BackColor = System.Drawing.Color.Transparent;
            labelDomainUsername.ForeColor = System.Drawing.Color.FromArgb(0, 45, 71);
            labelDomainUsername.Name = "labelDomainUsername";

            // 
            // pBoxLogo
            // 
            pBoxLogo.BackColor = Color.Transparent;
            resources.ApplyResources(pBoxLogo, "pBoxLogo");
            pBoxLogo.Name = "pBoxLogo";
            pBoxLogo.TabStop = false;

            // 
            // FrmLogin
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackgroundImage = Properties.Resources.frmLogin;
            ControlBox = false;
            Controls.Add(pBoxLogo);
            Controls.Add(labelDomainUsername);
            Controls.Add(cBoxAuthentication);
            Controls.Add(pBoxLang);
            Controls.Add(cBoxLang);
            Controls.Add(pBoxClose);
            Controls.Add(pBoxForgotPass);
            Controls.Add(pBoxRemember);
            Controls.Add(pBoxLogin);
            Controls.Add(labelDesc);
            Controls.Add(txtPassword);
            Controls.Add(txtEMail);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            KeyPreview = true;
            Name = "FrmLogin";
            SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            TransparencyKey = System.Drawing.Color.Red;
            this.Load += new System.EventHandler(FrmLogin_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(FrmLogin_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(pBoxLogin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pBoxRemember)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pBoxForgotPass)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pBoxClose)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pBoxLang)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pBoxLogo)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion

        private System.Windows.Forms.TextBox txtPassword;
        private System.Windows.Forms.TextBox txtEMail;
        private System.Windows.Forms.Label labelDesc;
        private System.Windows.Forms.PictureBox pBoxLogin;
        private System.Windows.Forms.PictureBox pBoxRemember;
        private System.Windows.Forms.PictureBox pBoxForgotPass;
        private System.Windows.Forms.PictureBox pBoxClose;
        private System.Windows.Forms.ComboBox cBoxLang;
        private System.Windows.Forms.PictureBox pBoxLang;
        private System.Windows.Forms.ComboBox cBoxAuthentication;
        private System.Windows.Forms.Label labelDomainUsername;
        private PictureBox pBoxLogo;
    }
}
