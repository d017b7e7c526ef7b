/*
 * Exercises device access from module code over the shared fixture's server connection. A module
 * function first reads and writes items synchronously. Then the communication adapter is tested:
 * its synchronous calls, its asynchronous calls reported through events, and how it behaves when a
 * write fails or when its invoke form is already disposed.
 */
using System.Collections.Generic;
using System.Globalization;
using IXRIRIO.DeviceModule;
using IXRIRIO.Tests.BaseTools;
using Xunit;

namespace IXRIRIO.Tests.DeviceModules
{
  public class EasyCommunicationTests : IClassFixture<DeviceModuleHostFixture>
  {
    readonly DeviceModuleHostFixture m_host;

    public EasyCommunicationTests(DeviceModuleHostFixture a_host)
    {
      m_host = a_host;
    }

    /// <summary>
    /// Reads an item over the fixture's server connection and fails the test unless the result byte
    /// is 0.
    /// </summary>
    string read(string a_strItem)
    {
      string data;
      byte result;
      m_host.sdc.readItem(a_strItem, out data, out result);
      Assert.Equal(0, result);
      return data;
    }

    [Fact]
    public void ModulesReadAndWriteTheDeviceThroughTheCommunicationModule()
    {
      // sync, in a module: 059's pre-write reads the switch positions (item 101: all 0, so the four
      // inputs 1 are valid) and, with two control loops, writes item 102
      byte result;
      // Item 101 must read 0 before the call because the function checks switch positions from it.
      // The values list names item 102, the value 17 to write and item 101.
      m_host.sdc.writeSync("101", "0", out result);
      string[] values = { "2", "102", "17", "101", "1", "1", "1", "1", "wrong switch position", "" };
      Assert.Equal(1, m_host.call("Zenvitec6495_CS.dll", "globalPreWrite", FunctionTypes.PostEdit, values));
      Assert.Equal("17", read("102"));

      // the adapter a function gets: sync, then async with results and errors as events
      List<string> events = new List<string>();
      using (CEasyCommunicationAdapter comm = new CEasyCommunicationAdapter(m_host.sdc, "eng"))
      {
        Assert.True(comm.isDeviceConnectedWithMessageQueue());
        Assert.True(comm.writeSyncWithMessageQueue("103", 1.5));
        // Replacing a comma lets the value parse even if the server formats it with a decimal
        // comma.
        Assert.Equal(1.5, double.Parse(comm.readSyncWithMessageQueue("103").Replace(",", "."), CultureInfo.InvariantCulture));

        // Handlers lock the list because events can arrive on threads other than the test's.
        comm.writeAsyncResultEvent += (s, e) => { lock (events) events.Add("written " + e.Item); };
        comm.readAsyncResultEvent += (s, e) => { lock (events) events.Add("read " + e.Item + "=" + e.DoubleValue.ToString(CultureInfo.InvariantCulture)); };
        comm.errorResultEvent += (s, e) => { lock (events) events.Add("error " + e.item); };
        comm.writeAsync("104", 2.5);
        comm.readAsync("104");
        comm.writeAsync("101", "not a number");
        // Pumps Windows Forms messages for up to 20 s until all three events arrive. Writing text
        // to item 101 is the call expected to fail, and the order check below expects the answers
        // in the order the calls were made.
        Assert.True(WinFormsPump.until(() => { lock (events) return events.Count == 3; }, 20000), string.Join("; ", events));
        Assert.Equal(new[] { "written 104", "read 104=2.5", "error 101" }, events);

        // a failing sync write reports false
        Assert.False(comm.writeSyncWithMessageQueue("102", "x"));

        // a connected-check queued behind a failing write comes back, though the failure clears the queue
        System.Threading.Tasks.Task<bool> check = System.Threading.Tasks.Task.Run(() => { comm.writeAsync("101", "x"); return comm.isDeviceConnectedWithMessageQueue(); });
        // The queued calls run on a task, so a hang shows as a timeout instead of blocking the
        // test.
        Assert.True(check.Wait(10000), "the connected-check did not come back");
      }
    }

    [Fact]
    public void SyncCallsComeBackWhenTheInvokeFormIsClosed()
    {
      System.Windows.Forms.Form form = new System.Windows.Forms.Form();
      // The form is disposed before it is assigned, so sync calls must return even though the form
      // given for invoking is unusable.
      form.Dispose();
      using (CEasyCommunicationAdapter comm = new CEasyCommunicationAdapter(m_host.sdc, "eng"))
      {
        comm.invokeForm = form;
        // Each call runs on a task with a 10 s limit, so a hang fails the assertion instead of
        // stalling the run.
        System.Threading.Tasks.Task read = System.Threading.Tasks.Task.Run(() => comm.readSyncWithMessageQueue("103"));
        Assert.True(read.Wait(10000), "the sync read did not come back");
        System.Threading.Tasks.Task write = System.Threading.Tasks.Task.Run(() => comm.writeSyncWithMessageQueue("103", 1.5));
        Assert.True(write.Wait(10000), "the sync write did not come back");
      }
    }
  }
}
