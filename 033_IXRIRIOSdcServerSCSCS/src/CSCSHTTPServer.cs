/*
 * Serves the settings pages for URIs that begin with "/process_" and match no file, taking the
 * language code from the text between that prefix and the next dot. A URI without a query gets the
 * language's form template, filled with the dialog's current port, passwords and password choice.
 * A URI with a query is parsed, checked and written into the dialog; the apply handlers then run
 * and the browser is redirected to the same page without the query. A rejected query gets the
 * language's error template with the message instead, and the dialog keeps its old settings.
 */
using System;
using System.IO;
using System.Collections;

namespace IXRIRIO.Sdc_Server.SCS_CS
{
	/// <summary>
	/// Provides a server that serves static pages. Additionally there is 
	/// CGI like-functionality to get return query values in response.
	/// </summary>
	public class CSCSHTTPServer : HTTPServer.CHTTPServer
	{
		public delegate void ApplyEventHandler(object sender, EventArgs e);

		/// <summary>
		/// Supplies the error messages "100" to "103" in the language of the current request;
		/// cgiResponse switches its language on each query.
		/// </summary>
		private IXRIRIO.ResourceManager.CLanguageResourceManager m_rm = new ResourceManager.CLanguageResourceManager("SCS_CS_Languages.xml");
		private event ApplyEventHandler m_OnApplyEventHandler;

		/// <summary>
		/// Source and target of the settings: normalPage reads the port, passwords and password
		/// choice from it, and cgiResponse writes them back.
		/// </summary>
		private CSCSDlg m_MainDlg;

		public void addOnApply(ApplyEventHandler a_handler)
		{
			m_OnApplyEventHandler += a_handler;
		}

		public void removeOnApply(ApplyEventHandler a_handler)
		{
			m_OnApplyEventHandler -= a_handler;
		}

		/// <summary>
		/// Initialises a new instance of this class.
		/// </summary>
		/// <param name="a_MainDlg">Where to the application layer?</param>
		/// <param name="a_strWWWRootDir">The directory to look for file requests.</param>
		/// <param name="a_strDefaultFile">The default file.</param>
		/// <param name="a_nPort">Where to serve?</param>
		public CSCSHTTPServer(CSCSDlg a_MainDlg, string a_strWWWRootDir, string a_strDefaultFile, int a_nPort)
			:base(a_strWWWRootDir, a_strDefaultFile, a_nPort, HTTPUtils.CHTTPAuthentification.HTTPAuthentification.Digest)
		{
			m_MainDlg = a_MainDlg;
		}

		/// <summary>
		/// The URI does not point to an existing file. If the URI does not start
		/// with "/process_", a "HTTP 404 not found" message is returned. If the URI
		/// does not contain parameters, the settings form is returned. If the URI
		/// contains parameters, they are applied to the settings.
		/// </summary>
		/// <param name="a_strUri">The command URI</param>
		/// <param name="a_strSourceAddress">The source address of the client.</param>
		/// <param name="a_nContent">Returned file content.</param>
		/// <param name="a_strMimeType">Return MIME-type of the file.</param>
		/// <param name="a_lastModifiedTime">The returned last modified time.</param>
		/// <param name="a_fileList">A filelist reference.</param>
		/// <param name="a_Parser">The request header parser.</param>
		public override void getCommandNotExistingFile(string a_strUri, string a_strSourceAddress, 
			out byte[] a_nContent, out string a_strMimeType, out DateTime a_lastModifiedTime, 
			ArrayList a_fileList, HTTPUtils.CHTTPServerHeaderParser a_Parser)
		{
			// starts with "/process_" and ends with ".html?"
			if(a_strUri.Length < 9 || a_strUri.Substring(0,9).ToLower() != "/process_")
				throw new HTTPUtils.Exceptions.CHTTPException(HTTPUtils.Exceptions.CHTTPException.ErrorCodes.NotFound404);
			// Example: "/process_en.html?PORT=80" has a dot at 11, so the language is "en". With
			// no dot, IndexOf returns -1 and the request is answered with 404.
			int nDotPos = a_strUri.IndexOf(".", 9);
			if(nDotPos < 9)
				throw new HTTPUtils.Exceptions.CHTTPException(HTTPUtils.Exceptions.CHTTPException.ErrorCodes.NotFound404);
			string strLang = a_strUri.Substring(9, nDotPos - 9);
			
			a_strMimeType = "text/html";
			a_lastModifiedTime = System.DateTime.Now;
			// The URI begins with "/", so a '?' can never be at 0 and only -1 (no query) takes the
			// form branch; in the example above the '?' is at 16.
			int nQPos = a_strUri.IndexOf('?');
			if (nQPos <= 0)
			{
				normalPage(strLang, out a_nContent);
			}
			else
			{
				cgiResponse(strLang, a_strUri, nQPos, out a_nContent);
			}
		}

