/*
 * Draws one legend entry for a graph: a border picked by the border style, a short sample line
 * drawn with the graph's pen, a point marker on that line for a line graph, and the graph's name
 * as text. calulateRect must run before paint, because paint reads m_rect and that method is what
 * fills it. The graph property must be set before either call, since both read the graph's name.
 * Positions across the entry are counted in units of dist1.X: the sample line runs from 1 to 6,
 * the point sits at 3.5, and the text runs from 7 to the width minus 1.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

using System.Drawing.Printing;
using IXRIRIO.BaseResourceManager;
using IXRIRIO.ManagedControlPaint;

namespace IXRIRIO.CalvoTo
{
    public class CLegendItem : IPaint
    {//- CLegendItem
        /// <summary>
        /// Item rectangle, set only by calulateRect; paint places the border, text, line and point
        /// inside it.
        /// </summary>
        RectangleF m_rect;

        public RectangleF rect { get { return m_rect; } }

        CGraph m_graph;
        public CGraph graph { get { return m_graph; } set { m_graph = value; } }
        /// <summary>
        /// Any style other than the four handled in paint draws no border, because that switch has
        /// no default case.
        /// </summary>
        TLegendBorderStyle m_borderStyle;

        public TLegendBorderStyle style
        {
            //- LegendItem:m_BorderStyle
            get { return m_borderStyle; }
            set { m_borderStyle = value; }
        }

        //- CLegendItem:paint
        public void paint(Graphics a_graphics,
            CLayoutManager a_LayoutManager, 
            bool a_bPreview)
        {
            switch (m_borderStyle)
            {
                //- CLegendItem:paint:Etched
                case TLegendBorderStyle.Etched:
                    // The cast applies to dist1.X before the integer division, so with dist1.X =
                    // 3.7 the last argument is 3 / 2 = 1.
                    CManagedControlPaint.DrawBorder3DEtched(a_graphics,
                        (int)m_rect.Left,
                        (int)m_rect.Top,
                        (int)m_rect.Width,
                        (int)m_rect.Height,
                        (int)a_LayoutManager.dist1.X / 2);
                    break;
                //- CLegendItem:paint:Raised
                case TLegendBorderStyle.Raised:
                    {
                        // The raised look comes from a button-style CCheckBoxEx drawn off screen
                        // into a bitmap, which is then copied to the top-left corner of the
                        // rectangle; this checkbox is left unchecked.
                        Panel tempPanel = new Panel();

                        // The bitmap constructor throws ArgumentException when the truncated width
                        // or height is zero or less.
                        Bitmap temporaryBitmap =
                            new Bitmap((int)m_rect.Width, (int)m_rect.Height);

                        CCheckBoxEx chk = new CCheckBoxEx();
                        chk.Appearance = System.Windows.Forms.Appearance.Button;
                        // SizeF.ToSize truncates in the same way as the bitmap size, so the
                        // checkbox and the bitmap match pixel for pixel.
                        chk.Size = m_rect.Size.ToSize();
                        tempPanel.Size = chk.Size;
                        chk.Location = new Point(0, 0);
                        tempPanel.Controls.Add(chk);
                        // chk.Bounds starts at (0,0) because of the location set above, so the
                        // control fills the whole bitmap.
                        chk.DrawToBitmap(temporaryBitmap, chk.Bounds);
                        chk.Dispose();
                        tempPanel.Dispose();

                        a_graphics.DrawImageUnscaled(temporaryBitmap, (int)m_rect.Left,
                            (int)m_rect.Top);

                        temporaryBitmap.Dispose();
                    }
                    break;
                //- CLegendItem:paint:Sunken
                case TLegendBorderStyle.Sunken:
                    {
                        // Same off-screen rendering as Raised, but the checkbox is checked.
                        Panel tempPanel = new Panel();

                        Bitmap temporaryBitmap =
                            new Bitmap((int)m_rect.Width, (int)m_rect.Height);

                        CCheckBoxEx chk = new CCheckBoxEx();
                        chk.Size = m_rect.Size.ToSize();
                        tempPanel.Size = chk.Size;
                        chk.Location = new Point(0, 0);
                        chk.Checked = true;
                        chk.Appearance = Appearance.Button;
                        tempPanel.Controls.Add(chk);
                        chk.DrawToBitmap(temporaryBitmap, chk.Bounds);
                        chk.Dispose();
                        tempPanel.Dispose();

                        a_graphics.DrawImageUnscaled(temporaryBitmap, (int)m_rect.Left,
                            (int)m_rect.Top);

                        temporaryBitmap.Dispose();
                    }
                    break;
                //- CLegendItem:paint:Highlight
                case TLegendBorderStyle.HighLight:
                    {
                        // Same rendering, with the checkbox unchecked and its mouse flag set.
                        Panel tempPanel = new Panel();

                        Bitmap temporaryBitmap =
                            new Bitmap((int)m_rect.Width, (int)m_rect.Height);

                        CCheckBoxEx chk = new CCheckBoxEx();
                        chk.Size = m_rect.Size.ToSize();
                        tempPanel.Size = chk.Size;
                        chk.Location = new Point(0, 0);
                        chk.Checked = false;
                        chk.mouse = true;
                        chk.Appearance = Appearance.Button;

                        tempPanel.Controls.Add(chk);
                        chk.DrawToBitmap(temporaryBitmap, chk.Bounds);
                        chk.Dispose();
                        tempPanel.Dispose();

                        a_graphics.DrawImageUnscaled(temporaryBitmap, (int)m_rect.Left,
                            (int)m_rect.Top);

                        temporaryBitmap.Dispose();

                    }
                    break;
            }

            // The text is centred vertically and starts at the left edge of its area.
            StringFormat sf = new StringFormat();
            sf.LineAlignment = StringAlignment.Center;
            sf.Alignment = StringAlignment.Near;

            // For example, with m_rect = (10, 0, 200, 20) and dist1 = (2, 2), the text area
            // becomes (24, 2, 184, 16), leaving one dist1.X unit of margin on the right.
            RectangleF l_rect = m_rect;
            l_rect.Width -= a_LayoutManager.dist1.X * 8.0f;
            l_rect.X += a_LayoutManager.dist1.X * 7.0f;
            l_rect.Height -= a_LayoutManager.dist1.Y * 2.0f;
            l_rect.Y += a_LayoutManager.dist1.Y * 1.0f;

            Color l_color = SystemColors.WindowText;
            // A hidden graph's name is drawn in the system gray text colour.
            if (!m_graph.visible)
                l_color = SystemColors.GrayText;
            // '¶' is replaced here exactly as in calulateRect, so the width that was measured
            // matches the text that is drawn.
            a_LayoutManager.currentStringExGDI.drawString(m_graph.name.Replace('¶', ' '),
                a_LayoutManager.normalFont,
                l_color,
                l_rect,
                sf);
            sf.Dispose();

            // The pen is disposed at the end of paint, after the point has been drawn.
            Pen l_pen = m_graph.createPen(a_bPreview, a_LayoutManager);

            // The sample line spans 1 to 6 dist1.X units and sits at the vertical centre of the
            // item.
            a_graphics.DrawLine(l_pen,
                m_rect.Left + a_LayoutManager.dist1.X, m_rect.Top + m_rect.Height / 2.0f,
                m_rect.Left + 6.0f * a_LayoutManager.dist1.X, m_rect.Top + m_rect.Height / 2.0f);

            //- paint anti-aliased point in the middle of the line if graph is CLineGraph
            if (!a_bPreview && m_graph is CLineGraph)
            {
                // High-quality smoothing is set only for the point, and is reset to None
                // afterwards rather than to the mode in use before.
                a_graphics.SmoothingMode = SmoothingMode.HighQuality;

                l_color = m_graph.color;
                //- use SystemColors.GrayText if the graph's visibility is false
                if (!m_graph.visible)
                    l_color = SystemColors.GrayText;

                // 3.5 units is the midpoint of the sample line, (1 + 6) / 2.
                CDrawPoint.drawPoint(a_graphics,
                    new PointF(m_rect.Left + a_LayoutManager.dist1.X * 3.5f, m_rect.Top + m_rect.Height / 2.0f),
                    a_LayoutManager,
                    l_color,
                    (m_graph as CLineGraph).drawPointStyle);

                a_graphics.SmoothingMode = SmoothingMode.None;
            }

            l_pen.Dispose();
        }

        //- CLegendItem:calulateRect
        /// <summary>
        /// Rectangle of item a_nIndex of a_nCount, one under the other from the top of the legend
        /// rectangle, one text line high (line and point on the left, see paint)
        /// </summary>
        /// <returns>false if the name does not fit in one line or the item not in the legend</returns>
        public bool calulateRect(int a_nIndex, int a_nCount, CLayoutManager a_LayoutManager)
        {
            RectangleF legendRect = a_LayoutManager.legendRect;
            // "Hq" covers both an ascender and a descender, and the 1e9 width keeps it on one
            // line; dist1.Y is added above and below. With a text height of 14 and dist1.Y = 2,
            // fHeight is 18.
            float fHeight = a_LayoutManager.currentStringExGDI.getStringHeight("Hq", a_LayoutManager.normalFont, 1e9f)
                + 2.0f * a_LayoutManager.dist1.Y;

            m_rect.X = legendRect.Left;
            m_rect.Width = legendRect.Width;
            // Items are stacked with a gap of dist1.Y between them; with fHeight 18, item 2 starts
            // at legendRect.Top + 2 * 20 = Top + 40.
            m_rect.Y = legendRect.Top + a_nIndex * (fHeight + a_LayoutManager.dist1.Y);
            m_rect.Height = fHeight;

            float fNameWidth = a_LayoutManager.currentStringExGDI.getStringWidth(m_graph.name.Replace('¶', ' '), a_LayoutManager.normalFont);

            // m_rect is set even when false is returned, which happens when the name is wider than
            // the text area (the width minus 8 dist1.X units) or the item's bottom lies below the
            // legend.
            return fNameWidth <= m_rect.Width - a_LayoutManager.dist1.X * 8.0f
                && m_rect.Bottom <= legendRect.Bottom;
        }
    }

}
