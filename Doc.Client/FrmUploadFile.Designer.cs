namespace Doc.Client {
public partial class FrmUploadFile
{
	/// <summary>
	/// Designer variable used to keep track of non-visual components.
	/// </summary>
	private System.ComponentModel.IContainer components = null;

	/// <summary>
	/// Disposes resources used by the form.
	/// </summary>
	/// <param name="disposing">
	/// true if managed resources should be disposed; otherwise, false.
	/// </param>
	protected override void Dispose(bool disposing)
	{
		if ( disposing )
		{
			if ( components != null )
			{
				components.Dispose();
			}
		}
		base.Dispose(disposing);
	}


	#region Windows Form Designer generated code

	/// <summary>
	/// This method is required for Windows Forms designer support.
	/// Do not change the method contents inside the source code editor. The Forms designer might
	/// not be able to load this method if it was changed manually.
	/// </summary>
	private void InitializeComponent()
	{
this.tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
this.panel = new System.Windows.Forms.Panel();
this.btnSelectFromTagList = new System.Windows.Forms.Button();
this.bar = new System.Windows.Forms.ProgressBar();
this.labelFileName = new System.Windows.Forms.Label();
this.btnCancel = new System.Windows.Forms.Button();
this.txtTag = new System.Windows.Forms.TextBox();
this.btnSave = new System.Windows.Forms.Button();
this.btnAddTag = new System.Windows.Forms.Button();
this.listBoxTag = new System.Windows.Forms.ListBox();
this.txtFileName = new System.Windows.Forms.TextBox();
this.btnSelectCat = new System.Windows.Forms.Button();
this.expiryDate = new System.Windows.Forms.DateTimePicker();
this.btnClearTagList = new System.Windows.Forms.Button();
this.txtDesc = new System.Windows.Forms.TextBox();
this.txtCatDesc = new System.Windows.Forms.TextBox();
this.labelTag = new System.Windows.Forms.Label();
this.labelExpiryDate = new System.Windows.Forms.Label();
this.labelDesc = new System.Windows.Forms.Label();
this.labelCat = new System.Windows.Forms.Label();
this.tableLayoutPanelMain.SuspendLayout();
this.panel.SuspendLayout();
this.SuspendLayout();
// 
// tableLayoutPanelMain
// 
this.tableLayoutPanelMain.ColumnCount = 1;
this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 425F));
this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
this.tableLayoutPanelMain.Controls.Add(this.panel, 0, 0);
this.tableLayoutPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
this.tableLayoutPanelMain.Location = new System.Drawing.Point(0, 0);
this.tableLayoutPanelMain.Margin = new System.Windows.Forms.Padding(0);
this.tableLayoutPanelMain.Name = "tableLayoutPanelMain";
this.tableLayoutPanelMain.RowCount = 1;
this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
this.tableLayoutPanelMain.Size = new System.Drawing.Size(425, 479);
this.tableLayoutPanelMain.TabIndex = 0;
// 
// panel
// 
this.panel.Controls.Add(this.btnSelectFromTagList);
this.panel.Controls.Add(this.bar);
this.panel.Controls.Add(this.labelFileName);
this.panel.Controls.Add(this.btnCancel);
this.panel.Controls.Add(this.txtTag);
this.panel.Controls.Add(this.btnSave);
this.panel.Controls.Add(this.btnAddTag);
this.panel.Controls.Add(this.listBoxTag);
this.panel.Controls.Add(this.txtFileName);
this.panel.Controls.Add(this.btnSelectCat);
this.panel.Controls.Add(this.expiryDate);
this.panel.Controls.Add(this.btnClearTagList);
this.panel.Controls.Add(this.txtDesc);
this.panel.Controls.Add(this.txtCatDesc);
this.panel.Controls.Add(this.labelTag);
this.panel.Controls.Add(this.labelExpiryDate);
this.panel.Controls.Add(this.labelDesc);
this.panel.Controls.Add(this.labelCat);
this.panel.Dock = System.Windows.Forms.DockStyle.Fill;
this.panel.Location = new System.Drawing.Point(3, 3);
this.panel.Name = "panel";
this.panel.Size = new System.Drawing.Size(419, 473);
this.panel.TabIndex = 2;
// 
// btnSelectFromTagList
//
this.btnSelectFromTagList.BackColor = System.Drawing.Color.FromArgb(187, 214, 242);
this.btnSelectFromTagList.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
this.btnSelectFromTagList.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
this.btnSelectFromTagList.Image = global::Doc.Client.Properties.Resources.tag16;
this.btnSelectFromTagList.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
this.btnSelectFromTagList.Location = new System.Drawing.Point(116, 199);
this.btnSelectFromTagList.Name = "btnSelectFromTagList";
this.btnSelectFromTagList.Size = new System.Drawing.Size(61, 23);
this.btnSelectFromTagList.TabIndex = 132;
this.btnSelectFromTagList.Text = "Select";
this.btnSelectFromTagList.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
this.btnSelectFromTagList.UseVisualStyleBackColor = false;
this.btnSelectFromTagList.Click += new System.EventHandler(this.btnSelectFromTagList_Click);
// 
// bar
// 
this.bar.Location = new System.Drawing.Point(183, 439);
this.bar.Name = "bar";
this.bar.Size = new System.Drawing.Size(218, 20);
this.bar.Step = 1;
this.bar.TabIndex = 15;
this.bar.Visible = false;
// 
// labelFileName
// 
this.labelFileName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
this.labelFileName.Location = new System.Drawing.Point(19, 17);
this.labelFileName.Name = "labelFileName";
this.labelFileName.Size = new System.Drawing.Size(91, 16);
this.labelFileName.TabIndex = 131;
this.labelFileName.Text = "File Name";
this.labelFileName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
// 
// btnCancel
//
this.btnCancel.BackColor = System.Drawing.Color.FromArgb(187, 214, 242);
this.btnCancel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
this.btnCancel.ForeColor = System.Drawing.Color.Black;
this.btnCancel.Image = global::Doc.Client.Properties.Resources.cancel10;
this.btnCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
this.btnCancel.Location = new System.Drawing.Point(94, 436);
this.btnCancel.Name = "btnCancel";
this.btnCancel.Size = new System.Drawing.Size(83, 25);
this.btnCancel.TabIndex = 14;
this.btnCancel.Text = "Cancel";
this.btnCancel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
this.btnCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
this.btnCancel.UseVisualStyleBackColor = false;
this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
// 
// txtTag
// 
this.txtTag.BackColor = System.Drawing.Color.White;
this.txtTag.ForeColor = System.Drawing.Color.Black;
this.txtTag.Location = new System.Drawing.Point(183, 200);
this.txtTag.Name = "txtTag";
this.txtTag.Size = new System.Drawing.Size(207, 21);
this.txtTag.TabIndex = 10;
this.txtTag.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtTag_KeyDown);
// 
// btnSave
//
this.btnSave.BackColor = System.Drawing.Color.FromArgb(187, 214, 242);
this.btnSave.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
this.btnSave.ForeColor = System.Drawing.Color.Black;
this.btnSave.Image = global::Doc.Client.Properties.Resources.ok10;
this.btnSave.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
this.btnSave.Location = new System.Drawing.Point(13, 436);
this.btnSave.Name = "btnSave";
this.btnSave.Size = new System.Drawing.Size(75, 25);
this.btnSave.TabIndex = 12;
this.btnSave.Text = "Save";
this.btnSave.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
this.btnSave.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
this.btnSave.UseVisualStyleBackColor = false;
this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
// 
// btnAddTag
//
this.btnAddTag.BackColor = System.Drawing.Color.FromArgb(187, 214, 242);
this.btnAddTag.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
this.btnAddTag.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
this.btnAddTag.Image = global::Doc.Client.Properties.Resources.ok10;
this.btnAddTag.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
this.btnAddTag.Location = new System.Drawing.Point(392, 200);
this.btnAddTag.Name = "btnAddTag";
this.btnAddTag.Size = new System.Drawing.Size(25, 23);
this.btnAddTag.TabIndex = 12;
this.btnAddTag.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
this.btnAddTag.UseVisualStyleBackColor = false;
this.btnAddTag.Click += new System.EventHandler(this.btnAddTag_Click);
// 
// listBoxTag
// 
this.listBoxTag.BackColor = System.Drawing.Color.White;
this.listBoxTag.BorderStyle = System.Windows.Forms.BorderStyle.None;
this.listBoxTag.FormattingEnabled = true;
this.listBoxTag.Location = new System.Drawing.Point(116, 229);
this.listBoxTag.Name = "listBoxTag";
this.listBoxTag.Size = new System.Drawing.Size(274, 117);
this.listBoxTag.TabIndex = 19;
this.listBoxTag.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listBoxTag_KeyDown);
// 
// txtFileName
// 
this.txtFileName.Location = new System.Drawing.Point(117, 17);
this.txtFileName.MaxLength = 100;
this.txtFileName.Name = "txtFileName";
this.txtFileName.Size = new System.Drawing.Size(273, 21);
this.txtFileName.TabIndex = 9;
// 
// btnSelectCat
//
this.btnSelectCat.BackColor = System.Drawing.Color.FromArgb(187, 214, 242);
this.btnSelectCat.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
this.btnSelectCat.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
this.btnSelectCat.Image = global::Doc.Client.Properties.Resources.chart_organisation;
this.btnSelectCat.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
this.btnSelectCat.Location = new System.Drawing.Point(116, 47);
this.btnSelectCat.Name = "btnSelectCat";
this.btnSelectCat.Size = new System.Drawing.Size(61, 23);
this.btnSelectCat.TabIndex = 130;
this.btnSelectCat.Text = "Select";
this.btnSelectCat.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
this.btnSelectCat.UseVisualStyleBackColor = false;
this.btnSelectCat.Click += new System.EventHandler(this.btnSelectCat_Click);
// 
// expiryDate
// 
this.expiryDate.Checked = false;
this.expiryDate.CustomFormat = "";
this.expiryDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
this.expiryDate.Location = new System.Drawing.Point(116, 363);
this.expiryDate.Name = "expiryDate";
this.expiryDate.ShowCheckBox = true;
this.expiryDate.Size = new System.Drawing.Size(110, 21);
this.expiryDate.TabIndex = 129;
// 
// btnClearTagList
//
this.btnClearTagList.BackColor = System.Drawing.Color.FromArgb(187, 214, 242);
this.btnClearTagList.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
this.btnClearTagList.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
this.btnClearTagList.Image = global::Doc.Client.Properties.Resources.eraser;
this.btnClearTagList.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
this.btnClearTagList.Location = new System.Drawing.Point(392, 229);
this.btnClearTagList.Name = "btnClearTagList";
this.btnClearTagList.Size = new System.Drawing.Size(25, 23);
this.btnClearTagList.TabIndex = 16;
this.btnClearTagList.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
this.btnClearTagList.UseVisualStyleBackColor = false;
this.btnClearTagList.Click += new System.EventHandler(this.btnClearTagList_Click);
// 
// txtDesc
// 
this.txtDesc.AllowDrop = true;
this.txtDesc.BorderStyle = System.Windows.Forms.BorderStyle.None;
this.txtDesc.Location = new System.Drawing.Point(117, 79);
this.txtDesc.MaxLength = 4000;
this.txtDesc.Multiline = true;
this.txtDesc.Name = "txtDesc";
this.txtDesc.Size = new System.Drawing.Size(273, 106);
this.txtDesc.TabIndex = 127;
// 
// txtCatDesc
// 
this.txtCatDesc.Location = new System.Drawing.Point(183, 48);
this.txtCatDesc.Name = "txtCatDesc";
this.txtCatDesc.ReadOnly = true;
this.txtCatDesc.Size = new System.Drawing.Size(207, 21);
this.txtCatDesc.TabIndex = 128;
this.txtCatDesc.TabStop = false;
// 
// labelTag
// 
this.labelTag.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
this.labelTag.Location = new System.Drawing.Point(16, 201);
this.labelTag.Name = "labelTag";
this.labelTag.Size = new System.Drawing.Size(94, 17);
this.labelTag.TabIndex = 126;
this.labelTag.Text = "Tag";
this.labelTag.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
// 
// labelExpiryDate
// 
this.labelExpiryDate.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
this.labelExpiryDate.Location = new System.Drawing.Point(13, 363);
this.labelExpiryDate.Name = "labelExpiryDate";
this.labelExpiryDate.Size = new System.Drawing.Size(97, 17);
this.labelExpiryDate.TabIndex = 125;
this.labelExpiryDate.Text = "Expiry Date";
this.labelExpiryDate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
// 
// labelDesc
// 
this.labelDesc.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
this.labelDesc.Location = new System.Drawing.Point(16, 79);
this.labelDesc.Name = "labelDesc";
this.labelDesc.Size = new System.Drawing.Size(94, 14);
this.labelDesc.TabIndex = 124;
this.labelDesc.Text = "Description";
this.labelDesc.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
// 
// labelCat
// 
this.labelCat.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
this.labelCat.Location = new System.Drawing.Point(16, 48);
this.labelCat.Name = "labelCat";
this.labelCat.Size = new System.Drawing.Size(94, 17);
this.labelCat.TabIndex = 123;
this.labelCat.Text = "Category";
this.labelCat.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
// 
// FrmUploadFile
// 
this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
this.ClientSize = new System.Drawing.Size(425, 479);
this.Controls.Add(this.tableLayoutPanelMain);
this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
this.MinimizeBox = true;
this.Name = "FrmUploadFile";
this.Text = "Upload/Save";
this.Load += new System.EventHandler(this.FrmUpload_Load);
this.tableLayoutPanelMain.ResumeLayout(false);
this.panel.ResumeLayout(false);
this.panel.PerformLayout();
this.ResumeLayout(false);
}

#endregion Windows Form Designer generated code


	private System.Windows.Forms.TableLayoutPanel tableLayoutPanelMain;
	private System.Windows.Forms.Button btnCancel;
	private System.Windows.Forms.Button btnSave;
	private System.Windows.Forms.TextBox txtFileName;
	private System.Windows.Forms.TextBox txtTag;
	private System.Windows.Forms.Button btnAddTag;
	private System.Windows.Forms.Button btnClearTagList;
	private System.Windows.Forms.ListBox listBoxTag;
	private System.Windows.Forms.ProgressBar bar;
	private System.Windows.Forms.Panel panel;
	private System.Windows.Forms.Label labelTag;
	private System.Windows.Forms.Label labelExpiryDate;
	private System.Windows.Forms.Label labelDesc;
	private System.Windows.Forms.Label labelCat;
	private System.Windows.Forms.Button btnSelectCat;
	private System.Windows.Forms.DateTimePicker expiryDate;
	private System.Windows.Forms.TextBox txtCatDesc;
	private System.Windows.Forms.Label labelFileName;
	private System.Windows.Forms.TextBox txtDesc;
	private System.Windows.Forms.Button btnSelectFromTagList;
}
}
