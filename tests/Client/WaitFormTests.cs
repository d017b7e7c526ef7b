using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using IXRIRIO.BRIRITIX;
using IXRIRIO.SdcCOMInterface;
using IXRIRIO.Tests.Server;
using Xunit;

namespace IXRIRIO.Tests.Client
{
  public class WaitFormTests
  {
    [Fact]
    public void WaitFormPlaysWhileTheConnectRunsAndClosesWhenItIsDone()
    {
      using (ServerProcess server = new ServerProcess("/onlylocal"))
      {
        // the connect goes through a relay that holds it until the test lets it on to the server
        TcpListener relay = new TcpListener(IPAddress.Loopback, 0);
        relay.Start();
        ManualResetEvent letOn = new ManualResetEvent(false);
        Task.Run(() =>
        {
          using (TcpClient client = relay.AcceptTcpClient())
          {
            letOn.WaitOne(30000);
            using (TcpClient toServer = new TcpClient("127.0.0.1", server.Port))
              Task.WaitAny(client.GetStream().CopyToAsync(toServer.GetStream()), toServer.GetStream().CopyToAsync(client.GetStream()));
          }
        });

        ISdcCOMInterface sdc = new CDEMOGUI_CS();
        string ret = null;
        using (PluginCall call = new PluginCall(() => sdc.showDialog(0, new[] { "1" }, out ret)))
        {
          DemoPluginTests.chooseServer(call, PluginCall.waitFor("CServerForm"), ((IPEndPoint)relay.LocalEndpoint).Port.ToString());
          Form wait = PluginCall.waitFor("CWaitForm", 10000);
          // the form's timer puts the phase's text into the label on its first tick
          Control state = PluginCall.control(wait, "m_ctrlStateLabel");
          Assert.True(ServerProcess.WaitFor(() => state.Text == "Connecting to the communication server ...", 5000), state.Text);

          // the animation's frames follow each other: the control is redrawn at its frame rate
          Control animation = PluginCall.control(wait, "m_ctrlAnimateControl");
          int frames = 0;
          call.on(wait, f => animation.Invalidated += (s, e) => frames++);
          Thread.Sleep(1000);
          Assert.InRange(frames, 10, 40);

          letOn.Set();
          Assert.True(ServerProcess.WaitFor(() => wait.IsDisposed || !wait.Visible, 5000), "wait form closed");
          call.end();
        }
        byte connected;
        sdc.isServerConnected(out connected);
        Assert.Equal(1, connected);
        sdc.disconnectFromServer();
        relay.Stop();
      }
    }
  }
}
