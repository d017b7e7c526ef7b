/*
 * Runs the SSP module through a server process against a device object that answers under the
 * connection name EMULATOR<n>. The constructor opens that device. Connect and Read are the helpers
 * that other test classes also use to reach the module through a protocol adapter. The tests cover
 * port detection with and without a serial port map in the registry, reads and writes of typed
 * items, groups, asynchronous and cyclic access, error results, a device file written during the
 * test, and connections that cannot be opened.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using IXRIRIO.CommunicationUtils;
using IXRIRIO.CommunicationUtils.Exceptions;
using IXRIRIO.SdcProtocolAdapter_CS;
using IXRIRIO.Tests.Server;
using Microsoft.Win32;
using SSPDevice;
using Xunit;

namespace IXRIRIO.Tests.SSP
{
  /// <summary>
  /// The SSP module (040 SSPSCM_CS) as the server loads it for a 035 client that asks for it, against the
  /// SSP device stand-in behind EMULATOR&lt;n&gt; and the device description SSPDevice.xml.
  /// </summary>
  public class SSPTests : IDisposable
  {
    /// <summary>
    /// One device type handed both to the device object and, as text, to the module's device
    /// parameters.
    /// </summary>
    public const ushort TYPE = 100;
    /// <summary>
    /// Serial number of the device. The write-protection test expects item 2 to read it back
    /// unchanged.
    /// </summary>
    public const uint SERIAL = 12345678;
    public readonly CSSPDevice Device;
    public readonly string Emulator;

    public SSPTests()
    {
      // Tries device numbers 0 to 99 until one opens; a SocketException means that number cannot
      // be used. At 99 the exception is rethrown, so the constructor fails instead of looping
      // forever. Emulator is set only after the device exists, so it names the number that worked.
      for (int n = 0; Device == null; n++)
      {
        try { Device = new CSSPDevice(n, TYPE, SERIAL); Emulator = "EMULATOR" + n; }
        catch (SocketException) { if (n == 99) throw; }
      }
    }

    public void Dispose()
    {
      Device.Dispose();
    }

    public static CSdcProtocolAdapter Connect(int a_nPort, string a_strConnection)
    {
      // Target class and device parameters are set before connectToServer. The adapter comes back
      // connected to the server only, so callers still call connectToDevice.
      CSdcProtocolAdapter pa = ServerProcess.Adapter(a_nPort, a_strConnection);
      pa.setTargetCoClass("SSPSCM_CS");
      pa.setDeviceParams(new[] { "SSPDevice", "1", TYPE.ToString(), "-1" });
      pa.connectToServer(10000, 0, 0);
      return pa;
    }

    public static string Read(CSdcProtocolAdapter a_pa, string a_strItem)
    {
      string data;
      byte result;
      a_pa.readItem(a_strItem, out data, out result);
      // Bit 0 of result marks an error. The message carries the whole result so a failure shows
      // which bits were set.
      Assert.True((result & 1) == 0, "read " + a_strItem + ": " + result);
      return data;
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void PortDetectionListsTheConnections(bool a_bPortsInRegistry)
    {
      // Expected with no map in the registry: 256 numbered USB entries followed by EMULATOR, for
      // example beginning "0 USB0 1 USB1 ".
      string expected = string.Concat(Enumerable.Range(0, 256).Select(i => i + " USB" + i + " ")) + "EMULATOR";
      // the map and the emulator program's key as found (the stand-in makes them), put back at the end
      RegistryKey key = Registry.LocalMachine.OpenSubKey(@"HARDWARE\DEVICEMAP\SERIALCOMM");
      // Saves the existing map's values, or null when there is none, so the finally block can
      // rebuild it.
      Dictionary<string, object> ports = key == null ? null : key.GetValueNames().ToDictionary(n => n, n => key.GetValue(n));
      // Remembers whether the key existed, so the finally block removes it only if this test made
      // it.
      bool emulators = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\IXRIRIO AG\SDE") != null;
      // Both cases start with no map. false avoids an exception when it is absent.
      Registry.LocalMachine.DeleteSubKeyTree(@"HARDWARE\DEVICEMAP\SERIALCOMM", false);
      if (a_bPortsInRegistry)
      {
        // COM ports from the registry's device map, emulators when the emulator program is installed; no FTDI device
        key = Registry.LocalMachine.CreateSubKey(@"HARDWARE\DEVICEMAP\SERIALCOMM");
        // Added in reverse order. The expected "1 3 " shows the result sorted by port number,
        // without the COM prefix.
        key.SetValue(@"\Device\Serial1", "COM3");
        key.SetValue(@"\Device\Serial0", "COM1");
        key.Close();
        Registry.LocalMachine.CreateSubKey(@"SOFTWARE\IXRIRIO AG\SDE").Close();
        // Expected with ports in the registry: 1 and 3, then EMULATOR0 to EMULATOR9 separated by
        // spaces, and no USB entries at all.
        expected = "1 3 " + string.Join(" ", Enumerable.Range(0, 10).Select(i => "EMULATOR" + i));
      }
      try
      {
        using (ServerProcess server = new ServerProcess("/onlylocal"))
        {
          // SSP_DETECT serves both as connection and as item. Reading that item returns the list.
          CSdcProtocolAdapter pa = Connect(server.Port, "SSP_DETECT");
          pa.connectToDevice();
          Assert.Equal(expected, Read(pa, "SSP_DETECT"));
          pa.disconnectFromServer();
        }
      }
      finally
      {
        // The map is deleted again and rebuilt only from the saved values, so the values this test
        // wrote do not stay.
        Registry.LocalMachine.DeleteSubKeyTree(@"HARDWARE\DEVICEMAP\SERIALCOMM", false);
        if (ports != null)
        {
          key = Registry.LocalMachine.CreateSubKey(@"HARDWARE\DEVICEMAP\SERIALCOMM");
          foreach (KeyValuePair<string, object> p in ports)
            key.SetValue(p.Key, p.Value);
          key.Close();
        }
        if (!emulators)
          Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\IXRIRIO AG\SDE", false);
      }
    }

    [Fact]
    public void ReadsWritesGroupsCyclicAndAsyncAgainstTheDevice()
    {
      using (ServerProcess server = new ServerProcess("/onlylocal"))
      {
        CSdcProtocolAdapter pa = Connect(server.Port, Emulator);
        pa.connectToDevice();
        Assert.True(pa.isDeviceConnected());
        // Items 1 and 7 before any write. The factory reset at the end must bring back the
        // starting values of items 3, 4, 5 and 7.
        Assert.Equal("258", Read(pa, "1"));
        Assert.Equal("SSP DEVICE", Read(pa, "7"));

        // a write changes what a later read returns: a float, a string, one member of a structure (the others stay)
        byte result;
        pa.writeSync("3", "42.5", out result);
        Assert.Equal(0, result & 1);
        // The string write's result is not checked here. Only the read-back below shows that it
        // worked.
        pa.writeSync("7", "HELLO", out result);
        pa.writeSync("5", "77", out result);
        Assert.Equal(0, result & 1);
        Assert.Equal("42.5", Read(pa, "3"));
        Assert.Equal("HELLO", Read(pa, "7"));
        // Items 4, 5 and 6 are members of one structure. Writing 77 to 5 leaves 10 and 30 in items
        // 4 and 6.
        Assert.Equal(new[] { "10", "77", "30" }, new[] { Read(pa, "4"), Read(pa, "5"), Read(pa, "6") });

        // a group over the structure, written and read in one
        byte[] results;
        string[] values;
        int[] times;
        pa.addItemListToGroup("A", new[] { "4", "5", "6" });
        // Values pair with the group's members by position, so 15 goes to 4, 85 to 5 and -120 to
        // 6.
        pa.writeGroupSync("A", new[] { "15", "85", "-120" }, out results);
        Assert.All(results, r => Assert.Equal(0, r & 1));
        pa.readGroupWithTime("A", out values, out times, out results);
        Assert.Equal(new[] { "15", "85", "-120" }, values);

        // asynchronous write and read with their results
        pa.writeAsync("3", "7.25");
        // Polled until bit 0x08 clears. Bit 0 then tells whether the write failed.
        Assert.True(ServerProcess.WaitFor(() => { pa.writeAsyncResult("3", out result); return (result & 0x08) == 0; }, 10000), "async write");
        Assert.Equal(0, result & 1);
        // readAsyncPrepare starts the read. readItem is polled until bit 0x08 clears, and data
        // then holds the value read.
        pa.readAsyncPrepare("3");
        string data = null;
        Assert.True(ServerProcess.WaitFor(() => { pa.readItem("3", out data, out result); return (result & 0x08) == 0; }, 10000), "async read");
        Assert.Equal("7.25", data);

        // cyclic reads
        pa.addItemListToGroup("C", new[] { "1", "3" });
        pa.readGroupCyclicRegister("C");
        // Waits up to 10 s for 2 values of group C. 7.25 is the value of the asynchronous write
        // above.
        Assert.Equal(new[] { "258", "7.25" }, ServerProcess.CyclicValues(pa, "C", 2, 10000));
        pa.readGroupCyclicUnregister("C");

        // the device function "load factory settings"
        pa.writeSync("8", "1", out result);
        Assert.Equal(0, result & 1);
        Assert.Equal(new[] { "20", "10", "90", "SSP DEVICE" }, new[] { Read(pa, "3"), Read(pa, "4"), Read(pa, "5"), Read(pa, "7") });

        // The device is released before the server connection.
        pa.disconnectFromDevice();
        pa.disconnectFromServer();
      }
    }

    [Fact]
    public void UnknownAndWriteProtectedItemsGiveTheModulesErrors()
    {
      using (ServerProcess server = new ServerProcess("/onlylocal"))
      {
        CSdcProtocolAdapter pa = Connect(server.Port, Emulator);
        pa.connectToDevice();
        string data;
        byte result;

        // an item the device description does not know
        pa.readItem("99", out data, out result);
        // Reading an unknown item sets bit 0. The module's text is compared with the English text
        // of the same exception type, both for the item and as the last error.
        Assert.Equal(1, result & 1);
        string strUnknown = new CUnknownItemException(null).ToString("eng");
        Assert.Equal(strUnknown, pa.getLastItemError("99"));
        Assert.Equal(strUnknown, pa.getLastError());

        // the device refuses the write: the write-protected bit, no text, the value stays
        pa.writeSync("2", "5", out result);
        // The mask takes bit 0 and bit 0x10; both must be set, and the other bits are ignored.
        Assert.Equal(0x11, result & 0x11);
        // A refused write leaves an empty item error, unlike the unknown item above.
        Assert.Equal("", pa.getLastItemError("2"));
        // Item 2 still reads the serial number the device was created with.
        Assert.Equal(SERIAL.ToString(), Read(pa, "2"));
        pa.disconnectFromServer();
      }
    }

    [Fact]
    public void PackedAsciiBehindAByteAndTheShortIntAliasAreRead()
    {
      // a device file beside the server: a byte and 4 packed ASCII characters in one telegram, a SHORTINT
      // in Intel (little-endian) and in big-endian order
      const string NAME = "SSPPackedDevice";
      // Written to the server's output directory, since the device description is named only by
      // NAME in the device parameters.
      string file = System.IO.Path.Combine(ServerProcess.OutDir, NAME + ".xml");
      // Items 1 and 2 share subcommand 0x50 and differ by Position. Items 3 and 4 share 0x51 and
      // differ only in byte order.
      System.IO.File.WriteAllText(file, "<?xml version=\"1.0\" encoding=\"utf-8\"?><" + NAME + "><" + NAME + "_Version><Version>1</Version></" + NAME + "_Version>"
        + "<" + NAME + "><ID>1</ID><Name>State</Name><Lesen>0x50</Lesen><Typ_L>BYTE</Typ_L><Position>0</Position></" + NAME + ">"
        + "<" + NAME + "><ID>2</ID><Name>Tag</Name><Lesen>0x50</Lesen><Typ_L>PACKED ASCII:3</Typ_L><Position>1</Position></" + NAME + ">"
        + "<" + NAME + "><ID>3</ID><Name>Delay</Name><Lesen>0x51</Lesen><Typ_L>SHORTINT INTEL</Typ_L></" + NAME + ">"
        + "<" + NAME + "><ID>4</ID><Name>DelayBig</Name><Lesen>0x51</Lesen><Typ_L>SHORTINT BIG-ENDIAN</Typ_L></" + NAME + "></" + NAME + ">");
      string emulator;
      // The lambda gets a device number and builds a device whose answers to subcommands 0x50 and
      // 0x51 are the given bytes. emulator receives the connection name that goes with it.
      CSSPDevice device = DeviceDialogs.CModuleHost.device(n => new CSSPDevice(n, TYPE, SERIAL, new Dictionary<byte, byte[]> { { 0x50, new byte[] { 7, 0x04, 0x20, 0xC4 } }, { 0x51, new byte[] { 0x2C, 0x01 } } }), out emulator);
      try
      {
        // The server stops first, then the device is disposed, and the file is deleted last.
        using (device)
        using (ServerProcess server = new ServerProcess("/onlylocal"))
        {
          // Same steps as Connect, but with NAME instead of SSPDevice as the device description.
          CSdcProtocolAdapter pa = ServerProcess.Adapter(server.Port, emulator);
          pa.setTargetCoClass("SSPSCM_CS");
          pa.setDeviceParams(new[] { NAME, "1", TYPE.ToString(), "-1" });
          pa.connectToServer(10000, 0, 0);
          pa.connectToDevice();
          // Both SHORTINT items read the same two bytes: 300 in Intel order and 11265 in
          // big-endian order.
          Assert.Equal(new[] { "7", "ABCD", "300", "11265" }, new[] { Read(pa, "1"), Read(pa, "2"), Read(pa, "3"), Read(pa, "4") });
          pa.disconnectFromServer();
        }
      }
      finally
      {
        System.IO.File.Delete(file);
      }
    }

    [Theory]
    [InlineData("1")]
    [InlineData("USB0")]
    public void NoComPortAndNoUsbDeviceOnThisMachine(string a_strConnection)
    {
      using (ServerProcess server = new ServerProcess("/onlylocal"))
      {
        // "1" has the form of a COM port number and "USB0" that of a USB entry in the detection
        // list. Neither can be opened on this machine.
        CSdcProtocolAdapter pa = Connect(server.Port, a_strConnection);
        // connectToDevice throws, and the last error is the English text for a port that cannot be
        // opened.
        Assert.Throws<CGetLastErrorException>(() => pa.connectToDevice());
        Assert.Equal(new CUnableToOpenComException(null).ToString("eng"), pa.getLastError());
        pa.disconnectFromServer();
      }
    }
  }
}
