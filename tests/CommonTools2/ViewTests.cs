using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using IXRIRIO.DeviceModule;
using IXRIRIO.Examples.DeviceModuleHost;
using Xunit;

namespace IXRIRIO.Tests.CommonTools2
{
  /// <summary>062's view functions drawing into the DC the host passes (here the DC of a Graphics of a bitmap).</summary>
  public class ViewTests
  {
    static Bitmap draw(string a_strMethod, string[] a_values, int a_nResult = 1)
    {
      Bitmap bitmap = new Bitmap(400, 300);
      using (Graphics g = Graphics.FromImage(bitmap))
        g.Clear(Color.White);
      Assert.Equal(a_nResult, CDeviceModuleHost.call(FunctionTests.host(), FunctionTests.Assembly, a_strMethod, FunctionTypes.ViewFunction,
        a_values, new uint[a_values.Length], bitmap));
      return bitmap;
    }

    /// <summary>How many pixels have about this colour.</summary>
    static int count(Bitmap a_bitmap, Color a_color)
    {
      int n = 0;
      for (int x = 0; x < a_bitmap.Width; x++)
        for (int y = 0; y < a_bitmap.Height; y++)
        {
          Color c = a_bitmap.GetPixel(x, y);
          if (Math.Abs(c.R - a_color.R) < 16 && Math.Abs(c.G - a_color.G) < 16 && Math.Abs(c.B - a_color.B) < 16)
            n++;
        }
      return n;
    }

    [Fact]
    public void ViewImageDrawsTheImageFileIntoTheRectangle()
    {
      string dir = Path.Combine(Path.GetTempPath(), "CommonTools2View");
      Directory.CreateDirectory(dir);
      using (Bitmap image = new Bitmap(40, 30))
      {
        using (Graphics g = Graphics.FromImage(image))
          g.Clear(Color.Red);
        image.Save(Path.Combine(dir, "red.png"), ImageFormat.Png);
      }
      // kept to the image's ratio: 400 x 300 all red
      Assert.True(count(draw("ViewImage", new[] { "red.png", dir }), Color.Red) > 400 * 290);
      // a missing file fails; the image before it is then loaded again, not the freed one
      draw("ViewImage", new[] { "missing.png", dir }, 0);
      Assert.True(count(draw("ViewImage", new[] { "red.png", dir }), Color.Red) > 400 * 290);
    }

    [Fact]
    public void DrawBarGraphDrawsEachBarWithItsValue()
    {
      // two bars: name, short name, unit, format, min, max, colour, colour 2, base, bar min, bar max, markers, value
      Bitmap bitmap = draw("DrawBarGraph", new[] { "2",
        "Valve", "y", "%", "%.0f", "0", "100", "0xFF00FF00", "0xFF00A000", "0", "-10", "110", "1", "50", "75",
        "Valve 2", "y2", "%", "", "0", "100", "0xFFFF0000", "0xFFA00000", "0", "-10", "110", "0", "off" });
      Assert.True(count(bitmap, Color.FromArgb(0, 255, 0)) > 100);
      // the second bar shows its text instead of a value: no blue bar
      Assert.Equal(0, count(bitmap, Color.FromArgb(0, 0, 255)));
    }

    [Theory]
    [InlineData("DrawGraph_XYEx", "ShowName,ShowLegend|1|0xFF0000FF||ShowAxis,ShowGridX,ShowGridY||t|s|Temperature|T|°C|%.0f|%.1f|0|10|0|100|3|0|0|5|50|10|100|1|a comment")]
    [InlineData("DrawHistogram", "None|Counts|0xFF0000FF|ShowAxis,ShowGridY|h|class|||n|||%.0f|||0|10|3|a|2|b|8|c|5")]
    public void GraphsDrawTheirSeries(string a_strMethod, string a_strValues)
    {
      Assert.True(count(draw(a_strMethod, a_strValues.Split('|')), Color.Red) > 50);
    }

    [Fact]
    public void DrawGraphXYDrawsItsPoints()
    {
      string[] values = "None|name|ShowAxis|g|x||s|y||%.0f|%.0f|0|10|0|10|2|0|0|10|10".Split('|');
      Bitmap withPoints = draw("DrawGraph_XY", values);
      values[15] = "0";
      Assert.True(count(withPoints, Color.Black) > count(draw("DrawGraph_XY", values), Color.Black) + 100);
    }

    [Fact]
    public void ViewStatusBytesListsTheStatusTableOrDrawsWhyNot()
    {
      string dir = Path.Combine(Path.GetTempPath(), "CommonTools2View");
      Directory.CreateDirectory(dir);
      File.WriteAllText(Path.Combine(dir, "status.xml"), "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<Status><S><ID>1</ID><BitMask>0x01</BitMask><Code>E1</Code><eng>Sensor broken</eng></S>"
        + "<S><ID>2</ID><BitMask>0x02</BitMask><Code>E2</Code><eng>Overload</eng></S></Status>");
      Assert.True(count(draw("viewStatusBytes", new[] { dir, "status.xml", "S", "2" }), Color.Black) > 100);
      Assert.True(count(draw("viewStatusBytes", new[] { dir, "missing.xml", "S", "2" }, 0), Color.Red) > 100);
    }
  }
}
