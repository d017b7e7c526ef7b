/*
 * Draws a graph as adjacent filled, outlined bars, clipped to the plot area of the layout manager.
 * The points are first sorted in place by X using the class's own comparer. Each bar spans from
 * one point's X to the next point's X and rises from the Y axis zero line to the first point's
 * value, so the last point only closes the previous bar.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace IXRIRIO.CalvoTo
{
    public class CBarGraph : CGraph, System.Collections.Generic.IComparer<CGraphPoint>
    {
        private System.Drawing.Color m_borderColor = System.Drawing.Color.Black;

        //==============================================================================
        /// <summary>
        /// draw Graph
        /// </summary>
        /// <param name="a_graphics"></param>
        /// <param name="a_LayoutManager"></param>
        public override void paint(Graphics a_graphics, CLayoutManager a_LayoutManager, bool a_bPreview)
        {
            a_graphics.SetClip(a_LayoutManager.graphRect);

            // The sort reorders the shared point list itself, so after a paint the points stay
            // ordered by X.
            m_points.Sort(this);

            Brush brushBar = new SolidBrush(m_color);
            // The outline is a quarter as thick as the vertical base distance; with the layout
            // manager's default of 4 that is 1.0.
            Pen penBarBorder = new Pen(m_borderColor, a_LayoutManager.dist1.Y / 4.0f);

            // The loop stops one short of the end because each bar needs the next point's X; with
            // fewer than two points nothing is drawn.
            for (int nIndex = 0; nIndex < m_points.Count - 1; nIndex += 1)
            {
                double fX1 = m_points[nIndex].X;
                double fX2 = m_points[nIndex + 1].X;
                double fY1 = m_points[nIndex].Y;

                float fPosX1 = a_LayoutManager.XAxe.convertValueXToScreenX(fX1);
                float width = a_LayoutManager.XAxe.convertValueXToScreenX(fX2) - (float)System.Math.Round(fPosX1);

                float fPosY1 = (float)System.Math.Round(m_YAxe.convertValueYToScreenY(0.0));
                float bottom = m_YAxe.convertValueYToScreenY(fY1) - fPosY1;

                // A value whose screen Y lies above the zero line gives a negative height. For
                // example, zero at 200 and the value at 150 give -50, which becomes a height of 50
                // with the top moved up to 150.
                if (bottom < 0)
                {
                    bottom = -bottom;
                    fPosY1 -= bottom;
                }

                Rectangle r = new Rectangle(
                    (int)System.Math.Round(fPosX1),
                    (int)System.Math.Round(fPosY1),
                    (int)System.Math.Round(width),
                    (int)System.Math.Round(bottom));
                a_graphics.FillRectangle(brushBar, r);
                a_graphics.DrawRectangle(penBarBorder, r);
            }

            brushBar.Dispose();
            penBarBorder.Dispose();

            a_graphics.ResetClip();
        }


        //==============================================================================
        /// <summary>
        /// Create a Pen for painting in the Viewwindow
        /// </summary>
        /// <param name="a_bPreview">true for screen preview</param>
        /// <returns>new Pen</returns>
        public override System.Drawing.Pen createPen(bool a_bPreview, CLayoutManager a_LayoutManager)
        {
            System.Drawing.Pen result;
            // The legend pen is as wide as the full vertical base distance, four times the width
            // of the bar outline.
            result = new Pen(m_color, a_LayoutManager.dist1.Y);
            return result;
        }


        #region Members of IComparer

        //==============================================================================
        /// <summary>
        /// Compare Method
        /// </summary>
        /// <param name="x">Punkt 1</param>
        /// <param name="y">Punkt 2</param>
        /// <returns>result of comparing</returns>
        public int Compare(CGraphPoint x, CGraphPoint y)
        {
            return x.X.CompareTo(y.X);
        }

        #endregion

    }
}
