/*
 * Drives a scanning window that pulls pages from a TWAIN scanner or an image file into a viewer
 * and a thumbnail strip, lets the user edit them, and writes them to disk or hands a file name to
 * a host. Scan reads a Profile snapshot from the controls through xGetProfile, configures _device
 * and starts acquisition. Each page then arrives in acquisition_ImageAcquired and goes through
 * AddImage, which keeps viewer.Images and the thumbnails in step, with each thumbnail's Tag
 * holding its page index. The acquisition handlers re-enable the controls when a run ends. Save,
 * xSave and AddToBasket read the same controls to choose the encoder, the pages and the target
 * names. CheckProduct may rebuild _acquisition, so SetScanner must run after it to pick a device
 * from the current instance.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Atalasoft.Twain;
using Atalasoft.Imaging.WinControls;
using System.IO;
using Atalasoft.Imaging;
using Atalasoft.Imaging.Codec;
using Atalasoft.Imaging.Drawing;
using Atalasoft.Imaging.ImageProcessing;
using Atalasoft.Imaging.Codec.Pdf;
using System.Drawing;
using System.Threading;

namespace Util.Scan
{
    public partial class FrmScan : Form
    {
        #region Fields

        /// <summary>
        /// Rebuilt by every InitializeAcquisition call (constructor, SelectScanner, CheckProduct);
        /// each new instance gets the four event handlers wired again.
        /// </summary>
        private Acquisition _acquisition;
        /// <summary>
        /// Device chosen by SetScanner by matching its ToString text; stays null when no device
        /// matched, and Scan and the parameter dialogs check for that first.
        /// </summary>
        private Device _device;
        /// <summary>
        /// Culture name applied by SetLanguage during Load; setting it after Load has no effect on
        /// texts already assigned.
        /// </summary>
        private String _langCode = null;
        /// <summary>
        /// Zero-based index into viewer.Images of the page on screen; RefreshPageLabel shows it
        /// plus one, while crop and fill use it to find the thumbnail to update.
        /// </summary>
        private int _pageIndex = 0;
        /// <summary>
        /// First side of a duplex pair held back while Merge Two Sides waits for the back; cleared
        /// once merged, flushed as a single page by acquisition_AcquireFinished, or dropped by
        /// xClean.
        /// </summary>
        private AtalaImage _imgFront;
        /// <summary>
        /// Back side of the pair currently being merged; it is only set for the moment of merging
        /// and is cleared together with _imgFront.
        /// </summary>
        private AtalaImage _imgBack;

        /// <summary>
        /// Read only in FrmScan_Load to show or hide the Add To Basket button, so it must be set
        /// before the form is shown.
        /// </summary>
        private bool _addToBasketVisible = false;

        /// <summary>
        /// One-element array holding the last pen point: viewer_MouseDown sets it and each freehand
        /// move draws from it and then replaces it.
        /// </summary>
        private Point[] _polygonPoints;

        /// <summary>
        /// Scanner name compared against Device.ToString in SetScanner; when empty at load it takes
        /// the default device's product name.
        /// </summary>
        private string _scanner = null;

        /// <summary>
        /// Signature of the basket callback, which receives the file name built by GetFileName.
        /// </summary>
        public delegate void xAddToBasketHandler(string filename);

        /// <summary>
        /// Raised by AddToBasket after validation; images stay in the viewer, and the host can call
        /// xCleanImagesAddedToBasket to remove the handed-over pages.
        /// </summary>
        public event xAddToBasketHandler xAddToBasketClick;

        /// <summary>
        /// Signature of the scanner-choice callback, which receives the chosen device's display
        /// name.
        /// </summary>
        public delegate void xScannerHandler(string scanner);

        /// <summary>
        /// Raised by SelectScanner only after the user picked a row and _device was updated, so a
        /// host can store the name and feed it back through xScanner next time.
        /// </summary>
        public event xScannerHandler xScannerSelect;

        #endregion Fields
        #region Properties

        /// <summary>
        /// Preferred scanner name; set it before the form loads so FrmScan_Load selects that device
        /// instead of the default one.
        /// </summary>
        public string xScanner
        {
            get { return _scanner; }
            set { _scanner = value; }
        }

        /// <summary>
        /// Controls whether the Add To Basket button appears; only read during load.
        /// </summary>
        public bool xAddToBasketVisible
        {
            get { return _addToBasketVisible; }
            set { _addToBasketVisible = value; }
        }

        /// <summary>
        /// Culture name applied to the UI thread and to the text lookups when the form loads.
        /// </summary>
        public string xLangCode
        {
            get { return _langCode; }
            set { _langCode = value; }
        }

        #endregion Properties
        #region Methods
        #region Constructors

        /// <summary>
        /// Freehand only after a pen size was picked through PenClick; the hand, select, crop and
        /// clean actions set it back to None, and viewer_MouseMovePixel draws only in Freehand.
        /// </summary>
        private DrawMenuMode _drawMode = DrawMenuMode.None;

        /// <summary>
        /// Acquisition is created here, before Load, because FrmScan_Load reads its device list.
        /// </summary>
        public FrmScan()
        {
            this.InitializeComponent();
            this.InitializeAcquisition();
        }

        #endregion Constructors
        #region Private methods

        /// <summary>
        /// Creates a fresh Acquisition and subscribes the image, cancel, finish and device-event
        /// handlers; devices taken from an earlier instance are not carried over, which is why
        /// callers run SetScanner afterwards.
        /// </summary>
        private void InitializeAcquisition()
        {
            _acquisition = new Acquisition();
            _acquisition.ImageAcquired += new ImageAcquiredEventHandler(acquisition_ImageAcquired);
            _acquisition.AcquireCanceled += new EventHandler(acquisition_AcquireCanceled);
            _acquisition.AcquireFinished += new EventHandler(acquisition_AcquireFinished);
            _acquisition.DeviceEvent += new DeviceEventHandler(acquisition_DeviceEvent);
        }

        /// <summary>
        /// Assigns display texts to controls and fills the option lists; the order of the added
        /// items fixes the indices that xGetProfile and ProfileIndexChanged read, so reordering
        /// them changes behaviour.
        /// </summary>
        private void Localize()
        {
            this.Text = rs.scanManager;
            this.menuFile.Text = rs.file;
            this.menuScanner.Text = rs.scanner;
            this.btnScannerList.Text = rs.scannerList;
            this.btnSaveParameters.Text = rs.saveParams;
            this.btnSaveXmlParameters.Text = rs.saveXmlParams;
            this.btnClose.Text = rs.close;
            this.btnClean.Text = rs.clean + " (F2)";
            this.btnOpen.Text = rs.open;
            this.btnScan.Text = rs.scan + " (F3)";
            this.btnSave.Text = rs.save + " (F5)";
            this.btnSave.ToolTipText = rs.saveToDisk;
            this.gBoxProfile.Text = rs.profile;
            this.gBoxFile.Text = rs.file;
            this.cBoxDublexScanning.Text = rs.duplexScan;
            this.cBoxRemoveBlankPage.Text = rs.blankPageRemoval;
            this.cBoxShowInterface.Text = rs.showInterface;
            this.cBoxDocFeeder.Text = rs.docFeeder;
            this.cBoxMergeTwoSides.Text = rs.mergeTwoSides;
            this.gBoxFile.Text = rs.file;
            this.labelFileName.Text = rs.filename;
            this.labelProcess.Text = rs.process;
            this.btnAddToBasket.Text = rs.addToBasket + " (F6)";
            this.btnPrevious.ToolTipText = rs.previous;
            this.btnNext.ToolTipText = rs.next;
            this.btnRotateLeft.ToolTipText = rs.rotateLeft;
            this.btnRotateRight.ToolTipText = rs.rotateRight;
            this.btnHand.ToolTipText = rs.hand;
            this.btnZoomIn.ToolTipText = rs.zoomIn;
            this.btnZoomOut.ToolTipText = rs.zoomOut;
            this.menuZoomMode.ToolTipText = rs.view;
            this.btnSelect.ToolTipText = rs.select;
            this.btnCrop.ToolTipText = rs.crop;

            // Index 0 is an empty choice with no preset; indices 1 to 7 match the branches of
            // ProfileIndexChanged.
            this.cBoxProfile.Items.Add("");
            this.cBoxProfile.Items.Add(rs.profile1);
            this.cBoxProfile.Items.Add(rs.profile2);
            this.cBoxProfile.Items.Add(rs.profile3);
            this.cBoxProfile.Items.Add(rs.profile4);
            this.cBoxProfile.Items.Add(rs.profile5);
            this.cBoxProfile.Items.Add(rs.profile6);
            this.cBoxProfile.Items.Add(rs.profile7);

            // Index 0 means all pages and 1 means selected pages in xGetProfile.
            this.cBoxPageHandle.Items.Add(rs.allPages);
            this.cBoxPageHandle.Items.Add(rs.selectedPages);

            // Index 0 maps to Color, 1 to Gray and 2 to BlackWhite in xGetProfile, and the presets
            // set these indices directly.
            this.cBoxColor.Items.Add(rs.color2);
            this.cBoxColor.Items.Add(rs.gray);
            this.cBoxColor.Items.Add(rs.blackWhite);

            // Index 0 writes one file, 1 one file per image, 2 one file per pair of images in
            // xSave.
            this.cBoxSeparate.Items.Add("");
            this.cBoxSeparate.Items.Add(rs.separateEachImages);
            this.cBoxSeparate.Items.Add(rs.separateEachDuplexImages);

            // Index 1 maps to TopEdgeAbove, which makes acquisition_ImageAcquired turn each page
            // by 180 degrees; index 2 maps to BottomEdgeAbove, which leaves pages as they come.
            this.cBoxPaperEdge.Items.Add("");
            this.cBoxPaperEdge.Items.Add(rs.topEdgeUp);
            this.cBoxPaperEdge.Items.Add(rs.bottomEdgeFirst);

            this.menuZoomOriginal.Text = rs.originalSize;
            this.menuZoomBestFit.Text = rs.bestFit;
            this.menuZoomBestFitShrink.Text = rs.bestFitShrink;
            this.menuZoomFitToHeight.Text = rs.fitToHeight;
            this.menuZoomFitToWidth.Text = rs.fitToWidth;

            this.contextMenuRemove.Text = rs.remove;
            this.contextMenuClearSelection.Text = rs.clearSelection;
            this.contextMenuSelectAll.Text = rs.selectAll;

            this.labelProfile.Text = rs.profile;
            this.labelColor.Text = rs.color;
            this.labelResolution.Text = rs.resolution;
            this.labelSeparate.Text = rs.separate;
            this.labelPaper.Text = rs.paper;

            this.btnUndo.ToolTipText = rs.undo;
            this.btnRedo.ToolTipText = rs.redo;
            this.menuImgProcess.ToolTipText = rs.commands;
            this.btnBinarize.Text = rs.binarize;
            this.btnMarginCrop.Text = rs.marginCrop;
            this.btnDeskew.Text = rs.deskew;
            this.btnAutoBorderCrop.Text = rs.autoBorderCrop;
            this.btnSpeckRemoval.Text = rs.speckRemoval;
            this.btnHolePunchRemoval.Text = rs.holePunchRemoval;
            this.btnLineRemoval.Text = rs.lineRemoval;
            this.btnDescpeckle.Text = rs.descpeckle;
            this.btnAdvancedBorderRemoval.Text = rs.advancedBorderRemoval;

            this.btnColorPicker.ToolTipText = rs.color;
            this.btnPen.ToolTipText = rs.pen;
            this.btnFill.ToolTipText = rs.fill;
        }

        #endregion Private methods

        /// <summary>
        /// Sets up the form in an order that matters: language before texts, texts before option
        /// lists are selected, and defaults before the scanner lookup.
        /// </summary>
        private void FrmScan_Load(object sender, EventArgs e)
        {
            // Visibility comes from the property set by the host before showing the form.
            this.btnAddToBasket.Visible = _addToBasketVisible;

            // Culture must be set before Localize reads the texts, otherwise they come out in the
            // default language.
            this.SetLanguage();
            this.Localize();

            this.toolStrip.Renderer = new BorderlessToolStripRenderer();
            this.toolStripViewer.Renderer = new BorderlessToolStripRenderer();
            this.toolStripThumb.Renderer = new BorderlessToolStripRenderer();

            // Pan is the starting mouse tool, and undo history is limited to one level, so a
            // second edit replaces the earlier undo point.
            this.viewer.MouseTool = MouseToolType.Pan;
            this.viewer.Undos.Levels = 1;

            // Order fixes the mapping in xGetProfile: 0 PDF, 1 JPG, 2 TIF; CheckFileType relies on
            // index 0 being PDF.
            this.cBoxFileExt.Items.Add("PDF");
            this.cBoxFileExt.Items.Add("JPG");
            this.cBoxFileExt.Items.Add("TIF");

            // Binding through Text and Value lets xGetProfile cast SelectedValue straight to an
            // int dpi.
            this.cBoxResolution.DisplayMember = "Text";
            this.cBoxResolution.ValueMember = "Value";

            // Anonymous items; only their Text and Value properties are read, through the binding.
            var resolutions = new[] {new { Text = "100 dpi", Value = 100 },
                                    new { Text = "200 dpi", Value = 200 },
                                    new { Text = "300 dpi", Value = 300 },
                                    new { Text = "400 dpi", Value = 400 },
                                    new { Text = "500 dpi", Value = 500 },
                                    new { Text = "600 dpi", Value = 600 }};

            // After this binding SelectedValue is available; xGetProfile would fail on its cast if
            // called before Load.
            this.cBoxResolution.DataSource = resolutions;

            // Selecting preset 3 raises cBoxProfile_SelectedIndexChanged, which already applies
            // gray, duplex and blank page removal.
            this.cBoxProfile.SelectedIndex = 3;

            // Applies the same preset once more directly; the result is the same because
            // ProfileIndexChanged resets its checkboxes before applying.
            this.ProfileIndexChanged();
            // Defaults: all pages, gray, PDF, 200 dpi (index 1 of the list) and top edge above, so
            // scanned pages are turned 180 degrees until the user changes Paper.
            this.cBoxPageHandle.SelectedIndex = 0;
            this.cBoxColor.SelectedIndex = 1;
            this.cBoxFileExt.SelectedIndex = 0;
            this.cBoxResolution.SelectedIndex = 1;
            this.cBoxPaperEdge.SelectedIndex = 1;
            // A timestamp name is prefilled and the text box gets focus so the user can type over
            // it.
            this.SetFilename();
            this.txtFilename.Select();

            // With no TWAIN devices _device stays null and Scan later shows the not-found warning.
            if (_acquisition.Devices.Count > 0)
            {
                if (string.IsNullOrEmpty(_scanner))
                {
                    _scanner = _acquisition.Devices.Default.Identity.ProductName;
                }

                // CheckProduct may replace _acquisition, so it runs before SetScanner picks the
                // device from the current instance.
                CheckProduct(_scanner);

                statusDeviceName.Text = _scanner;
                SetScanner(_scanner);
            }
        }

        /// <summary>
        /// Appends a page to the viewer collection and the thumbnails and shows it, choosing a zoom
        /// mode from its size relative to the viewer. With a viewer 600 high: a 500-high image
        /// shows at zoom 1; a 1200-high one (under 1500) uses BestFit; a 2200×1700 image whose area
        /// exceeds the viewer's and is taller than wide uses FitToWidth.
        /// </summary>
        private void AddImage(AtalaImage img)
        {
            if (img.Height < this.viewer.Height)
            {
                this.viewer.AutoZoom = AutoZoomMode.None;
                this.viewer.Zoom = 1;
            }
            else if (img.Height < this.viewer.Height * 2.5)
            {
                this.viewer.AutoZoom = AutoZoomMode.BestFit;
            }
            else
            {
                // Only images at least 2.5 times the viewer height reach here; a large area picks
                // fitting along the short side, a small one keeps zoom 1.
                if (img.Height * img.Width > this.viewer.Height * this.viewer.Width)
                {
                    if (img.Height > img.Width)
                    {
                        viewer.AutoZoom = AutoZoomMode.FitToWidth;
                    }
                    else
                    {
                        viewer.AutoZoom = AutoZoomMode.FitToHeight;
                    }
                }
                else
                {
                    this.viewer.AutoZoom = AutoZoomMode.None;
                    this.viewer.Zoom = 1;
                }
            }

            // Count before adding is the new page's index, so _pageIndex, the thumbnail position
            // and its Tag all agree; thumbnailView_SelectedIndexChanged maps back through that
            // Tag.
            _pageIndex = viewer.Images.Count;
            viewer.Images.Add(img);

            thumbnailView.Items.Add(img, null);
            thumbnailView.Items[_pageIndex].Tag = _pageIndex;

            // The newly added page becomes the displayed one, so after a batch the last page is on
            // screen.
            viewer.Image = img;
            RefreshPageLabel();
        }

        /// <summary>
        /// Does nothing when no culture name was given, keeping the thread's current UI culture.
        /// </summary>
        private void SetLanguage()
        {
            if (!string.IsNullOrEmpty(_langCode))
            {
                Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(_langCode);
                rs.Culture = new System.Globalization.CultureInfo(_langCode);
            }
        }

        /// <summary>
        /// Builds a name from the current time as year-month-day-hour-minute-second joined by
        /// dashes; all parts except the year are left-padded to two digits, so month 3 becomes
        /// "03". Two calls within the same second give the same name.
        /// </summary>
        private void SetFilename()
        {
            txtFilename.Text = string.Format("{0}-{1}-{2}-{3}-{4}-{5}",
                                            DateTime.Now.Year,
                                            DateTime.Now.Month.ToString().PadLeft(2, '0'),
                                            DateTime.Now.Day.ToString().PadLeft(2, '0'),
                                            DateTime.Now.Hour.ToString().PadLeft(2, '0'),
                                            DateTime.Now.Minute.ToString().PadLeft(2, '0'),
                                            DateTime.Now.Second.ToString().PadLeft(2, '0'));
        }

        /// <summary>
        /// Fills in the timestamp name only when the box is empty or whitespace, keeping a
        /// user-typed name.
        /// </summary>
        private void SetFilenameIfNull()
        {
            if (String.IsNullOrEmpty(this.txtFilename.Text) || String.IsNullOrWhiteSpace(this.txtFilename.Text))
            {
                this.txtFilename.Text = string.Format("{0}-{1}-{2}-{3}-{4}-{5}",
                                            DateTime.Now.Year,
                                            DateTime.Now.Month.ToString().PadLeft(2, '0'),
                                            DateTime.Now.Day.ToString().PadLeft(2, '0'),
                                            DateTime.Now.Hour.ToString().PadLeft(2, '0'),
                                            DateTime.Now.Minute.ToString().PadLeft(2, '0'),
                                            DateTime.Now.Second.ToString().PadLeft(2, '0'));
            }
        }

        /// <summary>
        /// Nothing is released here; the handler is wired but has no body.
        /// </summary>
        private void FrmScan_FormClosed(object sender, FormClosedEventArgs e)
        {
        }

        /// <summary>
        /// Handles one acquired page at a time and reads the profile from the controls on every
        /// call. The page is converted, turned 180 degrees for TopEdgeAbove, then either added
        /// directly or, with duplex and merge both checked, paired: the first page waits in
        /// _imgFront and the second is drawn next to or under it.
        /// </summary>
        private void acquisition_ImageAcquired(object sender, AcquireEventArgs e)
        {
            Profile profile = this.xGetProfile();

            if (e.Image != null)
            {
                AtalaImage img = AtalaImage.FromBitmap(e.Image);

                if (profile.PaperEdge == PaperEdge.TopEdgeAbove)
                {
                    img = AtalaHelper.Rotate(img, 180);
                }

                // Merging needs both boxes; cBoxDublexScanning_CheckedChanged unchecks merge
                // whenever duplex is turned off.
                if (this.cBoxDublexScanning.Checked && this.cBoxMergeTwoSides.Checked)
                {
                    if (this._imgFront == null)
                    {
                        this._imgFront = img;
                    }
                    else
                    {
                        this._imgBack = img;

                        int width;
                        int height;
                        Point locBack;

                        // The back's shape decides the layout: portrait pages go side by side,
                        // others stacked. Two 1700×2200 sides give a 3400×2200 canvas with the
                        // back at (1700,0); two 2200×1700 sides give 2200×3400 with the back at
                        // (0,1700).
                        if (img.Height > img.Width)
                        {
                            width = this._imgFront.Width + this._imgBack.Width;
                            height = this._imgFront.Height;
                            locBack = new Point(this._imgFront.Width, 0);
                        }
                        else
                        {
                            width = this._imgFront.Width;
                            height = this._imgFront.Height + this._imgBack.Height;
                            locBack = new Point(0, this._imgFront.Height);
                        }

                        // A new 24-bit canvas receives both sides through two overlays, front at
                        // the origin and back at locBack.
                        img = new AtalaImage(width, height, PixelFormat.Pixel24bppBgr);

                        Atalasoft.Imaging.ImageProcessing.OverlayCommand overlayFront =
                            new Atalasoft.Imaging.ImageProcessing.OverlayCommand(this._imgFront, new System.Drawing.Point
                                                                                        (0, 0));
                        overlayFront.Apply(img);

                        Atalasoft.Imaging.ImageProcessing.OverlayCommand overlayBack =
                            new Atalasoft.Imaging.ImageProcessing.OverlayCommand(this._imgBack, new System.Drawing.Point
                                                                                        (locBack.X, locBack.Y));
                        overlayBack.Apply(img);

                        // Clearing both fields makes the next page start a new pair.
                        this._imgFront = null;
                        this._imgBack = null;
                        this.AddImage(img);
                    }
                }
                else
                {
                    this.AddImage(img);
                }
            }
        }

        /// <summary>
        /// Closes the device and re-enables the controls; a pending front side stays in _imgFront
        /// until it is paired with the next page or xClean drops it.
        /// </summary>
        private void acquisition_AcquireCanceled(object sender, EventArgs e)
        {
            _device.Close();
            this.SetEnableAcquire(true);
        }

        /// <summary>
        /// Flushes an unpaired front side as a single page, so five sides with merge give two
        /// merged pages plus one single page, then closes the device and re-enables the controls.
        /// </summary>
        private void acquisition_AcquireFinished(object sender, EventArgs e)
        {
            if (this._imgFront != null)
            {
                this.AddImage(this._imgFront);
                this._imgFront = null;
            }

            _device.Close();
            this.SetEnableAcquire(true);
        }

        /// <summary>
        /// Any device event ends the run: the device is closed, the event name is shown, and the
        /// controls are enabled again.
        /// </summary>
        private void acquisition_DeviceEvent(object sender, DeviceEventArgs e)
        {
            _device.Close();
            MessageBox.Show(e.Event.ToString(), rs.warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            this.SetEnableAcquire(true);
        }

        private void btnScan_Click(object sender, EventArgs e)
        {
            this.Scan();
        }

        /// <summary>
        /// Checks and opens the device, copies the profile onto it, and starts acquisition. Pages
        /// arrive later through the acquisition events, and the controls stay disabled until the
        /// finish, cancel or device-event handler turns them back on. Each early exit re-enables
        /// the controls itself.
        /// </summary>
        private void Scan()
        {
            if (_device == null)
            {
                MessageBox.Show(rs.scannerNotFound, rs.warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.SetEnableAcquire(true);
                return;
            }

            if (_device.TryOpen())
            {
                this.SetEnableAcquire(false);

                Profile profile = this.xGetProfile();
                // The feeder is switched on before its Loaded flag is read, so an empty feeder is
                // detected before any scan starts.
                _device.DocumentFeeder.Enabled = profile.DocumentFeeder;

                if (_device.DocumentFeeder.Enabled && !_device.DocumentFeeder.Loaded)
                {
                    MessageBox.Show(rs.noPaperInFeeder, rs.error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    _device.Close();
                    this.SetEnableAcquire(true);
                    return;
                }

                _device.DuplexEnabled = profile.DuplexScanning;

                // Maps the profile colour choice onto the TWAIN pixel type; the three cases cover
                // all values xGetProfile can set.
                if (profile.ColorType == ColorType.Color)
                {
                    _device.PixelType = ImagePixelType.Color;
                }
                else if (profile.ColorType == ColorType.Gray)
                {
                    _device.PixelType = ImagePixelType.Grayscale;
                }
                else if (profile.ColorType == ColorType.BlackWhite)
                {
                    _device.PixelType = ImagePixelType.BlackAndWhite;
                }

                // The scanner's own dialog is hidden unless Show Interface is checked; resolution
                // uses the same dpi for both axes.
                _device.HideInterface = !profile.ShowInterface;
                _device.Resolution = new TwainResolution(profile.Resolution, profile.Resolution);

                // The checkbox is read directly here; it carries the same value that xGetProfile
                // stores in BlankPageRemoval.
                if (cBoxRemoveBlankPage.Checked)
                {
                    _device.AutoDiscardBlankPages = AutoDiscardMode.Auto;
                }
                else
                {
                    _device.AutoDiscardBlankPages = AutoDiscardMode.Disabled;
                }
                _device.DisplayProgressIndicator = false;

                // Acquire returns before pages arrive, so nothing after it may assume images
                // exist.
                _device.Acquire();
            }
            else
            {
                MessageBox.Show(rs.scannerNotOpened, rs.error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.SetEnableAcquire(true);
                return;
            }
        }

        /// <summary>
        /// Enables or disables every control that could start another action during a scan; Refresh
        /// repaints at once so the change is visible while the scan runs.
        /// </summary>
        private void SetEnableAcquire(bool val)
        {
            btnClean.Enabled = val;
            btnScan.Enabled = val;
            btnSave.Enabled = val;
            btnAddToBasket.Enabled = val;
            gBoxProfile.Enabled = val;
            gBoxFile.Enabled = val;
            toolStripViewer.Enabled = val;
            toolStripThumb.Enabled = val;
            this.Refresh();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnClean_Click(object sender, EventArgs e)
        {
            xClean();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            this.Save();
        }

        /// <summary>
        /// Resets to an empty session: page index, pending duplex halves, thumbnails, images, a new
        /// timestamp name, and the pen mode with its check marks.
        /// </summary>
        public void xClean()
        {
            this._pageIndex = 0;
            this._imgBack = null;
            this._imgFront = null;
            this.thumbnailView.Items.Clear();
            this.viewer.Images.Clear();
            this.SetFilename();
            this.RefreshPageLabel();
            this._drawMode = DrawMenuMode.None;
            this.ClearPenCheck();
        }

        /// <summary>
        /// Removes the pages handed to the basket. A full clean happens when all pages were
        /// handled, when only one image exists, or when every page is selected. Otherwise the
        /// unselected pages are collected and re-added through AddImage, which gives them fresh
        /// consecutive indices and tags.
        /// </summary>
        public void xCleanImagesAddedToBasket()
        {
            Profile profile = this.xGetProfile();

            if (profile.HandleAllPages)
            {
                this.xClean();
                return;
            }

            if (this.viewer.Images.Count == 1)
            {
                this.xClean();
                return;
            }

            if (this.thumbnailView.SelectedIndices.Length == this.viewer.Images.Count)
            {
                this.xClean();
                return;
            }

            this._pageIndex = 0;
            this._imgBack = null;
            this._imgFront = null;
            this.SetFilename();
            this._drawMode = DrawMenuMode.None;
            this.ClearPenCheck();

            ImageCollection restImages = new ImageCollection();

            // With five pages and pages 1 and 3 selected, pages 0, 2 and 4 are kept and become
            // pages 0, 1 and 2.
            for (int i = 0; i < this.viewer.Images.Count; i++)
            {
                if (!this.thumbnailView.SelectedIndices.Contains(i))
                {
                    restImages.Add(viewer.Images[i]);
                }
            }

            this.thumbnailView.Items.Clear();
            this.viewer.Images.Clear();

            // AddImage moves _pageIndex to each new page, so after the loop the last remaining
            // page is shown and the label reflects it.
            foreach (AtalaImage img in restImages)
            {
                this.AddImage(img);
            }

            this.RefreshPageLabel();
        }

        /// <summary>
        /// Validates that there are images and, for selected-page mode, a selection, then prepares
        /// the file type and name and raises xAddToBasketClick with the name only.
        /// </summary>
        private void AddToBasket()
        {
            Profile profile = this.xGetProfile();

            if (this.viewer.Images.Count == 0)
            {
                MessageBox.Show(rs.imageNotFound, rs.warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (profile.HandleSelectedPages && this.thumbnailView.SelectedIndices.Length == 0)
            {
                MessageBox.Show(rs.selectAPage, rs.warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            this.Cursor = Cursors.WaitCursor;

            // May switch JPG to PDF when more than one page is involved, which changes the
            // extension GetFileName appends.
            this.CheckFileType();
            this.SetFilenameIfNull();

            if (this.xAddToBasketClick != null)
            {
                this.xAddToBasketClick(this.GetFileName());
            }

            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// KeyPreview is on, so the form sees these function keys before the focused control does;
        /// F2 cleans, F3 scans, F5 saves and F6 adds to the basket.
        /// </summary>
        private void FrmScan_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2)
            {
                this.xClean();
            }
            else if (e.KeyCode == Keys.F3)
            {
                this.Scan();
            }
            else if (e.KeyCode == Keys.F5)
            {
                this.Save();
            }

            else if (e.KeyCode == Keys.F6)
            {
                this.AddToBasket();
            }
        }

        /// <summary>
        /// Picks an encoder for the profile's file type, each using quality 30; PDF also turns on
        /// the library's advanced image compression and TIFF lets the encoder choose its
        /// compression.
        /// </summary>
        private ImageEncoder GetEncoder(Profile profile)
        {
            ImageEncoder encoder = null;

            if (profile.FileType == FileType.Pdf)
            {
                encoder = new PdfEncoder();
                ((PdfEncoder)encoder).JpegQuality = 30;
                ((PdfEncoder)encoder).UseAdvancedImageCompression = true;
            }
            else if (profile.FileType == FileType.Jpg)
            {
                encoder = new JpegEncoder();
                ((JpegEncoder)encoder).Quality = 30;
            }
            else if (profile.FileType == FileType.Tif)
            {
                encoder = new TiffEncoder();
                ((TiffEncoder)encoder).Compression = TiffCompression.Auto;
                ((TiffEncoder)encoder).JpegQuality = 30;
            }

            return encoder;
        }

        /// <summary>
        /// Returns the text box name plus a dot and the chosen extension item, so "scan" with PDF
        /// becomes "scan.PDF"; an empty box is first refilled with a timestamp.
        /// </summary>
        private string GetFileName()
        {
            if (String.IsNullOrEmpty(this.txtFilename.Text))
            {
                this.SetFilename();
            }

            return this.txtFilename.Text + '.' + this.cBoxFileExt.SelectedItem.ToString();
        }

        /// <summary>
        /// A JPG holds one image, so when more than one page would be written the extension list is
        /// moved to index 0 (PDF). Callers must read the profile again afterwards, as Save does, to
        /// see the new type.
        /// </summary>
        private void CheckFileType()
        {
            Profile profile = this.xGetProfile();

            if (profile.FileType == FileType.Jpg)
            {
                if (profile.HandleSelectedPages && this.thumbnailView.SelectedIndices.Length > 1)
                {
                    this.cBoxFileExt.SelectedIndex = 0;
                }

                if (profile.HandleAllPages && this.viewer.Images.Count > 1)
                {
                    this.cBoxFileExt.SelectedIndex = 0;
                }
            }
        }

        /// <summary>
        /// Validates, prepares the type and name, asks for a target path, forces the profile's
        /// extension onto it, writes through xSave, then refreshes the suggested name and opens the
        /// target folder in the shell.
        /// </summary>
        private void Save()
        {
            Profile profile = this.xGetProfile();

            if (this.viewer.Images.Count == 0)
            {
                this.Cursor = Cursors.Default;
                MessageBox.Show(rs.imageNotFound, rs.warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (profile.HandleSelectedPages && this.thumbnailView.SelectedIndices.Length == 0)
            {
                this.Cursor = Cursors.Default;
                MessageBox.Show(rs.selectAPage, rs.warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            this.CheckFileType();
            // Read again because CheckFileType may have changed the selected extension.
            profile = this.xGetProfile();

            string fileName = this.GetFileName();

            using (var saveFileDialog = new SaveFileDialog())
            {
                saveFileDialog.FileName = fileName;
                saveFileDialog.DefaultExt = profile.FileExtension;
                saveFileDialog.AddExtension = true;
                DialogResult dr = saveFileDialog.ShowDialog();

                if (dr == DialogResult.OK)
                {
                    if (!String.IsNullOrEmpty(saveFileDialog.FileName))
                    {
                        string filePath = saveFileDialog.FileName;
                        string fileExt = Path.GetExtension(saveFileDialog.FileName);
                        // A path whose extension differs is cut and given the profile one:
                        // "report.txt" with PDF becomes "report.PDF", and "report" (empty
                        // extension) also becomes "report.PDF". The comparison is case-sensitive,
                        // so ".pdf" is replaced with ".PDF".
                        if (fileExt != profile.FileExtension)
                        {
                            filePath = filePath.Substring(0, filePath.Length - fileExt.Length );
                            filePath += profile.FileExtension;
                        }

                        profile.FilePath = filePath;

                        // Base name for numbered files in xSave; it is taken from the dialog name
                        // before any extension change.
                        profile.FileNameWithoutExtension = Path.GetFileNameWithoutExtension(saveFileDialog.FileName);

                        xSave(profile);
                        SetFilename();
                        System.Diagnostics.Process.Start(Path.GetDirectoryName(saveFileDialog.FileName));
                    }
                }
            }

        }

        /// <summary>
        /// Writes the chosen pages as the profile describes and returns the written paths.
        /// Validation failures show a warning and return the response as newly created. A single
        /// page always goes to FilePath; several pages go to one file, one file per page, or one
        /// file per pair depending on the separation flags, checked in that order.
        /// </summary>
        public ScanSaveResponse xSave(Profile profile)
        {
            ScanSaveResponse response = new ScanSaveResponse();
            
            if (this.viewer.Images.Count == 0)
            {
                MessageBox.Show(rs.imageNotFound, rs.warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return response;
            }

            if (profile.HandleSelectedPages && this.thumbnailView.SelectedIndices.Length == 0)
            {
                MessageBox.Show(rs.selectAPage, rs.warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return response;
            }

            // The target folder is created when missing; an empty FilePath skips this step.
            if (!string.IsNullOrEmpty(profile.FilePath))
            {
                string path = Path.GetDirectoryName(profile.FilePath);

                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }
            }

            ImageEncoder encoder = GetEncoder(profile);

            ImageCollection resultImgs = new ImageCollection();
            List<string> filePathList = new List<string>();

            // In all-pages mode the viewer's own collection is written; in selected mode pages are
            // gathered in the order SelectedIndices returns them.
            if (profile.HandleAllPages)
            {
                resultImgs = this.viewer.Images;
            }
            else if (profile.HandleSelectedPages)
            {
                foreach (var pageIndex in this.thumbnailView.SelectedIndices)
                {
                    resultImgs.Add(this.viewer.Images[pageIndex]);
                }
            }

            if (resultImgs.Count == 1)
            {
                resultImgs.Save(profile.FilePath, encoder, null);
                response.Success = true;
                filePathList.Add(profile.FilePath);
                response.FilePathList = filePathList;
                return response;
            }
            else if (resultImgs.Count > 1)
            {
                if (profile.SeparateEachImages)
                {
                    string path = Path.GetDirectoryName(profile.FilePath);

                    // Files are numbered from 1: base "scan" with PDF gives scan(1).PDF,
                    // scan(2).PDF, and so on in the directory of FilePath.
                    for (var i = 0; i < resultImgs.Count; i++)
                    {
                        string fileName = profile.FileNameWithoutExtension + "(" + (i + 1) + ")" + profile.FileExtension;
                        string save = Path.Combine(path, fileName);

                        resultImgs[i].Save(save, encoder, null);
                        filePathList.Add(save);
                    }

                    response.Success = true;
                    response.FilePathList = filePathList;
                    return response;
                }
                else if (profile.SeparateEachDuplexImages)
                {
                    string path = Path.GetDirectoryName(profile.FilePath);

                    ImageCollection duplexImgs = new ImageCollection();

                    int counter = 0;

                    // Pages are grouped two at a time and a leftover last page gets its own file:
                    // five pages give (1) with pages 1–2, (2) with 3–4 and (3) with 5.
                    for (var i = 0; i < resultImgs.Count; i++)
                    {
                        duplexImgs.Add(resultImgs[i]);

                        if (duplexImgs.Count == 2 || i == resultImgs.Count - 1)
                        {
                            counter++;
                            string fileName = profile.FileNameWithoutExtension + "(" + counter + ")" + profile.FileExtension;
                            string save = Path.Combine(path, fileName);

                            duplexImgs.Save(save, encoder, null);
                            filePathList.Add(save);
                            duplexImgs.Clear();
                        }
                    }

                    response.Success = true;
                    response.FilePathList = filePathList;
                    return response;
                }
                else
                {
                    resultImgs.Save(profile.FilePath, encoder, null);
                    filePathList.Add(profile.FilePath);
                    response.Success = true;
                    response.FilePathList = filePathList;
                    return response;
                }
            }else return response;
          
        }
        /// <summary>
        /// Shows the page of the focused thumbnail, using its Tag as the index into viewer.Images;
        /// with no images or no focused item nothing changes.
        /// </summary>
        private void thumbnailView_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.viewer.Images.Count == 0)
            {
                return;
            }

            if(this.thumbnailView.FocusedItem == null)
            {
                return;
            }

            this._pageIndex = Convert.ToInt32(this.thumbnailView.FocusedItem.Tag);

            // The bound check skips tags that no longer point at an existing page.
            if (this._pageIndex < this.viewer.Images.Count)
            {
                this.viewer.Image = this.viewer.Images[this._pageIndex];
                this.RefreshPageLabel();
            }
        }

        /// <summary>
        /// Shows "0/0" when there are no pages, otherwise the one-based page number over the count:
        /// _pageIndex 2 with five pages gives "3/5".
        /// </summary>
        private void RefreshPageLabel()
        {
            int pageIndex = this._pageIndex;
            int totPage = this.viewer.Images.Count;

            if (totPage > 0)
            {
                pageIndex = this._pageIndex + 1;
            }

            labelPageIndex.Text = string.Format("{0}/{1}", pageIndex, totPage);
            Refresh();
        }

        private void btnRotateLeft_Click(object sender, EventArgs e)
        {
            RotateLeft();
        }

        private void btnRotateRight_Click(object sender, EventArgs e)
        {
            this.RotateRight();
        }

        /// <summary>
        /// Records an undo point, turns every selected page by -90 degrees in the collection and
        /// its thumbnail, then turns the displayed image the same way; it returns early when
        /// nothing is displayed.
        /// </summary>
        private void RotateLeft()
        {
            if (viewer.Image == null)
            {
                return;
            }

            viewer.Selection = null;
            viewer.Undos.Add(rs.rotateLeft, true);

            foreach (var selectedIndex in this.thumbnailView.SelectedIndices)
            {
                AtalaImage thumbImg = AtalaHelper.Rotate(this.viewer.Images[selectedIndex], -90);
                this.viewer.Images[selectedIndex] = thumbImg;
                this.thumbnailView.Items.Update(this.thumbnailView.Items[selectedIndex], thumbImg);
            }

            viewer.Image = AtalaHelper.Rotate(viewer.Image, -90);
        }

        /// <summary>
        /// Same steps as RotateLeft with +90 degrees.
        /// </summary>
        private void RotateRight()
        {
            if (viewer.Image == null)
            {
                return;
            }

            viewer.Selection = null;
            this.viewer.Undos.Add(rs.rotateRight, true);

            foreach (var selectedIndex in this.thumbnailView.SelectedIndices)
            {
                AtalaImage thumbImg = AtalaHelper.Rotate(this.viewer.Images[selectedIndex], 90);
                this.viewer.Images[selectedIndex] = thumbImg;
                this.thumbnailView.Items.Update(this.thumbnailView.Items[selectedIndex], thumbImg);
            }

            viewer.Image = AtalaHelper.Rotate(viewer.Image, 90);
        }

        /// <summary>
        /// Each zoom-mode item first drops the current selection and then sets the auto zoom mode.
        /// </summary>
        private void menuZoomBestFit_Click(object sender, EventArgs e)
        {
            viewer.Selection = null;
            viewer.AutoZoom = AutoZoomMode.BestFit;
        }

        private void menuZoomBestFitShrink_Click(object sender, EventArgs e)
        {
            viewer.Selection = null;
            viewer.AutoZoom = AutoZoomMode.BestFitShrinkOnly;
        }

        private void menuZoomFitToWidth_Click(object sender, EventArgs e)
        {
            viewer.Selection = null;
            viewer.AutoZoom = AutoZoomMode.FitToWidth;
        }

        private void menuZoomFitToHeight_Click(object sender, EventArgs e)
        {
            viewer.Selection = null;
            viewer.AutoZoom = AutoZoomMode.FitToHeight;
        }

        /// <summary>
        /// Original size needs auto zoom off; otherwise the auto mode would override the fixed zoom
        /// of 1.
        /// </summary>
        private void menuZoomOriginal_Click(object sender, EventArgs e)
        {
            viewer.Selection = null;
            viewer.AutoZoom = AutoZoomMode.None;
            viewer.Zoom = 1;
        }

        /// <summary>
        /// Moves one page back, stopping at the first page.
        /// </summary>
        private void btnPrevious_Click(object sender, EventArgs e)
        {
            if (_pageIndex > 0 && this.viewer.Images.Count > 0)
            {
                _pageIndex -= 1;
                viewer.Image = this.viewer.Images[_pageIndex];
                RefreshPageLabel();
            }
        }

        /// <summary>
        /// Moves one page forward, stopping at the last page.
        /// </summary>
        private void btnNext_Click(object sender, EventArgs e)
        {
            if (_pageIndex < this.viewer.Images.Count - 1 && this.viewer.Images.Count > 0)
            {
                _pageIndex += 1;
                viewer.Image = this.viewer.Images[_pageIndex];
                RefreshPageLabel();
            }
        }

        /// <summary>
        /// Removes the selected pages by rebuilding both lists from the unselected ones, so indices
        /// and thumbnail tags stay consecutive; does nothing when none is selected.
        /// </summary>
        private void contextMenuRemove_Click(object sender, EventArgs e)
        {
            if (this.thumbnailView.SelectedIndices.Length == 0)
            {
                return;
            }

            ImageCollection restImages = new ImageCollection();
           
            for (int i = 0; i < this.viewer.Images.Count; i++)
            {
                if (!this.thumbnailView.SelectedIndices.Contains(i))
                {
                    restImages.Add(viewer.Images[i]);
                }
            }

            this.thumbnailView.Items.Clear();
            this.viewer.Images.Clear();

            foreach (AtalaImage img in restImages)
            {
                this.AddImage(img);
            }

            // AddImage left _pageIndex on the last re-added page; it is reset to the first page
            // for the label.
            this._pageIndex = 0;
            this.RefreshPageLabel();
        }

        private void contextMenuClearSelection_Click(object sender, EventArgs e)
        {
            this.thumbnailView.ClearSelection();
        }

        /// <summary>
        /// Selects every thumbnail one by one through its Selected flag.
        /// </summary>
        private void contextMenuSelectAll_Click(object sender, EventArgs e)
        {
            foreach (Thumbnail thumbnail in this.thumbnailView.Items)
            {
                thumbnail.Selected = true;
            }
        }

        /// <summary>
        /// Merge only applies with duplex, so turning duplex off also unchecks and locks merge.
        /// </summary>
        private void cBoxDublexScanning_CheckedChanged(object sender, EventArgs e)
        {
            if (cBoxDublexScanning.Checked)
            {
                cBoxMergeTwoSides.Enabled = true;
            }
            else
            {
                cBoxMergeTwoSides.Enabled = false;
                cBoxMergeTwoSides.Checked = false;
            }
        }

        /// <summary>
        /// Returns to panning and leaves pen mode, unchecking every pen size.
        /// </summary>
        private void btnHand_Click(object sender, EventArgs e)
        {
            viewer.MouseTool = MouseToolType.Pan;
            viewer.Selection = null;
            this._drawMode = DrawMenuMode.None;
            this.ClearPenCheck();
        }

        /// <summary>
        /// Turns off auto zoom and adds 0.1 to the zoom, keeping the magnifier at four times the
        /// view: zoom 1.0 becomes 1.1 with magnifier 4.4.
        /// </summary>
        private void btnZoomIn_Click(object sender, EventArgs e)
        {
            viewer.Selection = null;
            if (viewer.Image == null)
            {
                return;
            }

            viewer.AutoZoom = AutoZoomMode.None;
            viewer.Zoom = viewer.Zoom + 0.1;
            viewer.Magnifier.Zoom = 4 * viewer.Zoom;
        }

        /// <summary>
        /// Subtracts 0.1 unless the zoom is already below 0.2: from 0.25 it goes to 0.15, and the
        /// next click stops there.
        /// </summary>
        private void btnZoomOut_Click(object sender, EventArgs e)
        {
            viewer.Selection = null;
            if (viewer.Image == null)
            {
                return;
            }

            viewer.AutoZoom = AutoZoomMode.None;

            if (viewer.Zoom < 0.2)
            {
                return;
            }

            viewer.Zoom = viewer.Zoom - 0.1;
            viewer.Magnifier.Zoom = 4 * viewer.Zoom;
        }

        /// <summary>
        /// Leaves pen mode and switches the mouse to rectangle selection when an image is
        /// displayed.
        /// </summary>
        private void btnSelect_Click(object sender, EventArgs e)
        {
            this._drawMode = DrawMenuMode.None;
            this.ClearPenCheck();

            if (this.viewer.Image == null)
            {
                return;
            }

            viewer.MouseTool = MouseToolType.Selection;
        }

        /// <summary>
        /// Needs a visible selection; records an undo point, replaces the displayed image with the
        /// selected region, and refreshes the current page's thumbnail through _pageIndex.
        /// </summary>
        private void btnCrop_Click(object sender, EventArgs e)
        {
            this._drawMode = DrawMenuMode.None;
            this.ClearPenCheck();

            if (this.viewer.Image == null || this.viewer.Selection == null || !this.viewer.Selection.Visible)
            {
                return;
            }


            this.viewer.Undos.Add(rs.crop, true);
            AtalaImage newImage = AtalaHelper.CopySelection(this.viewer.Image, this.viewer.Selection.Bounds);
            this.viewer.Image = newImage;
            this.viewer.Selection = null;
            this.thumbnailView.Items.Update(this.thumbnailView.Items[this._pageIndex], viewer.Image);
        }

        /// <summary>
        /// After undoing, all thumbnails are rebuilt from viewer.Images with their index tags so
        /// the strip matches the collection.
        /// </summary>
        private void btnUndo_Click(object sender, EventArgs e)
        {
            viewer.Undos.Undo();

            this.thumbnailView.Items.Clear();

            for (int i = 0; i < viewer.Images.Count; i++)
            {
                this.thumbnailView.Items.Add(viewer.Images[i], null);
                this.thumbnailView.Items[i].Tag = i;
            }
        }

        /// <summary>
        /// Redo rebuilds the thumbnails in the same way as undo.
        /// </summary>
        private void btnRedo_Click(object sender, EventArgs e)
        {
            viewer.Undos.Redo();

            this.thumbnailView.Items.Clear();

            for (int i = 0; i < viewer.Images.Count; i++)
            {
                this.thumbnailView.Items.Add(viewer.Images[i], null);
                this.thumbnailView.Items[i].Tag = i;
            }
        }

        /// <summary>
        /// Records an undo point and straightens the displayed image, filling uncovered areas with
        /// white.
        /// </summary>
        private void btnDeskew_Click(object sender, EventArgs e)
        {
            if (viewer.Image == null)
            {
                return;
            }

            viewer.Undos.Add(rs.deskew, true);

            viewer.Image = AtalaHelper.DeskewImage(viewer.Image, Color.White);
            viewer.Refresh();
        }

        /// <summary>
        /// Loads an image file, with every frame of a multi-page file added as its own page. The
        /// dialog result is not read; an empty file name, as after cancelling, leaves the session
        /// untouched. The session is cleared before loading, so a read error leaves it empty after
        /// the message.
        /// </summary>
        private void OpenFile()
        {
            using (var ofd = new OpenFileDialog())
            {
                ofd.Filter = rs.image + "|*.JPG;*.JPEG;*.BMP;*.PNG;*.TIFF;*.TIF;*.GIF|" + rs.allFiles + "|*.*";
                ofd.ShowDialog();

                if (string.IsNullOrEmpty(ofd.FileName))
                {
                    return;
                }

                xClean();
                ImageCollection imgCol = new ImageCollection();

                try
                {
                    imgCol = new ImageCollection(ofd.FileName, null);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, rs.error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                foreach (AtalaImage img in imgCol)
                {
                    this.AddImage(img);
                }
            }
        }

        /// <summary>
        /// Records an undo point and replaces the displayed image with the binarize command's
        /// result image.
        /// </summary>
        private void btnBinarize_Click(object sender, EventArgs e)
        {
            if (viewer.Image == null)
            {
                return;
            }

            viewer.Undos.Add(rs.binarize, true);

            Atalasoft.Imaging.ImageProcessing.Document.BinarizeCommand binarizeCommand =
                new Atalasoft.Imaging.ImageProcessing.Document.BinarizeCommand();

            ImageResults imageResults = binarizeCommand.Apply(viewer.Image);

            viewer.Image = imageResults.Image;
            viewer.Refresh();
        }

        /// <summary>
        /// Each of these commands records an undo point, replaces the displayed image with the
        /// helper's result and repaints.
        /// </summary>
        private void btnMarginCrop_Click(object sender, EventArgs e)
        {
            if (viewer.Image == null)
            {
                return;
            }

            viewer.Undos.Add(rs.marginCrop, true);
            viewer.Image = AtalaHelper.MarginCrop(viewer.Image);
            viewer.Refresh();
        }

        private void btnAutoBorderCrop_Click(object sender, EventArgs e)
        {
            if (viewer.Image == null)
            {
                return;
            }

            viewer.Undos.Add(rs.autoBorderCrop, true);
            viewer.Image = AtalaHelper.AutoBorderCrop(viewer.Image);
            viewer.Refresh();
        }

        /// <summary>
        /// Speck removal runs only on 1-bit indexed images; other formats are ignored without a
        /// message.
        /// </summary>
        private void btnSpeckRemoval_Click(object sender, EventArgs e)
        {
            if (viewer.Image == null)
            {
                return;
            }

            if (viewer.Image.PixelFormat != PixelFormat.Pixel1bppIndexed)
            {
                return;
            }

            viewer.Undos.Add(rs.speckRemoval, true);
            viewer.Image = AtalaHelper.SpeckRemoval(viewer.Image);
            viewer.Refresh();
        }

        private void btnHolePunchRemoval_Click(object sender, EventArgs e)
        {
            if (viewer.Image == null)
            {
                return;
            }

            viewer.Undos.Add(rs.holePunchRemoval, true);
            viewer.Image = AtalaHelper.HolePunchRemoval(viewer.Image);
            viewer.Refresh();
        }

        /// <summary>
        /// Line removal has the same 1-bit requirement as speck removal.
        /// </summary>
        private void btnLineRemoval_Click(object sender, EventArgs e)
        {
            if (viewer.Image == null)
            {
                return;
            }

            if (viewer.Image.PixelFormat != PixelFormat.Pixel1bppIndexed)
            {
                return;
            }

            viewer.Undos.Add(rs.lineRemoval, true);

            viewer.Image = AtalaHelper.LineRemoval(viewer.Image);
            viewer.Refresh();
        }

        /// <summary>
        /// Despeckle also needs a 1-bit indexed image.
        /// </summary>
        private void btnDescpeckle_Click(object sender, EventArgs e)
        {
            if (viewer.Image == null)
            {
                return;
            }

            if (viewer.Image.PixelFormat != PixelFormat.Pixel1bppIndexed)
            {
                return;
            }


            viewer.Undos.Add(rs.descpeckle, true);

            viewer.Image = AtalaHelper.Despeckle(viewer.Image);
            viewer.Refresh();
        }

        /// <summary>
        /// Advanced border removal also needs a 1-bit indexed image.
        /// </summary>
        private void btnAdvancedBorderRemoval_Click(object sender, EventArgs e)
        {
            if (viewer.Image == null)
            {
                return;
            }

            if (viewer.Image.PixelFormat != PixelFormat.Pixel1bppIndexed)
            {
                return;
            }

            viewer.Undos.Add(rs.advancedBorderRemoval, true);
            viewer.Image = AtalaHelper.AdvancedBorderRemoval(viewer.Image);
            viewer.Refresh();
        }

        /// <summary>
        /// The button's background colour stores the chosen colour, and the pen and fill tools read
        /// it from there; the dialog always opens on white.
        /// </summary>
        private void btnColorPicker_Click(object sender, EventArgs e)
        {
            ColorDialog colorDialog = new ColorDialog();
            colorDialog.AllowFullOpen = true;
            colorDialog.AnyColor = true;
            colorDialog.SolidColorOnly = false;
            colorDialog.Color = Color.White;

            if (colorDialog.ShowDialog() == DialogResult.OK)
            {
                btnColorPicker.BackColor = colorDialog.Color;
            }
        }

        /// <summary>
        /// Stores the press point in image coordinates: divide by zoom and subtract the image
        /// position scaled the same way. At zoom 2 with image position (-100,0), a press at
        /// (300,50) gives (200,25).
        /// </summary>
        private void viewer_MouseDown(object sender, MouseEventArgs e)
        {
            _polygonPoints = new Point[] { new Point((int)(e.X / viewer.Zoom - (viewer.ImagePosition.X / viewer.Zoom)), (int)(e.Y / viewer.Zoom - (viewer.ImagePosition.Y / viewer.Zoom))) };
        }

        /// <summary>
        /// In freehand mode with the left button held, draws on the displayed image from the last
        /// stored point to the current one and stores the current point; the width comes from the
        /// checked pen item, defaulting to 1.
        /// </summary>
        private void viewer_MouseMovePixel(object sender, MouseEventArgs e)
        {
            if (_drawMode == DrawMenuMode.Freehand)
            {
                if (e.Button == MouseButtons.Left)
                {
                    int penSize = 1;

                    if (btnPen2px.Checked)
                    {
                        penSize = 2;
                    }
                    else if (btnPen5px.Checked)
                    {
                        penSize = 5;
                    }
                    else if (btnPen10px.Checked)
                    {
                        penSize = 10;
                    }

                    AtalaPen pen = new AtalaPen(this.btnColorPicker.BackColor, penSize);

                    Canvas canvas = new Canvas(viewer.Image);
                    canvas.DrawLine(_polygonPoints[0], new Point(e.X, e.Y), pen);

                    _polygonPoints[0] = new Point(e.X, e.Y);

                    viewer.Refresh();
                }
            }
        }

        /// <summary>
        /// The pen dropdown itself does nothing; the size items underneath do the work.
        /// </summary>
        private void btnPen_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// PenClick clears all check marks, so the chosen item is checked afterwards.
        /// </summary>
        private void btnPen1px_Click(object sender, EventArgs e)
        {
            this.PenClick(1);
            this.btnPen1px.Checked = true;
        }

        private void btnPen2px_Click(object sender, EventArgs e)
        {
            this.PenClick(2);
            this.btnPen2px.Checked = true;
        }

        private void btnPen5px_Click(object sender, EventArgs e)
        {
            this.PenClick(5);
            this.btnPen5px.Checked = true;
        }

        private void btnPen10px_Click(object sender, EventArgs e)
        {
            this.PenClick(10);
            this.btnPen10px.Checked = true;
        }

        /// <summary>
        /// Enters freehand mode with the mouse tool off so dragging draws instead of panning. One
        /// undo point is recorded here, so strokes drawn after choosing a size are undone together.
        /// Without a displayed image nothing changes.
        /// </summary>
        private void PenClick(int size)
        {
            if (viewer.Image == null)
            {
                return;
            }

            this.ClearPenCheck();
            viewer.MouseTool = MouseToolType.None;
            this._drawMode = DrawMenuMode.Freehand;

            viewer.Undos.Add("Freehand", true);
        }

        /// <summary>
        /// Unchecks all four pen sizes; viewer_MouseMovePixel then falls back to width 1.
        /// </summary>
        private void ClearPenCheck()
        {
            this.btnPen1px.Checked = false;
            this.btnPen2px.Checked = false;
            this.btnPen5px.Checked = false;
            this.btnPen10px.Checked = false;
        }

        /// <summary>
        /// Records an undo point, then fills the selection rectangle with the picked colour and
        /// refreshes the current thumbnail; without a selection only the undo point is added.
        /// </summary>
        private void btnFill_Click(object sender, EventArgs e)
        {
            if (viewer.Image == null)
            {
                return;
            }

            viewer.Undos.Add("Fill", true);

            if (viewer.Selection != null)
            {
                AtalaImage img = viewer.Image;
                img.FillRectangle(viewer.Selection.Bounds, this.btnColorPicker.BackColor);
                viewer.Image = img;
                viewer.Refresh();
                this.thumbnailView.Items.Update(this.thumbnailView.Items[this._pageIndex], viewer.Image);
            }
        }

        /// <summary>
        /// Rebuilds the acquisition, lists every device name in a single-column table and lets the
        /// user pick one. The first selected row is applied through CheckProduct and then
        /// SetScanner, the status bar is updated, and xScannerSelect is raised.
        /// </summary>
        private void SelectScanner()
        {
            this.InitializeAcquisition();

            DataTable dt = new DataTable();
            DataColumn dc;

            dc = new DataColumn("Name");
            dt.Columns.Add(dc);

            DataRow dr;

            foreach (Device item in _acquisition.Devices)
            {
                dr = dt.NewRow();

                dr["Name"] = item.ToString();

                dt.Rows.Add(dr);
            }

            using (FrmMultiSelectDialog frmMultiSelect = new FrmMultiSelectDialog())
            {
                List<DataGridViewColumn> columns = new List<DataGridViewColumn>();

                DataGridViewColumn columnName = new DataGridViewColumn();
                columnName.Name = "Name";
                columnName.HeaderText = rs.name;
                columnName.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                columns.Add(columnName);

                frmMultiSelect.xColumnList = columns;
                frmMultiSelect.xDisplayMember = "Name";
                frmMultiSelect.xSortColumn = "Name";
                frmMultiSelect.xDataSource = dt;
                frmMultiSelect.ShowDialog();

                if (frmMultiSelect.xSelectedRows != null && frmMultiSelect.xSelectedRows.Count > 0)
                {
                    string scanner = frmMultiSelect.xSelectedRows[0]["Name"].ToString();

                    this.statusDeviceName.Text = scanner;
                    CheckProduct(scanner);
                    SetScanner(scanner);

                    if (xScannerSelect != null)
                    {
                        this.xScannerSelect(scanner);
                    }
                }
            }
        }

        /// <summary>
        /// Assigns the device whose ToString equals the name; when none matches _device keeps its
        /// previous value.
        /// </summary>
        private void SetScanner(string scanner)
        {
            foreach (Device item in _acquisition.Devices)
            {
                if (scanner == item.ToString())
                {
                    _device = item;
                }
            }
        }

        /// <summary>
        /// Builds a fresh Profile from the controls on each call, so changes made in between are
        /// picked up. Unmatched combo indices leave the Profile defaults in place. Separation index
        /// 1 sets only SeparateEachImages and index 2 only SeparateEachDuplexImages. It must not
        /// run before Load binds the resolution list.
        /// </summary>
        public Profile xGetProfile()
        {
            Profile profile = new Profile();

            profile.DuplexScanning = cBoxDublexScanning.Checked;
            profile.MergeTwoSides = cBoxMergeTwoSides.Checked;
            profile.BlankPageRemoval = cBoxRemoveBlankPage.Checked;

            if (cBoxColor.SelectedIndex == 0)
            {
                profile.ColorType = ColorType.Color;
            }
            else if (cBoxColor.SelectedIndex == 1)
            {
                profile.ColorType = ColorType.Gray;
            }
            else if (cBoxColor.SelectedIndex == 2)
            {
                profile.ColorType = ColorType.BlackWhite;
            }

            profile.ShowInterface = cBoxShowInterface.Checked;
            profile.DocumentFeeder = cBoxDocFeeder.Checked;
           
            profile.Resolution = (int)cBoxResolution.SelectedValue;

            profile.FileNameWithoutExtension = this.txtFilename.Text;

            if (this.cBoxFileExt.SelectedIndex == 0)
            {
                profile.FileType = FileType.Pdf;
                profile.FileExtension = ".PDF";
            }
            else if (this.cBoxFileExt.SelectedIndex == 1)
            {
                profile.FileType = FileType.Jpg;
                profile.FileExtension = ".JPG";
            }
            else if (this.cBoxFileExt.SelectedIndex == 2)
            {
                profile.FileType = FileType.Tif;
                profile.FileExtension = ".TIF";
            }

            if (this.cBoxPageHandle.SelectedIndex == 0)
            {
                profile.HandleAllPages = true;
                profile.HandleSelectedPages = false;
            }
            else if (this.cBoxPageHandle.SelectedIndex == 1)
            {
                profile.HandleSelectedPages = true;
                profile.HandleAllPages = false;
            }

            if (this.cBoxSeparate.SelectedIndex == 0)
            {
                profile.SeparateEachImages = false;
                profile.SeparateEachDuplexImages = false;
            }
            else if (this.cBoxSeparate.SelectedIndex == 1)
            {
                profile.SeparateEachImages = true;
            }
            else if (this.cBoxSeparate.SelectedIndex == 2)
            {
                profile.SeparateEachDuplexImages = true;
            }

            if (this.cBoxPaperEdge.SelectedIndex == 0)
            {
                profile.PaperEdge = PaperEdge.None;
            }
            else if (this.cBoxPaperEdge.SelectedIndex == 1)
            {
                profile.PaperEdge = PaperEdge.TopEdgeAbove;
            }
            else if (this.cBoxPaperEdge.SelectedIndex == 2)
            {
                profile.PaperEdge = PaperEdge.BottomEdgeAbove;
            }

            return profile;
        }

        private void btnAddToBasket_Click(object sender, EventArgs e)
        {
            this.AddToBasket();
        }

        private void btnScannerList_Click(object sender, EventArgs e)
        {
            this.SelectScanner();
        }

        private void btnSaveParameters_Click(object sender, EventArgs e)
        {
            this.SaveParameters();
        }

        private void btnSaveXmlParameters_Click(object sender, EventArgs e)
        {
            this.SaveXmlParameters();
        }

        /// <summary>
        /// Opens the device, shows its own settings dialog, then writes the device parameters to a
        /// file the user picks, and closes the device. When no device is set the scanner list is
        /// offered first. Write errors are shown in a message.
        /// </summary>
        private void SaveParameters()
        {
            if (_device == null)
            {
                this.SelectScanner();
            }

            if (_device == null)
            {
                return;
            }

            if (_device.TryOpen())
            {
                _device.ShowUserInterface();

                try
                {
                    using (var saveFileDialog = new SaveFileDialog())
                    {
                        saveFileDialog.FileName = "scannerParameters.ini";
                        saveFileDialog.DefaultExt = "ini";
                        saveFileDialog.AddExtension = true;
                        DialogResult dr = saveFileDialog.ShowDialog();

                        if (dr == DialogResult.OK)
                        {
                            if (!String.IsNullOrEmpty(saveFileDialog.FileName))
                            {
                                string path = saveFileDialog.FileName;

                                using (FileStream fs = new FileStream(path, FileMode.Create))
                                {
                                    _device.SaveParameters(fs);
                                }
                            }
                        }
                    }
                }
                catch (Exception exc)
                {
                    MessageBox.Show(exc.Message, rs.error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                _device.Close();
            }
        }

        /// <summary>
        /// Same flow as SaveParameters but writes the XML form and has no error message around the
        /// write.
        /// </summary>
        private void SaveXmlParameters()
        {
            if (_device == null)
            {
                this.SelectScanner();
            }

            if (_device == null)
            {
                return;
            }

            if (_device.TryOpen())
            {
                _device.ShowUserInterface();

                using (var saveFileDialog = new SaveFileDialog())
                {
                    saveFileDialog.FileName = "scannerParameters.xml";
                    saveFileDialog.DefaultExt = "xml";
                    saveFileDialog.AddExtension = true;
                    DialogResult dr = saveFileDialog.ShowDialog();

                    if (dr == DialogResult.OK)
                    {
                        if (!String.IsNullOrEmpty(saveFileDialog.FileName))
                        {
                            string path = saveFileDialog.FileName;

                            using (FileStream fs = new FileStream(path, FileMode.Create))
                            {
                                _device.SaveXmlParameters(fs);
                            }
                        }
                    }
                }

                _device.Close();
            }
        }

        /// <summary>
        /// For scanner names containing a fixed product substring, switches the TWAIN manager to
        /// 1.x behaviour and rebuilds the acquisition. The switch is global and is not turned back
        /// off for other scanners in this form.
        /// </summary>
        private void CheckProduct(string scanner)
        {
            if (!string.IsNullOrEmpty(scanner))
            {
                if (scanner.Contains("HP Scanjet"))
                {
                    TwainManager.ForceTwain1xBehavior = true;
                    this.InitializeAcquisition();
                }
            }
        }

        /// <summary>
        /// Resets the checkboxes, unlocks the controls and applies a preset by index: 1 gray; 2
        /// gray with duplex; 3 gray, duplex and blank page removal; 4 colour; 5 colour with duplex;
        /// 6 colour, duplex and blank page removal; 7 colour, duplex and merge, with the controls
        /// locked.
        /// </summary>
        private void ProfileIndexChanged()
        {
            this.cBoxDublexScanning.Checked = false;
            this.cBoxMergeTwoSides.Checked = false;
            this.cBoxRemoveBlankPage.Checked = false;
            this.cBoxShowInterface.Checked = false;
            this.SetEnableProfile(true);

            if (this.cBoxProfile.SelectedIndex == 0)
            {
            }
            else if (this.cBoxProfile.SelectedIndex == 1)
            {
                this.cBoxColor.SelectedIndex = 1;
            }
            else if (this.cBoxProfile.SelectedIndex == 2)
            {
                this.cBoxColor.SelectedIndex = 1;
                this.cBoxDublexScanning.Checked = true;
            }
            else if (this.cBoxProfile.SelectedIndex == 3)
            {
                this.cBoxColor.SelectedIndex = 1;
                this.cBoxDublexScanning.Checked = true;
                this.cBoxRemoveBlankPage.Checked = true;
            }
            else if (this.cBoxProfile.SelectedIndex == 4)
            {
                this.cBoxColor.SelectedIndex = 0;
            }
            else if (this.cBoxProfile.SelectedIndex == 5)
            {
                this.cBoxColor.SelectedIndex = 0;
                this.cBoxDublexScanning.Checked = true;
            }
            else if (this.cBoxProfile.SelectedIndex == 6)
            {
                this.cBoxColor.SelectedIndex = 0;
                this.cBoxDublexScanning.Checked = true;
                this.cBoxRemoveBlankPage.Checked = true;
            }
            else if (this.cBoxProfile.SelectedIndex == 7)
            {
                // Duplex is checked before merge so its handler has enabled merge; the lock at the
                // end then freezes the merged setup.
                this.cBoxColor.SelectedIndex = 0;
                this.cBoxDublexScanning.Checked = true;
                this.cBoxMergeTwoSides.Checked = true;
                this.SetEnableProfile(false);
            }
        }

        /// <summary>
        /// Locks or unlocks the controls a preset decides: colour, resolution, paper edge, duplex,
        /// merge and blank page removal.
        /// </summary>
        private void SetEnableProfile(bool val)
        {
            this.cBoxColor.Enabled = val;
            this.cBoxResolution.Enabled = val;
            this.cBoxPaperEdge.Enabled = val;
            this.cBoxDublexScanning.Enabled = val;
            this.cBoxMergeTwoSides.Enabled = val;
            this.cBoxRemoveBlankPage.Enabled = val;
        }

        private void cBoxProfile_SelectedIndexChanged(object sender, EventArgs e)
        {
            ProfileIndexChanged();
        }

        /// <summary>
        /// Checking Show Interface locks the profile controls and unchecking unlocks them all,
        /// including after preset 7 had locked them.
        /// </summary>
        private void cBoxShowInterface_CheckedChanged(object sender, EventArgs e)
        {
            SetEnableProfile(!this.cBoxShowInterface.Checked);
        }

        /// <summary>
        /// Opening a file replaces the current pages.
        /// </summary>
        private void btnOpen_Click(object sender, EventArgs e)
        {
            OpenFile();
        }

        #endregion Methods


    }
}
