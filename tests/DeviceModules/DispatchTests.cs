using System;
using System.Linq;
using IXRIRIO.DeviceModule;
using IXRIRIO.Tests.Server;
using Microsoft.Win32;
using Xunit;

namespace IXRIRIO.Tests.DeviceModules
{
  public class DispatchTests : IClassFixture<DeviceModuleHostFixture>
  {
    const uint Hidden = (uint)ParameterStateFlags.Hidden, ReadOnly = (uint)ParameterStateFlags.Read_Only;
    readonly DeviceModuleHostFixture m_host;

    public DispatchTests(DeviceModuleHostFixture a_host)
    {
      m_host = a_host;
    }

    [Theory]
    // 018: a 3730-5 with the second value 1 vetoes the write
    [InlineData("IXRIRIO.Zenvitec3730_4_CS_8.dll", "PreWriteCompare", FunctionTypes.PreWriteCompare, "3730-51|1", "", 0, "3730-51|1", "")]
    [InlineData("IXRIRIO.Zenvitec3730_4_CS_8.dll", "PreWriteCompare", FunctionTypes.PreWriteCompare, "3730-41|1", "", 1, "3730-41|1", "")]
    // 057: an Intel float with its status to the display text with the status's icon, and back
    [InlineData("IXRIRIO.Zenvitec5757_CS.dll", "ConvertIntelBA5ToValueIcon", FunctionTypes.ConversionFromBinary, "0000C03F02|1|%.2f|1|0|1|2|3", "", 1, "1.50:ICON=3|1|%.2f|1|0|1|2|3", "")]
    [InlineData("IXRIRIO.Zenvitec5757_CS.dll", "ConvertIntelBA5ToValueIcon", FunctionTypes.ConversionFromBinary, "1.50:ICON=3|0|%.2f|1|0|1|2|3", "", 1, "0000C03F02|0|%.2f|1|0|1|2|3", "")]
    // 057: a display text that is an annotation goes back to the annotation's value
    [InlineData("IXRIRIO.Zenvitec5757_CS.dll", "ConvertIntelBA5ToValueIcon", FunctionTypes.ConversionFromBinary, "Aus|0|%.2f|1|1|0|Aus|0", "", 1, "0000000000|0|%.2f|1|1|0|Aus|0", "")]
    // 059 post-edit: an input via the interface locks the compensation and keeps its other flags
    [InlineData("Zenvitec6495_CS.dll", "PostEditInputType", FunctionTypes.PostEdit, "5|x|0", "0|0|" + "16777216", 1, "5|x|0", "0|0|16777232")]
    // 059 post-edit: with no switching output the digital outputs are hidden
    [InlineData("Zenvitec6495_CS.dll", "setVisibilitySODO", FunctionTypes.PostEdit, "0|3|0|0|a|b|c|d", "", 1, "0|3|0|0|a|b|c|d", "0|0|0|0|16777216|16777216|0|16777216")]
    // 059 post-edit: an AI limit below the sensor range is raised to it, the other limit stays
    [InlineData("Zenvitec6495_CS.dll", "PostEditResetAI", FunctionTypes.PostEdit, "0|100|-5|80", "", 1, "0|100|0|80", "")]
    // 059 range: the upper end of a PT100 input in °F
    [InlineData("Zenvitec6495_CS.dll", "RangeMaxInputSignal", FunctionTypes.WriteDataMaxRange, "|6|2", "", 1, "572|6|2", "")]
    // 059 convert: 0..1 to percent of a split range
    [InlineData("Zenvitec6495_CS.dll", "ConvertOperatingAO", FunctionTypes.Convert, "0.5|1|0.0|1", "", 1, "37.5|1|0.0|1", "")]
    // 059 convert: and back from percent of a split range to 0..1
    [InlineData("Zenvitec6495_CS.dll", "ConvertOperatingAO", FunctionTypes.Convert, "37.5|0|0.0|1", "", 1, "0.5|0|0.0|1", "")]
    public void DispatchRunsAModuleFunctionAndHandsBackItsValuesAndFlags(string a_strAssembly, string a_strMethod, FunctionTypes a_type,
      string a_strValues, string a_strFlags, int a_nResult, string a_strValuesOut, string a_strFlagsOut)
    {
      string[] values = a_strValues.Split('|');
      uint[] flags = a_strFlags == "" ? new uint[values.Length] : Array.ConvertAll(a_strFlags.Split('|'), uint.Parse);
      Assert.Equal(a_nResult, m_host.call(a_strAssembly, a_strMethod, a_type, values, flags));
      Assert.Equal(a_strValuesOut, string.Join("|", values));
      Assert.Equal(a_strFlagsOut == "" ? string.Join("|", new uint[values.Length]) : a_strFlagsOut, string.Join("|", flags));
    }

    [Fact]
    public void LoadCharacteristicReadsTheInstalledCharacteristic()
    {
      // the install path as the product's installer leaves it
      using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\IXRIRIO AG\Zenvitec 6661 ZENVITEC-VIEW 3"))
        key.SetValue("InstallPath", ServerProcess.OutDir.TrimEnd('/'));
      string[] values = { "Characteristics.xml", "Linear", "2", "", "", "", "", "9", "9" };
      Assert.Equal(1, m_host.call("Zenvitec6495_CS.dll", "PostEditLoadCharacteristic", FunctionTypes.PostEdit, values));
      Assert.Equal(new[] { "0", "0", "50", "50", "9", "9" }, values.Skip(3));
    }

    [Theory]
    [InlineData("PreWriteCompare", FunctionTypes.Convert, 2, typeof(Exception))]                       // not its type
    [InlineData("PreWriteCompare", FunctionTypes.View | FunctionTypes.Convert, 2, typeof(ArgumentException))] // two types at once
    [InlineData("PreWriteCompare", (FunctionTypes)0x2000, 2, typeof(ArgumentException))]                 // beyond the last type
    [InlineData("PreWriteCompare", FunctionTypes.PreWriteCompare, 3, typeof(ArgumentOutOfRangeException))] // ListSize(2)
    [InlineData("PostWriteCompare", FunctionTypes.PreWriteCompare, 2, typeof(NotImplementedException))]  // no such method
    public void DispatchRefusesAWrongFunctionTypeOrListSize(string a_strMethod, FunctionTypes a_type, int a_nValues, Type a_exception)
    {
      Exception e = Record.Exception(() => m_host.call("IXRIRIO.Zenvitec3730_4_CS_8.dll", a_strMethod, a_type, new string[a_nValues]));
      Assert.IsType(a_exception, e);
    }
  }
}
