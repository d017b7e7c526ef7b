/*
 * Checks that communication and device parameters set on an adapter reach the server, can be
 * changed while connected, and move with the client when its connection changes. A second adapter
 * then connects with an empty connection and gets back the connection and parameters of the first
 * connect.
 */
using System;
using IXRIRIO.SdcProtocolAdapter_CS;
using Xunit;

namespace IXRIRIO.Tests.Server
{
  public class ParameterTests
  {
    [Fact]
    public void ParametersAreSetReadAndGivenToAReconnectingClient()
    {
      using (ServerProcess server = new ServerProcess("/onlylocal"))
      {
        CSdcProtocolAdapter first = ServerProcess.Adapter(server.Port, "DEMO-A");
        // Set before connectToServer. These values, not the later changes, are the ones the
        // reconnecting client gets.
        first.setCommunicationParams(new[] { "COM1", "9600" });
        first.setDeviceParams(new[] { "Station 7" });
        first.connectToServer(10000, 0, 0);
        Assert.Equal("DEMO-A", first.getConnection());
        Assert.Equal(new[] { "COM1", "9600" }, first.getCommunicationParams());
        Assert.Equal(new[] { "Station 7" }, first.getDeviceParams());

        // Changed while connected. The client below still gets "Station 7" and "COM1", "9600", so
        // only the values given at the connect are kept for it.
        first.setDeviceParams(new[] { "Station 8" });
        Assert.Equal(new[] { "Station 8" }, first.getDeviceParams());
        first.setCommunicationParams(new[] { "COM2" });
        Assert.Equal(new[] { "COM2" }, first.getCommunicationParams());
        first.addItemListToGroup("P", new[] { "101", "102" });
        first.setConnection("DEMO-B");       // moves the client to another device thread, with its groups
        Assert.Equal("DEMO-B", first.getConnection());
        string[] members;
        first.getGroupMembers("P", out members);
        Assert.Equal(new[] { "101", "102" }, members);
        first.connectToDevice();
        byte result;
        // The write must succeed on the new connection, which shows the client is connected there.
        first.writeSync("102", "9", out result);
        Assert.Equal(0, result & 1);
        first.disconnectFromServer();

        // a reconnecting client sends no parameters: the server takes the ones saved at the last connect
        CSdcProtocolAdapter again = ServerProcess.Adapter(server.Port, "");
        // With an empty connection, the server hands back DEMO-A from the first connect, not
        // DEMO-B set later.
        again.connectToServer(10000, 1, 0);
        Assert.Equal("DEMO-A", again.getConnection());
        Assert.Equal(new[] { "COM1", "9600" }, again.getCommunicationParams());
        Assert.Equal(new[] { "Station 7" }, again.getDeviceParams());
        again.disconnectFromServer();
      }
    }
  }
}
