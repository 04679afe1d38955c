// Stands in for Atalasoft DotImage: AtalaImage, held as a System.Drawing bitmap (24 bpp or 1 bpp), and its collection.
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using Atalasoft.Imaging.Codec;

namespace Atalasoft.Imaging
{
    /// <summary>
    /// Only two pixel formats exist in this stub, whereas the library's AtalaImage supports many
    /// more, such as grayscale and 32-bit colour.
    /// </summary>
    public enum PixelFormat { Pixel1bppIndexed, Pixel24bppBgr }

    public enum LicenseEdition { NET }

    public enum ResolutionUnit { DotsPerInch }

    public delegate void ProgressEventHandler(object sender, EventArgs e);

    public struct Dpi
    {
        private readonly double _x;
        private readonly double _y;
        private readonly ResolutionUnit _units;

        public Dpi(double x, double y, ResolutionUnit units)
        {
            _x = x;
            _y = y;
            _units = units;
        }

        public double X { get { return _x; } }
        public double Y { get { return _y; } }
        public ResolutionUnit Units { get { return _units; } }
    }

    public class AtalaImage : IDisposable
    {
        private Bitmap _bitmap;

        public AtalaImage(int width, int height, PixelFormat pixelFormat)
        {
            _bitmap = new Bitmap(width, height, pixelFormat == PixelFormat.Pixel1bppIndexed
                ? System.Drawing.Imaging.PixelFormat.Format1bppIndexed : System.Drawing.Imaging.PixelFormat.Format24bppRgb);
            _bitmap.SetResolution(96, 96);
        }

        internal AtalaImage(Bitmap bitmap)
        {
            _bitmap = bitmap;
        }

        internal Bitmap Bitmap { get { return _bitmap; } }

        public static LicenseEdition Edition { get { return LicenseEdition.NET; } }

        public int Width { get { return _bitmap.Width; } }

        public int Height { get { return _bitmap.Height; } }

        public PixelFormat PixelFormat
        {
            get { return _bitmap.PixelFormat == System.Drawing.Imaging.PixelFormat.Format1bppIndexed ? PixelFormat.Pixel1bppIndexed : PixelFormat.Pixel24bppBgr; }
        }

        public Dpi Resolution
        {
            get { return new Dpi(_bitmap.HorizontalResolution, _bitmap.VerticalResolution, ResolutionUnit.DotsPerInch); }
            set { _bitmap.SetResolution((float)value.X, (float)value.Y); }
        }

        /// <summary>Copies the picture: 1 bpp pictures stay 1 bpp, all others become 24 bpp.</summary>
        public static AtalaImage FromBitmap(Image bitmap)
        {
            if (bitmap.PixelFormat == System.Drawing.Imaging.PixelFormat.Format1bppIndexed)
                return new AtalaImage(WithResolution(((Bitmap)bitmap).Clone(new Rectangle(Point.Empty, bitmap.Size), bitmap.PixelFormat), bitmap));
            return new AtalaImage(To24(bitmap));
        }

        public void FillRectangle(Rectangle rect, Color color)
        {
            Draw(g => { using (SolidBrush brush = new SolidBrush(color)) g.FillRectangle(brush, rect); });
        }

        /// <summary>
        /// The progress handler is passed on but never raised in this stub, whereas the library
        /// reports saving progress through it.
        /// </summary>
        public void Save(string fileName, ImageEncoder encoder, ProgressEventHandler progress)
        {
            new ImageCollection { this }.Save(fileName, encoder, progress);
        }

        public void Dispose()
        {
            _bitmap.Dispose();
        }

        internal AtalaImage Clone()
        {
            return new AtalaImage(_bitmap.Clone(new Rectangle(Point.Empty, _bitmap.Size), _bitmap.PixelFormat));
        }

        /// <summary>Draws with GDI+; a 1 bpp picture is drawn on a 24 bpp copy and thresholded back.</summary>
        internal void Draw(Action<Graphics> draw)
        {
            if (PixelFormat == PixelFormat.Pixel24bppBgr)
            {
                using (Graphics g = Graphics.FromImage(_bitmap)) draw(g);
                return;
            }
            using (Bitmap rgb = To24(_bitmap))
            {
                using (Graphics g = Graphics.FromImage(rgb)) draw(g);
                _bitmap.Dispose();
                _bitmap = Binarize(rgb);
            }
        }

        internal static Bitmap To24(Image image)
        {
            Bitmap result = new Bitmap(image.Width, image.Height, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
            WithResolution(result, image);
            using (Graphics g = Graphics.FromImage(result))
            {
                g.Clear(Color.White);
                g.DrawImage(image, new Rectangle(Point.Empty, image.Size));
            }
            return result;
        }

        /// <summary>Gives the bitmap the resolution of another image, 96 dpi where that has none (libgdiplus leaves new bitmaps at 0).</summary>
        internal static Bitmap WithResolution(Bitmap bitmap, Image from)
        {
            bitmap.SetResolution(from.HorizontalResolution > 0 ? from.HorizontalResolution : 96, from.VerticalResolution > 0 ? from.VerticalResolution : 96);
            return bitmap;
        }

        internal static byte[] Bytes(Bitmap bitmap, out int stride)
        {
            BitmapData data = bitmap.LockBits(new Rectangle(Point.Empty, bitmap.Size), ImageLockMode.ReadOnly, bitmap.PixelFormat);
            stride = data.Stride;
            byte[] bytes = new byte[stride * bitmap.Height];
            Marshal.Copy(data.Scan0, bytes, 0, bytes.Length);
            bitmap.UnlockBits(data);
            return bytes;
        }

        /// <summary>Threshold at mid grey: a 1 bpp picture (palette 0 black, 1 white).</summary>
        internal static Bitmap Binarize(Bitmap rgb)
        {
            int srcStride;
            byte[] src = Bytes(rgb, out srcStride);
            Bitmap result = new Bitmap(rgb.Width, rgb.Height, System.Drawing.Imaging.PixelFormat.Format1bppIndexed);
            WithResolution(result, rgb);
            BitmapData data = result.LockBits(new Rectangle(Point.Empty, rgb.Size), ImageLockMode.WriteOnly, result.PixelFormat);
            byte[] bits = new byte[data.Stride * rgb.Height];
            for (int y = 0; y < rgb.Height; y++)
                for (int x = 0; x < rgb.Width; x++)
                {
                    int i = y * srcStride + x * 3;
                    if (src[i] * 114 + src[i + 1] * 587 + src[i + 2] * 299 >= 128000)
                        bits[y * data.Stride + x / 8] |= (byte)(0x80 >> (x % 8));
                }
            Marshal.Copy(bits, 0, data.Scan0, bits.Length);
            result.UnlockBits(data);
            return result;
        }
    }

    public class ImageCollection : Collection<AtalaImage>
    {
        public ImageCollection()
        {
        }

        /// <summary>Reads every page of an image file.</summary>
        public ImageCollection(string fileName, ProgressEventHandler progress)
        {
            using (Image image = Image.FromFile(fileName))
            {
                int count = image.GetFrameCount(FrameDimension.Page);
                for (int i = 0; i < count; i++)
                {
                    image.SelectActiveFrame(FrameDimension.Page, i);
                    Add(AtalaImage.FromBitmap(image));
                }
            }
        }

        public void Save(string fileName, ImageEncoder encoder, ProgressEventHandler progress)
        {
            using (FileStream stream = File.Create(fileName))
                encoder.Save(stream, this);
        }
    }
}
