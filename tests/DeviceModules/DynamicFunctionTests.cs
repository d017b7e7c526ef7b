/*
 * Checks that device-description source text starting with "@" is compiled and run by the module
 * host. One case is a general function that edits its value list and flags, the other a view
 * function that paints into the bitmap the host passes. Both cases use the shared fixture's host
 * and server session.
 */
using System.Drawing;
using IXRIRIO.DeviceModule;
using Xunit;

namespace IXRIRIO.Tests.DeviceModules
{
  public class DynamicFunctionTests : IClassFixture<DeviceModuleHostFixture>
  {
    // as a device description holds it: "@", a title line, the members of the class to compile
    const string Double = "@// Double(value, factor)\r\n"
      + "[FunctionType(FunctionTypes.General)]\r\n"
      + "public static bool Double([ListSize(2)] CParameterDataList a_data) {\r\n"
      + "  a_data[0].intValue = a_data[0].intValue * a_data[1].intValue;\r\n"
      + "  a_data[0].flags |= ParameterStateFlags.Changed;\r\n"
      + "  a_data.Add(new CParameterData(\"appended\", 0));\r\n"
      + "  return a_data[1].intValue > 0;\r\n"
      + "}\r\n";
    /// <summary>
    /// Fills the whole rectangle it is given, so the painted area shows which rectangle the host
    /// passed after scaling.
    /// </summary>
    const string Paint = "@// Paint\r\n"
      + "[FunctionType(FunctionTypes.ViewFunction)]\r\n"
      + "public static bool Paint(Graphics a_g, Rectangle a_rect) { a_g.FillRectangle(Brushes.Black, a_rect); return true; }\r\n";

    readonly DeviceModuleHostFixture m_host;

    public DynamicFunctionTests(DeviceModuleHostFixture a_host)
    {
      m_host = a_host;
    }

    [Fact]
    public void DynamicFunctionsAreCompiledAndRunAndOnlyTrueHandsBackTheValues()
    {
      string[] values = { "21", "2" };
      uint[] flags = { 0, 0 };
      // The factor 2 is positive, so Double returns true and the host hands back 21 * 2 = 42 and
      // the Changed flag. The fixed two-element arrays show nothing of the appended third entry.
      Assert.Equal(1, m_host.call(Double, "Double", FunctionTypes.General, values, flags));
      Assert.Equal(new[] { "42", "2" }, values);
      Assert.Equal(new[] { (uint)ParameterStateFlags.Changed, 0u }, flags);

      values = new[] { "21", "-1" };
      flags = new uint[2];
      // With factor -1 the function returns false, so values and flags stay as passed even though
      // the function multiplied the first value.
      Assert.Equal(0, m_host.call(Double, "Double", FunctionTypes.General, values, flags));
      Assert.Equal(new[] { "21", "-1" }, values);
      Assert.Equal(new uint[2], flags);

      // a second one, drawing at the host's coordinates scaled to the resolution of the DC it gets
      using (Bitmap bitmap = new Bitmap(100, 100))
      {
        // At 48 dpi, half of 96, the pixel checks expect the filled area to end between 45 and 55,
        // about half the 100-pixel bitmap.
        bitmap.SetResolution(48, 48);
        Assert.Equal(1, m_host.call(Paint, "Paint", FunctionTypes.ViewFunction, new string[0], null, bitmap));
        Assert.Equal(255, bitmap.GetPixel(45, 45).A);
        Assert.Equal(0, bitmap.GetPixel(55, 55).A);
      }
    }
  }
}
