/*
 * Draws one or more CGraphPresentation series into a rectangle: background, name, the axes and grid
 * of the first series' CAxe pair, lines (broken at inactive points) or bars, points, legend and
 * comment. The TGraphViewFlags choose the view, the TGraphPresentationFlags of each series its own
 * parts; axes are the series' own unless equalYAxis gives every series the first one's Y axe.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using IXRIRIO.CommonTools2;
using IXRIRIO.ManagedControlPaint;

namespace IXRIRIO.Drawing
{
	/// <summary>
	/// draw recomputes the whole layout from the rectangle on every call. The only state it leaves
	/// behind is what autoscaling and bar centering write into the axes.
	/// </summary>
	public class CGraphView
	{
		/// <summary>
		/// The constructor's series sits at index 0, and draw reads index 0 for its axes, grid and
		/// axis settings, so the collection must keep at least one series.
		/// </summary>
		private CGraphPresentationCollection m_Graphs = new CGraphPresentationCollection();
		private TGraphViewFlags m_Flags = TGraphViewFlags.None;
		private string m_strName = "";
		private string m_strComment = "";

		public CGraphView(CGraphPresentation a_Graph)
		{
			m_Graphs.Add(a_Graph);
		}

		public CGraphPresentationCollection graphs { get { return m_Graphs; } }
		public TGraphViewFlags flags { get { return m_Flags; } set { m_Flags = value; } }
		public string name { get { return m_strName; } set { m_strName = value; } }
		public string comment { get { return m_strComment; } set { m_strComment = value; } }

		/// <summary>
		/// The setter sets or clears only the ShowLegend bit and leaves the other flags as they
		/// were.
		/// </summary>
		public bool showLegend
		{
			get { return has(TGraphViewFlags.ShowLegend); }
			set
			{
				if (value)
					m_Flags |= TGraphViewFlags.ShowLegend;
				else
					m_Flags &= ~TGraphViewFlags.ShowLegend;
			}
		}

		private bool has(TGraphViewFlags a_Flag)
		{
			// The result is true only when every bit of a_Flag is set, so a combined flag requires
			// all of its parts.
			return (m_Flags & a_Flag) == a_Flag;
		}

		private CAxe yAxeOf(CGraphPresentation a_Graph)
		{
			// With equalYAxis, every series autoscales into series 0's Y axe in turn, so the last
			// series that changes the range wins.
			return has(TGraphViewFlags.equalYAxis) ? m_Graphs[0].YAxe : a_Graph.YAxe;
		}

		private static double valueOf(CAxe a_Axe, double a_fValue, CGraphPresentation a_Graph)
		{
			// Relative data is converted to axe units by the axe; other data is already in axe
			// units.
			return a_Graph.dataIsRelativ ? a_Axe.convertRelativData(a_fValue) : a_fValue;
		}

		/// <summary>Sets the axe's range to the series' active values (a single value keeps the range).</summary>
		private static void autoScale(CAxe a_Axe, CGraphPresentation a_Graph, bool a_bX)
		{
			// Starting from the extremes means a series with no active point leaves fMin > fMax,
			// and a single distinct value leaves fMin == fMax.
			double fMin = Double.MaxValue, fMax = Double.MinValue;
			foreach (CGraphPoint point in a_Graph.graphData)
			{
				if (!point.bActive)
					continue;
				double f = valueOf(a_Axe, a_bX ? point.X : point.Y, a_Graph);
				fMin = Math.Min(fMin, f);
				fMax = Math.Max(fMax, f);
			}
			// Both of those cases fail this test, and so does any axe with segment names; in each
			// of them the range is left unchanged.
			if (a_Axe.segmentNames == null && fMin < fMax)
				a_Axe.setRealRange(fMin, fMax);
		}

		private static float map(double a_fValue, CAxe a_Axe, float a_fStart, float a_fLength)
		{
			// The value maps linearly as start + (value - min) / width * length, and a zero or
			// negative width counts as 1. A negative length reverses direction, which is how Y
			// grows upward. For example, min 0, width 10, start 100 and length -200 map the value
			// 5 to 0.
			double fWidth = a_Axe.width > 0 ? a_Axe.width : 1;
			double f = a_fStart + (a_fValue - a_Axe.min) / fWidth * a_fLength;
			// far outside points stay drawable (clipped) instead of overflowing GDI+
			return (float)Math.Max(-1e6, Math.Min(1e6, f));
		}

		public void draw(Graphics a_Graphics, Rectangle a_Rect)
		{
			CGraphPresentation first = m_Graphs[0];
			CAxe xAxe = first.XAxe;
			CAxe yAxe = first.YAxe;
			bool bBars = has(TGraphViewFlags.BarGraph);
			// Centered bars require bar mode, named X segments and the CenterBarGraphValues flag
			// all together.
			bool bCentered = bBars && xAxe.segmentNames != null && has(TGraphViewFlags.CenterBarGraphValues);

			foreach (CGraphPresentation graph in m_Graphs)
			{
				// Autoscaling comes before any layout, because the label widths and the grid below
				// are taken from the axes' scales.
				graph.processOffsets();
				if (has(TGraphViewFlags.autoScaleX))
					autoScale(graph.XAxe, graph, true);
				if (graph.autoScaleY)
					autoScale(yAxeOf(graph), graph, false);
			}
			// The axe's centering setting changes only for bar views with named segments;
			// otherwise it keeps its previous value.
			if (bBars && xAxe.segmentNames != null)
				xAxe.centerBarGraphs = bCentered;

			// With scaleFonts, the size is a fortieth of the rectangle's height but at least 6.
			// For example, a height of 400 gives 10.
			Font font = new Font("Arial", has(TGraphViewFlags.scaleFonts) ? Math.Max(6f, a_Rect.Height / 40f) : 8f);
			float fLine = font.GetHeight(a_Graphics);
			// The state is saved so that the clip and smoothing set for the series are undone at
			// the end.
			GraphicsState state = a_Graphics.Save();

			if (has(TGraphViewFlags.showBackground))
			{
				a_Graphics.FillRectangle(SystemBrushes.Window, a_Rect);
				CManagedControlPaint.DrawBorder3DSunken(a_Graphics, a_Rect, 1);
			}

			// This leaves a margin of half a line on every side, and each decoration below takes
			// its room out of area.
			RectangleF area = RectangleF.Inflate(a_Rect, -fLine / 2, -fLine / 2);
			StringFormat center = new StringFormat();
			center.Alignment = StringAlignment.Center;

			if (has(TGraphViewFlags.ShowName) && m_strName != "")
			{
				a_Graphics.DrawString(m_strName, font, Brushes.Black, new RectangleF(area.X, area.Y, area.Width, fLine), center);
				// The name uses one line plus half a line of gap above the rest.
				area.Y += fLine * 1.5f;
				area.Height -= fLine * 1.5f;
			}

			if (m_strComment != "")
			{
				// The comment is measured wrapped to the area's width and drawn at its bottom; the
				// area then loses that height plus half a line.
				float fHeight = a_Graphics.MeasureString(m_strComment, font, (int)area.Width).Height;
				a_Graphics.DrawString(m_strComment, font, Brushes.Black, new RectangleF(area.X, area.Bottom - fHeight, area.Width, fHeight));
				area.Height -= fHeight + fLine / 2;
			}

			if (showLegend)
			{
				float fWidth = 0;
				foreach (CGraphPresentation graph in m_Graphs)
					fWidth = Math.Max(fWidth, a_Graphics.MeasureString(graph.name, font).Width);
				// The legend is as wide as the widest name plus 2.5 lines: 1.5 for the colour
				// sample and the rest for gaps. Entries are spaced 1.2 lines apart.
				fWidth += fLine * 2.5f;
				float fY = area.Y + fLine;
				foreach (CGraphPresentation graph in m_Graphs)
				{
					using (Pen pen = new Pen(graph.color, 2))
						a_Graphics.DrawLine(pen, area.Right - fWidth, fY + fLine / 2, area.Right - fWidth + fLine * 1.5f, fY + fLine / 2);
					a_Graphics.DrawString(graph.name, font, Brushes.Black, area.Right - fWidth + fLine * 2, fY);
					fY += fLine * 1.2f;
				}
				// The area gives up the legend's width plus half a line on its right side.
				area.Width -= fWidth + fLine / 2;
			}

			// room for the Y labels left, the Y caption above, the X labels and caption below
			float fYLabels = 0;
			// The Y label column is as wide as the widest formatted scale value.
			for (int i = 0; i < yAxe.scales.Length; i++)
				fYLabels = Math.Max(fYLabels, a_Graphics.MeasureString(yAxe.formatScaleIndex(i), font).Width);
			float fTick = fLine / 3;
			// The plot starts after the labels and two tick lengths, sits 1.2 lines down to leave
			// room for the Y caption, ends one line short on the right, and leaves 3.6 lines at
			// the bottom.
			RectangleF plot = new RectangleF(area.X + fYLabels + fTick * 2, area.Y + fLine * 1.2f,
				area.Width - fYLabels - fTick * 2 - fLine, area.Height - fLine * 3.6f);
			if (has(TGraphViewFlags.squareSize))
			{
				// The square uses the smaller side and stays anchored at the bottom-left.
				float fSide = Math.Min(plot.Width, plot.Height);
				plot = new RectangleF(plot.X, plot.Bottom - fSide, fSide, fSide);
			}
			if (has(TGraphViewFlags.Isotrope) && xAxe.width > 0 && yAxe.width > 0)
			{
				// Both axes share one scale factor, the smaller of the two pixels-per-unit ratios.
				// For example, a 300×200 plot with X width 10 and Y width 5 gives min(30, 40) =
				// 30, so the plot becomes 300×150.
				double fScale = Math.Min(plot.Width / xAxe.width, plot.Height / yAxe.width);
				plot = new RectangleF(plot.X, plot.Bottom - (float)(fScale * yAxe.width), (float)(fScale * xAxe.width), (float)(fScale * yAxe.width));
			}
			// Drawing stops here, before any axes, when the plot is too small, after restoring the
			// graphics state and disposing the font.
			if (plot.Width < 1 || plot.Height < 1)
			{
				a_Graphics.Restore(state);
				font.Dispose();
				return;
			}

			// A positive tick length points away from the plot, down for X and left for Y;
			// showGradiationNotOutside negates it so the ticks point into the plot.
			float fInside = has(TGraphViewFlags.showGradiationNotOutside) ? -fTick : fTick;
			Pen gridPen = new Pen(Color.LightGray);
			Pen halfGridPen = new Pen(Color.LightGray);
			halfGridPen.DashStyle = DashStyle.Dot;

			for (int i = 0; i < xAxe.scales.Length; i++)
			{
				float fX = map(xAxe.scales[i], xAxe, plot.Left, plot.Width);
				if (first.showGridX)
					a_Graphics.DrawLine(gridPen, fX, plot.Top, fX, plot.Bottom);
				// The double grid adds a dotted line midway between neighbouring scales, so n
				// scales give n-1 extra lines.
				if (has(TGraphViewFlags.showDoubleGrid) && i + 1 < xAxe.scales.Length)
				{
					float fHalf = map((xAxe.scales[i] + xAxe.scales[i + 1]) / 2, xAxe, plot.Left, plot.Width);
					a_Graphics.DrawLine(halfGridPen, fHalf, plot.Top, fHalf, plot.Bottom);
				}
				a_Graphics.DrawLine(Pens.Black, fX, plot.Bottom, fX, plot.Bottom + fInside);
				// centered bars carry their names in the middle of their segment
				float fLabelX = bCentered ? map(xAxe.scales[i] + 0.5, xAxe, plot.Left, plot.Width) : fX;
				a_Graphics.DrawString(xAxe.formatScaleIndex(i), font, Brushes.Black, fLabelX, plot.Bottom + fTick, center);
			}

			StringFormat right = new StringFormat();
			right.Alignment = StringAlignment.Far;
			right.LineAlignment = StringAlignment.Center;
			for (int i = 0; i < yAxe.scales.Length; i++)
			{
				// A negative length maps Y upward from plot.Bottom.
				float fY = map(yAxe.scales[i], yAxe, plot.Bottom, -plot.Height);
				if (first.showGridY)
					a_Graphics.DrawLine(gridPen, plot.Left, fY, plot.Right, fY);
				if (has(TGraphViewFlags.showDoubleGrid) && i + 1 < yAxe.scales.Length)
				{
					float fHalf = map((yAxe.scales[i] + yAxe.scales[i + 1]) / 2, yAxe, plot.Bottom, -plot.Height);
					a_Graphics.DrawLine(halfGridPen, plot.Left, fHalf, plot.Right, fHalf);
				}
				a_Graphics.DrawLine(Pens.Black, plot.Left - fInside, fY, plot.Left, fY);
				a_Graphics.DrawString(yAxe.formatScaleIndex(i), font, Brushes.Black, plot.Left - fTick * 1.5f, fY, right);
			}
			gridPen.Dispose();
			halfGridPen.Dispose();

			// The Y caption sits at the area's top-left, in the 1.2-line gap above the plot; the X
			// caption is right-aligned below the X labels.
			a_Graphics.DrawString(caption(yAxe), font, Brushes.Black, area.X, area.Y);
			StringFormat far = new StringFormat();
			far.Alignment = StringAlignment.Far;
			a_Graphics.DrawString(caption(xAxe), font, Brushes.Black, new RectangleF(plot.X, plot.Bottom + fTick + fLine * 1.2f, plot.Width, fLine * 1.2f), far);

			if (first.showAxis)
			{
				Pen axisPen = new Pen(Color.Black);
				if (has(TGraphViewFlags.ShowArrows))
					axisPen.CustomEndCap = new AdjustableArrowCap(3, 4);
				// With arrows, both axis lines run half a line past the plot so that the caps sit
				// outside it.
				a_Graphics.DrawLine(axisPen, plot.Left, plot.Bottom, plot.Right + (has(TGraphViewFlags.ShowArrows) ? fLine / 2 : 0), plot.Bottom);
				a_Graphics.DrawLine(axisPen, plot.Left, plot.Bottom, plot.Left, plot.Top - (has(TGraphViewFlags.ShowArrows) ? fLine / 2 : 0));
				axisPen.Dispose();
			}

			// The clip is the plot grown by 2 pixels, so points and thick lines on its border are
			// not cut off.
			a_Graphics.SetClip(RectangleF.Inflate(plot, 2, 2));
			a_Graphics.SmoothingMode = SmoothingMode.AntiAlias;
			// Series are drawn in list order, so later series cover earlier ones.
			foreach (CGraphPresentation graph in m_Graphs)
				drawGraph(a_Graphics, graph, plot, bBars, bCentered);

			a_Graphics.Restore(state);
			font.Dispose();
		}

		private static string caption(CAxe a_Axe)
		{
			// The short name is preferred over the name, and a unit is appended in brackets. For
			// example, "U" with unit "V" gives "U [V]".
			string strCaption = a_Axe.shortName != "" ? a_Axe.shortName : a_Axe.name;
			if (a_Axe.unit != "")
				strCaption += " [" + a_Axe.unit + "]";
			return strCaption;
		}

		private void drawGraph(Graphics a_Graphics, CGraphPresentation a_Graph, RectangleF a_Plot, bool a_bBars, bool a_bCentered)
		{
			CAxe xAxe = a_Graph.XAxe;
			CAxe yAxe = yAxeOf(a_Graph);
			Pen pen = new Pen(a_Graph.color, 2);
			Brush brush = new SolidBrush(a_Graph.color);
			// The bar base is the pixel for Y = 0, held within the axe's range. For example, a
			// range of 2..8 puts the base at 2.
			float fBase = map(Math.Max(yAxe.min, Math.Min(yAxe.max, 0)), yAxe, a_Plot.Bottom, -a_Plot.Height);
			System.Collections.Generic.List<PointF> line = new System.Collections.Generic.List<PointF>();

			foreach (CGraphPoint point in a_Graph.graphData)
			{
				// An inactive point ends the current polyline, leaving a gap, and is itself drawn
				// neither as a point nor as a bar.
				if (!point.bActive)
				{
					drawLine(a_Graphics, pen, line);
					continue;
				}
				double fX = valueOf(xAxe, point.X, a_Graph);
				float fY = map(valueOf(yAxe, point.Y, a_Graph), yAxe, a_Plot.Bottom, -a_Plot.Height);
				// Bars never join the polyline. For example, X = 3 fills 2..3, or 3..4 when
				// centered, and one pixel is trimmed on each side so neighbouring bars stay apart.
				if (a_bBars)
				{
					// a bar fills the segment before its X value, or the one after it when centered
					float fLeft = map(a_bCentered ? fX : fX - 1, xAxe, a_Plot.Left, a_Plot.Width);
					float fRight = map(a_bCentered ? fX + 1 : fX, xAxe, a_Plot.Left, a_Plot.Width);
					RectangleF bar = RectangleF.FromLTRB(fLeft + 1, Math.Min(fY, fBase), fRight - 1, Math.Max(fY, fBase));
					a_Graphics.FillRectangle(brush, bar);
					a_Graphics.DrawRectangle(Pens.Black, bar.X, bar.Y, bar.Width, bar.Height);
					continue;
				}
				PointF p = new PointF(map(fX, xAxe, a_Plot.Left, a_Plot.Width), fY);
				line.Add(p);
				// Each point is a 5-pixel square centred on its value.
				if (a_Graph.showPoints)
					a_Graphics.FillRectangle(brush, p.X - 2.5f, p.Y - 2.5f, 5, 5);
			}
			drawLine(a_Graphics, pen, line);
			pen.Dispose();
			brush.Dispose();
		}

		private static void drawLine(Graphics a_Graphics, Pen a_Pen, System.Collections.Generic.List<PointF> a_Line)
		{
			// A run of a single point draws no line, because DrawLines needs at least two points.
			// The list is emptied either way so that the next run starts fresh.
			if (a_Line.Count > 1)
				a_Graphics.DrawLines(a_Pen, a_Line.ToArray());
			a_Line.Clear();
		}
	}
}
