using System.Drawing;
using System.Drawing.Drawing2D;

namespace TalneVan
{
    public partial class FDAppController
    {
        /// <summary>The image drawn at that size (a cut's thumbnail in a picture box).</summary>
        public static Image ResizeImage(Image source, Size size)
        {
            Bitmap result = new Bitmap(System.Math.Max(1, size.Width), System.Math.Max(1, size.Height));
            using (Graphics graphics = Graphics.FromImage(result))
            {
                graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
                graphics.DrawImage(source, 0, 0, result.Width, result.Height);
            }
            return result;
        }
    }
}
