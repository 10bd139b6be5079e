/*
 * A Windows Forms control that draws left and right levels as two rows of 44 LED-style segments.
 * Callers push levels through SetLevels, which clamps them, updates the decaying displayed values
 * and invalidates the control so OnPaint redraws. OnPaint clears the control, draws a border and
 * then both rows, showing lit segments in full colour and unlit ones dimmed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace FenraNex
{
    internal sealed class LedVuMeter : Control
    {
        private const int SegmentCount = 44;
        private float leftLevel;
        private float rightLevel;
        private float leftDisplayed;
        private float rightDisplayed;

        public LedVuMeter()
        {
            DoubleBuffered = true;
            BackColor = Color.FromArgb(17, 4, 5);
        }

        public void SetLevels(float left, float right)
        {
            leftLevel = Math.Max(0f, Math.Min(1f, left));
            rightLevel = Math.Max(0f, Math.Min(1f, right));
            // Bars rise at once to a higher level but fall only 0.035 per call, so dropping from 1
            // to 0 takes 29 calls.
            leftDisplayed = Math.Max(leftLevel, leftDisplayed - 0.035f);
            rightDisplayed = Math.Max(rightLevel, rightDisplayed - 0.035f);
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.Clear(BackColor);
            using (Pen border = new Pen(Color.FromArgb(112, 28, 30)))
            {
                e.Graphics.DrawRectangle(border, 0, 0, Width - 1, Height - 1);
            }

            DrawRow(e.Graphics, 8, leftDisplayed, "L");
            DrawRow(e.Graphics, 28, rightDisplayed, "R");
        }

        private void DrawRow(Graphics graphics, int y, float level, string channel)
        {
            int margin = 15;
            int gap = 2;
            // For example, Width 300 gives (300 - 27 - 86) / 44 = 4 pixels, with integer division;
            // width never goes below 2.
            int segmentWidth = Math.Max(2, (Width - margin - 12 - gap * (SegmentCount - 1)) / SegmentCount);
            int x = margin + 7;
            // A level of 0.5 lights 22 of the 44 segments.
            int litSegments = (int)Math.Round(level * SegmentCount);

            TextRenderer.DrawText(graphics, channel, Font, new Point(4, y - 1), Color.FromArgb(145, 160, 165));
            for (int i = 0; i < SegmentCount; i++)
            {
                Color color = SegmentColor(i);
                using (SolidBrush brush = new SolidBrush(i < litSegments ? color : Dim(color)))
                {
                    graphics.FillRectangle(brush, x, y, segmentWidth, 10);
                }
                x += segmentWidth + gap;
            }
        }

        private static Color SegmentColor(int index)
        {
            // Segments 0 to 26 are red, 27 to 34 are orange and 35 to 43 are pale.
            if (index < 27) return Color.FromArgb(239, 43, 48);
            if (index < 35) return Color.FromArgb(255, 125, 30);
            return Color.FromArgb(255, 225, 215);
        }

        private static Color Dim(Color color)
        {
            // Dividing each channel by 7 turns red 239 into 34.
            return Color.FromArgb(color.R / 7, color.G / 7, color.B / 7);
        }
    }
}
