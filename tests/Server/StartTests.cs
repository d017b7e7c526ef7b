/*
 * Starts the server with different switches and checks three things: its window, found by title
 * through X11; its listening sockets, read from /proc; and how the process ends.
 */
using System;
using System.Linq;
using IXRIRIO.SdcProtocolAdapter_CS;
using Xunit;

namespace IXRIRIO.Tests.Server
{
  public class StartTests
  {
    const string TITLE = "IXRIRIO COMMUNICATION SERVER";

    [Fact]
    public void StartsWithWindowLoggingListAndOnlyLocalPortThenCloses()
    {
      using (ServerProcess server = new ServerProcess("/onlylocal", "/logging"))
      {
        X11Windows.Window window = default(X11Windows.Window);
        // Any stops at the first viewable window, and the lambda leaves that window in window for
        // the checks below.
        Assert.True(ServerProcess.WaitFor(() => X11Windows.find(TITLE).Any(w => (window = w).Viewable), 15000), "window shown");
        Assert.True(window.Height >= 250, "logging list shown: height " + window.Height);
        // The prefix is the address in /proc's hex form, so only a socket bound to loopback
        // matches.
        Assert.True(ServerProcess.IsListening(server.Port, "0100007F"), "TCP on loopback only");
        Assert.False(ServerProcess.IsListening(server.HttpPort), "no web server with /onlylocal");

        X11Windows.close(window.Id);
        Assert.True(server.Process.WaitForExit(15000), "closed");
      }
    }

    [Fact]
    public void StartsHiddenAndTerminatesItselfAfterTheLastClient()
    {
      using (ServerProcess server = new ServerProcess("/s", "/selfterminate"))
      {
        Assert.True(ServerProcess.WaitFor(() => ServerProcess.IsListening(server.HttpPort), 10000), "web server");
        Assert.True(ServerProcess.IsListening(server.Port, "00000000"), "TCP on all addresses");
        // A viewable window at X 5000 or beyond also counts as hidden here.
        Assert.True(ServerProcess.WaitFor(() => !X11Windows.find(TITLE).Any(w => w.Viewable && w.X < 5000), 10000), "window hidden");

        CSdcProtocolAdapter pa = server.Connect();
        Assert.False(server.Process.HasExited);
        pa.disconnectFromServer();
        // Disconnecting the only client must end the process by itself.
        Assert.True(server.Process.WaitForExit(20000), "terminated itself");
      }
    }
  }
}
