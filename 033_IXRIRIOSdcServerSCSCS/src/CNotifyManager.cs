/*
 * Sends notification e-mails through one CSmtpEmailer once setParams has configured it. setParams
 * accepts only an "EMAIL" list: sender, ';'-separated recipients, SMTP server, and an
 * authentication mode with its credentials. A successful parse sets the flag that every send
 * method checks first. notify sends plain text. sendTypedMessage builds an HTML mail from
 * EMailNotification.xml, picking the entry by message type and the language block by the language
 * property. Subject, body and priority are overwritten on the shared emailer for each send.
 */
using System;
using System.Net.Sockets;
using System.Text;
using System.Xml;
using IXRIRIO.PureBaseTools;
using IXRIRIO.SmtpClient;
using IXRIRIO.CommunicationUtils.Exceptions;
using IXRIRIO.BaseInterfaces;
using System.IO;

namespace IXRIRIO.Sdc_Server.SCS_CS
{
	public class CNotifyManager
	{
		public enum Priority { Low = 0, Normal = 1, High = 2 };
		bool m_bEMail;
		private CSmtpEmailer m_smtpEmailer = new CSmtpEmailer();
		private string[] m_strParams = new string[0];
		private string m_strLanguage = "eng";

		public CNotifyManager()
		{
		}


		public string language
		{
			get 
			{
				return m_strLanguage;
			}
			set 
			{
				m_strLanguage = value;
			}

		}


		/// <summary>
		/// "EMAIL" is matched without regard to case. A null, empty or unknown list throws
		/// CUnknownNotificationException, and the list is stored only after parsing returns.
		/// </summary>
		public void setParams(string[] a_strParams)
		{
			if (a_strParams == null || a_strParams.Length == 0)
			{
				throw new CUnknownNotificationException(this);
			}

			switch (a_strParams[0].ToUpper())
			{
				case "EMAIL": parseEMailParams(a_strParams);
					break;
				default: throw new CUnknownNotificationException(this);
			}

			m_strParams = a_strParams;
		}

		public string[] getParams()
		{
			return m_strParams;
		}

		/// <summary>
		/// At least five entries are needed: type, sender, recipients, server and authentication
		/// mode.
		/// </summary>
		private void parseEMailParams(string[] a_strParams)
		{
			if (a_strParams.Length < 5)
			{
				throw new CWrongNotificationParamsException(this);
			}
			// 1. Parameter: Sendername für E-Mail
			m_smtpEmailer.from = a_strParams[1];
			// 2. Parameter: Empfaenger
			string		strTo = "";
			int			n = 0;
			m_smtpEmailer.to.clear();
			// Splits on ';', so "A;B" adds "A" and "B". A trailing ';' adds nothing more, and an
			// empty string adds no recipient.
			while (n < a_strParams[2].Length)		// to ist eventuell eine ';'-Seperierte Liste
			{
				strTo += a_strParams[2][n];
				n++;
				if (n == a_strParams[2].Length)
				{
					m_smtpEmailer.to.add(strTo);
				}
				else if (a_strParams[2][n] == ';')
				{
					m_smtpEmailer.to.add(strTo);
					strTo = "";
					n++;
				}
			}
			// 3. Parameter: Server
			m_smtpEmailer.server = a_strParams[3];
			// 4. Parameter: Authentifizierungs-Modus
			switch (a_strParams[4].ToLower())
			{
				case "none": m_smtpEmailer.authentication = Authentication.NoAuthentication;
					break;
				case "pop3":
					if (a_strParams.Length < 8)
					{
						throw new CWrongNotificationParamsException(this);
					}
					// 5. Paramter Name
					m_smtpEmailer.user = a_strParams[5];
					// 6. Parameter Passwort
					m_smtpEmailer.password = a_strParams[6];
					// 7. Parameter POP3-Server
					m_smtpEmailer.pop3Server = a_strParams[7];
					m_smtpEmailer.authentication = Authentication.POP;
					break;
				case "login":
					if (a_strParams.Length < 7)
					{
						throw new CWrongNotificationParamsException(this);
					}
					// 5. Paramter Name
					m_smtpEmailer.user = a_strParams[5];
					// 6. Parameter Passwort
					m_smtpEmailer.password = a_strParams[6];
					m_smtpEmailer.authentication = Authentication.Login;
					break;
			}


			m_bEMail = true;
		}

		/// <summary>
		/// Low and High map directly and anything else maps to Normal. An IOException from sending
		/// is swallowed, so the caller sees no failure.
		/// </summary>
		public void notify(string a_strHeader, string a_strText, Priority a_priority)
		{
			if (m_bEMail)
			{
				m_smtpEmailer.sendAsHtml = false;
				m_smtpEmailer.subject = a_strHeader;
				m_smtpEmailer.body = a_strText;
				IXRIRIO.SmtpClient.Priority emPriority = IXRIRIO.SmtpClient.Priority.Normal;
				if (a_priority == Priority.Low)
				{
					emPriority = IXRIRIO.SmtpClient.Priority.Low;
				}
				if (a_priority == Priority.High)
				{
					emPriority = IXRIRIO.SmtpClient.Priority.High;
				}
				m_smtpEmailer.priority = emPriority;
				try
				{
					m_smtpEmailer.sendMessage();
				}
				catch (IOException)
				{
				}
			}
		}

