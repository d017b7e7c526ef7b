/*
 * Draws 065's time axis and line graph in 025's chart, sorts a graph's points through the trend
 * item's handle and flips a list view's dirty flag. The sort test paints the chart and reads
 * pixels to see which way the line runs.
 */
extern alias UBO;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using IXRIRIO.CalvoTo;
using Xunit;
using M = UBO::Module1;
using CTimeXAxe = UBO::CTimeXAxe;
using CTrendVwItem = UBO::CTrendVwItem;
using CListVw = UBO::CListVw;

namespace IXRIRIO.Tests.MixedMode
{
  // 065 (main application): its managed chart classes in 025's chart as its trend view puts them there
  // (the trend item keeps its graph's GC handle at offset 64).
  public class Part065ChartTests
  {
    /// <summary>
    /// Wires the axes and the graph into the layout manager before calculateLayout, so the chart
    /// has its layout when the tests use it.
    /// </summary>
    private static CIGfTVControl createChart(CXAxe a_xAxe, CLineGraph a_graph)
    {
      // Expects the language file in the working directory, so a missing file fails here rather
      // than later in drawing.
      Assert.True(System.IO.File.Exists("CalvoTo_Languages.xml"));
      CIGfTVControl chart = new CIGfTVControl();
      chart.Size = new Size(600, 400);
      CLayoutManager lm = chart.layoutManager;
      lm.XAxe = a_xAxe;
      lm.YAxes = new CYAxe[] { new CYAxe(0, 100, 0, 100, 1, "0") };
      a_graph.YAxe = lm.YAxes[0];
      a_graph.name = "trend";
      a_graph.color = Color.Red;
      lm.graphs = new CGraph[] { a_graph };
      chart.calculateLayout(true);
      return chart;
    }

    [Fact]
    public void TimeAxisNamesItsUnitAndLabelsXLinesLikeItsScale()
    {
      CTimeXAxe axe = new CTimeXAxe(0, 10, 0, 10, 1, "0");
      CLineGraph graph = new CLineGraph();
      graph.points.Add(new CGraphPoint(0, 50));
      graph.points.Add(new CGraphPoint(10, 50));
      CIGfTVControl chart = createChart(axe, graph);
      chart.XLines.Add(2.5);
      using (Bitmap bitmap = new Bitmap(600, 400))
      using (Graphics g = Graphics.FromImage(bitmap))
        chart.print(g, new Rectangle(0, 0, 600, 400));

      Assert.Equal("t[d.hh:mm:ss]", axe.getNameString());
      // the chart labels an X line with getNumberString(x, 1); a plain axis adds a decimal there
      Assert.Equal(axe.getNumberString(2.5), axe.getNumberString(2.5, 1));
    }

    [Fact]
    public unsafe void TrendPointsAreSortedSoTheLineRunsFromLeftToRight()
    {
      CLineGraph graph = new CLineGraph();
      foreach (double[] p in new[] { new[] { 0.0, 50 }, new[] { 100.0, 50 }, new[] { 50.0, 90 } })
        graph.points.Add(new CGraphPoint(p[0], p[1]));
      CIGfTVControl chart = createChart(new CXAxe(0, 100, 0, 100, 1, "0"), graph);

      // The handle keeps graph reachable while SortGraphPoints resolves it from index 16 of the
      // item; it is freed right after.
      GCHandle handle = GCHandle.Alloc(graph);
      int[] item = new int[17];
      item[16] = (int)GCHandle.ToIntPtr(handle);
      fixed (int* p = item)
        M.SortGraphPoints((CTrendVwItem*)p);
      handle.Free();
      Assert.Equal(new[] { 0.0, 50, 100 }, graph.points.Select(p => p.X));

      // the chart joins the points in list order: at x = 25 the line climbs to 70, not along 50
      CLayoutManager lm = chart.layoutManager;
      using (Bitmap bitmap = new Bitmap(600, 400))
      using (Graphics g = Graphics.FromImage(bitmap))
      {
        g.Clear(Color.White);
        lm.calculateLayout(g, new Rectangle(0, 0, 600, 400));
        lm.paint(g, false);
        // Sorted, the points are (0,50), (50,90) and (100,50), so at x = 25 the line is at 50 + 40
        // * 25 / 50 = 70; unsorted, the segment from 0 to 100 would run along 50.
        int x = (int)lm.XAxe.convertValueXToScreenX(25);
        // A pixel counts as red when R beats both G and B by more than 60; five rows around the
        // value allow for line width and rounding.
        bool red(double a_fY) => Enumerable.Range(-2, 5).Select(d => bitmap.GetPixel(x, (int)lm.YAxes[0].convertValueYToScreenY(a_fY) + d)).Any(c => c.R > c.G + 60 && c.R > c.B + 60);
        Assert.True(red(70));
        Assert.False(red(50));
      }
    }

    [Fact]
    public unsafe void ListMarkedDirtyReadsDirty()
    {
      byte* view = stackalloc byte[256];
      // stackalloc contents are not guaranteed to be zero, so the loop clears the view before the
      // flag is read.
      for (int n = 0; n < 256; n++) view[n] = 0;
      Assert.False(M.IsListDirty((CListVw*)view));
      M.MarkListDirty((CListVw*)view);
      Assert.True(M.IsListDirty((CListVw*)view));
    }
  }
}
