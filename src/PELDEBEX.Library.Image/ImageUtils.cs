using System.Drawing;
using System.Drawing.Drawing2D;

namespace PELDEBEX.Library.Image
{
    public static class ImageUtils
    {
        /// <summary>
        /// A copy of the image scaled to fit within width x height, keeping its proportions; an image that already
        /// fits is copied at its own size.
        /// </summary>
        public static System.Drawing.Image ResizeImage(System.Drawing.Image image, int width, int height)
        {
            var scale = System.Math.Min(1.0, System.Math.Min((double)width / image.Width, (double)height / image.Height));
            var size = new Size(System.Math.Max(1, (int)(image.Width * scale)), System.Math.Max(1, (int)(image.Height * scale)));
            var result = new Bitmap(size.Width, size.Height);
            using (var graphics = Graphics.FromImage(result))
            {
                graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
                graphics.DrawImage(image, new Rectangle(Point.Empty, size));
            }
            return result;
        }
    }
}
