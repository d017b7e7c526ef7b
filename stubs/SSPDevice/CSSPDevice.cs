// Stand-in for an SSP field device, reached through the SSP module's emulator transport
// (040 CEmulatorSSP, connection "EMULATOR<n>"): listens on 127.0.0.1:54330+n and takes one SSP
// telegram per frame (Int32 length, little-endian, then the bytes), in either direction.
// A telegram: device type (2 bytes, big-endian), serial number (4, big-endian; FFFFFFFF reaches
// every device), length of the rest (1), command (1 read, 2 write, 3 execute), subcommand, data,
// CRC-16 (poly A001, init FFFF) low byte first. The device answers only telegrams addressed to it
// with a valid CRC: a read with 01, the subcommand and the parameter's bytes; a write or execute
// with its command and the subcommand; a refusal with 00 and the error bits (01 no such parameter,
// 02 illegal command, 08 write protected). Writes change the parameter memory, execute 40 loads
// the factory values back. Another device's parameter memory and functions (execute subcommands,
// answered without changing the memory) can be given instead, e.g. from a device file (load).
// At its start it registers what the emulator program's installation registers (HKLM\SOFTWARE\IXRIRIO AG\SDE)
// and makes the serial-port map that Windows keeps (HKLM\HARDWARE\DEVICEMAP\SERIALCOMM, empty: no COM ports
// here; values there stay), so that the SSP module lists the connections EMULATOR0..EMULATOR9.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Microsoft.Win32;

namespace SSPDevice
{
  public class CSSPDevice : IDisposable
  {
    public const int BASE_PORT = 54330;

    private class CParameter
    {
      public byte[] factory;
      public byte[] value;
      public bool writeProtected;
      public CParameter(byte[] a_factory, bool a_bWriteProtected)
      {
        factory = a_factory;
        value = (byte[])a_factory.Clone();
        writeProtected = a_bWriteProtected;
      }
    }

    private const byte LOAD_FACTORY_SETTINGS = 0x40;

    private readonly TcpListener m_listener;
    private readonly ushort m_nType;
    private readonly uint m_nSerialNr;
    private readonly Dictionary<byte, CParameter> m_parameters = new Dictionary<byte, CParameter>();
    private readonly List<byte> m_functions = new List<byte> { LOAD_FACTORY_SETTINGS };

    /// <summary>Where the device reports each accepted write and execute (none: it reports nothing).</summary>
    public TextWriter log;

    public CSSPDevice(int a_nEmulator, ushort a_nType, uint a_nSerialNr)
      : this(a_nEmulator, a_nType, a_nSerialNr, null)
    {
    }

    /// <summary>A device with the given parameters (subcommand, factory value in Intel byte order) and functions.</summary>
    public CSSPDevice(int a_nEmulator, ushort a_nType, uint a_nSerialNr, IDictionary<byte, byte[]> a_parameters, params byte[] a_functions)
    {
      m_nType = a_nType;
      m_nSerialNr = a_nSerialNr;
      if (a_parameters != null)
      {
        foreach (KeyValuePair<byte, byte[]> p in a_parameters)
          m_parameters[p.Key] = new CParameter(p.Value, false);
        m_functions = new List<byte>(a_functions);
      }
      else
      {
        // the parameters: subcommand, factory value (Intel byte order), write protected
        m_parameters[0x10] = new CParameter(new byte[] { 0x02, 0x01 }, true);                       // firmware version 258
        m_parameters[0x11] = new CParameter(BitConverter.GetBytes(a_nSerialNr), true);             // serial number
        m_parameters[0x20] = new CParameter(BitConverter.GetBytes(20.0f), false);                  // setpoint
        m_parameters[0x21] = new CParameter(new byte[] { 10, 90, 30, 0 }, false);                  // alarm: low, high, delay
        m_parameters[0x30] = new CParameter(Encoding.ASCII.GetBytes("SSP DEVICE\0\0\0\0\0\0"), false); // device name, 16 bytes
      }

      m_listener = new TcpListener(IPAddress.Loopback, BASE_PORT + a_nEmulator);
      m_listener.Start();
      Registry.LocalMachine.CreateSubKey(@"SOFTWARE\IXRIRIO AG\SDE").Close();
      Registry.LocalMachine.CreateSubKey(@"HARDWARE\DEVICEMAP\SERIALCOMM").Close();
      Thread thread = new Thread(accept);
      thread.IsBackground = true;
      thread.Start();
    }

    public int port
    {
      get { return ((IPEndPoint)m_listener.LocalEndpoint).Port; }
    }

    private void accept()
    {
      while (true)
      {
        TcpClient client;
        try { client = m_listener.AcceptTcpClient(); }
        catch (Exception) { return; }
        Thread thread = new Thread(serve);
        thread.IsBackground = true;
        thread.Start(client);
      }
    }

    private void serve(object a_client)
    {
      using (TcpClient client = (TcpClient)a_client)
      using (NetworkStream stream = client.GetStream())
      {
        BinaryReader reader = new BinaryReader(stream);
        try
        {
          while (true)
          {
            byte[] telegram = reader.ReadBytes(reader.ReadInt32());
            byte[] answer = answerTo(telegram);
            if (answer == null)
              continue;
            stream.Write(BitConverter.GetBytes(answer.Length), 0, 4);
            stream.Write(answer, 0, answer.Length);
          }
        }
        catch (IOException) { }
        catch (ObjectDisposedException) { }
      }
    }

