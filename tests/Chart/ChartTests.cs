using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using IXRIRIO.CalvoTo;
using IXRIRIO.ColorChooser;
using IXRIRIO.ResourceManager;
using IXRIRIO.Tests.ProductAuthorization;
using Xunit;

namespace IXRIRIO.Tests.Chart
{
	/// <summary>
	/// The chart control as the SIF views fill it: axes, grid, comment, two line series with a
	/// legend of buttons; a subclass only to click with the mouse where a user would.
	/// </summary>
	public class ChartTests
	{
		private class CClickableChart : CIGfTVControl
		{
			public void click(PointF a_point)
			{
				MouseEventArgs e = new MouseEventArgs(MouseButtons.Left, 1, (int)a_point.X, (int)a_point.Y, 0);
				OnMouseDown(e);
				OnMouseUp(e);
			}
		}

		private static CClickableChart createChart()
		{
			// the chart reads its language file from the working directory (out/); without it, it shows a message box
			Assert.True(System.IO.File.Exists("CalvoTo_Languages.xml"));
			CClickableChart chart = new CClickableChart();
			chart.Size = new Size(600, 400);
			chart.valueTableAvailable = true;
			CLayoutManager lm = chart.layoutManager;
			lm.XAxe = new CXAxe(0, 100, 0, 100, 1, "0");
			lm.XAxe.name = "t";
			lm.XAxe.unit = "s";
			lm.YAxes = new CYAxe[] { new CYAxe(0, 100, 0, 100, 1, "0") };
			lm.grids = new CGrid[] { new CGrid() };
			lm.grids[0].YAxe = lm.YAxes[0];
			lm.comment = new CComment("comment");
			lm.enableLegendButtons = true;
			lm.graphs = new CGraph[] { lineGraph("high", Color.Red, lm.YAxes[0], 75), lineGraph("low", Color.Blue, lm.YAxes[0], 25) };
			chart.calculateLayout(true);
			return chart;
		}

		private static CLineGraph lineGraph(string a_strName, Color a_color, CYAxe a_yAxe, double a_fY)
		{
			CLineGraph graph = new CLineGraph();
			graph.name = a_strName;
			graph.color = a_color;
			graph.YAxe = a_yAxe;
			for (int x = 0; x <= 100; x += 10)
				graph.points.Add(new CGraphPoint(x, a_fY));
			return graph;
		}

		private static PointF centre(RectangleF a_rect)
		{
			return new PointF(a_rect.X + a_rect.Width / 2, a_rect.Y + a_rect.Height / 2);
		}

		[Fact]
		public void printDrawsTheSeriesWhereTheirValuesAre()
		{
			CClickableChart chart = createChart();
			Bitmap bitmap = new Bitmap(800, 500);
			using (Graphics g = Graphics.FromImage(bitmap))
			{
				g.Clear(Color.White);
				chart.print(g, new Rectangle(100, 50, 600, 400));
			}

			// down one column of the graph area: the series at 75 lies above the one at 25
			int nRedY = -1, nBlueY = -1;
			for (int y = 0; y < bitmap.Height; y++)
			{
				Color c = bitmap.GetPixel(300, y);
				if (c.R > c.G + 60 && c.R > c.B + 60) nRedY = y;
				if (c.B > c.R + 60 && c.B > c.G + 60) nBlueY = y;
			}
			Assert.True(nRedY > 50 && nBlueY > 50, "series not painted: red " + nRedY + ", blue " + nBlueY);
			Assert.True(nRedY < nBlueY);
			// nothing outside the given rectangle
			for (int y = 0; y < bitmap.Height; y += 5)
				Assert.Equal(Color.White.ToArgb(), bitmap.GetPixel(50, y).ToArgb());

			// the legend buttons stand one under the other, right of the graph
			CLegendItem[] legend = chart.layoutManager.legendItems;
			Assert.Equal(2, legend.Length);
			Assert.True(legend[0].rect.Height > 0 && legend[1].rect.Top >= legend[0].rect.Bottom);
			Assert.True(legend[0].rect.Left >= chart.layoutManager.graphRect.Right);
		}

