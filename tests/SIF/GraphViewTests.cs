using System;
using System.Drawing;
using System.Linq;
using IXRIRIO.CalvoTo;
using IXRIRIO.Examples.DeviceModuleHost;
using Xunit;

namespace IXRIRIO.Tests.SIF
{
  /// <summary>
  /// The graph views of 061 as the host shows them, online: their online threads read DemoSCM's items
  /// cyclically through the server into the chart; the host prints the chart.
  /// </summary>
  public class GraphViewTests
  {
    const string Assembly = "IXRIRIO.ZenvitecCommonSIF.dll";
    // a histogram's values: export name, name, value table, X axis with 5 labels, Y axis (name, unit,
    // then absolute min and range, current min and range, minimum range, format), comment, legend,
    // grid (colour, X, Y), its bar graph (name, short name, colour)
    const string HistogramHead = "Histogram|Histogram|1|bin||5|1|2|3|4|5|n||";
    const string HistogramTail = "|comment|1|Gray|1|1|bars|b|Blue";

    /// <summary>
    /// DemoSCM's items 0..4 are sines, 313..321 five X values. Once the view is shown, its online
    /// thread keeps the chart at the sines' values as they change; the print draws the chart.
    /// </summary>
    [Theory]
    // export name; the chart: name, value table, X axis (name, unit, absolute min and range, current
    // min and range, minimum range, format), one Y axis, comment, legend, legend buttons, one grid
    // (colour, Y axis); one line graph (name, short name, Y axis, colour, dash, point style, tension,
    // X parameter ids, factor, X items 313..321, Y parameter ids, factor, Y items 0..4)
    [InlineData("CLineXYReplaceSIF", "XY|XY|1|x||0|1|0|1|0.1|0.00|1|y||-1|2|-1|2|0.1|0.00|comment|1|1|1|Gray|0"
      + "|1|sines|s|0|Blue|0|0|0|1000|1004|1|1|313|321|2|1100|1104|1|1|0|4|1")]
    // parameter ids, factor, items 0..4
    [InlineData("CHistogrammReplaceSIF", HistogramHead + "-1|2|-1|2|0.1|0.0" + HistogramTail + "|2000|2004|1|1|0|4|1")]
    public void viewFollowsTheSineItemsOnlineAndPrints(string a_strSIF, string a_strValues)
    {
      using (SifHost host = new SifHost(a_strValues.Split('|')))
      {
        host.show(Assembly, a_strSIF);
        CIGfTVControl chart = (CIGfTVControl)host.view;
        Func<CGraphPoint[]> points = () => host.on(() => chart.layoutManager.graphs[0].points.Take(5).ToArray());
        CGraphPoint[] read = points();
        SifHost.waitFor(() => points().Select((p, i) => p.bVisible && p.Y >= -1 && p.Y <= 1 && p.Y != read[i].Y).All(b => b),
          20000, "the chart does not follow the sines");
        assertPrinted(host);
      }
    }

    /// <summary>
    /// DemoSCM's items 250..254 as counters: the sum histogram shows each one's share of their sum.
    /// </summary>
    [Fact]
    public void sumHistogramShowsTheCountersShares()
    {
      // X parameter ids, factor, Y parameter ids, factor, items 250..254
      using (SifHost host = new SifHost((HistogramHead + "0|100|0|100|1|0" + HistogramTail + "|2000|2004|1|1|2100|2104|1|1|250|254|1").Split('|')))
      {
        string[] items = { "250", "251", "252", "253", "254" };
        string[] before = items.Select(host.read).ToArray();
        try
        {
          string[] counts = { "1", "3", "0", "0", "4" };
          for (int i = 0; i < items.Length; i++)
            host.write(items[i], counts[i]);
          host.show(Assembly, "CSumHistogrammReplaceSIF");
          CIGfTVControl chart = (CIGfTVControl)host.view;
          double[] shares = { 12.5, 37.5, 0, 0, 50 };
          SifHost.waitFor(() => host.on(() => chart.layoutManager.graphs[0].points.Take(5).Select(p => p.Y).SequenceEqual(shares)),
            20000, "the chart does not show the shares");
          assertPrinted(host);
        }
        finally
        {
          for (int i = 0; i < items.Length; i++)
            host.write(items[i], before[i]);
        }
      }
    }

    /// <summary>The host's print shows the graph's blue.</summary>
    static void assertPrinted(SifHost a_host)
    {
      Bitmap printout = a_host.window.printout;
      a_host.on(() => CDeviceModuleHost.print(a_host.module, a_host.window.sif, printout));
      int blue = 0;
      for (int x = 0; x < printout.Width; x += 2)
        for (int y = 0; y < printout.Height; y += 2)
        {
          Color c = printout.GetPixel(x, y);
          if (c.B > 200 && c.R < 80 && c.G < 80) blue++;
        }
      Assert.True(blue > 20, "the print shows no graph (" + blue + " blue pixels)");
    }
  }
}