    public static ushort crc(byte[] a_data, int a_nCount)
    {
      ushort crc = 0xFFFF;
      for (int i = 0; i < a_nCount; i++)
      {
        crc ^= a_data[i];
        for (int j = 0; j < 8; j++)
          crc = (ushort)((crc & 1) != 0 ? (crc >> 1) ^ 0xA001 : crc >> 1);
      }
      return crc;
    }

    // The answer to one telegram, or null where a device stays silent.
    private byte[] answerTo(byte[] t)
    {
      if (t.Length < 10 || t[6] != t.Length - 7)
        return null;
      ushort nCrc = crc(t, t.Length - 2);
      if (t[t.Length - 2] != (byte)nCrc || t[t.Length - 1] != (byte)(nCrc >> 8))
        return null;
      uint nSerialNr = (uint)(t[2] << 24 | t[3] << 16 | t[4] << 8 | t[5]);
      if ((t[0] << 8 | t[1]) != m_nType || (nSerialNr != m_nSerialNr && nSerialNr != 0xFFFFFFFF))
        return null;

      byte nCommand = t[7];
      byte nSub = t[8];
      byte[] data = new byte[t.Length - 11];
      Array.Copy(t, 9, data, 0, data.Length);
      lock (m_parameters)
      {
        CParameter parameter;
        switch (nCommand)
        {
          case 1:
            if (!m_parameters.TryGetValue(nSub, out parameter))
              return reply(0, 0x01);
            List<byte> body = new List<byte> { 1, nSub };
            body.AddRange(parameter.value);
            return reply(body.ToArray());
          case 2:
            if (!m_parameters.TryGetValue(nSub, out parameter))
              return reply(0, 0x01);
            if (parameter.writeProtected)
              return reply(0, 0x08);
            if (data.Length != parameter.value.Length)
              return reply(0, 0x02);
            parameter.value = data;
            report("write", nSub, data);
            return reply(2, nSub);
          case 3:
            if (!m_functions.Contains(nSub))
              return reply(0, 0x01);
            if (nSub == LOAD_FACTORY_SETTINGS)
              foreach (CParameter p in m_parameters.Values)
                p.value = (byte[])p.factory.Clone();
            report("execute", nSub, data);
            return reply(3, nSub);
          default:
            return reply(0, 0x02);
        }
      }
    }

    private byte[] reply(params byte[] a_body)
    {
      byte[] r = new byte[7 + a_body.Length + 2];
      r[0] = (byte)(m_nType >> 8);
      r[1] = (byte)m_nType;
      r[2] = (byte)(m_nSerialNr >> 24);
      r[3] = (byte)(m_nSerialNr >> 16);
      r[4] = (byte)(m_nSerialNr >> 8);
      r[5] = (byte)m_nSerialNr;
      r[6] = (byte)(a_body.Length + 2);
      a_body.CopyTo(r, 7);
      ushort nCrc = crc(r, r.Length - 2);
      r[r.Length - 2] = (byte)nCrc;
      r[r.Length - 1] = (byte)(nCrc >> 8);
      return r;
    }

    public void Dispose()
    {
      m_listener.Stop();
    }

    // an accepted write or execute, its subcommand and data in hex as in a device file
    private void report(string a_strCommand, byte a_nSub, byte[] a_data)
    {
      if (log != null)
        log.WriteLine((a_strCommand + " " + a_nSub.ToString("X2") + " " + BitConverter.ToString(a_data).Replace("-", "")).TrimEnd());
    }

    /// <summary>
    /// The parameter memory (subcommand, factory value) and functions of a device file: per line
    /// "&lt;subcommand hex&gt; &lt;factory value, bytes in hex, Intel byte order&gt;" or "function &lt;subcommand hex&gt;";
    /// anything after # is a comment.
    /// </summary>
    public static Dictionary<byte, byte[]> load(string a_strFile, out byte[] a_functions)
    {
      Dictionary<byte, byte[]> parameters = new Dictionary<byte, byte[]>();
      List<byte> functions = new List<byte>();
      foreach (string line in File.ReadAllLines(a_strFile))
      {
        string[] f = line.Split('#')[0].Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
        if (f.Length == 0)
          continue;
        if (f[0] == "function")
        {
          functions.Add(Convert.ToByte(f[1], 16));
          continue;
        }
        byte[] value = new byte[f[1].Length / 2];
        for (int i = 0; i < value.Length; i++)
          value[i] = Convert.ToByte(f[1].Substring(2 * i, 2), 16);
        parameters[Convert.ToByte(f[0], 16)] = value;
      }
      a_functions = functions.ToArray();
      return parameters;
    }

    // SSPDevice.exe [n [type [serial [device file]]]]: the device behind EMULATOR<n> (defaults 0, 100,
    // 12345678, the parameters above); it prints each write and execute it accepts.
    public static void Main(string[] a_args)
    {
      int n = a_args.Length > 0 ? int.Parse(a_args[0]) : 0;
      ushort nType = a_args.Length > 1 ? ushort.Parse(a_args[1]) : (ushort)100;
      uint nSerialNr = a_args.Length > 2 ? uint.Parse(a_args[2]) : 12345678;
      byte[] functions = null;
      CSSPDevice device = new CSSPDevice(n, nType, nSerialNr, a_args.Length > 3 ? load(a_args[3], out functions) : null, functions);
      device.log = Console.Out;
      Console.WriteLine("SSP device type " + nType + ", serial number " + nSerialNr + ": EMULATOR" + n + " on 127.0.0.1:" + device.port);
      Thread.Sleep(Timeout.Infinite);
    }
  }
}
