using System;
using System.Linq;
using System.Threading;
using IXRIRIO.SdcProtocolAdapter_CS;
using Xunit;

namespace IXRIRIO.Tests.Server
{
  public class ClientSessionTests
  {
    [Fact]
    public void SessionReadsAndWritesDemoDeviceThroughServer()
    {
      using (ServerProcess server = new ServerProcess("/onlylocal"))
      {
        CSdcProtocolAdapter pa = server.Connect();
        pa.connectToDevice();
        Assert.True(pa.isDeviceConnected());

        byte result;
        pa.writeSync("103", "12.5", out result);
        Assert.Equal(0, result & 1);
        string data;
        int time;
        pa.readItemWithTime("103", out data, out time, out result);
        Assert.Equal(12.5, double.Parse(data.Replace(',', '.'), System.Globalization.CultureInfo.InvariantCulture));
        pa.readItem("0", out data, out result);
        Assert.Equal(0, result & 1);

        string name;
        pa.getModuleName(out name);
        Assert.Equal("Demo", name);
        Assert.Equal(1, pa.getUserCount());
        Assert.Single(pa.getUsers());

        pa.disconnectFromDevice();
        pa.disconnectFromServer();
      }
    }
  }
}
