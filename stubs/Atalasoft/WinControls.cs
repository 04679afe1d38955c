// Stands in for Atalasoft DotImage WinControls: a viewer that shows the current image of its collection
// (zoom, pan, rubberband selection, undo) and a thumbnail strip with multi-selection.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;

namespace Atalasoft.Imaging.WinControls
{
    public enum AntialiasDisplayMode { ReductionOnly }

    public enum AutoZoomMode { None, BestFit, BestFitShrinkOnly, FitToWidth, FitToHeight }

    public enum MouseToolType { None, Pan, Selection }

    public enum ThumbViewAttribute { None }

    public enum ThumbnailSelectionMode { MultiSelect }

    public class Margin
    {
        private readonly Padding _padding;

        public Margin(int left, int top, int right, int bottom)
        {
            _padding = new Padding(left, top, right, bottom);
        }
    }

    public class Magnifier
    {
        /// <summary>
        /// Stored only; this stub's viewer draws no magnifier, unlike the library's viewer.
        /// </summary>
        public Color BackColor { get; set; }
        public Color BorderColor { get; set; }
        public Size Size { get; set; }
        public double Zoom { get; set; }
    }

    public class RubberbandSelection
    {
        internal RubberbandSelection()
        {
        }

        /// <summary>In image pixels.</summary>
        public Rectangle Bounds { get; internal set; }

        public bool Visible { get; internal set; }
    }

    /// <summary>Keeps copies of the viewer's current image before each change.</summary>
    public class UndoCollection
    {
        private readonly WorkspaceViewer _viewer;
        private readonly List<KeyValuePair<int, AtalaImage>> _undos = new List<KeyValuePair<int, AtalaImage>>();
        private readonly List<KeyValuePair<int, AtalaImage>> _redos = new List<KeyValuePair<int, AtalaImage>>();

        internal UndoCollection(WorkspaceViewer viewer)
        {
            _viewer = viewer;
            Levels = 10;
        }

        public int Levels { get; set; }

        public void Add(string description, bool saveImage)
        {
            if (_viewer.Image == null) return;
            _undos.Add(_viewer.Snapshot());
            if (_undos.Count > Levels) _undos.RemoveAt(0);
            _redos.Clear();
        }

        public void Undo()
        {
            Move(_undos, _redos);
        }

        public void Redo()
        {
            Move(_redos, _undos);
        }

        private void Move(List<KeyValuePair<int, AtalaImage>> from, List<KeyValuePair<int, AtalaImage>> to)
        {
            if (from.Count == 0) return;
            KeyValuePair<int, AtalaImage> state = from[from.Count - 1];
            from.RemoveAt(from.Count - 1);
            if (_viewer.Image != null) to.Add(_viewer.Snapshot());
            _viewer.Restore(state);
        }
    }

    /// <summary>Shows Image, the current item of Images as last set: replacing an item of Images leaves the shown image as it was
    /// (FrmScan turns the selected pages, then the shown one); setting an image not in Images replaces the current item.</summary>
    public class WorkspaceViewer : Control
    {
        private readonly ImageCollection _images = new ImageCollection();
        private readonly Magnifier _magnifier = new Magnifier();
        private readonly UndoCollection _undos;
        private RubberbandSelection _selection;
        private AutoZoomMode _autoZoom;
        private int _current = -1;
        private AtalaImage _shown;
        private double _zoom = 1;
        private Point _offset;
        private Point _drag;

        public WorkspaceViewer()
        {
            DoubleBuffered = true;
            ResizeRedraw = true;
            _undos = new UndoCollection(this);
        }

        public event MouseEventHandler MouseMovePixel;

        /// <summary>
        /// AntialiasDisplay, DisplayProfile and OutputProfile are stored but never read by this
        /// stub's painting, whereas the library's viewer applies them when drawing.
        /// </summary>
        public AntialiasDisplayMode AntialiasDisplay { get; set; }
        public object DisplayProfile { get; set; }
        public object OutputProfile { get; set; }
        public MouseToolType MouseTool { get; set; }
        public ImageCollection Images { get { return _images; } }
        public Magnifier Magnifier { get { return _magnifier; } }
        public UndoCollection Undos { get { return _undos; } }

        public RubberbandSelection Selection
        {
            get { return _selection; }
            set { _selection = value; Invalidate(); }
        }

        public AtalaImage Image
        {
            get { return _current >= 0 && _current < _images.Count ? _shown : null; }
            set
            {
                int index = value == null ? -1 : _images.IndexOf(value);
                if (value == null) _current = -1;
                else if (index >= 0) _current = index;
                else if (Image != null) _images[_current] = value;
                else { _images.Add(value); _current = _images.Count - 1; }
                _shown = value;
                Invalidate();
            }
        }

