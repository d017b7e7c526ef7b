/*
 * Sends one e-mail through System.Net.Mail. The public fields of CSmtpEmailer are set first;
 * sendMessage then builds a MailMessage from them and hands it to an SmtpClient. With POP
 * authentication it first logs in to the POP3 server over a raw TCP connection, and that login
 * must succeed before any SMTP traffic starts. Both server fields take "host" or "host:port",
 * which splitHost splits with default ports 25 and 110.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Mail;
using System.Net.Sockets;
using System.Text;
using System.Collections.Generic;

namespace IXRIRIO.SmtpClient
{
	public enum Authentication { NoAuthentication, POP, Login };

	public enum Priority { Low, Normal, High };

	public enum AttachmentLocation { AttachmentAtEndOfMessage };

	/// <summary>
	/// A list with the methods the callers use.
	/// </summary>
	public class CSmtpList<T> : List<T>
	{
		public void add(T a_Item)
		{
			Add(a_Item);
		}

		public void clear()
		{
			Clear();
		}
	}

	/// <summary>
	/// A file sent with the message.
	/// </summary>
	public class CSmtpAttachment
	{
		public AttachmentLocation location = AttachmentLocation.AttachmentAtEndOfMessage;
		private string m_strFilePath;

		public CSmtpAttachment(string a_strFilePath)
		{
			m_strFilePath = a_strFilePath;
		}

		public string filePath
		{
			get { return m_strFilePath; }
		}
	}

	/// <summary>
	/// Sends one e-mail through an SMTP server ("host" or "host:port"), without
	/// authentication, with AUTH LOGIN, or after a POP3 login (POP before SMTP).
	/// </summary>
	public class CSmtpEmailer
	{
		public string from = "";
		public string server = "";
		public string user = "";
		public string password = "";
		public string pop3Server = "";
		public string subject = "";
		public string body = "";
		public CSmtpList<string> to = new CSmtpList<string>();
		public Authentication authentication = Authentication.NoAuthentication;
		public bool sendAsHtml;
		public Priority priority = Priority.Normal;
		public CSmtpList<CSmtpAttachment> attachments = new CSmtpList<CSmtpAttachment>();

		public void sendMessage()
		{
			// The POP3 login runs before the message is built, so if it throws, nothing is sent.
			if (authentication == Authentication.POP)
			{
				popLogin();
			}

			using (MailMessage message = new MailMessage())
			{
				message.From = new MailAddress(from);
				foreach (string strTo in to)
				{
					message.To.Add(strTo);
				}
				message.Subject = subject;
				message.Body = body;
				message.BodyEncoding = Encoding.UTF8;
				message.IsBodyHtml = sendAsHtml;
				// Low and High map directly; any other value falls back to Normal.
				message.Priority = priority == Priority.Low ? MailPriority.Low : (priority == Priority.High ? MailPriority.High : MailPriority.Normal);
				foreach (CSmtpAttachment attachment in attachments)
				{
					message.Attachments.Add(new Attachment(attachment.filePath));
				}

				int nPort;
				string strHost = splitHost(server, 25, out nPort);
				System.Net.Mail.SmtpClient client = new System.Net.Mail.SmtpClient(strHost, nPort);
				// Only Login sets credentials; with POP the client connects unauthenticated and
				// relies on the earlier POP3 login.
				if (authentication == Authentication.Login)
				{
					client.Credentials = new NetworkCredential(user, password);
				}
				client.Send(message);
			}
		}

		// POP before SMTP: a successful POP3 login allows the client to send for a while.
		private void popLogin()
		{
			int nPort;
			string strHost = splitHost(pop3Server, 110, out nPort);
			using (TcpClient tcp = new TcpClient(strHost, nPort))
			{
				// The 30 s read timeout makes a silent POP3 server end in an IOException instead
				// of a hang.
				tcp.ReceiveTimeout = 30000;
				NetworkStream stream = tcp.GetStream();
				StreamReader reader = new StreamReader(stream, Encoding.ASCII);
				StreamWriter writer = new StreamWriter(stream, Encoding.ASCII);
				writer.NewLine = "\r\n";
				popAnswer(reader);
				writer.WriteLine("USER " + user);
				writer.Flush();
				popAnswer(reader);
				writer.WriteLine("PASS " + password);
				writer.Flush();
				popAnswer(reader);
				// The reply to QUIT is not read; disposing the TcpClient closes the connection.
				writer.WriteLine("QUIT");
				writer.Flush();
			}
		}

		/// <summary>
		/// A closed connection (null) or any reply not starting with +OK, such as -ERR, throws an
		/// IOException carrying that line.
		/// </summary>
		private static void popAnswer(StreamReader a_Reader)
		{
			string strLine = a_Reader.ReadLine();
			if (strLine == null || !strLine.StartsWith("+OK"))
			{
				throw new IOException("POP3: " + strLine);
			}
		}

		private static string splitHost(string a_strServer, int a_nDefaultPort, out int a_nPort)
		{
			a_nPort = a_nDefaultPort;
			// The last colon wins, and a colon at index 0 is ignored. "smtp.local:587" gives host
			// "smtp.local" and port 587, while ":587" stays the host with the default port. A
			// non-numeric port throws FormatException.
			int nColon = a_strServer.LastIndexOf(':');
			if (nColon > 0)
			{
				a_nPort = Convert.ToInt32(a_strServer.Substring(nColon + 1));
				return a_strServer.Substring(0, nColon);
			}
			return a_strServer;
		}
	}
}
