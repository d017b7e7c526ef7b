/*
 * Draws a horizontal bar gauge onto a supplied Graphics: a raised panel around a sunken track, a
 * numeric scale with major and half-step ticks, labels for name, short name and unit, marker
 * triangles, and either a bar running from a base value to the current value or a centered text.
 * The properties only store settings, and all layout and drawing happens in draw. draw works in
 * coordinates relative to location by translating the Graphics, and it undoes the translation at
 * the end. The bar uses drawArrows to overlay chevrons that show its direction, and parts of the
 * value beyond the allowed range are drawn in darker colors. Dispose releases the font.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;

using IXRIRIO.ManagedControlPaint;

namespace IXRIRIO.CommonTools2
{
    public class CBarGraph : IDisposable
    {
        /// <summary>
        /// Index passed to GetDeviceCaps to read the device colour depth in bits per pixel.
        /// </summary>
        private const int BITSPIXEL = 12;
        private static int DEFAULT_GUI_FONT = 17;

        [DllImport("gdi32.dll")]
        private static extern IntPtr GetStockObject(int fnObject);
        [DllImport("gdi32.dll")]
        private static extern int GetDeviceCaps(IntPtr hdc, int nIndex);
        
        /// <summary>
        /// The default size and track rectangle agree with the Size setter's formula: 600x64 gives
        /// a track at (150, 40) that is 400x16.
        /// </summary>
        private Size m_Size = new Size(600, 64);
        private Rectangle m_graphRect = new Rectangle(150, 40, 400, 16);
        private readonly Font m_Font = new Font("Arial", 9);
        private readonly Brush m_TextBrush = Brushes.Black;
        private Point m_Location = new Point(0, 0);
        private Color m_BarColor = Color.Blue;
        private Color m_BarColor2 = Color.LightBlue;
        private Color m_MarkerColor = Color.Red;
        /// <summary>
        /// These are the scale bounds given to the scale calculation. The allowed range (min/max)
        /// must lie inside them, or draw throws.
        /// </summary>
        private double m_fMinValue = -10;
        private double m_fMaxValue = 110;
        private double m_fMaxAllowedValue = 100;
        /// <summary>
        /// Values at which draw places marker triangles above the track; values outside the
        /// computed scale are skipped.
        /// </summary>
        private double[] m_fMarkers = new double[] {10d, 90d};
        private String m_strText = "Stellgröße";
        private String m_strShortText = "w (out)";
        private String m_strUnit = "%";
        /// <summary>
        /// A non-empty format is applied through CAnsiCFormatProvider to the scale labels. An empty
        /// one falls back to the format string returned by the scale calculation.
        /// </summary>
        private String m_strFormatString = "%f";
        /// <summary>
        /// When non-empty, this text is centered in the track and the value bar is not drawn at
        /// all.
        /// </summary>
        private String m_strValueText = "";

        private double m_fMinAllowedValue;
        private double m_fValue;
        /// <summary>
        /// Start point of the bar. draw clamps it into the allowed range and writes it back, so the
        /// stored value can change after drawing.
        /// </summary>
        private double m_fBaseValue;

        public Size Size
        {
            get { return m_Size; }
            set
            {
                m_Size = value;
                // The track layout scales with the size: its left edge is at a quarter of the
                // width, its top at height/1.6, and it is two thirds wide and a quarter high.
                m_graphRect = new Rectangle(m_Size.Width / 4, (int)(m_Size.Height / 1.6), (int)(m_Size.Width / 1.5), m_Size.Height / 4);
                // Keeps the track height even, so the halves that drawArrows uses for the chevron
                // tips come out whole.
                if (m_graphRect.Height % 2 == 1)
                    m_graphRect.Height += 1;
            }
        }

        public String name
        {
            get { return m_strText; }
            set { m_strText = value; }
        }

        public String valueText
        {
            get { return m_strValueText; }
            set { m_strValueText = value; }
        }

        public String shortName
        {
            get { return m_strShortText; }
            set { m_strShortText = value; }
        }

        public String formatString
        {
            get { return m_strFormatString; }
            set { m_strFormatString = value; }
        }

        public String unit
        {
            get { return m_strUnit; }
            set { m_strUnit = value; }
        }

        public double Value
        {
            get { return m_fValue; }
            set { m_fValue = value; }
        }

        public double min
        {
            get { return m_fMinAllowedValue; }
            set { m_fMinAllowedValue = value; }
        }

        public double max
        {
            get { return m_fMaxAllowedValue; }
            set { m_fMaxAllowedValue = value; }
        }

        public double minBar
        {
            get { return m_fMinValue; }
            set { m_fMinValue = value; }
        }

        public double maxBar
        {
            get { return m_fMaxValue; }
            set { m_fMaxValue = value; }
        }

        public double baseValue
        {
            get { return m_fBaseValue; }
            set { m_fBaseValue = value; }
        }

        public Color barColor
        {
            get { return m_BarColor; }
            set { m_BarColor = value; }
        }

        public Color barColor2
        {
            get { return m_BarColor2; }
            set { m_BarColor2 = value; }
        }

        public double[] markers
        {
            get { return m_fMarkers; }
            set { m_fMarkers = value; }
        }

        public Color markerColor
        {
            get { return m_MarkerColor; }
            set { m_MarkerColor = value; }
        }

        public Point location
        {
            get { return m_Location; }
            set { m_Location = value; }
        }
        
        /// <summary>
        /// Renders the complete gauge from the current settings, so a property change shows only on
        /// the next call.
        /// </summary>
        public void draw(Graphics a_graphics)
        {
            // Both range checks run before any drawing or transform, so a bad range leaves the
            // Graphics untouched.
            if(m_fMinAllowedValue < m_fMinValue)
                throw new ArgumentOutOfRangeException("Allowed minimum smaller than absolute minimum");

            if(m_fMaxAllowedValue > m_fMaxValue)
                throw new ArgumentOutOfRangeException("Allowed maximum larger than absolute maximum");

            // The device context is borrowed only to read the colour depth. It is released before
            // any managed drawing, which Graphics does not allow while the handle is held. On a
            // 1-bit device the track is then filled white instead of dark.
            IntPtr hdc = a_graphics.GetHdc();
            
            int nBitsPerPixel = GetDeviceCaps(hdc, BITSPIXEL);
            bool bMonochrome = (nBitsPerPixel == 1);

            a_graphics.ReleaseHdc(hdc);

            // wx, the border width, sets the 3D border thickness. It is also the minimum bar
            // length, the arrow pen width and the gap between the markers and the track.
            int wx = CManagedControlPaint.getBorderWith(a_graphics);

            // Clamps the base value into the allowed range; with an allowed range of 0..100, a
            // base of -5 becomes 0.
            if (m_fBaseValue < m_fMinAllowedValue)
                m_fBaseValue = m_fMinAllowedValue;

            if (m_fBaseValue > m_fMaxAllowedValue)
                m_fBaseValue = m_fMaxAllowedValue;


            // From here on, all coordinates are relative to location. The matching negative
            // translate at the end restores the caller's transform.
            a_graphics.TranslateTransform(m_Location.X, m_Location.Y);

            a_graphics.FillRectangle(SystemBrushes.Control, 0, 0, m_Size.Width, m_Size.Height);

            if (bMonochrome)
                a_graphics.FillRectangle(Brushes.White, m_graphRect);
            else
                a_graphics.FillRectangle(SystemBrushes.ControlDark, m_graphRect);


            CManagedControlPaint.DrawBorder3DRaised(a_graphics, 0, 0, m_Size.Width, m_Size.Height, wx);

            // The sunken frame lies wx outside the track on each side, so the track interior is
            // not covered by it.
            CManagedControlPaint.DrawBorder3DSunken(a_graphics, m_graphRect.Left - wx, m_graphRect.Top - wx, m_graphRect.Width + 2 * wx, m_graphRect.Height + 2 * wx, wx);

            
            
            String strFormatString;

            // Tick values come from the scale calculation for minBar..maxBar. The first and last
            // ticks define the pixel mapping, not minBar and maxBar themselves.
            double[] fXScale = CScale.calculateScale(m_fMinValue, m_fMaxValue, 8, 0.0000000001, new double[] { 0.1, 0.125, 0.2, 0.25, 0.5, 1.0, }, out strFormatString);
            double fFullScalePos = fXScale[fXScale.Length - 1] - fXScale[0];
            // Pixels per value unit. For example, ticks 0..100 over a 400-pixel track give 4, so
            // the value 25 maps to 100 pixels from the track's left edge.
            double fPixel_2_Value = m_graphRect.Width / fFullScalePos;
            // Width reserved for each tick label, centered on its tick.
            int nTextSlotWidth = m_graphRect.Width / fXScale.Length;

            // Draw scales description:
            for (int nIndex = 0; nIndex < fXScale.Length; nIndex++)
            {
                int nX = (int)(fPixel_2_Value * (fXScale[nIndex] - fXScale[0]));

                // Major tick: an etched vertical line of height/6 that ends wx above the track.
                CManagedControlPaint.Draw3DLineEtched(a_graphics, m_graphRect.X + nX - wx / 2, m_graphRect.Y - m_Size.Height / 6 - wx, m_Size.Height / 6, wx, TLineDirection.Vertikal);

                StringFormat format = new StringFormat(StringFormatFlags.NoWrap);
                format.Alignment = StringAlignment.Center;
                // The label box starts half the gauge height above the track top and is a quarter
                // of the height tall.
                Rectangle rect = new Rectangle(m_graphRect.X + nX - nTextSlotWidth / 2, m_graphRect.Y - m_Size.Height / 2, nTextSlotWidth, m_Size.Height / 4);

                if (m_strFormatString == "")
                    a_graphics.DrawString(fXScale[nIndex].ToString(strFormatString), m_Font, m_TextBrush, rect, format);
                else
                    a_graphics.DrawString(string.Format(new CAnsiCFormatProvider(), "{0:" + m_strFormatString + "}", fXScale[nIndex]), m_Font, m_TextBrush, rect, format);
                format.Dispose();
            }

            // Minor ticks go halfway between neighbours, using half of the first interval as the
            // step, so evenly spaced ticks are assumed. There is one fewer minor tick than major
            // ticks.
            for (int nIndex = 0; nIndex < fXScale.Length - 1; nIndex++)
            {
                int nX = (int)(fPixel_2_Value * ((fXScale[nIndex] - fXScale[0]) + (fXScale[1] - fXScale[0]) / 2));
                CManagedControlPaint.Draw3DLineEtched(a_graphics, m_graphRect.X + nX - wx / 2, m_graphRect.Y - m_Size.Height / 10 - wx, m_Size.Height / 10, wx, TLineDirection.Vertikal);
            }
            

            //Draw the current Value
            if (m_strValueText == "")
            {
                // fStop holds the lower end of the bar and fBottom the higher end, whichever of
                // base and value that is.
                double fStop = m_fBaseValue;
                double fBottom = m_fValue;
                bool bBaseIsBottom = true;

                // A value below the base swaps the ends and makes the arrows point left.
                if (m_fValue < m_fBaseValue)//this way we get the direction for the arrows
                {
                    bBaseIsBottom = false;
                    fBottom = m_fBaseValue;
                    fStop = m_fValue;
                }

                // Parts of the bar below min or above max are cut off and remembered as fPreCut
                // and fPostCut. Because the base is already clamped, a pre-cut only comes from a
                // value below min, and a post-cut only from a value above max.
                double fPreCut = 0;
                if (fStop < m_fMinAllowedValue)
                {
                    fPreCut = m_fMinAllowedValue - fStop; ;
                    fStop = m_fMinAllowedValue;
                }

                double fPostCut = 0;
                if (fBottom > m_fMaxAllowedValue)
                {
                    fPostCut = fBottom - m_fMaxAllowedValue; ;
                    fBottom = m_fMaxAllowedValue;
                }

                // nPixelStop is the pixel offset of the left end, and nPixelFinal is the bar
                // length. For example, with 4 px per unit, a scale starting at 0, base 0 and value
                // 50, the stop is 0 and the length is 200.
                int nPixelStop = (int)(fPixel_2_Value * (fStop - fXScale[0]));
                int nPixelFinal = (int)(fPixel_2_Value * (fBottom - fXScale[0])) - nPixelStop;
                // A bar of zero length, where the value equals the base, still shows as wx pixels
                // wide.
                if (nPixelFinal < wx)
                    nPixelFinal = wx;

                Brush brush = new SolidBrush(m_BarColor);
                Pen pen = new Pen(m_BarColor2, wx);
                // Antialiasing is used only for the bar and its chevrons; the caller's smoothing
                // mode is restored afterwards.
                System.Drawing.Drawing2D.SmoothingMode nMode = a_graphics.SmoothingMode;
                a_graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                // Both branches fill the same rectangle and differ only in the arrows.
                // Right-pointing chevrons start at the bar's left end, and left-pointing ones
                // start at its right end.
                if (bBaseIsBottom)
                {
                    a_graphics.FillRectangle(brush, nPixelStop + m_graphRect.X - wx / 2, m_graphRect.Y, nPixelFinal + wx / 2, m_graphRect.Height);
                    drawArrows(a_graphics, pen, nPixelStop + m_graphRect.X - wx / 2, m_graphRect.Y, nPixelFinal + wx / 2, m_graphRect.Height, true, nPixelStop + m_graphRect.X - wx / 2);
                }
                else
                {
                    a_graphics.FillRectangle(brush, nPixelStop + m_graphRect.X - wx / 2, m_graphRect.Y, nPixelFinal + wx / 2, m_graphRect.Height);
                    drawArrows(a_graphics, pen, nPixelStop + m_graphRect.X - wx / 2, m_graphRect.Y, nPixelFinal + wx / 2, m_graphRect.Height, false, nPixelStop + m_graphRect.X - wx / 2 + nPixelFinal + wx / 2);
                }
                brush.Dispose();
                pen.Dispose();


                // Out-of-range parts use colors with each channel divided by 1.3; for example,
                // Blue (0,0,255) becomes (0,0,196).
                Color cl = Color.FromArgb((int)(m_BarColor.R / 1.3), (int)(m_BarColor.G / 1.3), (int)(m_BarColor.B / 1.3));
                Color cl2 = Color.FromArgb((int)(m_BarColor2.R / 1.3), (int)(m_BarColor2.G / 1.3), (int)(m_BarColor2.B / 1.3));

                brush = new SolidBrush(cl);
                pen = new Pen(cl2, wx);

                if (fPostCut > 0)
                {
                    // The overflow piece to the right is as long as the excess but never reaches
                    // past the scale end. Its chevrons use the main bar's left end as their basis,
                    // so their spacing continues the main bar's pattern.
                    int nLength = Math.Min((int)(fPixel_2_Value * fPostCut), (int)(fPixel_2_Value * (fXScale[fXScale.Length - 1] - m_fMaxAllowedValue)));
                    a_graphics.FillRectangle(brush, nPixelStop + nPixelFinal + m_graphRect.X, m_graphRect.Y, nLength, m_graphRect.Height);
                    drawArrows(a_graphics, pen, nPixelStop + nPixelFinal + m_graphRect.X, m_graphRect.Y, nLength, m_graphRect.Height, true, nPixelStop + m_graphRect.X - wx / 2);
                }
                if (fPreCut > 0)
                {
                    // The underflow piece to the left is limited to the space between min and the
                    // scale start. Its chevrons start from the main bar's right end, so the
                    // leftward pattern continues across both pieces.
                    int nLength = Math.Min((int)(fPixel_2_Value * fPreCut), (int)(fPixel_2_Value * (m_fMinAllowedValue - fXScale[0])));
                    a_graphics.FillRectangle(brush, nPixelStop - nLength + m_graphRect.X, m_graphRect.Y, nLength, m_graphRect.Height);
                    drawArrows(a_graphics, pen, nPixelStop - nLength + m_graphRect.X, m_graphRect.Y, nLength, m_graphRect.Height, false, nPixelStop + m_graphRect.X - wx / 2 + nPixelFinal + wx / 2);
                }
                brush.Dispose();
                pen.Dispose();

                a_graphics.SmoothingMode = nMode;

            }

            // Draw label

            Rectangle labelRect = new Rectangle(m_Size.Width / 100, m_Size.Height / 8, m_graphRect.X - nTextSlotWidth / 4 - m_Size.Width / 60, m_graphRect.Top - wx - m_Size.Height / 8);
            // The name label takes the top-left area: from near the left edge to just short of the
            // first tick label, and from height/8 down to the top of the sunken frame.
            a_graphics.DrawString(m_strText, m_Font, m_TextBrush, labelRect, StringFormat.GenericDefault);


            //Draw Short Label
            labelRect = new Rectangle(m_Size.Width / 100, m_graphRect.Top, m_graphRect.X - m_Size.Width / 150 - m_Size.Width / 100, m_graphRect.Height);
            // The short name sits left of the track and the unit sits right of it, both at the
            // track's height.
            a_graphics.DrawString(m_strShortText, m_Font, m_TextBrush, labelRect, StringFormat.GenericDefault);


            //Draw Unit Label
            labelRect = new Rectangle(m_graphRect.Right + m_Size.Width / 150, m_graphRect.Top, m_Size.Width - m_Size.Width / 150 - m_Size.Width / 75 - m_graphRect.Right, m_graphRect.Height);
            a_graphics.DrawString(m_strUnit, m_Font, m_TextBrush, labelRect, StringFormat.GenericDefault);


            // Draw markers
            Pen markerPen = new Pen(m_MarkerColor);
            // Width and height of each marker triangle: a hundredth of the gauge width.
            int nOffset = m_Size.Width / 100;
            Brush markerBrush = new SolidBrush(m_MarkerColor);
            foreach (double fMarker in m_fMarkers)
            {
                double fPosition = (double)(fMarker);
                int nX = (int)(fPixel_2_Value * (fPosition - fXScale[0]));

                if ((fPosition >= fXScale[0]) && (fPosition <= fXScale[fXScale.Length - 1]))
                {
                    // A filled triangle pointing down, with its tip wx above the track; both
                    // slanted edges are outlined in the marker color.
                    a_graphics.FillPolygon(markerBrush, new Point[] { new Point(m_graphRect.X + nX - nOffset / 2, m_graphRect.Top - nOffset - wx), new Point(m_graphRect.X + nX, m_graphRect.Top - wx), new Point(m_graphRect.X + nX + nOffset / 2, m_graphRect.Top - nOffset - wx) });
                    a_graphics.DrawLine(markerPen, m_graphRect.X + nX - nOffset / 2, m_graphRect.Top - nOffset - wx, m_graphRect.X + nX, m_graphRect.Top - wx);
                    a_graphics.DrawLine(markerPen, m_graphRect.X + nX + nOffset / 2, m_graphRect.Top - nOffset - wx, m_graphRect.X + nX, m_graphRect.Top - wx);
                }
            }

            // Draw text into the bar
            if (m_strValueText.Length != 0)
            {
                StringFormat format = new StringFormat();
                format.Alignment = StringAlignment.Center;
                format.LineAlignment = StringAlignment.Center;

                // Text drawn over the track in place of the bar, centered both ways.
                a_graphics.DrawString(m_strValueText, m_Font, m_TextBrush, m_graphRect, format);
            }
            
            markerBrush.Dispose();
            markerPen.Dispose();


            //clear the translate transformation
            a_graphics.TranslateTransform(-m_Location.X, -m_Location.Y);
        }

        /// <summary>
        /// Draws chevrons clipped to the given rectangle, spaced one height apart. They start at
        /// a_nXBasis and step toward the far edge, rightward or leftward depending on a_bRight. The
        /// basis may lie outside the rectangle, so adjoining pieces drawn with the same basis show
        /// one continuous pattern.
        /// </summary>
        private void drawArrows(Graphics a_Graphics, Pen a_pen, int a_nX, int a_nY, int a_nWidth, int a_nHeigt, bool a_bRight, int a_nXBasis)
        {
            // The previous clip is saved and put back at the end, so the caller's clipping is
            // unaffected.
            Region prevRegion = a_Graphics.Clip;
            Region clipRegion = new Region(new Rectangle(a_nX, a_nY, a_nWidth, a_nHeigt));
            a_Graphics.Clip = clipRegion;
            int dist = a_nHeigt;

            if (a_bRight)
            {
                for (int x = a_nXBasis; x < (a_nX + a_nWidth); x += dist)
                {
                    // Each chevron is two lines from the top and bottom edges that meet at
                    // mid-height, half a height ahead in the pointing direction.
                    a_Graphics.DrawLine(a_pen, x, a_nY, x + a_nHeigt / 2, a_nY + a_nHeigt / 2);
                    a_Graphics.DrawLine(a_pen, x, a_nY + a_nHeigt, x + a_nHeigt / 2, a_nY + a_nHeigt / 2);
                }
            }
            else
            {
                for (int x = a_nXBasis; x > (a_nX); x -= dist)
                {
                    a_Graphics.DrawLine(a_pen, x, a_nY, x - a_nHeigt / 2, a_nY + a_nHeigt / 2);
                    a_Graphics.DrawLine(a_pen, x, a_nY + a_nHeigt, x - a_nHeigt / 2, a_nY + a_nHeigt / 2);

                }
            }
            a_Graphics.Clip = prevRegion;
            prevRegion.Dispose();
            clipRegion.Dispose();
        }

        #region IDisposable Members

        /// <summary>
        /// Only the font is held across calls; the pens and brushes made in draw are disposed
        /// there.
        /// </summary>
        public void Dispose()
        {
            m_Font.Dispose();
        }
        #endregion
    }
}
