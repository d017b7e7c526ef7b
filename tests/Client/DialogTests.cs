using System;
using System.IO;
using System.Windows.Forms;
using IXRIRIO.SdcCOMInterface;
using IXRIRIO.SdcSSPGUI_CS;
using IXRIRIO.Tests.ProductAuthorization;
using IXRIRIO.Tests.Server;
using Xunit;

namespace IXRIRIO.Tests.Client
{
  public class DialogTests
  {
    [Fact]
    public void ServerAndPortDialogsRefuseAWrongPortAndHandTheirInputToThePlugin()
    {
      ISdcCOMInterface sdc = new CSdcSSPGUI_CS();
      sdc.setConnection("5");
      string ret = null;

      // server dialog: a port out of range is refused with a message, and nothing connects
      using (PluginCall call = new PluginCall(() => sdc.showDialog(0, new[] { "1" }, out ret)))
      {
        Form form = PluginCall.waitFor("CServerForm");
        DemoPluginTests.chooseServer(call, form, "70000");
        Assert.Equal("Please enter a port between 1 and 65535.", call.closeMessageBox());
        // Windows keeps the dialog open for another try; Mono has closed it already with the OK button's result
        if (form.Visible)
          call.on(form, f => ((Button)PluginCall.control(f, "m_ctrlCancelButton")).PerformClick());
        call.end();
      }
      byte connected;
      sdc.isServerConnected(out connected);
      Assert.Equal(0, connected);

      // port dialog: a port not in the list is refused and the connection stays; the chosen one goes to the
      // plug-in and is saved for the next one created
      using (PluginCall call = new PluginCall(() => sdc.showDialog(1, new string[0], out ret)))
      {
        Form form = PluginCall.waitFor("CCOMConnectionForm");
        call.on(form, f =>
        {
          PluginCall.control(f, "m_ctrlCOMComboBox").Text = "COM999";
          ((Button)PluginCall.control(f, "m_ctrlOKButton")).PerformClick();
        });
        Assert.Equal("Bitte geben sie eine gültige Verbindung an.", call.closeMessageBox());
        if (form.Visible)
          call.on(form, f => ((Button)PluginCall.control(f, "m_ctrlCancelButton")).PerformClick());
        call.end();
      }
      string connection;
      sdc.getConnection(out connection);
      Assert.Equal("5", connection);
      using (PluginCall call = new PluginCall(() => sdc.showDialog(1, new string[0], out ret)))
      {
        Form form = PluginCall.waitFor("CCOMConnectionForm");
        call.on(form, f =>
        {
          PluginCall.control(f, "m_ctrlCOMComboBox").Text = "COM3";
          ((Button)PluginCall.control(f, "m_ctrlOKButton")).PerformClick();
        });
        call.end();
      }
      sdc.getConnection(out connection);
      Assert.Equal("3", connection);
      new CSdcSSPGUI_CS().getConnection(out connection);
      Assert.Equal("3", connection);
    }

    [Theory]
    [InlineData(0x00, "")]                                 // no result
    [InlineData(0x05, "The device does not answer. Check the cable and the COM port.")]
    [InlineData(0x0D, "Transmission error (parity).")]     // parity outranks timeout
    [InlineData(0x13, "The value is read-only.")]
    [InlineData(0x31, "The value could not be saved.")]    // not saved outranks read only
    public void SspWriteErrorBitsBecomeTheirTexts(byte a_nResult, string a_strText)
    {
      Directory.SetCurrentDirectory(ServerProcess.OutDir);
      ISdcCOMInterface sdc = new CSdcSSPGUI_CS();
      sdc.setConnection("3");
      string error;
      sdc.getWriteError("1", a_nResult, out error);
      Assert.Equal(a_strText, error);
    }
  }
}
