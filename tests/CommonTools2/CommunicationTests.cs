using System.Windows.Forms;
using IXRIRIO.DeviceModule;
using IXRIRIO.Examples.DeviceModuleHost;
using IXRIRIO.SdcCOMInterface;
using IXRIRIO.Tests.Client;
using IXRIRIO.Tests.Server;
using Xunit;

namespace IXRIRIO.Tests.CommonTools2
{
  /// <summary>062's command lists sent through CCommunicateDialog to the server with DemoSCM, the demo plug-in (006) as the host's communication module.</summary>
  public class CommunicationTests
  {
    [Fact]
    public void SendCommandListWritesAndReadsThroughTheServerAndAnErrorKeepsTheValues()
    {
      using (ServerProcess server = new ServerProcess("/onlylocal"))
      {
        ISdcCOMInterface sdc;
        CBaseDeviceModule host = CDeviceModuleHost.create(server.Port, "eng", out sdc);

        // result, -, title, no question, 2 commands (type, item, text, data): write 103, read it back
        string[] values = { "", "", "Send", "", "2", "W", "103", "", "12.5", "R", "103", "Reading", "" };
        int result = -1;
        // the dialog shows the progress and closes itself after the last result
        using (PluginCall call = new PluginCall(() => result = FunctionTests.call(host, "SendCommandList", FunctionTypes.Communication, values)))
          call.end();
        Assert.Equal(1, result);
        Assert.Equal("1", values[0]);
        Assert.Equal(12.5, double.Parse(values[12].Replace(',', '.'), System.Globalization.CultureInfo.InvariantCulture));

        // a write the device refuses: the error is shown, the function returns false and nothing comes back
        values = new[] { "", "", "Send", "", "1", "W", "101", "", "not a number" };
        using (PluginCall call = new PluginCall(() => result = FunctionTests.call(host, "SendCommandList", FunctionTypes.Communication, values)))
        {
          // DemoSCM gives no error text
          Form box = PluginCall.waitFor("MessageBoxForm");
          call.on(box, f => f.DialogResult = DialogResult.OK);
          call.end();
        }
        Assert.Equal(0, result);
        Assert.Equal("", values[0]);
        sdc.disconnectFromServer();
      }
    }
  }
}
