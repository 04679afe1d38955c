// Stands in for Atalasoft DotImage encoders: JPEG with System.Drawing, multi-page TIFF written here
// (libgdiplus cannot add TIFF frames), PDF through PDFsharp.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using PdfSharp.Drawing;
using PdfSharp.Pdf;

namespace Atalasoft.Imaging.Codec
{
    public enum TiffCompression { Auto }

    public abstract class ImageEncoder
    {
        internal abstract void Save(Stream stream, IList<AtalaImage> images);

        internal static void SaveJpeg(Image image, Stream stream, int quality)
        {
            ImageCodecInfo codec = Array.Find(ImageCodecInfo.GetImageEncoders(), c => c.FormatID == ImageFormat.Jpeg.Guid);
            using (EncoderParameters parameters = new EncoderParameters(1))
            {
                parameters.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, (long)quality);
                image.Save(stream, codec, parameters);
            }
        }
    }

    public class JpegEncoder : ImageEncoder
    {
        public int Quality { get; set; } = 80;

        internal override void Save(Stream stream, IList<AtalaImage> images)
        {
            if (images.Count != 1) throw new NotSupportedException("A JPEG file holds one page.");
            SaveJpeg(images[0].Bitmap, stream, Quality);
        }
    }

    /// <summary>Writes uncompressed strips: 24 bpp as RGB, 1 bpp as bilevel (1 = white).</summary>
    public class TiffEncoder : ImageEncoder
    {
        /// <summary>
        /// Compression and JpegQuality are stored but never read in this stub, which writes every
        /// page uncompressed; the library's encoder applies the compression chosen.
        /// </summary>
        public TiffCompression Compression { get; set; }

        public int JpegQuality { get; set; } = 80;

        internal override void Save(Stream stream, IList<AtalaImage> images)
        {
            MemoryStream ms = new MemoryStream();
            BinaryWriter w = new BinaryWriter(ms);
            w.Write((ushort)0x4949);
            w.Write((ushort)42);
            long next = ms.Position;
            w.Write(0);
            foreach (AtalaImage image in images)
            {
                bool bw = image.PixelFormat == PixelFormat.Pixel1bppIndexed;
                int stride;
                byte[] src = AtalaImage.Bytes(image.Bitmap, out stride);
                int row = bw ? (image.Width + 7) / 8 : image.Width * 3;
                uint data = (uint)ms.Position;
                for (int y = 0; y < image.Height; y++)
                    for (int x = 0; x < row; x++)
                        w.Write(bw ? src[y * stride + x] : src[y * stride + x - x % 3 + 2 - x % 3]);
                if (ms.Position % 2 == 1) w.Write((byte)0);
                uint res = (uint)ms.Position;
                w.Write((uint)Math.Round(image.Resolution.X)); w.Write(1u);
                w.Write((uint)Math.Round(image.Resolution.Y)); w.Write(1u);
                uint bits = (uint)ms.Position;
                w.Write((ushort)8); w.Write((ushort)8); w.Write((ushort)8); w.Write((ushort)0);
                uint ifd = (uint)ms.Position;
                ms.Position = next;
                w.Write(ifd);
                ms.Position = ifd;
                w.Write((ushort)12);
                Entry(w, 256, 4, 1, (uint)image.Width);
                Entry(w, 257, 4, 1, (uint)image.Height);
                Entry(w, 258, 3, bw ? 1u : 3u, bw ? 1u : bits);
                Entry(w, 259, 3, 1, 1);
                Entry(w, 262, 3, 1, bw ? 1u : 2u);
                Entry(w, 273, 4, 1, data);
                Entry(w, 277, 3, 1, bw ? 1u : 3u);
                Entry(w, 278, 4, 1, (uint)image.Height);
                Entry(w, 279, 4, 1, (uint)(row * image.Height));
                Entry(w, 282, 5, 1, res);
                Entry(w, 283, 5, 1, res + 8);
                Entry(w, 296, 3, 1, 2);
                next = ms.Position;
                w.Write(0);
            }
            w.Flush();
            ms.WriteTo(stream);
        }

        private static void Entry(BinaryWriter w, ushort tag, ushort type, uint count, uint value)
        {
            w.Write(tag);
            w.Write(type);
            w.Write(count);
            w.Write(value);
        }
    }
}

namespace Atalasoft.Imaging.Codec.Pdf
{
    /// <summary>One page per image, the image drawn as JPEG at its size in points.</summary>
    public class PdfEncoder : ImageEncoder
    {
        public int JpegQuality { get; set; } = 80;

        /// <summary>
        /// Stored but never read in this stub, where every page, bilevel ones included, goes in as
        /// JPEG; the library's encoder acts on this setting.
        /// </summary>
        public bool UseAdvancedImageCompression { get; set; }

        internal override void Save(Stream stream, IList<AtalaImage> images)
        {
            List<MemoryStream> jpegs = new List<MemoryStream>();
            using (PdfDocument document = new PdfDocument())
            {
                foreach (AtalaImage image in images)
                {
                    MemoryStream jpeg = new MemoryStream();
                    jpegs.Add(jpeg);
                    SaveJpeg(image.Bitmap, jpeg, JpegQuality);
                    jpeg.Position = 0;
                    XImage picture = XImage.FromStream(jpeg);
                    PdfPage page = document.AddPage();
                    page.Width = XUnit.FromPoint(image.Width * 72.0 / image.Resolution.X);
                    page.Height = XUnit.FromPoint(image.Height * 72.0 / image.Resolution.Y);
                    using (XGraphics g = XGraphics.FromPdfPage(page))
                        g.DrawImage(picture, 0, 0, page.Width.Point, page.Height.Point);
                }
                document.Save(stream, false);
            }
            jpegs.ForEach(j => j.Dispose());
        }
    }
}