		private void normalPage(string a_strLanguage, out byte[] a_nContent)
		{
			MemoryStream ms = new MemoryStream();
			StreamWriter sw = new StreamWriter(ms);
			// The template is named after the language, for example "process_en_form.html" in the
			// web root, and each of its lines is copied with its placeholders replaced.
			StreamReader sr = new StreamReader(Path.Combine(wwwRootDir, "process_" + a_strLanguage + "_form.html"));
			string strLine = sr.ReadLine();
			while (strLine != null)
			{
				strLine = strLine.Replace("$SCS_PORT_VALUE$", m_MainDlg.port.ToString());
				
				string str = convertToHTMLString(m_MainDlg.readOnlyPassword);
				// When convertToHTMLString yields empty text, two quote characters are put in
				// instead, so the placeholder never simply disappears from the page.
				if (str == "") str = "\"\"";
				strLine = strLine.Replace("$SCS_READ_ONLY_PASSWORD$", str);
				strLine = strLine.Replace("$SCS_DATE$", DateTime.Now.ToString("r"));
				
				str = convertToHTMLString(m_MainDlg.rwPassword);
				if (str == "") str = "\"\"";
				strLine = strLine.Replace("$SCS_RW_PASSWORD$", str);
				
				// Each of the three radio placeholders gets "checked=checked" only when
				// passwordRadio is 0, 1 or 2 respectively, so at most one is marked; any other
				// value leaves all of them unmarked.
				str = "";
				if(m_MainDlg.passwordRadio == 0)
					str = "checked=checked";
				strLine = strLine.Replace("$SCS_NO_PASSWORD_RADIO$", str);
				str = "";
				if(m_MainDlg.passwordRadio == 1)
					str = "checked=checked";
				strLine = strLine.Replace("$SCS_RW_PASSWORD_RADIO$", str);
				str = "";
				if(m_MainDlg.passwordRadio == 2)
					str = "checked=checked";
				strLine = strLine.Replace("$SCS_READ_ONLY_PASSWORD_RADIO$", str);
				sw.WriteLine(strLine);
				strLine = sr.ReadLine();
			}
			sr.Close();
			// Closing the writer flushes its buffered text into the memory stream, and ToArray
			// still returns the bytes after the stream is closed.
			sw.Close();
			ms.Close();
			a_nContent = ms.ToArray();
		}

