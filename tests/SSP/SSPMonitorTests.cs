/*
 * Checks the SSP module's logging and its four monitor windows against the device that the
 * SSPTests instance opens. The constructor writes 15, with all four Monitor bits set, so every
 * window is switched on. Dispose deletes the key and closes the device again, so each test starts
 * and ends without them. One test goes through a server process and watches X11 windows appear and
 * vanish by title. The other test creates the module in this process and reads the forms' private
 * list views and table by reflection, on each form's own thread.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using IXRIRIO.GenericSCM;
using IXRIRIO.SdcProtocolAdapter_CS;
using IXRIRIO.Tests.Server;
using IXRIRIO.TurboDataSet;
using Microsoft.Win32;
using IXRIRIO.Tests.Client;
using Xunit;

namespace IXRIRIO.Tests.SSP
{
  /// <summary>
  /// The SSP module's logging and its monitor windows, switched on by HKCU\Software\IXRIRIO AG\SSPSCM_CS, value
  /// Monitor (bits: 1 telegram monitor, 2 settings, 4 database monitor, 8 queue monitor).
  /// </summary>
  public class SSPMonitorTests : IDisposable
  {
    /// <summary>
    /// Per-user key that the constructor fills and Dispose deletes whole, so a value set here does
    /// not outlive a test.
    /// </summary>
    const string KEY = @"Software\IXRIRIO AG\SSPSCM_CS";
    /// <summary>
    /// One title per monitor window. The first test waits for each title to show and to close, so a
    /// window that does not open makes it fail by timeout.
    /// </summary>
    static readonly string[] TITLES = { "CSSPMonitor", "Einstellungen", "Datenbank", "Warteschlangen" };
    /// <summary>
    /// Gives each test instance its own device and the EMULATOR connection name it answers on.
    /// Dispose closes it.
    /// </summary>
    readonly SSPTests m_device = new SSPTests();

    // X11Windows asks for the names of windows that may close meanwhile: such an X error must not end the test process
    delegate int XErrorHandler(IntPtr a_display, IntPtr a_event);
    /// <summary>
    /// Installs a handler for the whole process. The lambda below returns 0, so Xlib goes on
    /// instead of running its default handler, which ends the process.
    /// </summary>
    [DllImport("libX11.so.6")] static extern IntPtr XSetErrorHandler(XErrorHandler a_handler);
    /// <summary>
    /// Held in a static field so the delegate stays reachable for as long as native code keeps its
    /// function pointer. A local delegate could be collected by the garbage collector.
    /// </summary>
    static readonly XErrorHandler s_ignoreXErrors = (d, e) => 0;

    public SSPMonitorTests()
    {
      // CreateSubKey also opens an existing key, so a value left over from an earlier run is
      // overwritten with 15.
      RegistryKey key = Registry.CurrentUser.CreateSubKey(KEY);
      key.SetValue("Monitor", 15);
      key.Close();
    }

    public void Dispose()
    {
      // false: no exception when the key is already gone.
      Registry.CurrentUser.DeleteSubKeyTree(KEY, false);
      m_device.Dispose();
    }

    [Fact]
    public void MonitorWindowsOpenWithTheServersModuleAndCloseWithIt()
    {
      // The module's windows open in the server process started here, not in the test process, so
      // they are found by title through X11 rather than as forms.
      using (ServerProcess server = new ServerProcess("/onlylocal"))
      {
        CSdcProtocolAdapter pa = SSPTests.Connect(server.Port, m_device.Emulator);
        pa.connectToDevice();
        // Item 3 reads 20, the same value the telegram log test finds before any write.
        Assert.Equal("20", SSPTests.Read(pa, "3"));
        // Each title needs at least one viewable window within 10 s. Any still passes when an
        // unmapped window of the same name also exists.
        foreach (string title in TITLES)
          Assert.True(ServerProcess.WaitFor(() => X11Windows.find(title).Any(w => w.Viewable), 10000), title + " shown");

        // After the client leaves, each title must have no window at all within 15 s.
        pa.disconnectFromServer();
        // Set only for the closing phase, and never reset afterwards, so it stays installed for
        // the rest of the test process.
        XSetErrorHandler(s_ignoreXErrors);
        foreach (string title in TITLES)
          Assert.True(ServerProcess.WaitFor(() => X11Windows.find(title).Count == 0, 15000), title + " closed");
      }
    }

    /// <summary>
    /// Reads a private instance field by name. GetField gives null for a name that does not exist,
    /// which then ends in a NullReferenceException.
    /// </summary>
    static object field(object a_object, string a_strName)
    {
      return a_object.GetType().GetField(a_strName, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(a_object);
    }

    /// <summary>
    /// Takes the first open form whose class name matches and runs the reader through Invoke, so
    /// controls are touched only on the thread that made them. First throws when no such form is
    /// open.
    /// </summary>
    static T onFormThread<T>(string a_strForm, Func<Form, T> a_read)
    {
      Form form = PluginCall.open().First(f => f.GetType().Name == a_strForm);
      return (T)form.Invoke(new Func<T>(() => a_read(form)));
    }

    /// <summary>
    /// Returns the text of one column for every row of a ListView held in a private field. Column 0
    /// is the item's own text.
    /// </summary>
    static string[] rows(string a_strForm, string a_strListView, int a_nColumn)
    {
      return onFormThread(a_strForm, f => ((ListView)field(f, a_strListView)).Items.Cast<ListViewItem>().Select(i => i.SubItems[a_nColumn].Text).ToArray());
    }

    [Fact]
    public void LogAndMonitorWindowsShowTheTelegramsOfARun()
    {
      // the module as the server's device thread loads and calls it
      IfSdcSmall module = (IfSdcSmall)Activator.CreateInstance(Assembly.Load("SSPSCM_CS").GetTypes().First(t => t.IsClass && t.GetInterface("IfSdcSmall") != null));
      // Both interfaces are cast from the one instance above, the first class in the assembly that
      // implements IfSdcSmall.
      IfSdcSmallExCyclic cyclic = (IfSdcSmallExCyclic)module;
      IfSdcLogging logging = (IfSdcLogging)module;
      // The finally disposes the module even when an assertion fails, and the last assertion then
      // waits for its forms to go.
      try
      {
        ((IfSdcS)module).setConnection(m_device.Emulator);
        ((IfSdcS)module).setDeviceParams(new[] { "SSPDevice", "1", SSPTests.TYPE.ToString(), "-1" });
        // Connection and device parameters are set before the connect, the same values Connect
        // passes through the server.
        module.connectToDevice();
        logging.startLogging();
        string data;
        int time;
        byte result;
        module.readItemWithTime("3", out data, out time, out result);
        Assert.Equal("20", data);
        cyclic.writeItemListAsync(new[] { "5" }, new[] { "77" });
        // As everywhere in these tests, bit 0x08 of a result stays set while the operation is
        // pending. The loop waits for it to clear.
        Assert.True(ServerProcess.WaitFor(() => (cyclic.writeResult()[0] & 0x08) == 0, 10000), "write");

        // the log holds the telegrams: the read of item 3 (subcommand 20) and the device's answer (20.0 as float)
        string[] modules, events;
        int[] priorities;
        long[] times;
        // Logging stops before getLog, so no entries are added while the log is read.
        logging.stopLogging();
        logging.getLog(out modules, out events, out priorities, out times);
        Assert.Contains("Send Data: 00 64 FF FF FF FF 04 01", events);
        Assert.Contains("Received Data: 00 64 00 BC 61 4E 08 01", events);
        Assert.Contains(events, e => e.StartsWith("Received Data: 20 00 00 A0 41"));
        // Every entry carries the module's name.
        Assert.All(modules, m => Assert.Equal("SSPSCM_CS", m));
        // This read and the queue change come after stopLogging. The empty log below shows that
        // neither was recorded and that the first getLog left nothing behind.
        module.readItemWithTime("7", out data, out time, out result);
        // Puts item 1 into the cyclic queue, which the queue monitor then lists by name.
        cyclic.setCyclicQueue(new[] { "1" });
        logging.getLog(out modules, out events, out priorities, out times);
        Assert.Empty(events);

        // telegram monitor: the same telegrams, as sent and received rows
        string[] telegrams = rows("CSSPMonitor", "m_ctrlCommunicationListView", 5);
        // The telegram column holds the whole frame, so the bytes that appear in the log are
        // followed by more.
        Assert.Contains(telegrams, t => t.StartsWith("00 64 FF FF FF FF 04 01 20 "));
        Assert.Contains(telegrams, t => t.StartsWith("00 64 00 BC 61 4E 08 01 20 00 00 A0 41 "));
        // database monitor: the device description with the items read and written
        CTurboDataTable table = onFormThread("CDatabaseMonitor", f => (CTurboDataTable)field(f, "m_dbTable"));
        Assert.Equal(8, table.getRowCount());
        // Column 0 holds the item ID. Ja marks the read of item 3 and the write of item 5 done
        // above.
        Assert.Equal("Ja", table.getItem("Zugriff Lesen", table.findRowIndex(0, "3")));
        Assert.Equal("Ja", table.getItem("Zugriff Schreiben", table.findRowIndex(0, "5")));
        // queue monitor: the cyclic queue; settings: the connection
        Assert.Equal(new[] { "Firmware version" }, rows("CQueueMonitor", "m_ctrlCyclicListView", 2));
        string[] settings = rows("CSSPSettings", "m_ctrlSettingsListView", 1);
        // The first two settings rows are the connection name and Ja. The device description name
        // appears further down.
        Assert.Equal(new[] { m_device.Emulator, "Ja" }, settings.Take(2));
        Assert.Contains("SSPDevice", settings);
      }
      finally
      {
        ((IDisposable)module).Dispose();
      }
      // The forms close after Dispose, not during it. The wait checks the module's namespace, so
      // open forms of other kinds do not count.
      Assert.True(ServerProcess.WaitFor(() => !PluginCall.open().Any(f => f.GetType().Namespace == "IXRIRIO.SSPSCM_CS"), 10000), "windows closed");
    }
  }
}