        public AutoZoomMode AutoZoom
        {
            get { return _autoZoom; }
            set { _zoom = Zoom; _autoZoom = value; Invalidate(); }
        }

        /// <summary>The zoom in use: the one set, or the one the AutoZoom mode gives.</summary>
        public double Zoom
        {
            get
            {
                AtalaImage image = Image;
                if (_autoZoom == AutoZoomMode.None || image == null) return _zoom;
                double w = (double)ClientSize.Width / image.Width, h = (double)ClientSize.Height / image.Height;
                switch (_autoZoom)
                {
                    case AutoZoomMode.FitToWidth: return w;
                    case AutoZoomMode.FitToHeight: return h;
                    case AutoZoomMode.BestFitShrinkOnly: return Math.Min(1, Math.Min(w, h));
                    default: return Math.Min(w, h);
                }
            }
            set { _zoom = value; Invalidate(); }
        }

        /// <summary>Where the image's top-left corner is drawn: centred if it fits, else panned.</summary>
        public Point ImagePosition
        {
            get
            {
                Size size = Scaled();
                _offset = new Point(Math.Max(Math.Min(_offset.X, 0), ClientSize.Width - size.Width), Math.Max(Math.Min(_offset.Y, 0), ClientSize.Height - size.Height));
                return new Point(size.Width < ClientSize.Width ? (ClientSize.Width - size.Width) / 2 : _offset.X,
                    size.Height < ClientSize.Height ? (ClientSize.Height - size.Height) / 2 : _offset.Y);
            }
        }

        internal KeyValuePair<int, AtalaImage> Snapshot()
        {
            return new KeyValuePair<int, AtalaImage>(_current, Image.Clone());
        }

        internal void Restore(KeyValuePair<int, AtalaImage> state)
        {
            if (state.Key >= _images.Count) return;
            _images[state.Key] = state.Value;
            _current = state.Key;
            _shown = state.Value;
            Invalidate();
        }

        private Size Scaled()
        {
            AtalaImage image = Image;
            return image == null ? Size.Empty : new Size((int)(image.Width * Zoom), (int)(image.Height * Zoom));
        }

        private Point ToImage(Point p)
        {
            Point position = ImagePosition;
            return new Point((int)((p.X - position.X) / Zoom), (int)((p.Y - position.Y) / Zoom));
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            AtalaImage image = Image;
            if (image == null) return;
            Point position = ImagePosition;
            e.Graphics.InterpolationMode = InterpolationMode.HighQualityBilinear;
            e.Graphics.DrawImage(image.Bitmap, new Rectangle(position, Scaled()));
            if (_selection == null || !_selection.Visible) return;
            Rectangle b = _selection.Bounds;
            using (Pen pen = new Pen(Color.Black) { DashStyle = DashStyle.Dash })
                e.Graphics.DrawRectangle(pen, (int)(position.X + b.X * Zoom), (int)(position.Y + b.Y * Zoom), (int)(b.Width * Zoom), (int)(b.Height * Zoom));
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            _drag = e.Location;
            if (MouseTool == MouseToolType.Selection && Image != null) Selection = new RubberbandSelection();
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (Image == null) return;
            Point pixel = ToImage(e.Location);
            if (MouseMovePixel != null) MouseMovePixel(this, new MouseEventArgs(e.Button, e.Clicks, pixel.X, pixel.Y, e.Delta));
            if (e.Button != MouseButtons.Left) return;
            if (MouseTool == MouseToolType.Pan)
            {
                _offset = new Point(_offset.X + e.X - _drag.X, _offset.Y + e.Y - _drag.Y);
                _drag = e.Location;
                Invalidate();
            }
            else if (MouseTool == MouseToolType.Selection && _selection != null)
            {
                Point start = ToImage(_drag);
                Rectangle r = Rectangle.FromLTRB(Math.Min(start.X, pixel.X), Math.Min(start.Y, pixel.Y), Math.Max(start.X, pixel.X), Math.Max(start.Y, pixel.Y));
                _selection.Bounds = Rectangle.Intersect(r, new Rectangle(0, 0, Image.Width, Image.Height));
                _selection.Visible = true;
                Invalidate();
            }
        }
    }

    public class Thumbnail
    {
        private ThumbnailView _view;
        private Bitmap _picture;
        private bool _selected;

        internal Thumbnail(Bitmap picture, string text)
        {
            _picture = picture;
            Text = text;
        }

        public string Text { get; set; }
        public object Tag { get; set; }

        public bool Selected
        {
            get { return _selected; }
            set { _selected = value; if (_view != null) _view.Invalidate(); }
        }

        internal ThumbnailView View { set { _view = value; } }

        internal Bitmap Picture
        {
            get { return _picture; }
            set { _picture.Dispose(); _picture = value; }
        }
    }

    public class ThumbnailCollection : Collection<Thumbnail>
    {
        private readonly ThumbnailView _view;