		private void cgiResponse(string a_strLanguage, string a_strUri, int a_nQPos, out byte[] a_nContent)
		{
			m_rm.setLanguage(a_strLanguage);
			string strParam = a_strUri.Substring(a_nQPos + 1);
			string[] pairs = strParam.Split('&');
			for (int i = 0; i < pairs.Length; i++)
			{
				pairs[i] = HTTPUtils.CHTTPServerHeaderParser.convertUriToString(pairs[i]);
			}
			
			string strRWPassword = "";
			string strRWPassword2 = "";
			string strReadOnlyPassword = "";
			string strReadOnlyPassword2 = "";
			int nNewPort = -1;
			int nNewPasswordRadio = -1;

			MemoryStream ms = new MemoryStream();
			StreamWriter sw = new StreamWriter(ms);
			try
			{
				foreach (string pair in pairs)
				{
					int nPos = pair.IndexOf('=');
					// Pairs with no '=' or with an empty name are skipped. Names are matched
					// without regard to case, and a repeated name keeps its last value.
					if (nPos <= 0)
						continue;
					string strId = pair.Substring(0, nPos).ToUpper();
					string strValue = pair.Substring(nPos + 1);
					switch (strId)
					{
						case "PORT":
							int nPort;
							try
							{
								// Any value Convert.ToInt32 rejects, including one beyond the
								// Int32 range, becomes message "100". A number such as 70000
								// parses but fails the 1 to 65535 range and gives message "101".
								nPort = Convert.ToInt32(strValue);
							}
							catch (Exception)
							{
								throw new Exception(m_rm.getString("100"));
							}
							if (nPort > 65535 || nPort < 1)
							{
								throw new Exception(m_rm.getString("101"));
							}
							else
							{
								nNewPort = nPort;
							}
							break;
						case "PASSWORDRADIO":
							switch (strValue.ToUpper())
							{
								case "NOPASSWORD":
									nNewPasswordRadio = 0;
									break;
								case "RWPASSWORD":
									nNewPasswordRadio = 1;
									break;
								case "READONLYPASSWORD":
									nNewPasswordRadio = 2;
									break;
							}
							break;
						case "RWPASSWORD":
							strRWPassword = strValue;
							break;
						case "RWPASSWORD2":
							strRWPassword2 = strValue;
							break;
						case "READONLYPASSWORD":
							strReadOnlyPassword = strValue;
							break;
						case "READONLYPASSWORD2":
							strReadOnlyPassword2 = strValue;
							break;
					}
				}
				// Each password must equal its repeat; if a request omits both, both stay empty
				// and pass.
				if (strRWPassword != strRWPassword2)
				{
					throw new Exception(m_rm.getString("102"));
				}
				if (strReadOnlyPassword != strReadOnlyPassword2)
				{
					throw new Exception(m_rm.getString("103"));
				}
				// Every check that throws comes before these assignments, so a rejected request
				// changes nothing. Passwords are always overwritten, with empty text when absent,
				// while the port and the choice change only when a valid value was given.
				m_MainDlg.rwPassword = strRWPassword;
				m_MainDlg.readOnlyPassword = strReadOnlyPassword;
				if (nNewPort > 0)
					m_MainDlg.port = nNewPort;
				if (nNewPasswordRadio >= 0)
					m_MainDlg.passwordRadio = nNewPasswordRadio;
			}
			catch (Exception e)
			{
				sendError(a_strLanguage, ms, sw, out a_nContent, e);
				return;
			}
			// The handlers are called through the dialog's Invoke only after the new values are
			// stored.
			m_MainDlg.Invoke(m_OnApplyEventHandler, new object[] { this, new EventArgs() });
			sw.WriteLine("<HTML>");
			sw.WriteLine("<meta HTTP-EQUIV=\"EXPIRES\" CONTENT=\"1\"><meta HTTP-EQUIV=\"CACHE-CONTROL\" CONTENT=\"no-cache\"><meta HTTP-EQUIV=\"PRAGMA\" CONTENT=\"no-cache\">");
			// The page expires at once and refreshes to the URI without its query, so the browser
			// reloads the form, which now shows the applied values.
			sw.WriteLine("<meta http-equiv=\"refresh\" content=\"0;URL=" + a_strUri.Substring(0, a_nQPos) + "\"></HTML>");
			sw.Close();
			ms.Close();
			a_nContent = ms.ToArray();
		}

		/// <summary>
		/// Writes the language's error template into the caller's stream and writer and then closes
		/// both, so the caller must not write to them again and returns right after.
		/// </summary>
		private void sendError(string a_strLanguage, MemoryStream a_ms, StreamWriter a_sw, out byte[] a_nContent, Exception a_Exception)
		{
			StreamReader sr = new StreamReader(Path.Combine(wwwRootDir, "error_" + a_strLanguage + ".html"));
			string strLine = sr.ReadLine();
			while (strLine != null)
			{
				// The exception message goes through convertToHTMLString before it replaces
				// $SCS_ERROR$ on every line.
				strLine = strLine.Replace("$SCS_ERROR$", convertToHTMLString(a_Exception.Message));
				strLine = strLine.Replace("$SCS_DATE$", DateTime.Now.ToString("r"));
				a_sw.WriteLine(strLine);
				strLine = sr.ReadLine();
			}
			sr.Close();
			a_sw.Close();
			a_ms.Close();
			a_nContent = a_ms.ToArray();
		}
	}
}
