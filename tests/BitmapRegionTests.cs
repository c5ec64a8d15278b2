/*
 * Checks that CreateControlRegion leaves out the transparent pixels of a 4x2 gold bitmap with two
 * transparent corners.
 */
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace FL600.Tests
{
    public class BitmapRegionTests
    {
        [Fact]
        public void RegionLeavesOutTransparentPixels()
        {
            Bitmap bitmap = new Bitmap(4, 2);
            using (Graphics g = Graphics.FromImage(bitmap)) g.Clear(Color.Gold);
            bitmap.SetPixel(0, 0, Color.Transparent);
            bitmap.SetPixel(3, 1, Color.Transparent);
            Control control = new Control();
            BitmapRegion.CreateControlRegion(control, bitmap);
            Assert.False(control.Region.IsVisible(0, 0));
            // Row 0 runs from x 1 to 3 and is added as the rectangle (1, 0, 3, 1).
            Assert.True(control.Region.IsVisible(1, 0));
            Assert.True(control.Region.IsVisible(3, 0));
            Assert.True(control.Region.IsVisible(0, 1));
            Assert.False(control.Region.IsVisible(3, 1));
            // x 4 lies beyond the last column, so no rectangle covers it.
            Assert.False(control.Region.IsVisible(4, 0));
        }
    }
}
