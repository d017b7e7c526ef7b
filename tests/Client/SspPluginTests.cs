using System;
using System.Linq;
using System.Windows.Forms;
using Divelements.WizardFramework;
using IXRIRIO.Examples.ComHost;
using IXRIRIO.SdcCOMInterface;
using IXRIRIO.SdcSSPGUI_CS;
using IXRIRIO.Tests.Server;
using Xunit;

namespace IXRIRIO.Tests.Client
{
  public class SspPluginTests
  {
    static bool shows(Wizard a_wizard, string a_strPage)
    {
      return ServerProcess.WaitFor(() => a_wizard.SelectedPage.Name == a_strPage, 5000);
    }

    /// <summary>Presses the wizard's Next (on the last page Finish).</summary>
    static void next(PluginCall a_call, Form a_form)
    {
      a_call.on(a_form, f => ((Button)PluginCall.control(f, "NextButton")).PerformClick());
    }

    /// <summary>Answers the wizard's first page: several devices on the line; on to the page that asks how to find the device.</summary>
    static Wizard severalDevices(PluginCall a_call, Form a_form)
    {
      Wizard wizard = (Wizard)PluginCall.control(a_form, "m_ctrlAddressingWizard");
      Assert.True(shows(wizard, "m_ctrlFirstWizardPage"));
      a_call.on(a_form, f => ((RadioButton)PluginCall.control(f, "m_ctrlMoreRadioButton")).Checked = true);
      next(a_call, a_form);
      Assert.True(shows(wizard, "m_ctrlAutodetectWizardPage"));
      return wizard;
    }

    [Fact]
    public void ComHostWalksTheDialogsTheWizardDetectsTheDeviceAndTheWrittenValueIsReadBack()
    {
      string emulator, value = null;
      using (ServerProcess server = new ServerProcess("/onlylocal"))
      using (DeviceDialogs.CModuleHost.device(n => new SSPDevice.CSSPDevice(n, 100, 1), out emulator)) // serial number 1
      {
        ISdcCOMInterface sdc = CProgram.createSSP(emulator);
        using (PluginCall call = new PluginCall(() => value = CProgram.run(sdc, CProgram.SSP_DIALOGS, "3", "12.5")))
        {
          DemoPluginTests.chooseServer(call, PluginCall.waitFor("CServerForm"), server.Port.ToString());
          // the port dialog lists the ports the SCM finds (the stand-in's emulator program, no COM ports); Detect finds
          // the stand-in, OK takes it (the dialog closes once the search has ended)
          Form port = PluginCall.waitFor("CCOMConnectionForm");
          Assert.Equal(Enumerable.Range(0, 10).Select(i => "EMULATOR" + i), ((ComboBox)PluginCall.control(port, "m_ctrlCOMComboBox")).Items.Cast<string>());
          call.on(port, f => PluginCall.click(f, (Button)PluginCall.control(f, "m_ctrlDetectButton")));
          Assert.True(ServerProcess.WaitFor(() => PluginCall.control(port, "m_ctrlDetectLabel").Text == "Device found at " + emulator + ".", 30000));
          Assert.True(ServerProcess.WaitFor(() => { call.on(port, f => PluginCall.click(f, (Button)PluginCall.control(f, "m_ctrlOKButton"))); return ServerProcess.WaitFor(() => !port.Visible, 1000); }, 10000));

          // several devices on the line: detect the one whose key is pressed
          Form form = PluginCall.waitFor("CAddressingWizard");
          Wizard wizard = severalDevices(call, form);
          next(call, form);
          Assert.True(shows(wizard, "m_ctrlDetectingWizardPage"));
          Assert.True(ServerProcess.WaitFor(() => wizard.SelectedPage.AllowMoveNext, 10000));
          Assert.Equal("1", PluginCall.control(form, "m_ctrlDetectedNumberLabel").Text);
          next(call, form);
          Assert.True(shows(wizard, "m_ctrlFinishWizardPage"));
          Assert.Equal("The device with serial number 1 was detected and will be addressed.", ((FinishPage)wizard.SelectedPage).FinishText);
          next(call, form);
          call.end(60000);
        }
        Assert.Equal("12.5", value);
      }
    }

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
          Wizard wizard = severalDevices(call, form);
          call.on(form, f => ((RadioButton)PluginCall.control(f, "m_ctrlManualEnterRadioButton")).Checked = true);
          next(call, form);
          Assert.True(shows(wizard, "m_ctrlManualEnterWizardPage"));
          Assert.Equal("4521", PluginCall.control(form, "m_ctrlSerialNumberTextBox").Text);
          call.on(form, f => PluginCall.control(f, "m_ctrlSerialNumberTextBox").Text = "3000000000");
          next(call, form);
          Assert.True(shows(wizard, "m_ctrlFinishWizardPage"));
          Assert.Equal("The device with serial number 3000000000 will be addressed.", ((FinishPage)wizard.SelectedPage).FinishText);
          next(call, form);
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
