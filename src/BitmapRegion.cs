using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace FL600
{
    public class BitmapRegion
    {
        /// <summary>
        /// Sets the control's Region to the bitmap's non-transparent pixels, one rectangle per run
        /// of such pixels in a row.
        /// </summary>
        public static void CreateControlRegion(Control control, Bitmap bitmap)
        {
            GraphicsPath path = new GraphicsPath();
            for (int y = 0; y < bitmap.Height; y++)
            {
                int x = 0;
                while (x < bitmap.Width)
                {
                    if (bitmap.GetPixel(x, y).A == 0)
                    {
                        x++;
                        continue;
                    }
                    int start = x;
                    while (x < bitmap.Width && bitmap.GetPixel(x, y).A != 0) x++;
                    path.AddRectangle(new Rectangle(start, y, x - start, 1));
                }
            }
            control.Region = new Region(path);
        }
    }
}
