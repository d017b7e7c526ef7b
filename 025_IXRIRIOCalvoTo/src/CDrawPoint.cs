/*
 * Draws one point marker centred on a screen position, in the shape chosen by a TDrawPointStyles
 * value and sized by the layout manager's drawPointSize. The overload taking float coordinates
 * does the drawing and the PointF overload forwards to it. Each call creates its own brush and pen
 * and disposes them at the end. None draws nothing, and any value without its own case throws.
 */
using System;
using System.Drawing;

namespace IXRIRIO.CalvoTo
{
    public class CDrawPoint
    {
        public static void drawPoint(Graphics a_graphics, float a_fX, float a_fY, CLayoutManager a_layoutManager, Color a_color, TDrawPointStyles a_drawPointStyle)
        {
            Brush br = new SolidBrush(a_color);
            // The pen is only used by Cross and is a sixth of the marker width thick, e.g.
            // drawPointSize.X 12 gives a 2 px stroke.
            Pen pn = new Pen(a_color, a_layoutManager.drawPointSize.X / (float)6);
            switch (a_drawPointStyle)
            {
                case TDrawPointStyles.Circle:
                // PointsOnly draws the same filled circle as Circle; the difference shows in
                // CLineGraph, which draws no connecting lines for PointsOnly.
                case TDrawPointStyles.PointsOnly:
                    // The bounding box starts half a marker left of and above the point so the
                    // shape is centred on it, e.g. size 12x12 at (100,50) gives the box
                    // (94,44,12,12).
                    a_graphics.FillEllipse(
                        br,
                        a_fX - a_layoutManager.drawPointSize.X / 2,
                        a_fY - a_layoutManager.drawPointSize.Y / 2,
                        a_layoutManager.drawPointSize.X,
                        a_layoutManager.drawPointSize.Y);
                    break;
                case TDrawPointStyles.Cross:
                    // Draws both diagonals of the marker box, top-left to bottom-right and then
                    // top-right to bottom-left, forming an X.
                    a_graphics.DrawLine(
                        pn,
                        a_fX - a_layoutManager.drawPointSize.X / 2,
                        a_fY - a_layoutManager.drawPointSize.Y / 2,
                        a_fX + a_layoutManager.drawPointSize.X / 2,
                        a_fY + a_layoutManager.drawPointSize.Y / 2);
                    a_graphics.DrawLine(
                        pn,
                        a_fX + a_layoutManager.drawPointSize.X / 2,
                        a_fY - a_layoutManager.drawPointSize.Y / 2,
                        a_fX - a_layoutManager.drawPointSize.X / 2,
                        a_fY + a_layoutManager.drawPointSize.Y / 2);
                    break;
                case TDrawPointStyles.Square:
                    a_graphics.FillRectangle(
                        br,
                        a_fX - a_layoutManager.drawPointSize.X / 2,
                        a_fY - a_layoutManager.drawPointSize.Y / 2,
                        a_layoutManager.drawPointSize.X,
                        a_layoutManager.drawPointSize.Y);
                    break;
                case TDrawPointStyles.Triangle:
                    // Screen Y grows downward, so the two base corners sit on the bottom edge of
                    // the box and the apex at its top centre: the triangle points up.
                    a_graphics.FillPolygon(
                       br,
                        new PointF[]{
                            new PointF(a_fX - a_layoutManager.drawPointSize.X / 2, a_fY + a_layoutManager.drawPointSize.Y / 2),
                            new PointF(a_fX + a_layoutManager.drawPointSize.X / 2, a_fY + a_layoutManager.drawPointSize.Y / 2),
                            new PointF(a_fX ,a_fY - a_layoutManager.drawPointSize.Y / 2)}
                                );
                    break;
                default:
                    // Reached for any enum value that has no case of its own; None is handled
                    // below and draws nothing.
                    throw new Exception("Unbekannter DrawPointStyle");
                case TDrawPointStyles.None:
                    break;
            }

            // Only the paths that fall out of the switch get here.
            pn.Dispose();
            br.Dispose();
        }

        public static void drawPoint(Graphics a_graphics, PointF a_position, CLayoutManager a_layoutManager, Color a_color, TDrawPointStyles a_drawPointStyle)
        {
            drawPoint(a_graphics, a_position.X, a_position.Y, a_layoutManager, a_color, a_drawPointStyle);
        }
    }
}