		[Fact]
		public void seriesDialogChangesHowTheSeriesIsDrawn()
		{
			CLineGraph graph = null;
			CDialogScript.run(() =>
			{
				CClickableChart chart = createChart();
				graph = (CLineGraph)chart.layoutManager.graphs[1];
				chart.click(centre(chart.layoutManager.legendItems[1].rect));
			}, dlg =>
			{
				CGraphPropertiesDlg props = (CGraphPropertiesDlg)dlg;
				Assert.Equal(TDashStyle.Solid, props.dashStyle);
				props.dashStyle = TDashStyle.Dot;
				props.drawPointStyle = TDrawPointStyles.Square;
				props.tension = 0.5f;
				props.graphVisible = false;
				((Button)CDialogScript.control(dlg, "m_ctrlOKButton")).PerformClick();
			});

			Assert.Equal(TDashStyle.Dot, graph.dashStyle);
			Assert.Equal(TDrawPointStyles.Square, graph.drawPointStyle);
			Assert.Equal(0.5f, graph.tension);
			Assert.False(graph.visible);
		}

		[Fact]
		public void colorChooserReturnsTheChosenColour()
		{
			Color chosen = Color.Empty;
			CDialogScript.run(() =>
			{
				CLanguageResourceManager rm = new CLanguageResourceManager("CalvoTo_Languages.xml");
				CGraphPropertiesDlg props = new CGraphPropertiesDlg(rm, "series", Color.Black, true, TDashStyle.Solid, TDrawPointStyles.None, 0);
				if (props.ShowDialog() == DialogResult.OK)
					chosen = props.color;
			}, dlg =>
			{
				// the colour label opens the chooser (modal), then OK
				Control label = CDialogScript.control(dlg, "m_ctrlColorLabel");
				typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(label, new object[] { EventArgs.Empty });
				((Button)CDialogScript.control(dlg, "m_ctrlOKButton")).PerformClick();
			}, dlg =>
			{
				Assert.IsType<ColorChooserForm>(dlg);
				dlg.Controls.OfType<Button>().First(b => b.BackColor == Color.Orange).PerformClick();
				((Button)CDialogScript.control(dlg, "m_ctrlOKButton")).PerformClick();
			});

			Assert.Equal(Color.Orange.ToArgb(), chosen.ToArgb());
		}

		[Fact]
		public void aSegmentCrossingTheGraphStraightUpOrAcrossIsDrawn()
		{
			// a spike from below to above the Y range, and a level line from left to right of the X range
			CLayoutManager lm = createChart().layoutManager;
			CLineGraph spike = lineGraph("spike", Color.Red, lm.YAxes[0], 0), level = lineGraph("level", Color.Blue, lm.YAxes[0], 50);
			spike.points.Clear();
			spike.points.Add(new CGraphPoint(50, -50));
			spike.points.Add(new CGraphPoint(50, 150));
			level.points.Clear();
			level.points.Add(new CGraphPoint(-20, 50));
			level.points.Add(new CGraphPoint(120, 50));
			lm.graphs = new CGraph[] { spike, level };
			Bitmap bitmap = new Bitmap(600, 400);
			int nRed = 0, nBlue = 0;
			using (Graphics g = Graphics.FromImage(bitmap))
			{
				lm.calculateLayout(g, new RectangleF(0, 0, 600, 400));
				lm.paint(g, false);
			}
			Rectangle graph = Rectangle.Truncate(lm.graphRect);
			for (int x = graph.Left + 2; x < graph.Right - 2; x++)
				for (int y = graph.Top + 2; y < graph.Bottom - 2; y++)
				{
					Color c = bitmap.GetPixel(x, y);
					if (c.R > c.G + 60 && c.R > c.B + 60) nRed++;
					if (c.B > c.R + 60 && c.B > c.G + 60) nBlue++;
				}
			Assert.True(nRed > graph.Height / 2, "spike not drawn: " + nRed);
			Assert.True(nBlue > graph.Width / 2, "level line not drawn: " + nBlue);
		}

		[Theory]
		[InlineData(35, 30, 35, 35)]   // past the end: the window follows, the absolute range grows
		[InlineData(2, 2, 7, 20)]      // before the window: it moves back
		[InlineData(12, 10, 15, 20)]   // visible: nothing moves
		public void ensureVisibleXMovesTheWindowToTheValue(double a_fX, double a_fMin, double a_fMax, double a_fAbsMax)
		{
			CClickableChart chart = createChart();
			CXAxe xAxe = new CXAxe(0, 20, 10, 5, 2.5, "0.0");
			chart.layoutManager.XAxe = xAxe;
			chart.calculateLayout(false);

			chart.ensureVisibleX(a_fX, false);

			Assert.Equal(a_fMin, xAxe.currentMin, 6);
			Assert.Equal(a_fMax, xAxe.currentMax, 6);
			Assert.Equal(a_fAbsMax, xAxe.absoluteMax, 6);
		}
	}
}
