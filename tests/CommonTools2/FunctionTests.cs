using System;
using System.Linq;
using IXRIRIO.DeviceModule;
using Xunit;

namespace IXRIRIO.Tests.CommonTools2
{
  /// <summary>062's functions called as the device-configuration host calls them: by name through 003's dispatchFunction.</summary>
  public class FunctionTests
  {
    internal static readonly string Assembly = SIF.SifHost.ModulePath + "IXRIRIO.CommonTools2.dll";

    internal static CBaseDeviceModule host()
    {
      CBaseDeviceModule module = new CBaseDeviceModule();
      module.setLanguage("eng");
      module.setApplicationTitle("CommonTools2 test");
      return module;
    }

    internal static int call(CBaseDeviceModule a_host, string a_strMethod, FunctionTypes a_type, string[] a_values, uint[] a_flags = null)
    {
      return a_host.dispatchFunction(Assembly, a_strMethod, a_values, a_flags ?? new uint[a_values.Length], IntPtr.Zero, 0, 0, 0, 0, (int)a_type);
    }

    static string[] run(string a_strMethod, FunctionTypes a_type, params string[] a_values)
    {
      Assert.Equal(1, call(host(), a_strMethod, a_type, a_values));
      return a_values;
    }

    [Theory]
    [InlineData("MathADD", FunctionTypes.General, "0|2|3", "5|2|3", "0|0|0")]
    [InlineData("ConvertLinearFunction", FunctionTypes.Conversion, "10|1|%.1f|2|1", "21.0|1|%.1f|2|1", "0|0|0|0|0")]
    [InlineData("RangeMultiple", FunctionTypes.FixedSizedInputs, "|15|2|0|10|12|20", "12..20|15|2|0|10|12|20", "0|0|0|0|0|0|0")]
    [InlineData("PostEditAlarmSet", FunctionTypes.PostEditChangeOnly, "5|5", "5|5", "2|0")]
    public void FunctionRunsByNameAndItsValuesAndFlagsComeBack(string a_strMethod, FunctionTypes a_type, string a_strIn, string a_strOut, string a_strFlags)
    {
      string[] values = a_strIn.Split('|');
      uint[] flags = new uint[values.Length];
      Assert.Equal(1, call(host(), a_strMethod, a_type, values, flags));
      Assert.Equal(a_strOut.Split('|'), values);
      Assert.Equal(a_strFlags.Split('|').Select(uint.Parse), flags);
    }

    [Fact]
    public void FunctionReturningFalseLeavesTheValues()
    {
      // back from the device (internal representation) with a factor 0: refused
      string[] values = { "10", "0", "%.1f", "0", "1" };
      Assert.Equal(0, call(host(), "ConvertLinearFunction", FunctionTypes.Conversion, values));
      Assert.Equal("10", values[0]);
    }

    [Theory]
    [InlineData("5", "0..10")]      // inside the first range
    [InlineData("30", "0..10")]     // inside none: the first range
    [InlineData("---", "0..10")]    // no value counts as 0
    public void RangeMultipleChoosesTheRangeHoldingTheValue(string a_strValue, string a_strRange)
    {
      Assert.Equal(a_strRange, run("RangeMultiple", FunctionTypes.FixedSizedInputs, "", a_strValue, "2", "0", "10", "12", "20")[0]);
    }

    [Theory]
    [InlineData("10", "20", "10", "9..21")]
    [InlineData("10", "20", "-60", "14..16")]   // shrinking past each other swaps the ends
    public void RangeExtendInPercentWidensBothEnds(string a_strMin, string a_strMax, string a_strPercent, string a_strRange)
    {
      Assert.Equal(a_strRange, run("RangeExtendInPercent", FunctionTypes.FixedSizedInputs, "", a_strMin, a_strMax, a_strPercent)[0]);
    }

