/*
 * Stand-in for the vendor's automatic-activation web server, which 030
 * CProductAuthorizationManager.automaticActivateInternal reaches by an HTTP POST
 * "RequestCode=<request code>" to the URL in language id m_ctrlLinkLabel (column deu) of
 * ProductAuthorisation_Languages.xml. It always refuses: every request gets a page that carries
 * no activation code, so the caller finds none and reports the activation as failed.
 * Start: mono ActivationServer.exe [port] (default 8030, the port the shipped language file names).
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace IXRIRIO.Stubs.ActivationServer
{
	public class CActivationServer
	{
		private const string c_strRefusal =
			"<html><body>\r\n<br> Für diesen Anforderungscode wird kein Aktivierungscode erzeugt.<br>\r\n</body></html>\r\n";

		private TcpListener m_listener;
		private int m_nRequests;

		/// <summary>Listens on 127.0.0.1; port 0 picks a free port.</summary>
		public CActivationServer(int a_nPort)
		{
			m_listener = new TcpListener(IPAddress.Loopback, a_nPort);
			m_listener.Start();
			Thread l_thread = new Thread(run);
			l_thread.IsBackground = true;
			l_thread.Start();
		}

		public int port { get { return ((IPEndPoint)m_listener.LocalEndpoint).Port; } }

		/// <summary>Number of activation requests answered (each refused).</summary>
		public int requests { get { return m_nRequests; } }

		public void stop()
		{
			m_listener.Stop();
		}

		private void run()
		{
			while (true)
			{
				TcpClient l_client;
				try { l_client = m_listener.AcceptTcpClient(); }
				catch (Exception) { return; }
				try { answer(l_client); }
				catch (Exception) { }
				l_client.Close();
			}
		}

		private void answer(TcpClient a_client)
		{
			NetworkStream l_stream = a_client.GetStream();
			l_stream.ReadTimeout = 5000;
			StreamReader l_reader = new StreamReader(l_stream, Encoding.ASCII);
			int l_nLength = 0;
			string l_strLine;
			while (!string.IsNullOrEmpty(l_strLine = l_reader.ReadLine()))
			{
				if (l_strLine.StartsWith("Content-Length:", StringComparison.OrdinalIgnoreCase))
					l_nLength = int.Parse(l_strLine.Substring(15).Trim());
				if (l_strLine.StartsWith("Expect: 100-continue", StringComparison.OrdinalIgnoreCase))
					send(l_stream, "HTTP/1.1 100 Continue\r\n\r\n");
			}
			char[] l_body = new char[l_nLength];
			for (int l_nRead = 0; l_nRead < l_nLength; )
				l_nRead += l_reader.Read(l_body, l_nRead, l_nLength - l_nRead);

			byte[] l_page = Encoding.UTF8.GetBytes(c_strRefusal);
			send(l_stream, "HTTP/1.1 200 OK\r\nContent-Type: text/html; charset=utf-8\r\nContent-Length: " + l_page.Length + "\r\nConnection: close\r\n\r\n");
			l_stream.Write(l_page, 0, l_page.Length);
			Interlocked.Increment(ref m_nRequests);
			Console.WriteLine("Refused activation request: " + new string(l_body));
		}

		private static void send(NetworkStream a_stream, string a_strText)
		{
			byte[] l_data = Encoding.ASCII.GetBytes(a_strText);
			a_stream.Write(l_data, 0, l_data.Length);
		}

		public static void Main(string[] args)
		{
			CActivationServer l_server = new CActivationServer(args.Length > 0 ? int.Parse(args[0]) : 8030);
			Console.WriteLine("Activation stand-in (always refuses) on http://127.0.0.1:" + l_server.port + "/");
			Thread.Sleep(Timeout.Infinite);
		}
	}
}