		/// <summary>
		/// Returns false when mail is not configured, the type is not found or sending throws;
		/// otherwise it returns true. Exceptions raised before sending, such as a missing file or
		/// element, are passed on to the caller.
		/// </summary>
		public bool sendTypedMessage(string a_strType, string a_strMessage, Priority a_priority)
		{
			if (m_bEMail)
			{
				m_smtpEmailer.sendAsHtml = true;

				XmlDocument	xml = new XmlDocument();
				xml.XmlResolver = null;
				// Cfg-Datei laden
				string strFilename = CFileFinder.findFile("EMailNotification.xml", "EMail");
				// The file is located through CFileFinder under "EMail" and loaded again on each
				// call.
				xml.Load(strFilename);

				XmlNode		type;
				XmlElement	node;

				type = typeNode(xml, a_strType);
				if (type == null)
				{
					return false;
				}
				type = languageNode(type);
				// Subject:
				node = type["Subject"];
				m_smtpEmailer.subject = node.ChildNodes[0].Value;
				// Attachment:
				node = type["Attachment"];
				// Attachments are cleared on every send so one from an earlier type does not carry
				// over.
				m_smtpEmailer.attachments.clear();
				if (node != null)
				{
					CSmtpAttachment attach = new CSmtpAttachment(CFileFinder.findFile(node.ChildNodes[0].Value, "EMail"));
					attach.location = AttachmentLocation.AttachmentAtEndOfMessage;
					m_smtpEmailer.attachments.add(attach);
				}
				// HTML-File
				node = type["HTML-File"];

				strFilename = CFileFinder.findFile(node.ChildNodes[0].Value, "EMail");

				FileStream file = new FileStream(strFilename, FileMode.Open, FileAccess.Read);
				StringBuilder	sb = new StringBuilder();
				byte[]		bytes = new byte[file.Length];
				file.Read(bytes, 0, (int)file.Length);
				file.Close();
				// Each byte becomes one char with the same code (0-255), so the file is read as
				// single-byte text.
				foreach (byte b in bytes)
				{
					sb.Append((char)b);
				}
				string strBody = sb.ToString();

				// Only the first "$Message$" is replaced; 9 is the length of that marker.
				int nInsertPos = strBody.IndexOf("$Message$");
				if (nInsertPos >= 0)
				{
					strBody = strBody.Substring(0, nInsertPos) + a_strMessage + strBody.Substring(nInsertPos+9);
				}
				m_smtpEmailer.body = strBody;

				IXRIRIO.SmtpClient.Priority emPriority = IXRIRIO.SmtpClient.Priority.Normal;
				if (a_priority == Priority.Low)
				{
					emPriority = IXRIRIO.SmtpClient.Priority.Low;
				}
				if (a_priority == Priority.High)
				{
					emPriority = IXRIRIO.SmtpClient.Priority.High;
				}
				m_smtpEmailer.priority = emPriority;
				try
				{
					m_smtpEmailer.sendMessage();
				}
				catch (Exception)
				{
					return false;
				}
				return true;
			}
			return false;
		}

		/// <summary>
		/// Treats the document's second child node (index 1) as the container of type entries.
		/// Returns the first entry that has a "name" child whose text equals the type, or null.
		/// </summary>
		private XmlNode typeNode(XmlNode a_xml, string a_strType)
		{
			int		n, e;

			a_xml = a_xml.ChildNodes[1];

			e = a_xml.ChildNodes.Count;
			for (n = 0; n < e; n++)
			{
				foreach (XmlNode node in a_xml.ChildNodes[n].ChildNodes)
				{
					if ((node.Name == "name") && (node.ChildNodes[0].Value == a_strType))
					{
						return node.ParentNode;
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Tries the configured language, then "eng", then the first "language" child. It throws if
		/// the type has no language block at all.
		/// </summary>
		private XmlNode languageNode(XmlNode a_xml)
		{
			// Ueberpruefe Sprachen
			int		n;
			int		e = a_xml.ChildNodes.Count;
			for (n = 0; n < e; n++)
			{
				if (a_xml.ChildNodes[n].Name == "language")
				{
					XmlNode	 node = a_xml.ChildNodes[n];
					foreach (XmlNode xml in node.ChildNodes)
					{
						if ((xml.Name == "LangID") && (xml.ChildNodes[0].Value == m_strLanguage.ToString()))
						{
							return node;
						}
					}
				}
			}
			for (n = 0; n < e; n++)
			{
				if (a_xml.ChildNodes[n].Name == "language")
				{
					XmlNode node = a_xml.ChildNodes[n];
					foreach (XmlNode xml in node.ChildNodes)
					{
						if ((xml.Name == "LangID") && (xml.ChildNodes[0].Value == "eng"))
						{
							return node;
						}
					}
				}
			}
			// Ansonsten gebe die erste Sprache zurück
			for (n = 0; n < e; n++)
			{
				if (a_xml.ChildNodes[n].Name == "language")
				{
					return a_xml.ChildNodes[n];
				}
			}
			throw new Exception("Es wurde keine Sprache in der XML-Konfigurationsdatei für EMail Überwachung gefunden.");
		}

		/// <summary>
		/// True only after an EMAIL parameter list has been parsed successfully.
		/// </summary>
		public bool isReadyForNotify()
		{
			return m_bEMail;
		}
	}
}