    [Theory]
    [InlineData("ConvertScale", "5|1|%.2f|0|10|4|20", "12.00")]     // device value 0..10 to 4..20
    [InlineData("ConvertScale", "12|0|%.2f|0|10|4|20", "5")]        // and back
    [InlineData("ConvertValueEx", "3|1|%.1f|10|1|3|off", "off")]    // a value with a text of its own
    [InlineData("ConvertValueEx", "2|1|%.1f|10|1|3|off", "20.0")]
    [InlineData("ConvertValueEx", "30|0|%.1f|10|1|3|off", "3")]     // back to the device
    [InlineData("ConvertValueToHex", "255|1|%04X", "00FF")]
    [InlineData("ConvertValueToHex", "0x00FF|0|%04X", "255")]
    [InlineData("ConvertSecondsToTime", "7200|1|2", "01:00:00")]    // with a divider
    [InlineData("ConvertSecondsToTime", "01:00:00|0|2", "7200")]
    [InlineData("ConvertFilterSequence", "AB|0|5|_", "AB___")]      // padded to the device's length
    [InlineData("ConvertFilterSequence", "AB___|1|5|0x5F", "AB")]   // padding given in hex, trimmed
    [InlineData("ConvertForDisplay", "123.456|1|%.3f|5", "123.46")] // decimals cut to the display's digits
    [InlineData("ConvertStatus", "6|1|4|ok|fault", "fault")]
    [InlineData("ConvertForDisplay", "0|1|%.3f|5", "0.000")]          // zero is shown too
    [InlineData("ConvertValueExIcon", "off:ICON=2|0|%.1f|10|1|-1|off|2", "-1")]  // a label with its icon back to its value
    [InlineData("ConvertSubstractExtend", "-20|0|%.0f|2|0|0|100|1000|1000|100", "-90")]  // back to the value shown as -20
    public void ConversionsBothWays(string a_strMethod, string a_strIn, string a_strOut)
    {
      Assert.Equal(a_strOut, run(a_strMethod, FunctionTypes.Conversion, a_strIn.Split('|'))[0]);
    }

    [Theory]
    [InlineData("ConvertScale", "5|1|%.2f|3|3|4|20")]        // no external range
    [InlineData("ConvertForDisplay", "123.456|1|%f|5")]       // a format without decimals
    [InlineData("ConvertForDisplay", "123456|1|%.1f|5")]      // more digits than the display has
    public void ConversionsThatCannotBeDoneAreRefused(string a_strMethod, string a_strIn)
    {
      string[] values = a_strIn.Split('|');
      Assert.Equal(0, call(host(), a_strMethod, FunctionTypes.Conversion, values));
      Assert.Equal(a_strIn.Split('|')[0], values[0]);
    }

    [Fact]
    public void MathTruncateSetExClampsEachValue()
    {
      Assert.Equal(new[] { "0", "10", "3", "0", "10", "5" }, run("MathTruncateSetEx", FunctionTypes.StringEvent, "0", "10", "3", "-4", "12", "5"));
    }

    [Theory]
    [InlineData("2", "b")]
    [InlineData("7", "none")]
    public void GetNameFromValueFindsTheNameOrTheDefault(string a_strValue, string a_strName)
    {
      Assert.Equal(a_strName, run("getNameFromValue", FunctionTypes.StringEvent, "", a_strValue, "2", "1", "a", "2", "b", "none")[0]);
    }

    [Theory]
    [InlineData("5", 0x10u | (uint)ParameterStateFlags.Visible)]   // in the range: its flag strings, names as text
    [InlineData("50", (uint)ParameterStateFlags.Hidden)]           // in no range: the closing flag strings
    public void PrePostSetFlagsSetsTheFlagsOfTheRangeTheValueIsIn(string a_strValue, uint a_nFlags)
    {
      // one check: the value, one target, one range 0..10 with "Visible+, Read_Only+ | Hidden-", else "Hidden+; Visible-"
      string[] values = { "1", a_strValue, "1", "", "1", "0", "10", "Visible+, Read_Only+ | Hidden-", "Hidden+; Visible-" };
      uint[] flags = new uint[values.Length];
      flags[3] = (uint)(ParameterStateFlags.Hidden | ParameterStateFlags.Visible);
      Assert.Equal(1, call(host(), "prePostSetFlags", FunctionTypes.PostEditChangeOnly, values, flags));
      Assert.Equal(a_nFlags, flags[3]);
    }

    [Fact]
    public void PrePostSetFlagsRunsEachCheckOnItsOwnValues()
    {
      // two checks of one target each: 5 is in the first one's range (its flag string ends in a separator), 50 in none of the second's
      string[] values = { "2", "5", "1", "", "1", "0", "10", "Hidden+;", "Hidden-", "50", "1", "", "1", "0", "10", "Visible+", "Visible-" };
      uint[] flags = new uint[values.Length];
      flags[11] = (uint)ParameterStateFlags.Visible;
      Assert.Equal(1, call(host(), "prePostSetFlags", FunctionTypes.PostEditChangeOnly, values, flags));
      Assert.Equal((uint)ParameterStateFlags.Hidden, flags[3]);
      Assert.Equal(0u, flags[11]);
    }
  }
}
