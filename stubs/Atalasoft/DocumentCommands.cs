// Stands in for Atalasoft DotImage document-cleanup commands. Binarize, margin crop and resample are done
// for real; deskew, despeckle, speck/line/border/hole-punch removal hand back an unchanged copy.
using System.Collections.ObjectModel;
using System.Drawing;

namespace Atalasoft.Imaging.ImageProcessing.Document
{
    public class BinarizeCommand : ImageCommand
    {
        public override ImageResults Apply(AtalaImage image)
        {
            using (Bitmap rgb = AtalaImage.To24(image.Bitmap))
                return new ImageResults(new AtalaImage(AtalaImage.Binarize(rgb)), false);
        }
    }

    public class ResampleDocumentCommand : ResampleCommand
    {
        /// <summary>
        /// The resample method is dropped here, so ResampleCommand always draws with bicubic
        /// interpolation, whereas the library applies the method chosen.
        /// </summary>
        public ResampleDocumentCommand(Rectangle source, Size size, ResampleMethod method) : base(source, size)
        {
        }
    }

    /// <summary>Finds the box around the dark pixels and crops to it.</summary>
    public class MarginCropCommand : ImageCommand
    {
        public override ImageResults Apply(AtalaImage image)
        {
            int stride;
            byte[] px;
            using (Bitmap rgb = AtalaImage.To24(image.Bitmap)) px = AtalaImage.Bytes(rgb, out stride);
            int left = image.Width, top = image.Height, right = -1, bottom = -1;
            for (int y = 0; y < image.Height; y++)
                for (int x = 0; x < image.Width; x++)
                {
                    int i = y * stride + x * 3;
                    if (px[i] * 114 + px[i + 1] * 587 + px[i + 2] * 299 >= 128000) continue;
                    if (x < left) left = x;
                    if (x > right) right = x;
                    if (y < top) top = y;
                    if (y > bottom) bottom = y;
                }
            Rectangle border = right < 0 ? new Rectangle(0, 0, image.Width, image.Height) : Rectangle.FromLTRB(left, top, right + 1, bottom + 1);
            return new MarginCropResults(CropCommand.Crop(image, border), border);
        }
    }

    public class MarginCropResults : ImageResults
    {
        private readonly Rectangle _borderRectangle;

        internal MarginCropResults(AtalaImage image, Rectangle borderRectangle) : base(image, false)
        {
            _borderRectangle = borderRectangle;
        }

        public Rectangle BorderRectangle { get { return _borderRectangle; } }
    }

    public class AutoBorderCropCommand : ImageCommand
    {
        public override ImageResults Apply(AtalaImage image)
        {
            return new AutoBorderCropResults(image.Clone(), new Rectangle(0, 0, image.Width, image.Height));
        }
    }

    public class AutoBorderCropResults : ImageResults
    {
        private readonly Rectangle _borderRectangle;

        internal AutoBorderCropResults(AtalaImage image, Rectangle borderRectangle) : base(image, false)
        {
            _borderRectangle = borderRectangle;
        }

        public Rectangle BorderRectangle { get { return _borderRectangle; } }
    }

    public class AutoDeskewCommand : ImageCommand
    {
        public override ImageResults Apply(AtalaImage image)
        {
            // SkewAngle is always 0 in this stub, whereas the library reports the angle it
            // measured.
            return new AutoDeskewResults(image.Clone(), 0);
        }
    }

    public class AutoDeskewResults : ImageResults
    {
        private readonly double _skewAngle;

        internal AutoDeskewResults(AtalaImage image, double skewAngle) : base(image, false)
        {
            _skewAngle = skewAngle;
        }

        public double SkewAngle { get { return _skewAngle; } }
    }

    public class HolePunch
    {
        private readonly Rectangle _bounds;

        internal HolePunch(Rectangle bounds)
        {
            _bounds = bounds;
        }

        public Rectangle Bounds { get { return _bounds; } }
    }

    public class HolePunchCollection : Collection<HolePunch>
    {
    }

    public class HolePunchRemovalCommand : ImageCommand
    {
        public override ImageResults Apply(AtalaImage image)
        {
            // The collection is always empty in this stub, whereas the library lists the holes it
            // found.
            return new HolePunchRemovalResults(image.Clone(), new HolePunchCollection());
        }
    }

    public class HolePunchRemovalResults : ImageResults
    {
        private readonly HolePunchCollection _holePunches;

        internal HolePunchRemovalResults(AtalaImage image, HolePunchCollection holePunches) : base(image, false)
        {
            _holePunches = holePunches;
        }

        public HolePunchCollection HolePunches { get { return _holePunches; } }
    }

    public class LineRemovalCommand : ImageCommand
    {
        public override ImageResults Apply(AtalaImage image)
        {
            return new LineRemovalResults(image.Clone());
        }
    }

    public class LineRemovalResults : ImageResults
    {
        internal LineRemovalResults(AtalaImage image) : base(image, false)
        {
        }
    }

    public class SpeckRemovalCommand : ImageCommand
    {
        /// <summary>
        /// Stored but never read in this stub, which removes no specks at any size, whereas the
        /// library uses it to bound the specks it removes.
        /// </summary>
        public Size MaxObjectSize { get; set; }

        public override ImageResults Apply(AtalaImage image)
        {
            return new ImageResults(image.Clone(), false);
        }
    }

    public class DocumentDespeckleCommand : ImageCommand
    {
        public override ImageResults Apply(AtalaImage image)
        {
            return new ImageResults(image.Clone(), false);
        }
    }

    public class AdvancedBorderRemovalCommand : ImageCommand
    {
        public override ImageResults Apply(AtalaImage image)
        {
            return new ImageResults(image.Clone(), false);
        }
    }
}
