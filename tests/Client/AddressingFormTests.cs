using System;
using System.Windows.Forms;
using IXRIRIO.Examples.ComHost;
using Xunit;

namespace IXRIRIO.Tests.Client
{
  public class AddressingFormTests
  {
    /// <summary>ComHost's addressing run, the dialog answered on its thread and closed with OK; returns what it printed.</summary>
    static string addressing(string[] a_args, Action<Form> a_answer)
    {
      string ret = "not back";
      using (PluginCall call = new PluginCall(() => ret = CProgram.addressing(a_args)))
      {
        Form form = PluginCall.waitFor("CAddressingForm");
        Assert.Equal("Addressing", form.Text);
        call.on(form, f => { a_answer(f); PluginCall.click(f, (Button)PluginCall.control(f, "m_ctrlOKButton")); });
        call.end();
      }
      return ret;
    }

    [Fact]
    public void ComHostShowsTheAddressingDialogAndPrintsItsValuesWithThePhoneOnlyForPhoneAccess()
    {
      // a station address above 247 is held to 247; phone access with key and number
      Assert.Equal("stationAddress = 247, key = 1500, phone = \"0301234567\"", addressing(new[] { "addressing" }, f =>
      {
        PluginCall.control(f, "m_ctrlStationAddressNumericUpDown").Text = "248";
        ((RadioButton)PluginCall.control(f, "m_ctrlTelRadioButton")).Checked = true;
        PluginCall.control(f, "m_ctrlKeyNumericUpDown").Text = "1500";
        PluginCall.control(f, "m_ctrlPhoneTextBox").Text = "0301234567";
      }));
      // direct access: the number in the box is not handed back
      Assert.Equal("stationAddress = 12, key = 900, phone = \"\"", addressing(new[] { "addressing", "12", "900", "0123" },
        f => ((RadioButton)PluginCall.control(f, "m_ctrlNoTelRadioButton")).Checked = true));
    }
  }
}
