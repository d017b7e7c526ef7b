/*
 * Tests of the demo plugin as a dialog source, run through ComHost's CProgram or called directly
 * through ISdcCOMInterface. In the first test, the server dialog starts a local SCS_CS server,
 * which the test finds by reading each process's command line under /proc and which must end once
 * its client leaves. The second connects to a ServerProcess over TCP/IP through the same dialog,
 * then reads, writes and groups items and checks the error paths. Dialogs run on the PluginCall
 * thread and are answered from the test thread through call.on.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using IXRIRIO.BRIRITIX;
using IXRIRIO.Examples.ComHost;
using IXRIRIO.SdcCOMInterface;
using IXRIRIO.Tests.Server;
using Xunit;

namespace IXRIRIO.Tests.Client
{
  public class DemoPluginTests
  {
    /// <summary>Chooses TCP/IP to the server in the open server dialog and presses OK.</summary>
    internal static void chooseServer(PluginCall a_call, Form a_form, string a_strPort)
    {
      // Runs on the form's thread; the port is passed as text because it goes into a text box.
      a_call.on(a_form, f =>
      {
        ((RadioButton)PluginCall.control(f, "m_ctrlTCPIPRadioButton")).Checked = true;
        PluginCall.control(f, "m_ctrlServerAddressTextBox").Text = "127.0.0.1";
        PluginCall.control(f, "m_ctrlServerPortTextBox").Text = a_strPort;
        PluginCall.click(f, (Button)PluginCall.control(f, "m_ctrlOKButton"));
      });
    }

    /// <summary>The SCS_CS servers on this machine (Mono lists them as mono; their command line names the assembly).</summary>
    static Process[] servers()
    {
      // Matches a first word that contains mono, followed later by SCS_CS.exe, e.g. "mono
      // SCS_CS.exe /s".
      return Process.GetProcesses().Where(p => Regex.IsMatch(commandLine(p), @"^\S*mono\S* .*SCS_CS\.exe")).ToArray();
    }

    static string commandLine(Process a_process)
    {
      // cmdline separates arguments with NUL bytes, which become spaces to give one line. A
      // process that ends meanwhile throws IOException and yields "", which matches nothing.
      try { return File.ReadAllText("/proc/" + a_process.Id + "/cmdline").Replace('\0', ' ').Trim(); } catch (IOException) { return ""; }
    }

    [Fact]
    public void ComHostsLocalServerStartsTheServerWhenNoneRunsReadsThroughItAndTheServerEndsWithItsClient()
    {
      // the dialog finds the local server by its process name machine-wide
      Assert.True(ServerProcess.WaitFor(() => servers().Length == 0, 20000), "another SCS_CS runs");
      string value = null;
      // Stays empty until a server appears, so finally kills nothing if none starts.
      Process[] started = new Process[0];
      string[] lines = null;
      try
      {
        using (PluginCall call = new PluginCall(() => value = CProgram.run(new CDEMOGUI_CS(), CProgram.DEMO_DIALOGS, "103", "6.5")))
        {
          // the dialog's default: Local server, connect automatically
          call.on(PluginCall.waitFor("CServerForm"), f =>
          {
            ((RadioButton)PluginCall.control(f, "m_ctrlLocalRadioButton")).Checked = true;
            PluginCall.click(f, (Button)PluginCall.control(f, "m_ctrlOKButton"));
          });
          // Polls until a server process exists and keeps both the processes and their command
          // lines for the checks after the call.
          ServerProcess.WaitFor(() => (lines = (started = servers()).Select(commandLine).ToArray()).Length > 0, 20000);
          // Waits up to 30 s for run to return on the call's thread.
          call.end(30000);
        }
        // Exactly one server must have started, with the self-terminate and local-only switches.
        Assert.EndsWith(" SCS_CS.exe /s /selfterminate /onlylocal", Assert.Single(lines));
        // A comma decimal separator becomes a point before the invariant parse, so "6,5" reads as
        // 6.5.
        Assert.Equal(6.5, double.Parse(value.Replace(',', '.'), CultureInfo.InvariantCulture));
        // The started server must exit by itself once its client has left.
        Assert.True(ServerProcess.WaitFor(() => started[0].HasExited, 20000), "the started server still runs after its client left");
      }
      finally
      {
        // Kills any server that outlived the test so it cannot disturb later tests.
        foreach (Process p in started.Where(p => !p.HasExited))
          p.Kill();
      }
    }

    [Fact]
    public void DemoPluginConnectsThroughTheServerDialogReadsWritesAndReportsErrors()
    {
      using (ServerProcess server = new ServerProcess("/onlylocal"))
      {
        ISdcCOMInterface sdc = new CDEMOGUI_CS();
        int id, count;
        string name, target, ret = null;
        sdc.getDialogCount(out count);
        sdc.getFirstDialogID(out id);
        sdc.getDialogName(id, out name);
        sdc.getTargetCLSID(out target);
        // The plugin has exactly one dialog, ID 0, named Server and aimed at DemoSCM, so the next
        // ID is -1.
        Assert.Equal(new object[] { 1, 0, "Server", "DemoSCM" }, new object[] { count, id, name, target });
        sdc.getNextDialogID(out id);
        Assert.Equal(-1, id);

        // showDialog blocks on the server dialog, so it runs on the PluginCall thread while
        // chooseServer answers it.
        using (PluginCall call = new PluginCall(() => sdc.showDialog(0, new[] { "1" }, out ret)))
        {
          chooseServer(call, PluginCall.waitFor("CServerForm"), server.Port.ToString());
          call.end();
        }
        byte connected, result;
        sdc.isServerConnected(out connected);
        Assert.Equal(1, connected);

        sdc.connectToDevice();
        string data, module;
        sdc.getModuleName(out module);
        Assert.Equal("Demo", module);
        // A result of 0 means the write succeeded; the read then returns 12.5.
        sdc.writeSync("103", "12.5", out result);
        Assert.Equal(0, result);
        sdc.readItem("103", out data, out result);
        Assert.Equal(12.5, double.Parse(data.Replace(',', '.'), CultureInfo.InvariantCulture));
        // Group G holds items 101 and 102, which are written as 5 and 6 and read back in the same
        // order.
        sdc.addItemListToGroup("G", new[] { "101", "102" });
        byte[] results = new byte[2];
        sdc.writeGroupSync("G", new[] { "5", "6" }, results);
        string[] values = new string[2];
        sdc.readGroup("G", values, results);
        Assert.Equal(new[] { "5", "6" }, values);

        // a failing read throws a bare COMException; its text is the wrapper's last error, in its language
        sdc.setLanguage("deu");
        Assert.Throws<COMException>(() => sdc.readGroup("unknown group", values, results));
        string error;
        sdc.getLastError(out error, 0);
        Assert.Equal("Gruppe existiert nicht.", error);

        // a read without the device has its error bits; the text is the item's last error on the server (none from DemoSCM)
        sdc.disconnectFromDevice();
        sdc.readItem("103", out data, out result);
        // 0x03 holds the error bits of a read made without a device.
        Assert.Equal(0x03, result);
        sdc.getReadError("103", result, out error);
        Assert.Equal("", error);
        sdc.disconnectFromServer();
        sdc.isServerConnected(out connected);
        // After disconnectFromServer the plugin reports that it is not connected.
        Assert.Equal(0, connected);
      }
    }
  }
}
