/*
 * Starts a fresh local server for each test and reaches the HART plug-in through the protocol
 * adapter, which connect sets up with connection "3", communication parameters 5 and a retry
 * count, and a poll address. The tests check that the configuration reads back, that items are
 * decoded, that writes are kept by the device, and that the cyclic group queue reports changes.
 * They also check how busy, unknown, write-protected, malformed and disconnected cases show up as
 * result bytes and last-item errors. Each test disconnects from the server before the server
 * process is disposed.
 */
using System.Linq;
using IXRIRIO.SdcProtocolAdapter_CS;
using IXRIRIO.Tests.Server;
using Xunit;

namespace IXRIRIO.Tests.HART
{
  /// <summary>
  /// The HART plug-in HARTSCM2_CS (023) from the server's start: a 035 client asks for it, and it
  /// talks through the ActiveHART20 stand-in to the simulated field device (stubs/ActiveHART).
  /// </summary>
  public class HartTests
  {
    /// <summary>
    /// The target class and parameters are set before connectToServer, and the device connection
    /// follows the server connection. The second communication parameter is the retry count that
    /// the busy test varies.
    /// </summary>
    static CSdcProtocolAdapter connect(ServerProcess a_server, string a_strRetries, string a_strPollAddress)
    {
      CSdcProtocolAdapter pa = ServerProcess.Adapter(a_server.Port, "3");
      pa.setTargetCoClass("HARTSCM2_CS");
      pa.setCommunicationParams(new[] { "5", a_strRetries });
      pa.setDeviceParams(new[] { a_strPollAddress });
      pa.connectToServer(10000, 0, 0);
      pa.connectToDevice();
      return pa;
    }

    /// <summary>
    /// Asserts the expected result byte, 0 by default, so a caller expecting an error passes its
    /// code and can ignore the data.
    /// </summary>
    static string read(CSdcProtocolAdapter a_pa, string a_strItem, byte a_nResult = 0)
    {
      string data;
      int time;
      byte result;
      a_pa.readItemWithTime(a_strItem, out data, out time, out result);
      Assert.Equal(a_nResult, result);
      return data;
    }

    /// <summary>
    /// Returns the raw result byte so callers can compare it whole or test a single bit.
    /// </summary>
    static byte write(CSdcProtocolAdapter a_pa, string a_strItem, string a_strData)
    {
      byte result;
      a_pa.writeSync(a_strItem, a_strData, out result);
      return result;
    }

    [Theory]
    [InlineData("0", true)]
    [InlineData("5", false)]
    public void ConfigureAndConnectReadsTheVendorAtThePollAddress(string a_strPollAddress, bool a_bConnected)
    {
      using (ServerProcess server = new ServerProcess("/onlylocal"))
      {
        CSdcProtocolAdapter pa = connect(server, "2", a_strPollAddress);
        Assert.Equal("3", pa.getConnection());
        Assert.Equal(new[] { "5", "2" }, pa.getCommunicationParams());
        Assert.Equal(new[] { a_strPollAddress }, pa.getDeviceParams());
        // Only poll address 0 answers, so address 5 leaves the device unconnected and the vendor
        // read is skipped.
        Assert.Equal(a_bConnected, pa.isDeviceConnected());
        if (a_bConnected) Assert.Equal("96", read(pa, "UNIQUE_IDENTIFIER.18"));
        pa.disconnectFromServer();
      }
    }

