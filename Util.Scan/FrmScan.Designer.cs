namespace Util.Scan
{
    partial class FrmScan
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmScan));
            this.menu = new System.Windows.Forms.MenuStrip();
            this.menuFile = new System.Windows.Forms.ToolStripMenuItem();
            this.btnOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.btnClose = new System.Windows.Forms.ToolStripMenuItem();
            this.menuScanner = new System.Windows.Forms.ToolStripMenuItem();
            this.btnScannerList = new System.Windows.Forms.ToolStripMenuItem();
            this.btnSaveParameters = new System.Windows.Forms.ToolStripMenuItem();
            this.btnSaveXmlParameters = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.btnClean = new System.Windows.Forms.ToolStripButton();
            this.btnScan = new System.Windows.Forms.ToolStripButton();
            this.btnSave = new System.Windows.Forms.ToolStripButton();
            this.btnAddToBasket = new System.Windows.Forms.ToolStripButton();
            this.tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanelViewer = new System.Windows.Forms.TableLayoutPanel();
            this.toolStripThumb = new System.Windows.Forms.ToolStrip();
            this.btnPrevious = new System.Windows.Forms.ToolStripButton();
            this.labelPageIndex = new System.Windows.Forms.ToolStripLabel();
            this.btnNext = new System.Windows.Forms.ToolStripButton();
            this.toolStripViewer = new System.Windows.Forms.ToolStrip();
            this.btnRotateLeft = new System.Windows.Forms.ToolStripButton();
            this.btnRotateRight = new System.Windows.Forms.ToolStripButton();
            this.btnHand = new System.Windows.Forms.ToolStripButton();
            this.btnZoomIn = new System.Windows.Forms.ToolStripButton();
            this.btnZoomOut = new System.Windows.Forms.ToolStripButton();
            this.menuZoomMode = new System.Windows.Forms.ToolStripDropDownButton();
            this.menuZoomOriginal = new System.Windows.Forms.ToolStripMenuItem();
            this.menuZoomBestFit = new System.Windows.Forms.ToolStripMenuItem();
            this.menuZoomBestFitShrink = new System.Windows.Forms.ToolStripMenuItem();
            this.menuZoomFitToWidth = new System.Windows.Forms.ToolStripMenuItem();
            this.menuZoomFitToHeight = new System.Windows.Forms.ToolStripMenuItem();
            this.btnSelect = new System.Windows.Forms.ToolStripButton();
            this.btnCrop = new System.Windows.Forms.ToolStripButton();
            this.btnUndo = new System.Windows.Forms.ToolStripButton();
            this.btnRedo = new System.Windows.Forms.ToolStripButton();
            this.menuImgProcess = new System.Windows.Forms.ToolStripDropDownButton();
            this.btnDeskew = new System.Windows.Forms.ToolStripMenuItem();
            this.btnBinarize = new System.Windows.Forms.ToolStripMenuItem();
            this.btnMarginCrop = new System.Windows.Forms.ToolStripMenuItem();
            this.btnAutoBorderCrop = new System.Windows.Forms.ToolStripMenuItem();
            this.btnAdvancedBorderRemoval = new System.Windows.Forms.ToolStripMenuItem();
            this.btnHolePunchRemoval = new System.Windows.Forms.ToolStripMenuItem();
            this.btnSpeckRemoval = new System.Windows.Forms.ToolStripMenuItem();
            this.btnDescpeckle = new System.Windows.Forms.ToolStripMenuItem();
            this.btnLineRemoval = new System.Windows.Forms.ToolStripMenuItem();
            this.btnPen = new System.Windows.Forms.ToolStripDropDownButton();
            this.btnPen1px = new System.Windows.Forms.ToolStripMenuItem();
            this.btnPen2px = new System.Windows.Forms.ToolStripMenuItem();
            this.btnPen5px = new System.Windows.Forms.ToolStripMenuItem();
            this.btnPen10px = new System.Windows.Forms.ToolStripMenuItem();
            this.btnFill = new System.Windows.Forms.ToolStripButton();
            this.btnColorPicker = new System.Windows.Forms.ToolStripButton();
            this.thumbnailView = new Atalasoft.Imaging.WinControls.ThumbnailView();
            this.contextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.contextMenuRemove = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuSelectAll = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuClearSelection = new System.Windows.Forms.ToolStripMenuItem();
            this.viewer = new Atalasoft.Imaging.WinControls.WorkspaceViewer();
            this.tableLayoutPanelProfil = new System.Windows.Forms.TableLayoutPanel();
            this.gBoxProfile = new System.Windows.Forms.GroupBox();
            this.labelProfile = new System.Windows.Forms.Label();
            this.cBoxProfile = new System.Windows.Forms.ComboBox();
            this.labelPaper = new System.Windows.Forms.Label();
            this.cBoxPaperEdge = new System.Windows.Forms.ComboBox();
            this.cBoxMergeTwoSides = new System.Windows.Forms.CheckBox();
            this.labelResolution = new System.Windows.Forms.Label();
            this.labelColor = new System.Windows.Forms.Label();
            this.cBoxResolution = new System.Windows.Forms.ComboBox();
            this.cBoxColor = new System.Windows.Forms.ComboBox();
            this.cBoxDocFeeder = new System.Windows.Forms.CheckBox();
            this.cBoxShowInterface = new System.Windows.Forms.CheckBox();
            this.cBoxDublexScanning = new System.Windows.Forms.CheckBox();
            this.cBoxRemoveBlankPage = new System.Windows.Forms.CheckBox();
            this.gBoxFile = new System.Windows.Forms.GroupBox();
            this.labelProcess = new System.Windows.Forms.Label();
            this.cBoxPageHandle = new System.Windows.Forms.ComboBox();
            this.labelFileName = new System.Windows.Forms.Label();
            this.labelSeparate = new System.Windows.Forms.Label();
            this.cBoxSeparate = new System.Windows.Forms.ComboBox();
            this.cBoxFileExt = new System.Windows.Forms.ComboBox();
            this.txtFilename = new System.Windows.Forms.TextBox();
            this.status = new System.Windows.Forms.StatusStrip();
            this.statusDeviceName = new System.Windows.Forms.ToolStripStatusLabel();
            this.colorDialog = new System.Windows.Forms.ColorDialog();
            this.menu.SuspendLayout();
            this.toolStrip.SuspendLayout();
            this.tableLayoutPanelMain.SuspendLayout();
            this.tableLayoutPanelViewer.SuspendLayout();
            this.toolStripThumb.SuspendLayout();
            this.toolStripViewer.SuspendLayout();
            this.contextMenu.SuspendLayout();
            this.tableLayoutPanelProfil.SuspendLayout();
            this.gBoxProfile.SuspendLayout();
            this.gBoxFile.SuspendLayout();
            this.status.SuspendLayout();
            this.SuspendLayout();
            // 
            // menu
            // 
            this.menu.BackColor = System.Drawing.Color.Transparent;
            this.menu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuFile,
            this.menuScanner});
            this.menu.Location = new System.Drawing.Point(0, 0);
            this.menu.Name = "menu";
            this.menu.Size = new System.Drawing.Size(1084, 24);
            this.menu.TabIndex = 0;
            this.menu.Text = "menuStrip1";
            // 
            // menuFile
            // 
            this.menuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnOpen,
            this.btnClose});
            this.menuFile.Name = "menuFile";
            this.menuFile.Size = new System.Drawing.Size(37, 20);
            this.menuFile.Text = "File";
            // 
            // btnOpen
            // 
            this.btnOpen.Name = "btnOpen";
            this.btnOpen.Size = new System.Drawing.Size(103, 22);
            this.btnOpen.Text = "Open";
            this.btnOpen.Click += new System.EventHandler(this.btnOpen_Click);
            // 
            // btnClose
            // 
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(103, 22);
            this.btnClose.Text = "Close";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // menuScanner
            // 
            this.menuScanner.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnScannerList,
            this.btnSaveParameters,
            this.btnSaveXmlParameters});
            this.menuScanner.Name = "menuScanner";
            this.menuScanner.Size = new System.Drawing.Size(61, 20);
            this.menuScanner.Text = "Scanner";
            // 
            // btnScannerList
            // 
            this.btnScannerList.Name = "btnScannerList";
            this.btnScannerList.Size = new System.Drawing.Size(184, 22);
            this.btnScannerList.Text = "Scanner List";
            this.btnScannerList.Click += new System.EventHandler(this.btnScannerList_Click);
            // 
            // btnSaveParameters
            // 
            this.btnSaveParameters.Name = "btnSaveParameters";
            this.btnSaveParameters.Size = new System.Drawing.Size(184, 22);
            this.btnSaveParameters.Text = "Save Parameters";
            this.btnSaveParameters.Click += new System.EventHandler(this.btnSaveParameters_Click);
            // 
            // btnSaveXmlParameters
            // 
            this.btnSaveXmlParameters.Name = "btnSaveXmlParameters";
            this.btnSaveXmlParameters.Size = new System.Drawing.Size(184, 22);
            this.btnSaveXmlParameters.Text = "Save Xml Parameters";
            this.btnSaveXmlParameters.Click += new System.EventHandler(this.btnSaveXmlParameters_Click);
            // 
            // toolStrip
            // 
            this.toolStrip.BackColor = System.Drawing.Color.FromArgb(183, 211, 241);
            this.toolStrip.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnClean,
            this.btnScan,
            this.btnSave,
            this.btnAddToBasket});
            this.toolStrip.Location = new System.Drawing.Point(0, 0);
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.Size = new System.Drawing.Size(294, 54);
            this.toolStrip.TabIndex = 1;
            this.toolStrip.Text = "toolStrip1";
            // 
            // btnClean
            // 
            this.btnClean.Image = global::Util.Scan.Properties.Resources.eraser32;
            this.btnClean.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnClean.Name = "btnClean";
            this.btnClean.Size = new System.Drawing.Size(64, 51);
            this.btnClean.Text = "Clean (F2)";
            this.btnClean.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnClean.Click += new System.EventHandler(this.btnClean_Click);
            // 
            // btnScan
            // 
            this.btnScan.Image = global::Util.Scan.Properties.Resources.scanner2;
            this.btnScan.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnScan.Name = "btnScan";
            this.btnScan.Size = new System.Drawing.Size(59, 51);
            this.btnScan.Text = "Scan (F3)";
            this.btnScan.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnScan.Click += new System.EventHandler(this.btnScan_Click);
            // 
            // btnSave
            // 
            this.btnSave.Image = global::Util.Scan.Properties.Resources.save2;
            this.btnSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(58, 51);
            this.btnSave.Text = "Save (F5)";
            this.btnSave.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnSave.ToolTipText = "Save to Disk";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnAddToBasket
            // 
            this.btnAddToBasket.Image = global::Util.Scan.Properties.Resources.basket_32;
            this.btnAddToBasket.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnAddToBasket.Name = "btnAddToBasket";
            this.btnAddToBasket.Size = new System.Drawing.Size(110, 51);
            this.btnAddToBasket.Text = "Add To Basket (F6)";
            this.btnAddToBasket.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnAddToBasket.Click += new System.EventHandler(this.btnAddToBasket_Click);
            // 
            // tableLayoutPanelMain
            // 
            this.tableLayoutPanelMain.ColumnCount = 2;
            this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 360F));
            this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelMain.Controls.Add(this.tableLayoutPanelViewer, 1, 0);
            this.tableLayoutPanelMain.Controls.Add(this.tableLayoutPanelProfil, 0, 0);
            this.tableLayoutPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelMain.Location = new System.Drawing.Point(0, 24);
            this.tableLayoutPanelMain.Name = "tableLayoutPanelMain";
            this.tableLayoutPanelMain.RowCount = 1;
            this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelMain.Size = new System.Drawing.Size(1084, 646);
            this.tableLayoutPanelMain.TabIndex = 2;
            // 
            // tableLayoutPanelViewer
            // 
            this.tableLayoutPanelViewer.ColumnCount = 2;
            this.tableLayoutPanelViewer.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 130F));
            this.tableLayoutPanelViewer.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelViewer.Controls.Add(this.toolStripThumb, 0, 0);
            this.tableLayoutPanelViewer.Controls.Add(this.toolStripViewer, 1, 0);
            this.tableLayoutPanelViewer.Controls.Add(this.thumbnailView, 0, 1);
            this.tableLayoutPanelViewer.Controls.Add(this.viewer, 1, 1);
            this.tableLayoutPanelViewer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelViewer.Location = new System.Drawing.Point(363, 3);
            this.tableLayoutPanelViewer.Name = "tableLayoutPanelViewer";
            this.tableLayoutPanelViewer.RowCount = 2;
            this.tableLayoutPanelViewer.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanelViewer.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelViewer.Size = new System.Drawing.Size(718, 640);
            this.tableLayoutPanelViewer.TabIndex = 2;
            // 
            // toolStripThumb
            // 
            this.toolStripThumb.BackColor = System.Drawing.Color.Transparent;
            this.toolStripThumb.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripThumb.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripThumb.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnPrevious,
            this.labelPageIndex,
            this.btnNext});
            this.toolStripThumb.Location = new System.Drawing.Point(3, 3);
            this.toolStripThumb.Margin = new System.Windows.Forms.Padding(3);
            this.toolStripThumb.Name = "toolStripThumb";
            this.toolStripThumb.Size = new System.Drawing.Size(124, 24);
            this.toolStripThumb.TabIndex = 0;
            this.toolStripThumb.Text = "toolStrip2";
            // 
            // btnPrevious
            // 
            this.btnPrevious.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnPrevious.Image = global::Util.Scan.Properties.Resources.previous;
            this.btnPrevious.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnPrevious.Name = "btnPrevious";
            this.btnPrevious.Size = new System.Drawing.Size(23, 21);
            this.btnPrevious.Text = "toolStripButton3";
            this.btnPrevious.Click += new System.EventHandler(this.btnPrevious_Click);
            // 
            // labelPageIndex
            // 
            this.labelPageIndex.Name = "labelPageIndex";
            this.labelPageIndex.Size = new System.Drawing.Size(24, 21);
            this.labelPageIndex.Text = "0/0";
            // 
            // btnNext
            // 
            this.btnNext.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnNext.Image = global::Util.Scan.Properties.Resources.next;
            this.btnNext.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(23, 21);
            this.btnNext.Text = "toolStripButton4";
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // toolStripViewer
            // 
            this.toolStripViewer.BackColor = System.Drawing.Color.Transparent;
            this.toolStripViewer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripViewer.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripViewer.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnRotateLeft,
            this.btnRotateRight,
            this.btnHand,
            this.btnZoomIn,
            this.btnZoomOut,
            this.menuZoomMode,
            this.btnSelect,
            this.btnCrop,
            this.btnUndo,
            this.btnRedo,
            this.menuImgProcess,
            this.btnPen,
            this.btnFill,
            this.btnColorPicker});
            this.toolStripViewer.Location = new System.Drawing.Point(133, 3);
            this.toolStripViewer.Margin = new System.Windows.Forms.Padding(3);
            this.toolStripViewer.Name = "toolStripViewer";
            this.toolStripViewer.Size = new System.Drawing.Size(582, 24);
            this.toolStripViewer.TabIndex = 0;
            this.toolStripViewer.Text = "toolStrip1";
            // 
            // btnRotateLeft
            // 
            this.btnRotateLeft.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnRotateLeft.Image = global::Util.Scan.Properties.Resources.rotateLeft16;
            this.btnRotateLeft.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnRotateLeft.Name = "btnRotateLeft";
            this.btnRotateLeft.Size = new System.Drawing.Size(23, 21);
            this.btnRotateLeft.Text = "toolStripButton1";
            this.btnRotateLeft.Click += new System.EventHandler(this.btnRotateLeft_Click);
            // 
            // btnRotateRight
            // 
            this.btnRotateRight.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnRotateRight.Image = global::Util.Scan.Properties.Resources.rotateRight16;
            this.btnRotateRight.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnRotateRight.Name = "btnRotateRight";
            this.btnRotateRight.Size = new System.Drawing.Size(23, 21);
            this.btnRotateRight.Text = "toolStripButton2";
            this.btnRotateRight.Click += new System.EventHandler(this.btnRotateRight_Click);
            // 
            // btnHand
            // 
            this.btnHand.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnHand.Image = global::Util.Scan.Properties.Resources.hand16;
            this.btnHand.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnHand.Name = "btnHand";
            this.btnHand.Size = new System.Drawing.Size(23, 21);
            this.btnHand.Text = "toolStripButton1";
            this.btnHand.Click += new System.EventHandler(this.btnHand_Click);
            // 
            // btnZoomIn
            // 
            this.btnZoomIn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnZoomIn.Image = global::Util.Scan.Properties.Resources.zoomIn16;
            this.btnZoomIn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnZoomIn.Name = "btnZoomIn";
            this.btnZoomIn.Size = new System.Drawing.Size(23, 21);
            this.btnZoomIn.Text = "toolStripButton1";
            this.btnZoomIn.Click += new System.EventHandler(this.btnZoomIn_Click);
            // 
            // btnZoomOut
            // 
            this.btnZoomOut.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnZoomOut.Image = global::Util.Scan.Properties.Resources.zoomOut16;
            this.btnZoomOut.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnZoomOut.Name = "btnZoomOut";
            this.btnZoomOut.Size = new System.Drawing.Size(23, 21);
            this.btnZoomOut.Text = "toolStripButton2";
            this.btnZoomOut.Click += new System.EventHandler(this.btnZoomOut_Click);
            // 
            // menuZoomMode
            // 
            this.menuZoomMode.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.menuZoomMode.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuZoomOriginal,
            this.menuZoomBestFit,
            this.menuZoomBestFitShrink,
            this.menuZoomFitToWidth,
            this.menuZoomFitToHeight});
            this.menuZoomMode.Image = global::Util.Scan.Properties.Resources.eye16;
            this.menuZoomMode.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.menuZoomMode.Name = "menuZoomMode";
            this.menuZoomMode.Size = new System.Drawing.Size(29, 21);
            this.menuZoomMode.Text = "...";
            // 
            // menuZoomOriginal
            // 
            this.menuZoomOriginal.Name = "menuZoomOriginal";
            this.menuZoomOriginal.Size = new System.Drawing.Size(176, 22);
            this.menuZoomOriginal.Text = "Original";
            this.menuZoomOriginal.Click += new System.EventHandler(this.menuZoomOriginal_Click);
            // 
            // menuZoomBestFit
            // 
            this.menuZoomBestFit.Name = "menuZoomBestFit";
            this.menuZoomBestFit.Size = new System.Drawing.Size(176, 22);
            this.menuZoomBestFit.Text = "Best Fit";
            this.menuZoomBestFit.Click += new System.EventHandler(this.menuZoomBestFit_Click);
            // 
            // menuZoomBestFitShrink
            // 
            this.menuZoomBestFitShrink.Name = "menuZoomBestFitShrink";
            this.menuZoomBestFitShrink.Size = new System.Drawing.Size(176, 22);
            this.menuZoomBestFitShrink.Text = "Best Fit Shrink Only";
            this.menuZoomBestFitShrink.Click += new System.EventHandler(this.menuZoomBestFitShrink_Click);
            // 
            // menuZoomFitToWidth
            // 
            this.menuZoomFitToWidth.Name = "menuZoomFitToWidth";
            this.menuZoomFitToWidth.Size = new System.Drawing.Size(176, 22);
            this.menuZoomFitToWidth.Text = "Fit To Width";
            this.menuZoomFitToWidth.Click += new System.EventHandler(this.menuZoomFitToWidth_Click);
            // 
            // menuZoomFitToHeight
            // 
            this.menuZoomFitToHeight.Name = "menuZoomFitToHeight";
            this.menuZoomFitToHeight.Size = new System.Drawing.Size(176, 22);
            this.menuZoomFitToHeight.Text = "Fit To Height";
            this.menuZoomFitToHeight.Click += new System.EventHandler(this.menuZoomFitToHeight_Click);
            // 
            // btnSelect
            // 
            this.btnSelect.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnSelect.Image = global::Util.Scan.Properties.Resources.select16;
            this.btnSelect.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.Size = new System.Drawing.Size(23, 21);
            this.btnSelect.Text = "toolStripButton1";
            this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
            // 
            // btnCrop
            // 
            this.btnCrop.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnCrop.Image = global::Util.Scan.Properties.Resources.crop16;
            this.btnCrop.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCrop.Name = "btnCrop";
            this.btnCrop.Size = new System.Drawing.Size(23, 21);
            this.btnCrop.Text = "toolStripButton1";
            this.btnCrop.Click += new System.EventHandler(this.btnCrop_Click);
            // 
            // btnUndo
            // 
            this.btnUndo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnUndo.Image = global::Util.Scan.Properties.Resources.undo2_16;
            this.btnUndo.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnUndo.Name = "btnUndo";
            this.btnUndo.Size = new System.Drawing.Size(23, 21);
            this.btnUndo.Text = "Undo";
            this.btnUndo.Click += new System.EventHandler(this.btnUndo_Click);
            // 
            // btnRedo
            // 
            this.btnRedo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnRedo.Image = global::Util.Scan.Properties.Resources.redo2_16;
            this.btnRedo.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnRedo.Name = "btnRedo";
            this.btnRedo.Size = new System.Drawing.Size(23, 21);
            this.btnRedo.Text = "Redo";
            this.btnRedo.Click += new System.EventHandler(this.btnRedo_Click);
            // 
            // menuImgProcess
            // 
            this.menuImgProcess.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.menuImgProcess.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnDeskew,
            this.btnBinarize,
            this.btnMarginCrop,
            this.btnAutoBorderCrop,
            this.btnAdvancedBorderRemoval,
            this.btnHolePunchRemoval,
            this.btnSpeckRemoval,
            this.btnDescpeckle,
            this.btnLineRemoval});
            this.menuImgProcess.Image = global::Util.Scan.Properties.Resources.image16;
            this.menuImgProcess.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.menuImgProcess.Name = "menuImgProcess";
            this.menuImgProcess.Size = new System.Drawing.Size(29, 21);
            this.menuImgProcess.Text = "toolStripDropDownButton1";
            // 
            // btnDeskew
            // 
            this.btnDeskew.Name = "btnDeskew";
            this.btnDeskew.Size = new System.Drawing.Size(211, 22);
            this.btnDeskew.Text = "Deskew";
            this.btnDeskew.Click += new System.EventHandler(this.btnDeskew_Click);
            // 
            // btnBinarize
            // 
            this.btnBinarize.Name = "btnBinarize";
            this.btnBinarize.Size = new System.Drawing.Size(211, 22);
            this.btnBinarize.Text = "Binarize";
            this.btnBinarize.Click += new System.EventHandler(this.btnBinarize_Click);
            // 
            // btnMarginCrop
            // 
            this.btnMarginCrop.Name = "btnMarginCrop";
            this.btnMarginCrop.Size = new System.Drawing.Size(211, 22);
            this.btnMarginCrop.Text = "Margin crop";
            this.btnMarginCrop.Click += new System.EventHandler(this.btnMarginCrop_Click);
            // 
            // btnAutoBorderCrop
            // 
            this.btnAutoBorderCrop.Name = "btnAutoBorderCrop";
            this.btnAutoBorderCrop.Size = new System.Drawing.Size(211, 22);
            this.btnAutoBorderCrop.Text = "Auto border crop";
            this.btnAutoBorderCrop.Click += new System.EventHandler(this.btnAutoBorderCrop_Click);
            // 
            // btnAdvancedBorderRemoval
            // 
            this.btnAdvancedBorderRemoval.Name = "btnAdvancedBorderRemoval";
            this.btnAdvancedBorderRemoval.Size = new System.Drawing.Size(211, 22);
            this.btnAdvancedBorderRemoval.Text = "Advanced border removal";
            this.btnAdvancedBorderRemoval.Click += new System.EventHandler(this.btnAdvancedBorderRemoval_Click);
            // 
            // btnHolePunchRemoval
            // 
            this.btnHolePunchRemoval.Name = "btnHolePunchRemoval";
            this.btnHolePunchRemoval.Size = new System.Drawing.Size(211, 22);
            this.btnHolePunchRemoval.Text = "Hole punch removal";
            this.btnHolePunchRemoval.Click += new System.EventHandler(this.btnHolePunchRemoval_Click);
            // 
            // btnSpeckRemoval
            // 
            this.btnSpeckRemoval.Name = "btnSpeckRemoval";
            this.btnSpeckRemoval.Size = new System.Drawing.Size(211, 22);
            this.btnSpeckRemoval.Text = "Speck removal";
            this.btnSpeckRemoval.Click += new System.EventHandler(this.btnSpeckRemoval_Click);
            // 
            // btnDescpeckle
            // 
            this.btnDescpeckle.Name = "btnDescpeckle";
            this.btnDescpeckle.Size = new System.Drawing.Size(211, 22);
            this.btnDescpeckle.Text = "Despeckle";
            this.btnDescpeckle.Click += new System.EventHandler(this.btnDescpeckle_Click);
            // 
            // btnLineRemoval
            // 
            this.btnLineRemoval.Name = "btnLineRemoval";
            this.btnLineRemoval.Size = new System.Drawing.Size(211, 22);
            this.btnLineRemoval.Text = "Line removal";
            this.btnLineRemoval.Click += new System.EventHandler(this.btnLineRemoval_Click);
            // 
            // btnPen
            // 
            this.btnPen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnPen.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnPen1px,
            this.btnPen2px,
            this.btnPen5px,
            this.btnPen10px});
            this.btnPen.Image = global::Util.Scan.Properties.Resources.pen16;
            this.btnPen.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnPen.Name = "btnPen";
            this.btnPen.Size = new System.Drawing.Size(29, 21);
            this.btnPen.Text = "toolStripDropDownButton1";
            this.btnPen.Click += new System.EventHandler(this.btnPen_Click);
            // 
            // btnPen1px
            // 
            this.btnPen1px.Name = "btnPen1px";
            this.btnPen1px.Size = new System.Drawing.Size(152, 22);
            this.btnPen1px.Text = "1 px";
            this.btnPen1px.Click += new System.EventHandler(this.btnPen1px_Click);
            // 
            // btnPen2px
            // 
            this.btnPen2px.Name = "btnPen2px";
            this.btnPen2px.Size = new System.Drawing.Size(152, 22);
            this.btnPen2px.Text = "2 px";
            this.btnPen2px.Click += new System.EventHandler(this.btnPen2px_Click);
            // 
            // btnPen5px
            // 
            this.btnPen5px.Name = "btnPen5px";
            this.btnPen5px.Size = new System.Drawing.Size(152, 22);
            this.btnPen5px.Text = "5 px";
            this.btnPen5px.Click += new System.EventHandler(this.btnPen5px_Click);
            // 
            // btnPen10px
            // 
            this.btnPen10px.Name = "btnPen10px";
            this.btnPen10px.Size = new System.Drawing.Size(152, 22);
            this.btnPen10px.Text = "10 px";
            this.btnPen10px.Click += new System.EventHandler(this.btnPen10px_Click);
            // 
            // btnFill
            // 
            this.btnFill.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnFill.Image = global::Util.Scan.Properties.Resources.fill16;
            this.btnFill.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnFill.Name = "btnFill";
            this.btnFill.Size = new System.Drawing.Size(23, 21);
            this.btnFill.Text = "toolStripButton1";
            this.btnFill.Click += new System.EventHandler(this.btnFill_Click);
            // 
            // btnColorPicker
            // 
            this.btnColorPicker.BackColor = System.Drawing.Color.White;
            this.btnColorPicker.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnColorPicker.Image = ((System.Drawing.Image)(resources.GetObject("btnColorPicker.Image")));
            this.btnColorPicker.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnColorPicker.Name = "btnColorPicker";
            this.btnColorPicker.Size = new System.Drawing.Size(23, 21);
            this.btnColorPicker.Click += new System.EventHandler(this.btnColorPicker_Click);
            // 
            // thumbnailView
            // 
            this.thumbnailView.BackColor = System.Drawing.Color.Gray;
            this.thumbnailView.ContextMenuStrip = this.contextMenu;
            this.thumbnailView.DisplayText = Atalasoft.Imaging.WinControls.ThumbViewAttribute.None;
            this.thumbnailView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.thumbnailView.DragSelectionColor = System.Drawing.Color.Red;
            this.thumbnailView.ForeColor = System.Drawing.SystemColors.WindowText;
            this.thumbnailView.HighlightBackgroundColor = System.Drawing.SystemColors.Highlight;
            this.thumbnailView.HighlightTextColor = System.Drawing.SystemColors.HighlightText;
            this.thumbnailView.LoadErrorMessage = "";
            this.thumbnailView.Location = new System.Drawing.Point(3, 33);
            this.thumbnailView.Margins = new Atalasoft.Imaging.WinControls.Margin(0, 0, 0, 0);
            this.thumbnailView.Name = "thumbnailView";
            this.thumbnailView.SelectionMode = Atalasoft.Imaging.WinControls.ThumbnailSelectionMode.MultiSelect;
            this.thumbnailView.SelectionRectangleBackColor = System.Drawing.Color.Transparent;
            this.thumbnailView.SelectionRectangleDashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            this.thumbnailView.SelectionRectangleLineColor = System.Drawing.Color.Black;
            this.thumbnailView.Size = new System.Drawing.Size(124, 604);
            this.thumbnailView.Spacing = 0;
            this.thumbnailView.TabIndex = 0;
            this.thumbnailView.ThumbnailBackground = null;
            this.thumbnailView.ThumbnailOffset = new System.Drawing.Point(0, 0);
            this.thumbnailView.ThumbnailSize = new System.Drawing.Size(100, 100);
            this.thumbnailView.SelectedIndexChanged += new System.EventHandler(this.thumbnailView_SelectedIndexChanged);
            // 
            // contextMenu
            // 
            this.contextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.contextMenuRemove,
            this.contextMenuSelectAll,
            this.contextMenuClearSelection});
            this.contextMenu.Name = "contextMenu";
            this.contextMenu.Size = new System.Drawing.Size(156, 70);
            // 
            // contextMenuRemove
            // 
            this.contextMenuRemove.Image = global::Util.Scan.Properties.Resources.delete;
            this.contextMenuRemove.Name = "contextMenuRemove";
            this.contextMenuRemove.Size = new System.Drawing.Size(155, 22);
            this.contextMenuRemove.Text = "Remove";
            this.contextMenuRemove.Click += new System.EventHandler(this.contextMenuRemove_Click);
            // 
            // contextMenuSelectAll
            // 
            this.contextMenuSelectAll.Name = "contextMenuSelectAll";
            this.contextMenuSelectAll.Size = new System.Drawing.Size(155, 22);
            this.contextMenuSelectAll.Text = "Select All";
            this.contextMenuSelectAll.Click += new System.EventHandler(this.contextMenuSelectAll_Click);
            // 
            // contextMenuClearSelection
            // 
            this.contextMenuClearSelection.Name = "contextMenuClearSelection";
            this.contextMenuClearSelection.Size = new System.Drawing.Size(155, 22);
            this.contextMenuClearSelection.Text = "Clear selecttion";
            this.contextMenuClearSelection.Click += new System.EventHandler(this.contextMenuClearSelection_Click);
            // 
            // viewer
            // 
            this.viewer.AntialiasDisplay = Atalasoft.Imaging.WinControls.AntialiasDisplayMode.ReductionOnly;
            this.viewer.BackColor = System.Drawing.Color.Gray;
            this.viewer.DisplayProfile = null;
            this.viewer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.viewer.Location = new System.Drawing.Point(133, 33);
            this.viewer.Magnifier.BackColor = System.Drawing.Color.White;
            this.viewer.Magnifier.BorderColor = System.Drawing.Color.Black;
            this.viewer.Magnifier.Size = new System.Drawing.Size(100, 100);
            this.viewer.Name = "viewer";
            this.viewer.OutputProfile = null;
            this.viewer.Selection = null;
            this.viewer.Size = new System.Drawing.Size(582, 604);
            this.viewer.TabIndex = 1;
            this.viewer.Text = "workspaceViewer1";
            this.viewer.MouseMovePixel += new System.Windows.Forms.MouseEventHandler(this.viewer_MouseMovePixel);
            this.viewer.MouseDown += new System.Windows.Forms.MouseEventHandler(this.viewer_MouseDown);
            // 
            // tableLayoutPanelProfil
            // 
            this.tableLayoutPanelProfil.ColumnCount = 1;
            this.tableLayoutPanelProfil.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 450F));
            this.tableLayoutPanelProfil.Controls.Add(this.gBoxProfile, 0, 1);
            this.tableLayoutPanelProfil.Controls.Add(this.toolStrip, 0, 0);
            this.tableLayoutPanelProfil.Controls.Add(this.gBoxFile, 0, 2);
            this.tableLayoutPanelProfil.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelProfil.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanelProfil.Name = "tableLayoutPanelProfil";
            this.tableLayoutPanelProfil.RowCount = 3;
            this.tableLayoutPanelProfil.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tableLayoutPanelProfil.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 250F));
            this.tableLayoutPanelProfil.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelProfil.Size = new System.Drawing.Size(354, 640);
            this.tableLayoutPanelProfil.TabIndex = 0;
            // 
            // gBoxProfile
            // 
            this.gBoxProfile.Controls.Add(this.labelProfile);
            this.gBoxProfile.Controls.Add(this.cBoxProfile);
            this.gBoxProfile.Controls.Add(this.labelPaper);
            this.gBoxProfile.Controls.Add(this.cBoxPaperEdge);
            this.gBoxProfile.Controls.Add(this.cBoxMergeTwoSides);
            this.gBoxProfile.Controls.Add(this.labelResolution);
            this.gBoxProfile.Controls.Add(this.labelColor);
            this.gBoxProfile.Controls.Add(this.cBoxResolution);
            this.gBoxProfile.Controls.Add(this.cBoxColor);
            this.gBoxProfile.Controls.Add(this.cBoxDocFeeder);
            this.gBoxProfile.Controls.Add(this.cBoxShowInterface);
            this.gBoxProfile.Controls.Add(this.cBoxDublexScanning);
            this.gBoxProfile.Controls.Add(this.cBoxRemoveBlankPage);
            this.gBoxProfile.Location = new System.Drawing.Point(3, 63);
            this.gBoxProfile.Name = "gBoxProfile";
            this.gBoxProfile.Size = new System.Drawing.Size(345, 244);
            this.gBoxProfile.TabIndex = 0;
            this.gBoxProfile.TabStop = false;
            this.gBoxProfile.Text = "Profile";
            // 
            // labelProfile
            // 
            this.labelProfile.Location = new System.Drawing.Point(5, 22);
            this.labelProfile.Name = "labelProfile";
            this.labelProfile.Size = new System.Drawing.Size(80, 15);
            this.labelProfile.TabIndex = 15;
            this.labelProfile.Text = "Profile";
            this.labelProfile.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cBoxProfile
            // 
            this.cBoxProfile.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cBoxProfile.FormattingEnabled = true;
            this.cBoxProfile.Location = new System.Drawing.Point(90, 20);
            this.cBoxProfile.Name = "cBoxProfile";
            this.cBoxProfile.Size = new System.Drawing.Size(244, 21);
            this.cBoxProfile.TabIndex = 14;
            this.cBoxProfile.SelectedIndexChanged += new System.EventHandler(this.cBoxProfile_SelectedIndexChanged);
            // 
            // labelPaper
            // 
            this.labelPaper.Location = new System.Drawing.Point(6, 98);
            this.labelPaper.Name = "labelPaper";
            this.labelPaper.Size = new System.Drawing.Size(80, 15);
            this.labelPaper.TabIndex = 13;
            this.labelPaper.Text = "Paper";
            this.labelPaper.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cBoxPaperEdge
            // 
            this.cBoxPaperEdge.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cBoxPaperEdge.FormattingEnabled = true;
            this.cBoxPaperEdge.Location = new System.Drawing.Point(90, 96);
            this.cBoxPaperEdge.Name = "cBoxPaperEdge";
            this.cBoxPaperEdge.Size = new System.Drawing.Size(175, 21);
            this.cBoxPaperEdge.TabIndex = 12;
            // 
            // cBoxMergeTwoSides
            // 
            this.cBoxMergeTwoSides.AutoSize = true;
            this.cBoxMergeTwoSides.Location = new System.Drawing.Point(90, 141);
            this.cBoxMergeTwoSides.Name = "cBoxMergeTwoSides";
            this.cBoxMergeTwoSides.Size = new System.Drawing.Size(107, 17);
            this.cBoxMergeTwoSides.TabIndex = 9;
            this.cBoxMergeTwoSides.Text = "Merge Two Sides";
            this.cBoxMergeTwoSides.UseVisualStyleBackColor = true;
            // 
            // labelResolution
            // 
            this.labelResolution.Location = new System.Drawing.Point(6, 74);
            this.labelResolution.Name = "labelResolution";
            this.labelResolution.Size = new System.Drawing.Size(80, 15);
            this.labelResolution.TabIndex = 8;
            this.labelResolution.Text = "Resolution";
            this.labelResolution.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelColor
            // 
            this.labelColor.Location = new System.Drawing.Point(5, 52);
            this.labelColor.Name = "labelColor";
            this.labelColor.Size = new System.Drawing.Size(80, 15);
            this.labelColor.TabIndex = 7;
            this.labelColor.Text = "Color";
            this.labelColor.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cBoxResolution
            // 
            this.cBoxResolution.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cBoxResolution.FormattingEnabled = true;
            this.cBoxResolution.Location = new System.Drawing.Point(90, 72);
            this.cBoxResolution.Name = "cBoxResolution";
            this.cBoxResolution.Size = new System.Drawing.Size(175, 21);
            this.cBoxResolution.TabIndex = 6;
            // 
            // cBoxColor
            // 
            this.cBoxColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cBoxColor.FormattingEnabled = true;
            this.cBoxColor.Location = new System.Drawing.Point(90, 48);
            this.cBoxColor.Name = "cBoxColor";
            this.cBoxColor.Size = new System.Drawing.Size(175, 21);
            this.cBoxColor.TabIndex = 5;
            // 
            // cBoxDocFeeder
            // 
            this.cBoxDocFeeder.AutoSize = true;
            this.cBoxDocFeeder.Location = new System.Drawing.Point(90, 196);
            this.cBoxDocFeeder.Name = "cBoxDocFeeder";
            this.cBoxDocFeeder.Size = new System.Drawing.Size(111, 17);
            this.cBoxDocFeeder.TabIndex = 2;
            this.cBoxDocFeeder.Text = "Document Feeder";
            this.cBoxDocFeeder.UseVisualStyleBackColor = true;
            // 
            // cBoxShowInterface
            // 
            this.cBoxShowInterface.AutoSize = true;
            this.cBoxShowInterface.Location = new System.Drawing.Point(90, 178);
            this.cBoxShowInterface.Name = "cBoxShowInterface";
            this.cBoxShowInterface.Size = new System.Drawing.Size(100, 17);
            this.cBoxShowInterface.TabIndex = 1;
            this.cBoxShowInterface.Text = "Show Interface";
            this.cBoxShowInterface.UseVisualStyleBackColor = true;
            this.cBoxShowInterface.CheckedChanged += new System.EventHandler(this.cBoxShowInterface_CheckedChanged);
            // 
            // cBoxDublexScanning
            // 
            this.cBoxDublexScanning.AutoSize = true;
            this.cBoxDublexScanning.Location = new System.Drawing.Point(90, 123);
            this.cBoxDublexScanning.Name = "cBoxDublexScanning";
            this.cBoxDublexScanning.Size = new System.Drawing.Size(105, 17);
            this.cBoxDublexScanning.TabIndex = 1;
            this.cBoxDublexScanning.Text = "Duplex Scanning";
            this.cBoxDublexScanning.UseVisualStyleBackColor = true;
            this.cBoxDublexScanning.CheckedChanged += new System.EventHandler(this.cBoxDublexScanning_CheckedChanged);
            // 
            // cBoxRemoveBlankPage
            // 
            this.cBoxRemoveBlankPage.AutoSize = true;
            this.cBoxRemoveBlankPage.Location = new System.Drawing.Point(90, 159);
            this.cBoxRemoveBlankPage.Name = "cBoxRemoveBlankPage";
            this.cBoxRemoveBlankPage.Size = new System.Drawing.Size(122, 17);
            this.cBoxRemoveBlankPage.TabIndex = 0;
            this.cBoxRemoveBlankPage.Text = "Blank Page Removal";
            this.cBoxRemoveBlankPage.UseVisualStyleBackColor = true;
            // 
            // gBoxFile
            // 
            this.gBoxFile.Controls.Add(this.labelProcess);
            this.gBoxFile.Controls.Add(this.cBoxPageHandle);
            this.gBoxFile.Controls.Add(this.labelFileName);
            this.gBoxFile.Controls.Add(this.labelSeparate);
            this.gBoxFile.Controls.Add(this.cBoxSeparate);
            this.gBoxFile.Controls.Add(this.cBoxFileExt);
            this.gBoxFile.Controls.Add(this.txtFilename);
            this.gBoxFile.Location = new System.Drawing.Point(3, 313);
            this.gBoxFile.Name = "gBoxFile";
            this.gBoxFile.Size = new System.Drawing.Size(345, 114);
            this.gBoxFile.TabIndex = 3;
            this.gBoxFile.TabStop = false;
            this.gBoxFile.Text = "File";
            // 
            // labelProcess
            // 
            this.labelProcess.Location = new System.Drawing.Point(12, 46);
            this.labelProcess.Name = "labelProcess";
            this.labelProcess.Size = new System.Drawing.Size(80, 15);
            this.labelProcess.TabIndex = 13;
            this.labelProcess.Text = "Process";
            this.labelProcess.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cBoxPageHandle
            // 
            this.cBoxPageHandle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cBoxPageHandle.FormattingEnabled = true;
            this.cBoxPageHandle.Location = new System.Drawing.Point(96, 44);
            this.cBoxPageHandle.Name = "cBoxPageHandle";
            this.cBoxPageHandle.Size = new System.Drawing.Size(175, 21);
            this.cBoxPageHandle.TabIndex = 12;
            // 
            // labelFileName
            // 
            this.labelFileName.Location = new System.Drawing.Point(20, 19);
            this.labelFileName.Name = "labelFileName";
            this.labelFileName.Size = new System.Drawing.Size(70, 15);
            this.labelFileName.TabIndex = 9;
            this.labelFileName.Text = "Filename";
            this.labelFileName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelSeparate
            // 
            this.labelSeparate.Location = new System.Drawing.Point(12, 71);
            this.labelSeparate.Name = "labelSeparate";
            this.labelSeparate.Size = new System.Drawing.Size(80, 15);
            this.labelSeparate.TabIndex = 11;
            this.labelSeparate.Text = "Separate";
            this.labelSeparate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cBoxSeparate
            // 
            this.cBoxSeparate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cBoxSeparate.FormattingEnabled = true;
            this.cBoxSeparate.Location = new System.Drawing.Point(96, 69);
            this.cBoxSeparate.Name = "cBoxSeparate";
            this.cBoxSeparate.Size = new System.Drawing.Size(175, 21);
            this.cBoxSeparate.TabIndex = 10;
            // 
            // cBoxFileExt
            // 
            this.cBoxFileExt.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cBoxFileExt.FormattingEnabled = true;
            this.cBoxFileExt.Location = new System.Drawing.Point(277, 17);
            this.cBoxFileExt.Name = "cBoxFileExt";
            this.cBoxFileExt.Size = new System.Drawing.Size(57, 21);
            this.cBoxFileExt.TabIndex = 6;
            // 
            // txtFilename
            // 
            this.txtFilename.Location = new System.Drawing.Point(96, 17);
            this.txtFilename.MaxLength = 150;
            this.txtFilename.Name = "txtFilename";
            this.txtFilename.Size = new System.Drawing.Size(175, 21);
            this.txtFilename.TabIndex = 1;
            // 
            // status
            // 
            this.status.BackColor = System.Drawing.Color.Transparent;
            this.status.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statusDeviceName});
            this.status.Location = new System.Drawing.Point(0, 670);
            this.status.Name = "status";
            this.status.Size = new System.Drawing.Size(1084, 22);
            this.status.TabIndex = 3;
            this.status.Text = "statusStrip1";
            // 
            // statusDeviceName
            // 
            this.statusDeviceName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.statusDeviceName.Name = "statusDeviceName";
            this.statusDeviceName.Size = new System.Drawing.Size(0, 17);
            // 
            // FrmScan
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(183, 211, 241);
            this.ClientSize = new System.Drawing.Size(1084, 692);
            this.Controls.Add(this.tableLayoutPanelMain);
            this.Controls.Add(this.menu);
            this.Controls.Add(this.status);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MainMenuStrip = this.menu;
            this.Name = "FrmScan";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Scanning Module";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmScan_FormClosed);
            this.Load += new System.EventHandler(this.FrmScan_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmScan_KeyDown);
            this.menu.ResumeLayout(false);
            this.menu.PerformLayout();
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.tableLayoutPanelMain.ResumeLayout(false);
            this.tableLayoutPanelViewer.ResumeLayout(false);
            this.tableLayoutPanelViewer.PerformLayout();
            this.toolStripThumb.ResumeLayout(false);
            this.toolStripThumb.PerformLayout();
            this.toolStripViewer.ResumeLayout(false);
            this.toolStripViewer.PerformLayout();
            this.contextMenu.ResumeLayout(false);
            this.tableLayoutPanelProfil.ResumeLayout(false);
            this.tableLayoutPanelProfil.PerformLayout();
            this.gBoxProfile.ResumeLayout(false);
            this.gBoxProfile.PerformLayout();
            this.gBoxFile.ResumeLayout(false);
            this.gBoxFile.PerformLayout();
            this.status.ResumeLayout(false);
            this.status.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip menu;
        private System.Windows.Forms.ToolStripMenuItem menuFile;
        private System.Windows.Forms.ToolStripMenuItem btnClose;
        private System.Windows.Forms.ToolStrip toolStrip;
        private System.Windows.Forms.ToolStripButton btnClean;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelMain;
        private System.Windows.Forms.StatusStrip status;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelViewer;
        private System.Windows.Forms.GroupBox gBoxProfile;
        private System.Windows.Forms.TextBox txtFilename;
        private System.Windows.Forms.GroupBox gBoxFile;
        private Atalasoft.Imaging.WinControls.ThumbnailView thumbnailView;
        private Atalasoft.Imaging.WinControls.WorkspaceViewer viewer;
        private System.Windows.Forms.ToolStripButton btnScan;
        private System.Windows.Forms.CheckBox cBoxShowInterface;
        private System.Windows.Forms.CheckBox cBoxRemoveBlankPage;
        private System.Windows.Forms.CheckBox cBoxDocFeeder;
        private System.Windows.Forms.ToolStripButton btnSave;
        private System.Windows.Forms.CheckBox cBoxDublexScanning;
        private System.Windows.Forms.ComboBox cBoxFileExt;
        private System.Windows.Forms.ComboBox cBoxColor;
        private System.Windows.Forms.ToolStrip toolStripThumb;
        private System.Windows.Forms.ToolStripButton btnPrevious;
        private System.Windows.Forms.ToolStripLabel labelPageIndex;
        private System.Windows.Forms.ToolStripButton btnNext;
        private System.Windows.Forms.ToolStrip toolStripViewer;
        private System.Windows.Forms.ToolStripButton btnRotateLeft;
        private System.Windows.Forms.ToolStripButton btnRotateRight;
        private System.Windows.Forms.ToolStripDropDownButton menuZoomMode;
        private System.Windows.Forms.ToolStripMenuItem menuZoomBestFit;
        private System.Windows.Forms.ToolStripMenuItem menuZoomBestFitShrink;
        private System.Windows.Forms.ToolStripMenuItem menuZoomFitToWidth;
        private System.Windows.Forms.ToolStripMenuItem menuZoomFitToHeight;
        private System.Windows.Forms.ToolStripMenuItem menuZoomOriginal;
        private System.Windows.Forms.ContextMenuStrip contextMenu;
        private System.Windows.Forms.ToolStripMenuItem contextMenuRemove;
        private System.Windows.Forms.ToolStripMenuItem contextMenuClearSelection;
        private System.Windows.Forms.ToolStripMenuItem contextMenuSelectAll;
        private System.Windows.Forms.ComboBox cBoxResolution;
        private System.Windows.Forms.Label labelResolution;
        private System.Windows.Forms.Label labelColor;
        private System.Windows.Forms.CheckBox cBoxMergeTwoSides;
        private System.Windows.Forms.ToolStripButton btnHand;
        private System.Windows.Forms.ToolStripButton btnZoomIn;
        private System.Windows.Forms.ToolStripButton btnZoomOut;
        private System.Windows.Forms.ToolStripButton btnSelect;
        private System.Windows.Forms.ToolStripButton btnCrop;
        private System.Windows.Forms.ToolStripButton btnUndo;
        private System.Windows.Forms.ToolStripButton btnRedo;
        private System.Windows.Forms.ToolStripDropDownButton menuImgProcess;
        private System.Windows.Forms.ToolStripMenuItem btnDeskew;
        private System.Windows.Forms.ToolStripMenuItem btnBinarize;
        private System.Windows.Forms.ToolStripMenuItem btnMarginCrop;
        private System.Windows.Forms.ToolStripMenuItem btnAutoBorderCrop;
        private System.Windows.Forms.ToolStripMenuItem btnSpeckRemoval;
        private System.Windows.Forms.ToolStripMenuItem btnHolePunchRemoval;
        private System.Windows.Forms.ToolStripMenuItem btnLineRemoval;
        private System.Windows.Forms.ToolStripMenuItem btnDescpeckle;
        private System.Windows.Forms.ToolStripMenuItem btnAdvancedBorderRemoval;
        private System.Windows.Forms.Label labelFileName;
        private System.Windows.Forms.ToolStripButton btnColorPicker;
        private System.Windows.Forms.ColorDialog colorDialog;
        private System.Windows.Forms.ToolStripDropDownButton btnPen;
        private System.Windows.Forms.ToolStripMenuItem btnPen1px;
        private System.Windows.Forms.ToolStripMenuItem btnPen2px;
        private System.Windows.Forms.ToolStripMenuItem btnPen5px;
        private System.Windows.Forms.ToolStripMenuItem btnPen10px;
        private System.Windows.Forms.ToolStripButton btnFill;
        private System.Windows.Forms.Label labelSeparate;
        private System.Windows.Forms.ComboBox cBoxSeparate;
        private System.Windows.Forms.Label labelPaper;
        private System.Windows.Forms.ComboBox cBoxPaperEdge;
        private System.Windows.Forms.ToolStripStatusLabel statusDeviceName;
        private System.Windows.Forms.Label labelProcess;
        private System.Windows.Forms.ComboBox cBoxPageHandle;
        private System.Windows.Forms.ToolStripButton btnAddToBasket;
        private System.Windows.Forms.ToolStripMenuItem menuScanner;
        private System.Windows.Forms.ToolStripMenuItem btnScannerList;
        private System.Windows.Forms.ToolStripMenuItem btnSaveParameters;
        private System.Windows.Forms.ToolStripMenuItem btnSaveXmlParameters;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelProfil;
        private System.Windows.Forms.Label labelProfile;
        private System.Windows.Forms.ComboBox cBoxProfile;
        private System.Windows.Forms.ToolStripMenuItem btnOpen;
    }
}
