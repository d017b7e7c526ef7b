/*
 * Runs the chat dialog on its own STA thread for one start/stop cycle and passes connection and
 * language calls on to it. startService stores the user name, language and first connection,
 * starts the thread, and polls every 20 ms until the thread clears m_bThreadStaring. If the thread
 * failed, the exception it caught is rethrown on the caller's thread. The thread pumps messages
 * with DoEvents while m_bStarted is true, and stopService clears that flag so the thread closes
 * the dialog.
 */
using System;
using System.Threading;
using System.Windows.Forms;

using IXRIRIO.IfAS;
using IXRIRIO.BaseInterfaces;
using IXRIRIO.CommunicationUtils;
using IXRIRIO.CommunicationUtils.Exceptions;

namespace IXRIRIO.ChatAS_CS
{
	/// <summary>
	/// Summary description for CChatAS_CS.
	/// </summary>
	public class CChatAS_CS : IXRIRIO.IfAS.IfAS
	{	private string m_strLanguage = "eng";
		private string m_strUserName;
		private bool m_bStarted;
		private CChatASDlg m_dlg;
		private IfSbc m_IfSbc;
		private Exception m_threadException = null;
		/// <summary>
		/// Volatile, so the polling loop in startService sees the dialog thread's write instead of
		/// a cached value.
		/// </summary>
		private volatile bool m_bThreadStaring = true;

		public void startService(IfSbc a_IfSbc, string[] a_strParams, string a_strLanguage)
		{	if (m_bStarted)
				throw new CChatAlreadyStartedException(this);
			m_bStarted = true;
			if (a_strParams.Length < 1)
				m_strUserName = Environment.UserName;
			else
				m_strUserName = a_strParams[0];
			// For example, a name parameter of "Administrator" on a host named PC1 gives the user
			// name PC1.
			if (m_strUserName == "Administrator")
				m_strUserName = Environment.MachineName;
			m_strLanguage = a_strLanguage;
			m_IfSbc = a_IfSbc;
			m_bThreadStaring = true;
			m_threadException = null;
			Thread thr = new Thread(new ThreadStart(dlgThread));
			// Windows Forms needs a single-threaded apartment on the thread that creates and pumps
			// the dialog.
			thr.SetApartmentState(ApartmentState.STA);
			thr.Start();
			// Returns only once the dialog is shown or the thread has caught an exception.
			while (m_bThreadStaring)
				Thread.Sleep(20);
			if (m_threadException != null)
			{	m_bStarted = false;
				throw m_threadException;
			}
		}

		[STAThread]
		private void dlgThread()
		{	try
			{	if (m_dlg == null || m_dlg.IsDisposed)
				{	m_dlg = new CChatASDlg(m_strLanguage);
				}
				m_dlg.userName = m_strUserName;
				m_dlg.addConnection(m_IfSbc);
				m_dlg.Show();
				m_dlg.enableReceiveTimer();
				m_bThreadStaring = false;
				// Ends when stopService, or a caught exception, sets m_bStarted to false.
				while (m_bStarted)
				{	Application.DoEvents();
					Thread.Sleep(20);
				}
				m_dlg.Close();
				Application.DoEvents();
			}
			catch (Exception e)
			{	m_threadException = e;
				m_bStarted = false;
				m_bThreadStaring = false;
			}
		}

		public void stopService()
		{	lock(this)
			{	if (!m_bStarted && m_threadException == null)
					throw new CChatNotStartedException(this);
				m_dlg.removeAllConnections();
				m_bStarted = false;
			}
		}

		public void addConnection(IfSbc a_IfSbc)
		{	if (!m_bStarted)
				throw new CChatNotStartedException(this);
			m_dlg.addConnection(a_IfSbc);
		}

		public void removeConnection(IfSbc a_IfSbc)
		{	if (!m_bStarted && m_threadException == null)
				throw new CChatNotStartedException(this);
			m_dlg.removeConnection(a_IfSbc);
		}

		public void setLanguage(string a_strLanguage)
		{	m_dlg.setLanguage(a_strLanguage);
		}
	}
}
