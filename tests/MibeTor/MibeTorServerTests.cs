/*
 * Starts a local server per test, connects adapters to its MibeTor module and checks connection
 * errors, device state, item reads and writes, module sharing and localised error text. Client
 * sets the target, communication and device parameters before connectToServer, in that order. The
 * tests call connectToDevice before any item access.
 */
using IXRIRIO.CommunicationUtils;
using IXRIRIO.SdcProtocolAdapter_CS;
using IXRIRIO.Tests.Server;
using Xunit;

namespace IXRIRIO.Tests.MibeTor
{
  // 026 (MibeTor): the controller module as the server loads it for a 035 client asking for target "MibeTor";
  // the controller is the simulated one of stubs/native/MibeTor.
  public class MibeTorServerTests
  {
    /// <summary>
    /// These are the device parameters the passing tests use: address 255 first, then two empty
    /// entries, the controller type and the variant. The theory below varies only the address.
    /// </summary>
    static readonly string[] Controller = { "255", "", "", "KTSPP5576", "5576_100" };

    static CSdcProtocolAdapter Client(ServerProcess a_server, string a_strConnection, string a_strBaudRate, string[] a_strDeviceParams)
    {
      CSdcProtocolAdapter adapter = ServerProcess.Adapter(a_server.Port, a_strConnection);
      adapter.setTargetCoClass("MibeTor");
      adapter.setCommunicationParams(new[] { a_strBaudRate });
      adapter.setDeviceParams(a_strDeviceParams);
      adapter.connectToServer(10000, 0, 0);
      return adapter;
    }

    /// <summary>
    /// Each row gives a COM port, a baud rate, an address and the error text the server reports,
    /// with null meaning the connection succeeds. Each failing row changes one value from the good
    /// first row.
    /// </summary>
    [Theory]
    [InlineData("1", "9600", "255", null)]
    [InlineData("0", "9600", "255", "Unable to open the COM port.")]
    [InlineData("1", "1234", "255", "Invalid communication parameters.")]
    [InlineData("1", "9600", "0", "Invalid device parameters.")]
    public void ConnectsToTheControllerOrTellsWhyNot(string a_strPort, string a_strBaudRate, string a_strAddress, string a_strError)
    {
      using (ServerProcess server = new ServerProcess("/onlylocal"))
      {
        CSdcProtocolAdapter pa = Client(server, a_strPort, a_strBaudRate, new[] { a_strAddress, "", "", "KTSPP5576", "5576_100" });
        string name;
        pa.getModuleName(out name);
        Assert.Equal("MibeTor", name);
        if (a_strError == null)
        {
          pa.connectToDevice();
        }
        else
        {
          // A failed connectToDevice throws CGetLastErrorException, and the text then comes from
          // getLastError.
          Assert.Throws<CGetLastErrorException>(() => pa.connectToDevice());
          Assert.Equal(a_strError, pa.getLastError());
        }
      }
    }

    [Fact]
    public void IsDeviceConnectedWhileTheControllerAnswers()
    {
      using (ServerProcess server = new ServerProcess("/onlylocal"))
      {
        CSdcProtocolAdapter pa = Client(server, "1", "9600", Controller);
        // Connecting to the server alone does not connect the device.
        Assert.False(pa.isDeviceConnected());
        pa.connectToDevice();
        Assert.True(pa.isDeviceConnected());
        pa.disconnectFromDevice();
        Assert.False(pa.isDeviceConnected());
        pa.connectToDevice();                      // a new connection to the same controller
        Assert.True(pa.isDeviceConnected());
      }
    }

    [Fact]
    public void WrittenValuesAreReadBackFromTheController()
    {
      using (ServerProcess server = new ServerProcess("/onlylocal"))
      {
        CSdcProtocolAdapter pa = Client(server, "1", "9600", Controller);
        pa.connectToDevice();
        byte result;
        string data;
        int time;
        pa.writeSync("100", "4711", out result);
        // Bit 0 of result flags an error; the unknown-item test below expects it set.
        Assert.Equal(0, result & 1);
        pa.writeSync("2000", "17", out result);
        Assert.Equal(0, result & 1);
        pa.readItemWithTime("100", out data, out time, out result);
        Assert.Equal(0, result & 1);
        Assert.Equal("4711", data);
        pa.readItemWithTime("2000", out data, out time, out result);
        Assert.Equal("17", data);
      }
    }

    [Fact]
    public void DeviceParamsDecideWhetherClientsShareTheModule()
    {
      using (ServerProcess server = new ServerProcess("/onlylocal"))
      {
        // Both clients start with identical parameters, so they end on the same module and a sees
        // what b sets.
        CSdcProtocolAdapter a = Client(server, "1", "9600", Controller);
        CSdcProtocolAdapter b = Client(server, "1", "9600", Controller);
        Assert.Equal(Controller, a.getDeviceParams());
        Assert.Equal(new[] { "9600" }, a.getCommunicationParams());

        // same controller type and variant: compatible, both clients stay on one module
        string[] otherAddress = { "7", "", "", "KTSPP5576", "5576_100" };
        b.setDeviceParams(otherAddress);
        Assert.Equal(otherAddress, a.getDeviceParams());
        b.setCommunicationParams(new[] { "19200" });
        Assert.Equal(new[] { "19200" }, a.getCommunicationParams());

        // another variant: not compatible, b gets a module of its own
        string[] otherVariant = { "7", "", "", "KTSPP5576", "5576_200" };
        // After the variant changes, a keeps the address set before, which shows that b has left
        // the shared module.
        b.setDeviceParams(otherVariant);
        Assert.Equal(otherVariant, b.getDeviceParams());
        Assert.Equal(otherAddress, a.getDeviceParams());
      }
    }

    [Theory]
    [InlineData("eng", "Illegal action for this item.")]
    [InlineData("deu", "Unzulässige Aktion für dieses Item.")]
    public void AnUnknownItemGivesItsErrorThroughGetLastError(string a_strLanguage, string a_strError)
    {
      using (ServerProcess server = new ServerProcess("/onlylocal"))
      {
        CSdcProtocolAdapter pa = Client(server, "1", "9600", Controller);
        pa.connectToDevice();
        // The language is set after connecting, and the error text of a later failing read follows
        // it.
        pa.setLanguage(a_strLanguage);
        byte result;
        string data;
        int time;
        // Item 2001 lies just past 2000, which the write test uses, and it is refused with bit 0
        // of result set.
        pa.readItemWithTime("2001", out data, out time, out result);
        Assert.Equal(1, result & 1);
        Assert.Equal(a_strError, pa.getLastError());
      }
    }
  }
}
