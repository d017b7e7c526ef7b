// Stand-in for the update web server that the SIT online update check (039 COnlineUpdateCheck)
// downloads its version table from: answers every GET with one file, on 127.0.0.1 at the given or a free port.
// Start: mono UpdateServer.exe <version table file> [port] (default a free port); it prints its URL.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace UpdateServer
{
  public class CUpdateServer : IDisposable
  {
    private readonly TcpListener m_listener;
    private readonly string m_strFile;
    private int m_nRequests;

    public CUpdateServer(string a_strFile, int a_nPort = 0)
    {
      m_strFile = a_strFile;
      m_listener = new TcpListener(IPAddress.Loopback, a_nPort);
      m_listener.Start();
      Thread thread = new Thread(serve);
      thread.IsBackground = true;
      thread.Start();
    }

    public string url
    {
      get { return "http://127.0.0.1:" + ((IPEndPoint)m_listener.LocalEndpoint).Port + "/" + Path.GetFileName(m_strFile); }
    }

    public int requests
    {
      get { return m_nRequests; }
    }

    private void serve()
    {
      while (true)
      {
        TcpClient client;
        try { client = m_listener.AcceptTcpClient(); }
        catch (Exception) { return; }
        using (client)
        using (NetworkStream stream = client.GetStream())
        {
          StreamReader reader = new StreamReader(stream, Encoding.ASCII);
          while (!string.IsNullOrEmpty(reader.ReadLine())) { }
          Interlocked.Increment(ref m_nRequests);
          byte[] body = File.ReadAllBytes(m_strFile);
          byte[] head = Encoding.ASCII.GetBytes("HTTP/1.0 200 OK\r\nContent-Type: text/xml\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n");
          stream.Write(head, 0, head.Length);
          stream.Write(body, 0, body.Length);
        }
      }
    }

    public void Dispose()
    {
      m_listener.Stop();
    }

    public static void Main(string[] args)
    {
      CUpdateServer server = new CUpdateServer(args[0], args.Length > 1 ? int.Parse(args[1]) : 0);
      Console.WriteLine("Update server stand-in on " + server.url);
      Thread.Sleep(Timeout.Infinite);
    }
  }
}