        internal ThumbnailCollection(ThumbnailView view)
        {
            _view = view;
        }

        public void Add(AtalaImage image, string text)
        {
            Add(new Thumbnail(_view.MakePicture(image), text));
        }

        public void Update(Thumbnail item, AtalaImage image)
        {
            item.Picture = _view.MakePicture(image);
            _view.Changed();
        }

        protected override void InsertItem(int index, Thumbnail item)
        {
            item.View = _view;
            base.InsertItem(index, item);
            _view.Changed();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            _view.Changed();
        }
    }

    /// <summary>A column of thumbnails; click selects one, Ctrl+click adds or removes one.</summary>
    public class ThumbnailView : ScrollableControl
    {
        private readonly ThumbnailCollection _items;
        private Thumbnail _focusedItem;

        public ThumbnailView()
        {
            DoubleBuffered = true;
            AutoScroll = true;
            ThumbnailSize = new Size(100, 100);
            HighlightBackgroundColor = SystemColors.Highlight;
            _items = new ThumbnailCollection(this);
        }

        public event EventHandler SelectedIndexChanged;

        /// <summary>
        /// Most of these display settings, such as DisplayText, Margins, ThumbnailBackground,
        /// ThumbnailOffset and the selection-rectangle colours, are stored but never read in this
        /// stub, which paints each thumbnail centred in one column; the library's view uses them in
        /// layout and painting.
        /// </summary>
        public ThumbViewAttribute DisplayText { get; set; }
        public Color DragSelectionColor { get; set; }
        public Color HighlightBackgroundColor { get; set; }
        public Color HighlightTextColor { get; set; }
        public string LoadErrorMessage { get; set; }
        public Margin Margins { get; set; }
        /// <summary>
        /// Stored but never read in this stub, where click and Ctrl+click selection always work as
        /// described above whatever mode is set.
        /// </summary>
        public ThumbnailSelectionMode SelectionMode { get; set; }
        public Color SelectionRectangleBackColor { get; set; }
        public DashStyle SelectionRectangleDashStyle { get; set; }
        public Color SelectionRectangleLineColor { get; set; }
        public int Spacing { get; set; }
        public Image ThumbnailBackground { get; set; }
        public Point ThumbnailOffset { get; set; }
        public Size ThumbnailSize { get; set; }
        public ThumbnailCollection Items { get { return _items; } }
        public Thumbnail FocusedItem { get { return _focusedItem; } }

        public int[] SelectedIndices
        {
            get { return Enumerable.Range(0, _items.Count).Where(i => _items[i].Selected).ToArray(); }
        }

        public void ClearSelection()
        {
            foreach (Thumbnail item in _items) item.Selected = false;
        }

        internal Bitmap MakePicture(AtalaImage image)
        {
            double scale = Math.Min((ThumbnailSize.Width - 8.0) / image.Width, (ThumbnailSize.Height - 8.0) / image.Height);
            Bitmap picture = new Bitmap(Math.Max(1, (int)(image.Width * scale)), Math.Max(1, (int)(image.Height * scale)));
            using (Graphics g = Graphics.FromImage(picture))
            {
                g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                g.DrawImage(image.Bitmap, new Rectangle(Point.Empty, picture.Size));
            }
            return picture;
        }

        internal void Changed()
        {
            if (_focusedItem != null && !_items.Contains(_focusedItem)) _focusedItem = null;
            AutoScrollMinSize = new Size(0, _items.Count * (ThumbnailSize.Height + Spacing));
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            for (int i = 0; i < _items.Count; i++)
            {
                Rectangle cell = new Rectangle((ClientSize.Width - ThumbnailSize.Width) / 2, AutoScrollPosition.Y + i * (ThumbnailSize.Height + Spacing), ThumbnailSize.Width, ThumbnailSize.Height);
                if (_items[i].Selected)
                    using (SolidBrush brush = new SolidBrush(HighlightBackgroundColor)) e.Graphics.FillRectangle(brush, cell);
                Bitmap picture = _items[i].Picture;
                e.Graphics.DrawImage(picture, cell.X + (cell.Width - picture.Width) / 2, cell.Y + (cell.Height - picture.Height) / 2, picture.Width, picture.Height);
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            Focus();
            int index = (e.Y - AutoScrollPosition.Y) / (ThumbnailSize.Height + Spacing);
            if (e.Button != MouseButtons.Left || index < 0 || index >= _items.Count) return;
            if ((ModifierKeys & Keys.Control) == Keys.Control) _items[index].Selected = !_items[index].Selected;
            else
            {
                ClearSelection();
                _items[index].Selected = true;
            }
            _focusedItem = _items[index];
            if (SelectedIndexChanged != null) SelectedIndexChanged(this, EventArgs.Empty);
        }
    }
}
