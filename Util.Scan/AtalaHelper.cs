/*
 * Wraps Atalasoft commands as static one-call cleanup steps for scanned page images: cropping a
 * selection, deskewing, rotating, and removing margins, borders, specks, hole punches and lines.
 * Several steps run a detection command with ApplyToAnyPixelFormat enabled. When the input is not
 * 24bpp BGR, the command's own result image is disposed and only what it measured (skew angle,
 * border rectangle, hole bounds) is applied to the original image, so the original pixel format is
 * kept. Callers should continue with the returned image, which may be the argument itself or a new
 * image.
 */
using System;
using System.Drawing;
using Atalasoft.Imaging;
using Atalasoft.Imaging.ImageProcessing;
using Atalasoft.Imaging.ImageProcessing.Document;
using Atalasoft.Imaging.ImageProcessing.Transforms;

namespace Util.Scan
{
    public class AtalaHelper
    {
        /// <summary>
        /// When horizontal and vertical DPI differ, the selection's Y and height are scaled by Y/X
        /// before cropping. For example, at 100x200 dpi k is 2, so a rectangle at Y=40 with height
        /// 100 becomes Y=80 with height 200. The source is disposed whenever the crop produced a
        /// separate image, so the caller must not reuse sourceImg afterwards.
        /// </summary>
        public static AtalaImage CopySelection(AtalaImage sourceImg, Rectangle r)
        {
            if (sourceImg.Resolution.X != sourceImg.Resolution.Y)
            {
                double k = sourceImg.Resolution.Y / sourceImg.Resolution.X;

                r = new Rectangle(r.X, (int)(r.Y * k), r.Width, (int)(r.Height * k));
            }

            CropCommand command = new CropCommand(r);
            ImageResults imageResults = command.Apply(sourceImg);
            if (!imageResults.IsImageSourceImage) sourceImg.Dispose();
            return imageResults.Image;
        }

        public static AtalaImage DeskewImage(AtalaImage img, System.Drawing.Color bgColor)
        {
            AutoDeskewCommand command = new AutoDeskewCommand();
            command.ApplyToAnyPixelFormat = true;
            AutoDeskewResults results = (AutoDeskewResults)command.Apply(img);
            if (img.PixelFormat == Atalasoft.Imaging.PixelFormat.Pixel24bppBgr)
                return results.Image;

            // results.Image is RGB, rotate original image.
            results.Image.Dispose();

            // Turns the original by the opposite of the measured skew angle, and bgColor fills the
            // corners uncovered by the rotation.
            RotateCommand rotateCommand = new RotateCommand(-results.SkewAngle);
            rotateCommand.BackgroundColor = bgColor;
            ImageResults imageResults = rotateCommand.Apply(img);
            return imageResults.Image;
        }

        public static AtalaImage MarginCrop(AtalaImage img)
        {
            MarginCropCommand command = new MarginCropCommand();
            command.ApplyToAnyPixelFormat = true;
            MarginCropResults results = (MarginCropResults)command.Apply(img);
            if (img.PixelFormat == PixelFormat.Pixel24bppBgr)
                return results.Image;

            // results.Image is RGB, crop original image.
            results.Image.Dispose();

            // The border rectangle found on the converted copy is cropped from the original image,
            // so the output keeps the input's pixel format.
            CropCommand cropCommand = new CropCommand(results.BorderRectangle);
            ImageResults imageResults = cropCommand.Apply(img);
            return imageResults.Image;
        }

