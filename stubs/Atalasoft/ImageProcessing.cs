// Stands in for Atalasoft DotImage image commands: crop, overlay, rotate and resample done with System.Drawing.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Atalasoft.Imaging.ImageProcessing
{
    public enum ResampleMethod { Default }

    public class ImageResults
    {
        private readonly AtalaImage _image;
        private readonly bool _isImageSourceImage;

        internal ImageResults(AtalaImage image, bool isImageSourceImage)
        {
            _image = image;
            _isImageSourceImage = isImageSourceImage;
        }

        public AtalaImage Image { get { return _image; } }

        public bool IsImageSourceImage { get { return _isImageSourceImage; } }
    }

    public abstract class ImageCommand
    {
        /// <summary>
        /// Stored but never read by any command in this stub, whereas in the library it governs
        /// whether a command accepts pixel formats it does not natively support.
        /// </summary>
        public bool ApplyToAnyPixelFormat { get; set; }

        public abstract ImageResults Apply(AtalaImage image);
    }

    public class CropCommand : ImageCommand
    {
        private readonly Rectangle _rectangle;

        public CropCommand(Rectangle rectangle)
        {
            _rectangle = rectangle;
        }

        public override ImageResults Apply(AtalaImage image)
        {
            return new ImageResults(Crop(image, _rectangle), false);
        }

        internal static AtalaImage Crop(AtalaImage image, Rectangle rectangle)
        {
            Rectangle r = Rectangle.Intersect(rectangle, new Rectangle(0, 0, image.Width, image.Height));
            Bitmap result = image.Bitmap.Clone(r, image.Bitmap.PixelFormat);
            AtalaImage.WithResolution(result, image.Bitmap);
            return new AtalaImage(result);
        }
    }

    /// <summary>Draws the overlay onto the image it is applied to.</summary>
    public class OverlayCommand : ImageCommand
    {
        private readonly AtalaImage _overlay;
        private readonly Point _location;

        public OverlayCommand(AtalaImage overlay, Point location)
        {
            _overlay = overlay;
            _location = location;
        }

        public override ImageResults Apply(AtalaImage image)
        {
            image.Draw(g => g.DrawImage(_overlay.Bitmap, new Rectangle(_location, _overlay.Bitmap.Size)));
            return new ImageResults(image, true);
        }
    }

    public class ResampleCommand : ImageCommand
    {
        private readonly Rectangle _source;
        private readonly Size _size;

        /// <summary>
        /// The ResampleMethod argument is dropped; every resample here uses high-quality bicubic
        /// interpolation, whereas the library applies the method passed.
        /// </summary>
        public ResampleCommand(Size size, ResampleMethod method) : this(Rectangle.Empty, size)
        {
        }

        internal ResampleCommand(Rectangle source, Size size)
        {
            _source = source;
            _size = size;
        }

        public override ImageResults Apply(AtalaImage image)
        {
            Rectangle source = _source.IsEmpty ? new Rectangle(0, 0, image.Width, image.Height) : _source;
            Bitmap result = new Bitmap(_size.Width, _size.Height, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
            AtalaImage.WithResolution(result, image.Bitmap);
            using (Graphics g = Graphics.FromImage(result))
            {
                g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                g.DrawImage(image.Bitmap, new Rectangle(Point.Empty, _size), source, GraphicsUnit.Pixel);
            }
            if (image.PixelFormat == PixelFormat.Pixel1bppIndexed)
            {
                using (result) return new ImageResults(new AtalaImage(AtalaImage.Binarize(result)), false);
            }
            return new ImageResults(new AtalaImage(result), false);
        }
    }
}

namespace Atalasoft.Imaging.ImageProcessing.Transforms
{
    /// <summary>Turns clockwise by the angle; right angles keep the pixel format, other angles give 24 bpp.</summary>
    public class RotateCommand : ImageCommand
    {
        private readonly double _angle;

        public RotateCommand(double angle) : this(angle, Color.White)
        {
        }

        public RotateCommand(double angle, Color backgroundColor)
        {
            _angle = angle;
            BackgroundColor = backgroundColor;
        }

        public Color BackgroundColor { get; set; }

        public override ImageResults Apply(AtalaImage image)
        {
            double angle = (_angle % 360 + 360) % 360;
            Bitmap source = image.Bitmap;
            if (angle % 90 == 0)
            {
                Bitmap turned = source.Clone(new Rectangle(Point.Empty, source.Size), source.PixelFormat);
                turned.RotateFlip(angle == 90 ? RotateFlipType.Rotate90FlipNone : angle == 180 ? RotateFlipType.Rotate180FlipNone
                    : angle == 270 ? RotateFlipType.Rotate270FlipNone : RotateFlipType.RotateNoneFlipNone);
                AtalaImage.WithResolution(turned, source);
                if (angle % 180 != 0) turned.SetResolution(turned.VerticalResolution, turned.HorizontalResolution);
                return new ImageResults(new AtalaImage(turned), false);
            }
            double rad = angle * Math.PI / 180;
            double cos = Math.Abs(Math.Cos(rad)), sin = Math.Abs(Math.Sin(rad));
            Bitmap result = new Bitmap((int)Math.Ceiling(source.Width * cos + source.Height * sin),
                (int)Math.Ceiling(source.Width * sin + source.Height * cos), System.Drawing.Imaging.PixelFormat.Format24bppRgb);
            AtalaImage.WithResolution(result, source);
            using (Graphics g = Graphics.FromImage(result))
            {
                g.Clear(BackgroundColor);
                g.TranslateTransform(result.Width / 2f, result.Height / 2f);
                g.RotateTransform((float)angle);
                g.TranslateTransform(-source.Width / 2f, -source.Height / 2f);
                g.DrawImage(source, new Rectangle(Point.Empty, source.Size));
            }
            return new ImageResults(new AtalaImage(result), false);
        }
    }
}
