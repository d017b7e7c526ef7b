/*
 * Draws a data series as a polyline or a cardinal spline in screen space. paint converts each
 * visible point through the layout's X axis and the series' own Y axis, and it cuts the series
 * into runs at invisible points, handing each run to drawLines. drawLines thins points that lie
 * closer together horizontally than a minimum pixel distance and draws the result. The result is
 * drawn either as straight segments clipped one by one by lineHasVisibleParts or as a spline
 * clipped by the Graphics clip region. Markers follow, except in preview. createPen picks the
 * colour from the inherited visibility flag and the dash pattern from dashStyle.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace IXRIRIO.CalvoTo
{
	public class CLineGraph : CGraph
	{
		private TDrawPointStyles m_drawPointStyle;
        private TDashStyle m_dashStyle;
		/// <summary>
		/// 0 selects straight segments in drawLines; any other value draws a spline with this
		/// tension, except in preview.
		/// </summary>
		private float m_fTension = 0;
		private bool m_bDataLogger;

        /// <summary>
        /// datalogger option -> keine Rundung bei Koordinaten
        /// </summary>
        public bool dataLogger
        {
            get { return m_bDataLogger; }
            set { m_bDataLogger = value; }
        }

		public float tension
		{
			get { return m_fTension; }
			set
			{
				// Values above 1 are rejected; 0 and values up to 1 are stored.
				if (value > 1)
				{
					throw new ArgumentException("Tension >1");
				}
				else
				{
					m_fTension = value;
				}
			}
		}

        public TDashStyle dashStyle
        {
            get { return m_dashStyle; }
            set { m_dashStyle = value; }
        }

        public TDrawPointStyles drawPointStyle
        {
            get { return m_drawPointStyle; }
            set { m_drawPointStyle = value; }
        }

        public override Pen createPen(bool a_bPreview, CLayoutManager a_LayoutManager)
        {
            Pen pn;
            // A hidden series is still drawn, but in the system gray text colour instead of its
            // own colour.
            if (m_bVisible)
            {
                pn = new Pen(m_color, a_LayoutManager.dist1.Y / 4);
            }
            else
            {
                pn = new Pen(SystemColors.GrayText, a_LayoutManager.dist1.Y / 4);
            }
            // Preview always uses a solid pen; dash patterns apply only to full rendering.
            if (!a_bPreview)
            {
                switch (m_dashStyle)
                {
                    case TDashStyle.Solid:
                        break;
                    case TDashStyle.Dash:
                        // Dash pattern entries are multiples of the pen width: 4 on, 4 off here, 1
                        // on, 2 off for Dot.
                        pn.DashPattern = new float[] { 4, 4 };
                        break;
                    case TDashStyle.Dot:
                        pn.DashPattern = new float[] { 1, 2 };
                        break;
                }
            }
            return pn;
        }

		/// <summary>
		/// zeichnet eine Kurve mittels der Punkte im entsprechend m_points
		/// </summary>
		/// <param name="a_graphics"></param>
		/// <param name="a_LayoutManager"></param>
		public override void paint(Graphics a_graphics, CLayoutManager a_LayoutManager, bool a_bPreview)
		{
            // An empty series draws nothing.
            if (m_points.Count < 1)
            {
                return;
            }

            DateTime tBefore = DateTime.Now;

			CXAxe xAxe = a_LayoutManager.XAxe;

			//alle Punkte in Screenkoordinaten transformieren
			int nCount = 0;
			int nMax = m_points.Count;

			List<PointF> screenPoints = new List<PointF>(m_points.Count);
			for (; nCount < nMax; nCount++)
			{
                if (m_points[nCount].bVisible)
                {
                    float x = (float)xAxe.convertValueXToScreenX(m_points[nCount].X);
                    float y = (float)m_YAxe.convertValueYToScreenY(m_points[nCount].Y);
                    screenPoints.Add(new PointF(x, y));
                }
                else
                {
                    // A separator flushes the points gathered so far as their own line and starts
                    // a new run, so no segment bridges the gap. Two separators in a row pass an
                    // empty array, which draws nothing.
                    this.drawLines(a_graphics, a_LayoutManager, screenPoints.ToArray(), a_bPreview);
                    screenPoints.Clear();
                }
			}

            DateTime tTransform = DateTime.Now;
            // Draws the run after the last separator, or the whole series if there was none.
            drawLines(a_graphics, a_LayoutManager, screenPoints.ToArray(), a_bPreview);
		}

        private void drawLines(Graphics a_graphics, CLayoutManager a_LayoutManager, PointF[] a_points, bool a_bPreview)
        {
            //Sichtbare Punkte extrahieren

            List<PointF> vPoints = new List<PointF>(a_points.Length);
            int nCount = 0;

            bool bSkipMode = false;

            // Points closer than this horizontally are thinned; preview uses the full dist1.X, so
            // it thins more.
            float fMinLength = a_LayoutManager.dist1.X / 2;
            if (a_bPreview)
            {
                fMinLength = a_LayoutManager.dist1.X;
            }

            // skipPoint is the first point of a cluster; minPoint and maxPoint track its highest
            // and lowest points on screen while in skip mode.
            PointF skipPoint = new PointF(0, 0);
            PointF maxPoint = new PointF(0, 0);
            PointF minPoint = new PointF(0, 0);
            for (; nCount < a_points.Length; nCount++)
            {
                // Skip mode gathers a cluster of points whose X stays within fMinLength of the
                // cluster's first point.
                if (bSkipMode)//mehrere Pixel in X-Richtung nacheinander?(wurde das Maximum blos bissl variiert)
                {
                    //alle Punkt auf gleicher Höhe überspringen
                    if (a_points[nCount].Y > maxPoint.Y)
                    {
                        // Screen Y grows downward, so maxPoint is the lowest point on screen and
                        // minPoint the highest.
                        maxPoint = a_points[nCount];
                    }
                    if (a_points[nCount].Y < minPoint.Y)
                    {
                        minPoint = a_points[nCount];
                    }

                    // The distance is measured from the cluster's first point, not from the
                    // previous point, so a slow drift still ends the cluster.
                    float dif = a_points[nCount].X - skipPoint.X;
                    if (dif < 0)
                    {
                        dif = -dif;
                    }

                    //Punkte nur weg lassen, wenn sich die Zeit nicht ändert
                    if (dif >= fMinLength || nCount == a_points.Length - 1)
                    {
                        // The cluster closes on a point at least fMinLength from its start, or on
                        // the last point. It emits the start, the min and max points when they
                        // differ from both ends, and then the closing point. E.g. with fMinLength
                        // 2, the points (10,5),(10.5,9),(11,1),(11.5,6),(13,4) yield
                        // (10,5),(11,1),(10.5,9),(13,4): min comes before max whatever their X
                        // order.
                        bSkipMode = false;
                        vPoints.Add(skipPoint);
                        // PointF equality compares both coordinates, so an extreme that coincides
                        // with an end point is not added twice.
                        if (minPoint != skipPoint && minPoint != a_points[nCount])
                        {
                            vPoints.Add(minPoint);
                        }
                        if (maxPoint != skipPoint && maxPoint != a_points[nCount])
                        {
                            vPoints.Add(maxPoint);
                        }
                        vPoints.Add(a_points[nCount]);
                    }
                }
                else
                {
                    // Outside skip mode the last point is always kept, as it has no successor to
                    // compare with.
                    if (nCount == a_points.Length - 1)
                    {
                        vPoints.Add(a_points[nCount]);
                        continue;
                    }

                    // The gap to the next point decides; the current point is not added yet if it
                    // opens a cluster, since the cluster emits it when it closes.
                    float dif = a_points[nCount + 1].X - a_points[nCount].X;
                    if (dif < 0)
                    {
                        dif = -dif;
                    }

                    if (dif < fMinLength)
                    {
                        bSkipMode = true;

                        skipPoint = a_points[nCount];
                        maxPoint = a_points[nCount];
                        minPoint = a_points[nCount];
                    }
                    else
                    {
                        vPoints.Add(a_points[nCount]);
                    }
                }
            }

            PointF[] points = vPoints.ToArray();

            Pen pn = createPen(a_bPreview, a_LayoutManager);

            // Lines need at least two points; PointsOnly draws markers only.
            if (points.Length >= 2 && m_drawPointStyle != TDrawPointStyles.PointsOnly)
            {
                // Preview always draws straight segments, even with a tension set.
                if (m_fTension == 0 || a_bPreview)
                {
                    for (int i = 0; i < points.Length - 1; i++)
                    {
                        PointF p1 = points[i];
                        PointF p2 = points[i + 1];

                        // p1 and p2 are copies, so clipping them to graphRect leaves the thinned
                        // array unchanged for the marker pass below.
                        if (this.lineHasVisibleParts(ref p1, ref p2, a_LayoutManager.graphRect))
                        {
                            a_graphics.DrawLine(pn, p1, p2);
                        }
                    }
                }
                else
                {
                    // A spline cannot be clipped segment by segment, so the Graphics clip region
                    // bounds it and is reset afterwards so later painting is not clipped.
                    a_graphics.SetClip(a_LayoutManager.graphRect);
                    a_graphics.DrawCurve(pn, points, m_fTension);
                    a_graphics.ResetClip();
                }
            }
            //Punkte zeichnen
            if (!a_bPreview)
            {
                // Markers are drawn at the thinned points, so a cluster gets markers only at its
                // kept points, and only where they lie inside graphRect.
                foreach (PointF point in points)
                {
                    //draw only visible points:
                    if (CLayoutManager.rectangleContains(a_LayoutManager.graphRect, point))
                    {
                        //zeichne Punkt
                        CDrawPoint.drawPoint(a_graphics, point, a_LayoutManager, m_color, m_drawPointStyle);
                    }
                }
            }
            pn.Dispose();
        }

        /// <summary>
        /// clipped the Line to the drawing area
        /// </summary>
        /// <param name="a_p1"></param>
        /// <param name="a_p2"></param>
        /// <returns>false if this Line is not "Visible"</returns>
        private bool lineHasVisibleParts(ref PointF a_p1, ref PointF a_p2, RectangleF a_Rect)
        {
            //zunächst zwei Vereinfachungsmöglichkeiten:
            RectangleF lineRect = new RectangleF(
                Math.Min(a_p1.X, a_p2.X),
                Math.Min(a_p1.Y, a_p2.Y),
                Math.Abs(a_p2.X - a_p1.X),
                Math.Abs(a_p2.Y - a_p1.Y));

            //check: nicht die kleinste Überlapung?
            if (!CLayoutManager.rectangleIntersectsWith(a_Rect, lineRect))
            {
                // The segment's bounding box misses the rectangle, so no part of the segment can
                // be visible.
                return false;
            }
            //check: komplette Linie ist drin
            bool p1Contained = CLayoutManager.rectangleContains(a_Rect, a_p1);
            // Both ends inside means the whole segment is inside and needs no clipping.
            bool p2Contained = CLayoutManager.rectangleContains(a_Rect, a_p2);
            if (p1Contained && p2Contained)
            {
                return true;
            }

            bool lineSectionIsVisisble = false;
            if (p1Contained || p2Contained)
            {
                // One end inside guarantees a visible part; the other end is clipped below.
                lineSectionIsVisisble = true;
            }

            //p1 = m.p2 + n -> m = (p1-n)/p2
            float diffX = a_p2.X - a_p1.X;
            if (diffX == 0)
            {
                // A vertical segment's bounding box is the segment itself, so the overlap found
                // above already proves it crosses the rectangle. The tiny divisor makes the slope
                // huge, so the Y clipping steps below shift X by practically nothing.
                diffX = float.Epsilon; //das gibt in etwa einen unendlich grossen Wert
                lineSectionIsVisisble = true; //senkrechte Strecke, deren Umriss das Rechteck schneidet
            }
            float diffY = a_p2.Y - a_p1.Y;
            // The line is written as y = m*x + n for the visibility test and the clipping below.
            float m = diffY / diffX;
            float n = a_p1.Y - m * a_p1.X;

            //gibt es irgendeinen Schnittpunkt mit den Rechteckkanten:
            if (!lineSectionIsVisisble)
            {
                // For each corner of the rectangle, the code finds the foot of the perpendicular
                // from that corner onto the line; a foot inside the rectangle means the line
                // passes through it.
                PointF[] rectanglePoints = new PointF[4];
                rectanglePoints[0] = new PointF(a_Rect.Left, a_Rect.Top);
                rectanglePoints[1] = new PointF(a_Rect.Right, a_Rect.Top);
                rectanglePoints[2] = new PointF(a_Rect.Right, a_Rect.Bottom);
                rectanglePoints[3] = new PointF(a_Rect.Left, a_Rect.Bottom);

                foreach (PointF p in rectanglePoints)
                {
                    if (m == 0)
                    {
                        // A horizontal segment, like a vertical one, equals its bounding box, so
                        // the earlier overlap suffices.
                        lineSectionIsVisisble = true; //waagrechte Strecke, deren Umriss das Rechteck schneidet
                        break;
                    }
                    // The perpendicular through corner p has slope -1/m and passes through p.
                    float mLot = -1 / m;
                    float nLot = p.Y - mLot * p.X;

                    float M = m - mLot;
                    // Guards the division below against a zero denominator.
                    if (M == 0)
                    {
                        M = float.Epsilon;
                    }
                    // Intersecting y = m*x + n with y = mLot*x + nLot gives x = (nLot - n)/(m -
                    // mLot). E.g. line y = x and corner (4,0): mLot -1, nLot 4, M 2, so the foot
                    // is (2,2).
                    float xS = (nLot - n) / M;
                    float yS = xS * m + n;

                    if (CLayoutManager.rectangleContains(a_Rect, xS, yS))
                    {
                        lineSectionIsVisisble = true;
                        break;
                    }
                }
            }

            //if lie überhauot ganz unsichtbar ist, dann raus:
            if (!lineSectionIsVisisble)
            {
                // No perpendicular foot lies inside, so the line misses the rectangle.
                return false;
            }

            //ok: Strecke überkreuzt das Rechteck, es muss nun geçkürzt werden:

            //x > right
            if (a_p1.X > a_Rect.Right)
            {
                // Moves the end point along the line onto the right edge, e.g. p1 (110,20), right
                // 100, m 0.5 gives (100,15). The X clamps run before the Y clamps, so an end point
                // may be moved twice.
                float difX = a_p1.X - a_Rect.Right;
                a_p1.Y -= m * difX;
                a_p1.X = a_Rect.Right;
            }
            if (a_p2.X > a_Rect.Right)
            {
                float difX = a_p2.X - a_Rect.Right;
                a_p2.Y -= m * difX;
                a_p2.X = a_Rect.Right;
            }
            //x < left
            if (a_p1.X < a_Rect.Left)
            {
                float difX = a_Rect.Left - a_p1.X;
                a_p1.Y += m * difX;
                a_p1.X = a_Rect.Left;
            }
            if (a_p2.X < a_Rect.Left)
            {
                float difX = a_Rect.Left - a_p2.X;
                a_p2.Y += m * difX;
                a_p2.X = a_Rect.Left;
            }
            //y < top
            if (a_p1.Y < a_Rect.Top)
            {
                // Moves the end point along the line onto the top edge: a Y change of difY means
                // an X change of difY/m, e.g. m 2, (50,-10), top 0 gives (55,0).
                float difY = a_Rect.Top - a_p1.Y;
                a_p1.X += difY / m;
                a_p1.Y = a_Rect.Top;
            }
            if (a_p2.Y < a_Rect.Top)
            {
                float difY = a_Rect.Top - a_p2.Y;
                a_p2.X += difY / m;
                a_p2.Y = a_Rect.Top;
            }
            //y > bottom
            if (a_p1.Y > a_Rect.Bottom)
            {
                float difY = a_p1.Y - a_Rect.Bottom;
                a_p1.X -= difY / m;
                a_p1.Y = a_Rect.Bottom;
            }
            if (a_p2.Y > a_Rect.Bottom)
            {
                float difY = a_p2.Y - a_Rect.Bottom;
                a_p2.X -= difY / m;
                a_p2.Y = a_Rect.Bottom;
            }
            // Both end points are now clipped to the rectangle's edges, and the caller draws the
            // shortened segment.
            return true;
        }
	}
}