        /// <summary>
        /// Non-square DPI is first made square by setting both resolutions to X and stretching the
        /// height by X/Y. For example, a 1000x500 px image at 200x100 dpi is resampled to 1000x1000
        /// px before rotating. The resolution change is made on the caller's image in place.
        /// </summary>
        public static AtalaImage Rotate(AtalaImage img, int degree)
        {
            Dpi resolution = img.Resolution;
            if (resolution.X != resolution.Y)
            {
                float ratio = (float)resolution.X / (float)resolution.Y;
                img.Resolution = new Dpi(resolution.X, resolution.X, resolution.Units);

                ImageCommand resampleCommand = null;
                // The document resampler is chosen only for 24bpp BGR images under the .NET
                // license edition; every other case uses the general resampler.
                if (img.PixelFormat == PixelFormat.Pixel24bppBgr && AtalaImage.Edition == LicenseEdition.NET)
                {
                    resampleCommand = new ResampleDocumentCommand(Rectangle.Empty, new Size(img.Width, Convert.ToInt32(img.Height * ratio)), ResampleMethod.Default);
                }
                else
                {
                    resampleCommand = new ResampleCommand(new Size(img.Width, Convert.ToInt32(img.Height * ratio)), ResampleMethod.Default);
                }
                img = resampleCommand.Apply(img).Image;
            }

            RotateCommand command = new RotateCommand(degree, System.Drawing.Color.White);
            ImageResults results = command.Apply(img);
            // Only the intermediate resampled image is released here, and only when the rotation
            // returned a different image. In the square-DPI path img is the caller's image and is
            // left alone.
            if (resolution.X != resolution.Y && !results.IsImageSourceImage) img.Dispose();
            return results.Image;
        }

        public static AtalaImage AutoBorderCrop(AtalaImage img)
        {
            AutoBorderCropCommand command = new AutoBorderCropCommand();
            command.ApplyToAnyPixelFormat = true;
            AutoBorderCropResults results = (AutoBorderCropResults)command.Apply(img);
            if (img.PixelFormat == PixelFormat.Pixel24bppBgr)
                return results.Image;

            // results.Image is RGB, crop original image.
            results.Image.Dispose();

            CropCommand cropCommand = new CropCommand(results.BorderRectangle);
            ImageResults imageResults = cropCommand.Apply(img);
            return imageResults.Image;
        }

        public static AtalaImage AdvancedBorderRemoval(AtalaImage img)
        {
            AdvancedBorderRemovalCommand command = new AdvancedBorderRemovalCommand();
            command.ApplyToAnyPixelFormat = false;
            ImageResults imageResults = command.Apply(img);

            return imageResults.Image;
        }

        public static AtalaImage SpeckRemoval(AtalaImage img)
        {
            SpeckRemovalCommand command = new SpeckRemovalCommand();
            // Connected objects no larger than 3x3 pixels are treated as specks.
            command.MaxObjectSize = new Size(3, 3);
            command.ApplyToAnyPixelFormat = false;
            ImageResults imageResults = command.Apply(img);

            return imageResults.Image;
        }

        public static AtalaImage HolePunchRemoval(AtalaImage img)
        {
            HolePunchRemovalCommand command = new HolePunchRemovalCommand();
            command.ApplyToAnyPixelFormat = true;
            HolePunchRemovalResults results = (HolePunchRemovalResults)command.Apply(img);
            if (img.PixelFormat == PixelFormat.Pixel24bppBgr)
                return results.Image;

            // results.Image is RGB,
            results.Image.Dispose();

            // fill the holes with white in the original image.
            HolePunchCollection holes = results.HolePunches;
            // Holes are painted white directly on the input image, so the same object is returned,
            // modified.
            foreach (HolePunch hole in holes)
                img.FillRectangle(hole.Bounds, Color.White);
            return img;
        }

        public static AtalaImage LineRemoval(AtalaImage img)
        {
            LineRemovalCommand command = new LineRemovalCommand();
            command.ApplyToAnyPixelFormat = false;
            LineRemovalResults results = (LineRemovalResults)command.Apply(img);
            return results.Image;
        }

        public static AtalaImage Despeckle(AtalaImage img)
        {
            DocumentDespeckleCommand command = new DocumentDespeckleCommand();
            command.ApplyToAnyPixelFormat = false;
            ImageResults imageResults = command.Apply(img);

            return imageResults.Image;
        }
    }
}
