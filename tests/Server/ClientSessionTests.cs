/*
 * Drives one client through a server process against its Demo module. The session covers item,
 * group, cyclic, module, user and error calls in the order a session uses them, and runs once for
 * protocol 0 and once for protocol 1. number reads decimals that may arrive with a comma. A second
 * test reads the server's properties and pings it.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Threading;
using IXRIRIO.CommunicationUtils;
using IXRIRIO.SdcProtocolAdapter_CS;
using Xunit;

namespace IXRIRIO.Tests.Server
{
  public class ClientSessionTests
  {
    static double number(string a_strData)
    {
      // The comma is replaced so a decimal written in a comma culture parses: "12,5" becomes 12.5.
      return double.Parse(a_strData.Replace(',', '.'), CultureInfo.InvariantCulture);
    }

    [Theory]
    [InlineData(0)]
    [InlineData(1)]
    public void ClientSessionAgainstDemoScmThroughServer(byte a_nProtocol)
    {
      using (ServerProcess server = new ServerProcess("/onlylocal"))
      {
        CSdcProtocolAdapter pa = server.Connect(a_nProtocol);
        // The adapter must report the protocol that was asked for.
        Assert.Equal(a_nProtocol, pa.getProtocol());
        pa.connectToDevice();
        Assert.True(pa.isDeviceConnected());

        // items: write, read, read with time
        byte result;
        string data;
        int time;
        pa.writeSync("103", "12.5", out result);
        Assert.Equal(0, result & 1);
        pa.readItemWithTime("103", out data, out time, out result);
        Assert.Equal(12.5, number(data));
        Assert.Equal(0, result & 1);
        pa.readItem("0", out data, out result);
        // Item 0 is the sine, so any reading lies between -1 and 1.
        Assert.InRange(number(data), -1, 1);

        // async item read and write with results
        pa.writeSync("104", "21.5", out result);
        pa.readAsyncPrepare("104");
        Assert.True(ServerProcess.WaitFor(() => { pa.readItem("104", out data, out result); return (result & 0x08) == 0; }, 10000), "wait 1");
        Assert.Equal(21.5, number(data));
        pa.writeAsync("110", "71.5");
        Assert.True(ServerProcess.WaitFor(() => { pa.writeAsyncResult("110", out result); return (result & 0x08) == 0; }, 10000), "wait 2");
        Assert.Equal(0, result & 1);
        pa.readItem("110", out data, out result);
        Assert.Equal(71.5, number(data));

        // groups: add, members, sync write and read, remove
        pa.addItemListToGroup("G", new[] { "101", "102", "109" });
        Assert.Equal(3, pa.getGroupCount("G"));
        Assert.True(pa.isItemMemberOfGroup("G", "102"));
        byte[] results;
        pa.writeGroupSync("G", new[] { "5", "6", "7" }, out results);
        Assert.All(results, r => Assert.Equal(0, r & 1));
        string[] values;
        int[] times;
        pa.readGroupWithTime("G", out values, out times, out results);
        Assert.Equal(new[] { "5", "6", "7" }, values);
        pa.readGroupItem("G", "109", out data, out result);
        Assert.Equal("7", data);
        int deleted;
        // deleted counts the members removed: 1 for item 109.
        pa.removeItemListFromGroup("G", new[] { "109" }, out deleted);
        Assert.Equal(1, deleted);
        string[] members;
        pa.getGroupMembers("G", out members);
        // The remaining members keep their order.
        Assert.Equal(new[] { "101", "102" }, members);

        // groups: async write with results, async read with state
        pa.writeGroupAsync("G", new[] { "8", "9" });
        Assert.True(ServerProcess.WaitFor(() => { pa.writeGroupAsyncResults("G", out results); return results.All(r => (r & 0x08) == 0); }, 10000), "wait 3");
        pa.readGroupAsyncPrepare("G");
        byte state = 0, progress = 0;
        // The asynchronous group read is done once progress reaches 100. readGroup then returns
        // what it read.
        Assert.True(ServerProcess.WaitFor(() => { pa.getAsyncGroupState("G", out state, out progress); return progress >= 100; }, 10000), "wait 4");
        pa.readGroup("G", out values, out results);
        Assert.Equal(new[] { "8", "9" }, values);

        // cyclic group: every item comes as changed once, later only the ones that changed (the sine)
        pa.addItemListToGroup("C", new[] { "0", "250" });
        pa.readGroupCyclicRegister("C");
        // Initialised because it is read after the lambdas. The value left by the last call is the
        // one DoesNotContain checks.
        string[] changed = new string[0];
        Assert.True(ServerProcess.WaitFor(() => { pa.readGroupCyclicChanged("C", out changed, out values, out results); return changed.Contains("250"); }, 10000), "first cyclic read");
        Assert.True(ServerProcess.WaitFor(() => { pa.readGroupCyclicChangedWithTime("C", out changed, out values, out times, out results); return changed.Contains("0"); }, 10000), "sine changed");
        // The call that reported item 0 as changed must not report 250, whose value stays the
        // same.
        Assert.DoesNotContain("250", changed);
        pa.readGroupCyclicUnregister("C");
        // Registers a single item for cyclic reads, then removes it together with all others.
        pa.readCyclicRegister("251");
        pa.readCyclicUnregisterAll();

        // module, users, errors
        string name;
        pa.getModuleName(out name);
        Assert.Equal("Demo", name);
        // The test's own adapter is the only client, so there is one user, the one running the
        // tests.
        Assert.Equal(1, pa.getUserCount());
        Assert.Equal(new[] { Environment.UserName }, pa.getUsers());
        Assert.Equal("", pa.getLastItemError("103"));
        // An unknown group makes the call throw and leaves a non-empty last error.
        Assert.Throws<CGetLastErrorException>(() => pa.getGroupCount("unknown group"));
        Assert.False(string.IsNullOrEmpty(pa.getLastError()));

        pa.clearGroup("G");
        pa.clearAllGroups();
        pa.disconnectFromDevice();
        pa.disconnectFromServer();
        // After disconnectFromServer the adapter reports no server connection.
        Assert.False(pa.isServerConnected());
      }
    }

    [Fact]
    public void ServerPropertiesAndPingFromTheAdapter()
    {
      using (ServerProcess server = new ServerProcess("/onlylocal"))
      {
        CSdcProtocolAdapter pa = server.Connect();
        IXRIRIO.BaseInterfaces.TServerProperties p = pa.getServerProperties();
        Assert.Equal("IXRIRIO COMMUNICATION SERVER for .NET", p.strServer);
        Assert.Equal(Environment.MachineName, p.strComputerName);
        Assert.Equal(Environment.UserName, p.strUserName);
        Assert.True(p.bMultiThreaded && p.bMultiSCM && p.bWebServer && p.bAdditionalServices);
        Assert.False(p.bReadOnly);
        Assert.Equal(500, p.nServerCommandDelay);
        Assert.Equal(int.MaxValue, p.nMaxItems);
        Assert.True(p.nSendSpeed > 0 && p.nReceiveSpeed > 0);
        // ping must leave the server connection up.
        pa.ping(16 * 1024, 16 * 1024);
        Assert.True(pa.isServerConnected());
        pa.disconnectFromServer();
      }
    }
  }
}