    [Fact]
    public void ReadDecodedItemsWriteAndReadBackAndTheCyclicQueue()
    {
      using (ServerProcess server = new ServerProcess("/onlylocal"))
      {
        CSdcProtocolAdapter pa = connect(server, "2", "0");
        Assert.Equal("mm", read(pa, "PRIMARY_VARIABLE.53"));
        Assert.Equal("49", read(pa, "DYNAMIC_VARIABLES_AND_PV_CURRENT.25"));
        Assert.Equal("01.01.2000", read(pa, "TAG_DESCRIPTOR_DATE.160"));

        // writes: the device keeps them, the universal commands read them back
        Assert.Equal(0, write(pa, "static_variables.0", "42.5"));
        // One write to static variable 0 reads back through two different commands, so the device
        // has kept the value.
        Assert.Equal("42.5", read(pa, "PRIMARY_VARIABLE.19"));
        Assert.Equal("42.5", read(pa, "PV_CURRENT_AND_PERCENT_OF_RANGE.23"));
        Assert.Equal(0, write(pa, "TAG_DESCRIPTOR_DATE.37", "TT101"));
        Assert.Equal("TT101", read(pa, "TAG_DESCRIPTOR_DATE.37"));
        // The date is unchanged after the tag write, so writing one field of a command leaves its
        // other fields alone.
        Assert.Equal("01.01.2000", read(pa, "TAG_DESCRIPTOR_DATE.160"));
        Assert.Equal(0, write(pa, "TAG_DESCRIPTOR_DATE.35", "2024"));
        Assert.Equal("2024", read(pa, "TAG_DESCRIPTOR_DATE.35"));
        Assert.Equal(0, write(pa, "MESSAGE", "hello hart"));
        // The message comes back upper-cased.
        Assert.Equal("HELLO HART", read(pa, "MESSAGE"));

        // the cyclic queue: four static variables in one command, a changed one comes as changed
        pa.addItemListToGroup("C", new[] { "static_variables.1", "static_variables.2", "static_variables.3", "static_variables.4" });
        pa.readGroupCyclicRegister("C");
        string[] changed = new string[0], values = new string[0];
        byte[] results;
        // After registration, the cyclic values must arrive in list order within 20 s.
        Assert.Equal(new[] { "100", "0", "1", "120" }, ServerProcess.CyclicValues(pa, "C", 4, 20000));
        Assert.Equal(0, write(pa, "static_variables.2", "10"));
        // Polls until the written variable appears among the changed entries, then takes its value
        // by its position in that list.
        Assert.True(ServerProcess.WaitFor(() => { pa.readGroupCyclicChanged("C", out changed, out values, out results); return changed.Contains("static_variables.2"); }, 20000), "changed");
        Assert.Equal("10", values[System.Array.IndexOf(changed, "static_variables.2")]);
        pa.disconnectFromServer();
      }
    }

    [Fact]
    public void ErrorsBusyWithRetryNotImplementedWriteProtectedMalformedNotConnected()
    {
      using (ServerProcess server = new ServerProcess("/onlylocal"))
      {
        // busy: an action runs 1.5 s; three retries a second apart outlast it, none does not
        CSdcProtocolAdapter pa = connect(server, "3", "0");
        Assert.Equal(0, write(pa, "start_action", "1"));
        Assert.Equal(0, write(pa, "enums.7", "4"));
        Assert.Equal("4", read(pa, "enums.7"));
        // With retries set to 0, a write during the running action fails with "Busy.". Only the
        // low bit of the result is checked.
        pa.setCommunicationParams(new[] { "5", "0" });
        Assert.Equal(0, write(pa, "start_action", "1"));
        Assert.Equal(1, write(pa, "enums.7", "5") & 1);
        Assert.Equal("Busy.", pa.getLastItemError("enums.7"));
        // Aborting the action keeps it from making later steps busy.
        Assert.Equal(0, write(pa, "abort_action", "1"));

        // command not implemented
        read(pa, "TRANSMITTER_VARIABLE_INFORMATION", 1);
        Assert.Equal("Unknown item.", pa.getLastItemError("TRANSMITTER_VARIABLE_INFORMATION"));

        // write-protected
        Assert.Equal(0, write(pa, "enums.3", "1"));
        // With enum 3 set to 1, the message write returns 0x11 and the output information reads 1.
        // Setting enum 3 back to 0 restores writes for later steps.
        Assert.Equal(0x11, write(pa, "MESSAGE", "x"));
        Assert.Equal("1", read(pa, "PRIMARY_VARIABLE_OUTPUT_INFORMATION.51"));
        Assert.Equal(0, write(pa, "enums.3", "0"));

        // a malformed value is a bad write, the plug-in goes on
        Assert.Equal(1, write(pa, "static_variables.1", "abc") & 1);
        // The bad write leaves the earlier value of 100 in place, and reads still succeed.
        Assert.Equal("100", read(pa, "static_variables.1"));

        // not connected
        pa.disconnectFromDevice();
        // After the device disconnect, a read must return result 3 while the server connection
        // stays up.
        read(pa, "static_variables.1", 3);
        pa.disconnectFromServer();
      }
    }

    [Fact]
    public void aFailingCyclicGroupGivesEachItemItsError()
    {
      using (ServerProcess server = new ServerProcess("/onlylocal"))
      {
        // four static variables go as one command; none of the names is a variable
        CSdcProtocolAdapter pa = connect(server, "2", "0");
        pa.addItemListToGroup("C", new[] { "static_variables.a", "static_variables.b", "static_variables.c", "static_variables.d" });
        pa.readGroupCyclicRegister("C");
        // Waits for an error on one item of the group, then checks that another item got the same
        // message, so the failing command's error reaches each item.
        Assert.True(ServerProcess.WaitFor(() => pa.getLastItemError("static_variables.b") != "", 20000), "no error");
        Assert.Equal("Unknown item.", pa.getLastItemError("static_variables.a"));
        pa.disconnectFromServer();
      }
    }
  }
}
