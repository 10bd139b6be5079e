/*
 * Draws a LedVuMeter into a 553 by 46 bitmap and counts its lit segments per row by sampling one
 * pixel in each of 44 segments. The tests use this count to check how SetLevels turns levels into
 * bar lengths. They cover clamping and what is left lit after a full bar.
 */
using System.Drawing;
using Xunit;

namespace FenraNex.Tests
{
    public class LedVuMeterTests
    {
        // At a width of 553 each segment is 10 pixels wide with a 2 pixel gap, the first at x = 22.
        private static int LitSegments(LedVuMeter meter, int rowY)
        {
            using (Bitmap bitmap = new Bitmap(meter.Width, meter.Height))
            {
                meter.DrawToBitmap(bitmap, new Rectangle(Point.Empty, meter.Size));
                int lit = 0;
                for (int i = 0; i < 44; i++)
                {
                    // Samples each segment's centre, 5 pixels in from its left edge at 22 + i * 12
                    // and 5 below the row top; a red channel above 128 counts as lit.
                    if (bitmap.GetPixel(27 + i * 12, rowY + 5).R > 128) lit++;
                }
                return lit;
            }
        }

        private static LedVuMeter NewMeter()
        {
            return new LedVuMeter { Size = new Size(553, 46) };
        }

        [Fact]
        public void LightsRoundedShareOfSegmentsPerRow()
        {
            using (LedVuMeter meter = NewMeter())
            {
                meter.SetLevels(0.9f, -0.2f);
                // 0.9 of 44 segments is 39.6, which rounds to 40; the negative right level lights
                // none.
                Assert.Equal(40, LitSegments(meter, 8));
                Assert.Equal(0, LitSegments(meter, 28));
            }
        }

        [Fact]
        public void ClampedBarFallsBackByAtMostOneStepPerCall()
        {
            using (LedVuMeter meter = NewMeter())
            {
                meter.SetLevels(1.5f, 1.5f);
                Assert.Equal(44, LitSegments(meter, 8));
                meter.SetLevels(0f, 0f);
                // After a full bar, one call at zero still leaves 42 lit on both rows rather than
                // 0.
                Assert.Equal(42, LitSegments(meter, 8));
                Assert.Equal(42, LitSegments(meter, 28));
            }
        }
    }
}
