using System;
using System.Linq;
using System.Windows.Forms;
using Divelements.WizardFramework;
using IXRIRIO.SdcCOMInterface;
using IXRIRIO.SdcSSPGUI_CS;
using IXRIRIO.Tests.Server;
using Xunit;

namespace IXRIRIO.Tests.Client
{
  public class SspPluginTests
  {
    [Fact]
    public void AddressingWizardWalksItsPagesAndSavesTheSerialNumberInTheDeviceParams()
    {
      using (ServerProcess server = new ServerProcess("/onlylocal"))
      {
        ISdcCOMInterface sdc = new CSdcSSPGUI_CS();
        int count;
        string name, ret = null;
        sdc.getDialogCount(out count);
        sdc.getDialogName(2, out name);
        Assert.Equal(3, count);
        Assert.Equal("Addressing", name);

        // the device run is the SSP SCM's; here the server's demo SCM keeps the parameters
        sdc.setTargetCoClass("DemoSCM");
        sdc.setServerAddress("127.0.0.1");
        sdc.setServerPort(server.Port);
        sdc.setDeviceParams(new[] { "device", "1", "3", "4521" });
        sdc.connectToServer(10000, 0, 0);

        // edit, detect item "0", one item to read while the serial number is entered, none to write
        using (PluginCall call = new PluginCall(() => sdc.showDialog(2, new[] { "1", "0", "1", "0", "0" }, out ret)))
        {
          Form form = PluginCall.waitFor("CAddressingWizard");
          Wizard wizard = (Wizard)PluginCall.control(form, "m_ctrlAddressingWizard");
          Func<string, bool> shows = page => ServerProcess.WaitFor(() => wizard.SelectedPage.Name == page, 5000);
          Action next = () => call.on(form, f => ((Button)PluginCall.control(wizard.FindForm(), "NextButton")).PerformClick());
          Assert.True(shows("m_ctrlFirstWizardPage"));
          call.on(form, f => ((RadioButton)PluginCall.control(f, "m_ctrlMoreRadioButton")).Checked = true);
          next();
          Assert.True(shows("m_ctrlAutodetectWizardPage"));
          call.on(form, f => ((RadioButton)PluginCall.control(f, "m_ctrlManualEnterRadioButton")).Checked = true);
          next();
          Assert.True(shows("m_ctrlManualEnterWizardPage"));
          Assert.Equal("4521", PluginCall.control(form, "m_ctrlSerialNumberTextBox").Text);
          call.on(form, f => PluginCall.control(f, "m_ctrlSerialNumberTextBox").Text = "3000000000");
          next();
          Assert.True(shows("m_ctrlFinishWizardPage"));
          Assert.Equal("The device with serial number 3000000000 will be addressed.", ((FinishPage)wizard.SelectedPage).FinishText);
          next();
          call.end();
        }
        Assert.Equal("Serial no. 3000000000", ret);
        // the SCM takes the serial number as a signed 32-bit number
        string[] param = new string[8];
        int n;
        sdc.getDeviceParams(param, out n);
        Assert.Equal(new[] { "device", "1", "3", "-1294967296" }, param.Take(n));
        sdc.disconnectFromServer();
      }
    }
  }
}
