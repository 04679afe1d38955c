/*
 * Scales an image to cover a fixed box and cuts off the overflow, giving the thumbnail that
 * FFMpegManager marks.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Util.Imaging
{
    public class ImageManager
    {
        #region Crop
        /* Resmi oranını koruyarak width x height alanı dolduracak şekilde ölçekler, taşan kısmı ortadan keser. */
        public static Image Crop(Image img, int width, int height)
        {
            // Example: 640x480 into 160x160 gives scale max(0.25, 0.333) = 0.333. The image is
            // drawn at 214x160 (ceiling of 213.3) from x = -27, losing 27 px on each side; the
            // ceiling avoids a blank edge from rounding down.
            double scale = Math.Max((double)width / img.Width, (double)height / img.Height);
            int scaledWidth = (int)Math.Ceiling(img.Width * scale);
            int scaledHeight = (int)Math.Ceiling(img.Height * scale);

            Bitmap thumb = new Bitmap(width, height);
            using (Graphics g = Graphics.FromImage(thumb))
            {
                g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                g.DrawImage(img, (width - scaledWidth) / 2, (height - scaledHeight) / 2, scaledWidth, scaledHeight);
            }
            return thumb;
        }
        #endregion
    }
}
