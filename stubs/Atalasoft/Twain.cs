// Stands in for Atalasoft DotTwain. There is no TWAIN scanner: when the environment variable ScanSourceFolder
// names a folder, Acquisition offers one device that "scans" the image files there (every page of each, by name).
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Xml;

namespace Atalasoft.Twain
{
    public delegate void ImageAcquiredEventHandler(object sender, AcquireEventArgs e);

    public delegate void DeviceEventHandler(object sender, DeviceEventArgs e);

    public enum AutoDiscardMode { Disabled, Auto }

    public enum ImagePixelType { BlackAndWhite, Grayscale, Color }

    public class AcquireEventArgs : EventArgs
    {
        private readonly Bitmap _image;

        internal AcquireEventArgs(Bitmap image)
        {
            _image = image;
        }

        public Bitmap Image { get { return _image; } }
    }

    public class DeviceEventArgs : EventArgs
    {
        private readonly object _event;

        internal DeviceEventArgs(object deviceEvent)
        {
            _event = deviceEvent;
        }

        public object Event { get { return _event; } }
    }

    public struct TwainResolution
    {
        private readonly float _x;
        private readonly float _y;

        public TwainResolution(float x, float y)
        {
            _x = x;
            _y = y;
        }

        public override string ToString()
        {
            return _x + "x" + _y;
        }
    }

    public static class TwainManager
    {
        public static bool ForceTwain1xBehavior { get; set; }
    }

    public class Identity
    {
        private readonly string _productName;

        internal Identity(string productName)
        {
            _productName = productName;
        }

        public string ProductName { get { return _productName; } }
    }

    public class Feeder
    {
        private readonly Device _device;

        internal Feeder(Device device)
        {
            _device = device;
        }

        /// <summary>
        /// Stored but never read in this stub, which reads every file in the folder whatever this
        /// is set to, whereas the library sets the scanner's feeder with it.
        /// </summary>
        public bool Enabled { get; set; }

        /// <summary>True while the source folder holds an image file.</summary>
        public bool Loaded { get { return _device.Pages().Any(); } }
    }

    public class DeviceCollection : Collection<Device>
    {
        public Device Default { get { return Count > 0 ? this[0] : null; } }
    }

    public class Acquisition
    {
        private const string SourceFolderVariable = "ScanSourceFolder";

        private readonly DeviceCollection _devices = new DeviceCollection();

        /// <summary>
        /// Only the folder device can appear here, whereas the library's Acquisition lists the
        /// TWAIN sources installed on the machine.
        /// </summary>
        public Acquisition()
        {
            string folder = Environment.GetEnvironmentVariable(SourceFolderVariable);
            if (!string.IsNullOrEmpty(folder)) _devices.Add(new Device(this, folder));
        }

        public event ImageAcquiredEventHandler ImageAcquired;
        public event EventHandler AcquireCanceled;
        public event EventHandler AcquireFinished;
        public event DeviceEventHandler DeviceEvent;

        public DeviceCollection Devices { get { return _devices; } }

        internal void OnImageAcquired(Bitmap image)
        {
            if (ImageAcquired != null) ImageAcquired(this, new AcquireEventArgs(image));
        }

        internal void OnAcquireFinished(bool canceled)
        {
            EventHandler handler = canceled ? AcquireCanceled : AcquireFinished;
            if (handler != null) handler(this, EventArgs.Empty);
        }

        internal void OnDeviceEvent(object deviceEvent)
        {
            if (DeviceEvent != null) DeviceEvent(this, new DeviceEventArgs(deviceEvent));
        }
    }

    public class Device
    {
        private static readonly string[] _extensions = { ".bmp", ".gif", ".jpg", ".jpeg", ".png", ".tif", ".tiff" };

        private readonly Acquisition _acquisition;
        private readonly string _folder;
        private readonly Identity _identity = new Identity("Folder Scanner");
        private readonly Feeder _documentFeeder;

        internal Device(Acquisition acquisition, string folder)
        {
            _acquisition = acquisition;
            _folder = folder;
            _documentFeeder = new Feeder(this);
            PixelType = ImagePixelType.Color;
        }

        public Identity Identity { get { return _identity; } }
        public Feeder DocumentFeeder { get { return _documentFeeder; } }
        /// <summary>
        /// These settings are stored but never read when acquiring, so pages come from the files as
        /// they are, whereas the library passes them to the TWAIN driver.
        /// </summary>
        public AutoDiscardMode AutoDiscardBlankPages { get; set; }
        public bool DisplayProgressIndicator { get; set; }
        public bool DuplexEnabled { get; set; }
        public bool HideInterface { get; set; }
        public ImagePixelType PixelType { get; set; }
        public TwainResolution Resolution { get; set; }

        public bool TryOpen()
        {
            return Directory.Exists(_folder);
        }

        /// <summary>
        /// Does nothing in this stub, whereas the library closes the open TWAIN source.
        /// </summary>
        public void Close()
        {
        }

        /// <summary>Hands each page of the folder's image files to ImageAcquired, then raises AcquireFinished;
        /// AcquireCanceled when there is no file, DeviceEvent (with the error text) at a file that is no image.</summary>
        public void Acquire()
        {
            string[] pages = Pages();
            foreach (string file in pages)
            {
                Image image;
                try { image = Image.FromFile(file); }
                catch (Exception ex)
                {
                    _acquisition.OnDeviceEvent(Path.GetFileName(file) + ": " + ex.Message);
                    return;
                }
                using (image)
                    for (int i = 0; i < image.GetFrameCount(FrameDimension.Page); i++)
                    {
                        image.SelectActiveFrame(FrameDimension.Page, i);
                        using (Bitmap page = Imaging.AtalaImage.WithResolution(new Bitmap(image), image)) _acquisition.OnImageAcquired(page);
                    }
            }
            _acquisition.OnAcquireFinished(pages.Length == 0);
        }

        /// <summary>
        /// Empty in this stub, which has no driver dialog, whereas the library shows the source's
        /// own interface.
        /// </summary>
        public void ShowUserInterface()
        {
        }

        public void SaveParameters(Stream stream)
        {
            StreamWriter writer = new StreamWriter(stream);
            writer.WriteLine("PixelType=" + PixelType);
            writer.WriteLine("Resolution=" + Resolution);
            writer.WriteLine("DuplexEnabled=" + DuplexEnabled);
            writer.Flush();
        }

        public void SaveXmlParameters(Stream stream)
        {
            using (XmlWriter writer = XmlWriter.Create(stream))
            {
                writer.WriteStartElement("Parameters");
                writer.WriteElementString("PixelType", PixelType.ToString());
                writer.WriteElementString("Resolution", Resolution.ToString());
                writer.WriteElementString("DuplexEnabled", DuplexEnabled.ToString());
                writer.WriteEndElement();
            }
        }

        public override string ToString()
        {
            return _identity.ProductName;
        }

        internal string[] Pages()
        {
            return Directory.Exists(_folder) ? Directory.GetFiles(_folder).Where(f => _extensions.Contains(Path.GetExtension(f).ToLowerInvariant())).OrderBy(f => f).ToArray() : new string[0];
        }
    }
}
