using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using IXRIRIO.SdcProtocolAdapter_CS;

namespace IXRIRIO.Tests.Server
{
  /// <summary>
  /// Starts out/SCS_CS.exe under the test's display on free ports and kills it at the end.
  /// </summary>
  public sealed class ServerProcess : IDisposable
  {
    public static readonly string OutDir = AppDomain.CurrentDomain.BaseDirectory;
    public readonly int Port = FreePort();
    public readonly int HttpPort = FreePort();
    public readonly Process Process;

    public ServerProcess(params string[] a_extraArgs)
    {
      Directory.SetCurrentDirectory(OutDir);
      string args = "\"" + Path.Combine(OutDir, "SCS_CS.exe") + "\" /multi /port:" + Port + " /httpport:" + HttpPort
        + " " + string.Join(" ", a_extraArgs);
      Process = Process.Start(new ProcessStartInfo("mono", args) { UseShellExecute = false, WorkingDirectory = OutDir });
      if (!WaitFor(() => IsListening(Port), 60000))
      {
        Dispose();
        throw new TimeoutException("SCS_CS does not listen on " + Port);
      }
    }

    public void Dispose()
    {
      try { if (!Process.HasExited) { Process.Kill(); Process.WaitForExit(10000); } } catch (InvalidOperationException) { }
      Process.Dispose();
    }

    /// <summary>A protocol adapter for this server, target DemoSCM, connected (protocol 0 binary, 1 XML over HTTP).</summary>
    public CSdcProtocolAdapter Connect(byte a_nProtocol = 0)
    {
      CSdcProtocolAdapter adapter = Adapter(Port, "DEMO");
      adapter.connectToServer(10000, 0, a_nProtocol);
      return adapter;
    }

    public static CSdcProtocolAdapter Adapter(int a_nPort, string a_strConnection)
    {
      CSdcProtocolAdapter adapter = new CSdcProtocolAdapter();
      adapter.setServerAddress("127.0.0.1");
      adapter.setServerPort(a_nPort);
      adapter.setTargetCoClass("DemoSCM");
      adapter.setConnection(a_strConnection);
      return adapter;
    }

    public static int FreePort()
    {
      TcpListener l = new TcpListener(IPAddress.Loopback, 0);
      l.Start();
      int port = ((IPEndPoint)l.LocalEndpoint).Port;
      l.Stop();
      return port;
    }

    /// <summary>A socket in state LISTEN on the port, at the address given in /proc's hex (read from /proc, so no connection is made).</summary>
    public static bool IsListening(int a_nPort, string a_strAddressHex = "")
    {
      foreach (string file in new[] { "/proc/net/tcp", "/proc/net/tcp6" })
      {
        if (!File.Exists(file)) continue;
        foreach (string line in File.ReadAllLines(file))
        {
          string[] f = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
          if (f.Length > 3 && f[3] == "0A" && f[1].EndsWith(":" + a_nPort.ToString("X4", CultureInfo.InvariantCulture))
            && f[1].StartsWith(a_strAddressHex))
            return true;
        }
      }
      return false;
    }

    /// <summary>
    /// The cyclic group's values in the order of their item names, gathered over reads until all of its
    /// items have come (the device thread may be between items when the queue is read) or the time is up.
    /// </summary>
    public static string[] CyclicValues(CSdcProtocolAdapter a_pa, string a_strGroup, int a_nItems, int a_nTimeoutMs)
    {
      SortedDictionary<string, string> values = new SortedDictionary<string, string>();
      WaitFor(() =>
      {
        string[] changed, data;
        byte[] results;
        a_pa.readGroupCyclicChanged(a_strGroup, out changed, out data, out results);
        for (int i = 0; i < changed.Length; i++) values[changed[i]] = data[i];
        return values.Count == a_nItems;
      }, a_nTimeoutMs);
      return values.Values.ToArray();
    }

    public static bool WaitFor(Func<bool> a_condition, int a_nTimeoutMs)
    {
      Stopwatch sw = Stopwatch.StartNew();
      while (sw.ElapsedMilliseconds < a_nTimeoutMs)
      {
        if (a_condition()) return true;
        Thread.Sleep(100);
      }
      return a_condition();
    }
  }
}
