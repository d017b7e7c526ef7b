/*
 * owns up to four windows, chosen by bits of m_nMode, on its own worker thread, and pumps their
 * messages with DoEvents until m_bTerminate is set. Other threads hand updates over through
 * one-slot fields: a caller stores a value under lock(this), sets m_CommandEvent and blocks until
 * the loop forwards every filled slot to its window, clears it and sets m_CommandReadyEvent.
 * Settings refreshes are counted with Interlocked instead and do not block. workerMain reads m_SSP
 * for two windows and for settings refresh, so setSSP is called before those paths run.
 */
using System.Threading;
using System.Drawing;
using System.Windows.Forms;

using IXRIRIO.PureBaseTools;

namespace IXRIRIO.SSPSCM_CS
{
	internal class CMonitorThread : CMyWorkerThread
	{
		/// <summary>
		/// bit 1 monitor window, 2 settings window, 4 database window, 8 queue window; a mode of 5
		/// opens the monitor and database windows.
		/// </summary>
		public int m_nMode = 0;
		private CSSP m_SSP;
		/// <summary>
		/// number of settings refreshes still owed; three newSettings calls refresh the settings
		/// window on three separate loop passes.
		/// </summary>
		private int m_nNewSettings = 0;

		private AutoResetEvent m_CommandEvent = new AutoResetEvent(false);
		private AutoResetEvent m_CommandReadyEvent = new AutoResetEvent(false);
		/// <summary>
		/// one-slot mailboxes; null, 0 or -1 means empty, and the loop resets each slot after
		/// forwarding it.
		/// </summary>
		private CMonitorDataset m_SendData = null;
		private CMonitorDataset m_ReceivedData = null;
		private CMonitorDataset m_NoiseData = null;
		private long m_nTimeoutTime = 0;

		private CDatabaseMonitor m_databaseMonitor = null;
		private string[] m_strRow = null;

		private int m_nReadItem = -1;
		private int m_nWriteItem = -1;

		private CQueueDataset m_QueueMonitor = null;

		/// <summary>
		/// volatile so callers spinning in addRow, readItem and writeItem see the change made on
		/// the worker thread.
		/// </summary>
		private volatile bool m_bStartup = true;

		public CMonitorThread(int a_nMode)
		{
			m_nMode = a_nMode;
		}

		public void setSSP(CSSP a_SSP)
		{
			m_SSP = a_SSP;
			// each handler blocks the raising code until the monitor loop has taken the data, or
			// the thread is ending.
			m_SSP.getSerialSSP().sendDataEvent += new CSerialSSP.sendDataDelegate(CMonitorThread_sendDataEvent);
			m_SSP.getSerialSSP().receiveDataEvent += new CSerialSSP.receiveDataDelegate(CMonitorThread_receiveDataEvent);
			m_SSP.getSerialSSP().timeoutEvent += new CSerialSSP.timeoutDelegate(CMonitorThread_timeoutEvent);
			m_SSP.getSerialSSP().noiseDataEvent += new CSerialSSP.noiseDataDelegate(CMonitorThread_noiseDataEvent);
		}

		/// <summary>
		/// the windows are created on this thread, so only this thread may touch them; the loop
		/// below forwards data to them.
		/// </summary>
		protected override int workerMain()
		{
			CSSPMonitor monitorForm = null;
			if ((m_nMode & 1) == 1)
			{
				monitorForm = new CSSPMonitor(m_SSP);
				monitorForm.Show();
				monitorForm.Location = new Point(0, 0);
			}

			CSSPSettings settingsForm = null;
			if ((m_nMode & 2) == 2)
			{
				settingsForm = new CSSPSettings();
				settingsForm.Show();
				int nWidth = 0;
				if (monitorForm != null)
				{
					nWidth = monitorForm.Width;
				}
				// placed right of the monitor window, or at the left edge when there is none.
				settingsForm.Location = new Point(nWidth, 0);
			}

			m_databaseMonitor = null;
			if ((m_nMode & 4) == 4)
			{
				m_databaseMonitor = new CDatabaseMonitor();
				m_databaseMonitor.Show();
				Rectangle rRes = Screen.PrimaryScreen.Bounds;
				// aligned to the right edge of the primary screen.
				int nWidth = rRes.Width - m_databaseMonitor.Width;
				m_databaseMonitor.Location = new Point(nWidth, 0);
			}

			CQueueMonitor queueForm = null;
			if ((m_nMode & 8) == 8)
			{
				queueForm = new CQueueMonitor(m_SSP);
				queueForm.Show();
				// placed at the bottom left of the primary screen.
				int nHeight = Screen.PrimaryScreen.Bounds.Height - queueForm.Height;
				queueForm.Location = new Point(0, nHeight);
			}

			// from here on m_databaseMonitor is final, which the database calls wait for.
			m_bStartup = false;
			while (!m_bTerminate)
			{
				System.Windows.Forms.Application.DoEvents();

				if (m_nNewSettings > 0)
				{
					// one refresh per pass; any remaining count is handled on later passes.
					Interlocked.Decrement(ref m_nNewSettings);
					if (settingsForm != null)
					{
						settingsForm.setConnection(m_SSP.getSerialSSP().connection);
						settingsForm.setConnectionState(m_SSP.isConnected);
						settingsForm.setBaud((int)m_SSP.getSerialSSP().baud);
						settingsForm.setTimeout((int)m_SSP.getSerialSSP().timeout);
						settingsForm.setRetries(m_SSP.timeoutRetries);
						settingsForm.setBusyRetries(m_SSP.busyRetries);
						settingsForm.setBusyWait(m_SSP.busyWait);
						settingsForm.setManualCommandDelay(m_SSP.getSerialSSP().manualCommandDelay);
						settingsForm.setDatabase(m_SSP.deviceFileName);
						settingsForm.setDeviceType(m_SSP.deviceType);
						settingsForm.setAddressing(m_SSP.serialNr);
						settingsForm.setLanguage(m_SSP.language);
						settingsForm.setReopen(m_SSP.reopen);
						settingsForm.setOpenWaitTime(m_SSP.getSerialSSP().openWaitTime);
						settingsForm.setLoadedVersion(m_SSP.loadedVersion);
						settingsForm.setRequiredVersion(m_SSP.requiredVersion);
						settingsForm.setWriteTimeout(m_SSP.getSerialSSP().writeTimeout);
						settingsForm.setIsDeviceConnectedRetries(m_SSP.isDeviceConnectedRetries);
					}
				}

				// the 20 ms wait bounds how long window messages and termination go unchecked; one
				// wake handles every filled slot.
				if (m_CommandEvent.WaitOne(20, false))
				{
					if (m_SendData != null)
					{
						if (monitorForm != null)
						{
							monitorForm.addSendData(m_SendData);
						}
						m_SendData = null;
					}
					if (m_ReceivedData != null)
					{
						if (monitorForm != null)
						{
							monitorForm.addReceivedData(m_ReceivedData);
						}
						m_ReceivedData = null;
					}
					if (m_NoiseData != null)
					{
						if (monitorForm != null)
						{
							monitorForm.addNoise(m_NoiseData);
						}
						m_NoiseData = null;
					}
					if (m_nTimeoutTime > 0)
					{
						if (monitorForm != null)
						{
							monitorForm.addTimeout(m_nTimeoutTime);
						}
						m_nTimeoutTime = 0;
					}
					if (m_strRow != null)
					{
						if (m_databaseMonitor != null)
						{
							m_databaseMonitor.addRow(m_strRow);
						}
						m_strRow = null;
					}
					if (m_nReadItem >= 0)
					{
						if (m_databaseMonitor != null)
						{
							m_databaseMonitor.setRead(m_nReadItem);
						}
						m_nReadItem = -1;
					}
					if (m_nWriteItem >= 0)
					{
						if (m_databaseMonitor != null)
						{
							m_databaseMonitor.setWrite(m_nWriteItem);
						}
						m_nWriteItem = -1;
					}
					// the slot is cleared even without a queue window, so the caller is still
					// released.
					if (m_QueueMonitor != null)
					{
						if (queueForm != null)
						{
							queueForm.setQueue(m_QueueMonitor);
						}
						m_QueueMonitor = null;
					}
					// releases the caller waiting in waitCommandReady.
					m_CommandReadyEvent.Set();
				}
			}
			// windows are closed and disposed on the thread that created them.
			if (monitorForm != null)
			{
				monitorForm.Close();
				monitorForm.Dispose();
			}
			if (settingsForm != null)
			{
				settingsForm.Close();
				settingsForm.Dispose();
			}
			if (m_databaseMonitor != null)
			{
				m_databaseMonitor.Close();
				m_databaseMonitor.Dispose();
			}
			if (queueForm != null)
			{
				queueForm.Close();
				queueForm.Dispose();
			}
			return 0;
		}

		// waits until the window thread has taken the command, or the thread ends
		private void waitCommandReady()
		{
			while (!m_CommandReadyEvent.WaitOne(20, false) && !m_bTerminate)
			{
			}
		}

		internal void newSettings()
		{
			Interlocked.Increment(ref m_nNewSettings);
		}

		/// <summary>
		/// does not wait for startup: the event stays signalled until the loop first waits on it,
		/// so early data is still shown.
		/// </summary>
		internal void addSendData(CMonitorDataset a_SendData)
		{
			lock (this)
			{
				m_SendData = a_SendData;
				m_CommandEvent.Set();
				waitCommandReady();
			}
		}

		internal void addReceivedData(CMonitorDataset a_ReceivedData)
		{
			lock (this)
			{
				m_ReceivedData = a_ReceivedData;
				m_CommandEvent.Set();
				waitCommandReady();
			}
		}

		internal void addNoiseData(CMonitorDataset a_NoiseData)
		{
			lock (this)
			{
				m_NoiseData = a_NoiseData;
				m_CommandEvent.Set();
				waitCommandReady();
			}
		}

		internal void addTimeout(long a_nTime)
		{
			lock (this)
			{
				m_nTimeoutTime = a_nTime;
				m_CommandEvent.Set();
				waitCommandReady();
			}
		}

		internal void addRow(string[] a_strRow)
		{
			// wait until workerMain has decided whether the database window exists; without bit 4
			// in the mode the call returns at once without blocking.
			while (m_bStartup)
			{
				Thread.Sleep(20);
			}
			if (m_databaseMonitor == null)
			{
				return;
			}
			lock (this)
			{
				m_strRow = a_strRow;
				m_CommandEvent.Set();
				waitCommandReady();
			}
		}

		internal void readItem(int a_nItem)
		{
			while (m_bStartup)
			{
				Thread.Sleep(20);
			}
			if (m_databaseMonitor == null)
			{
				return;
			}
			lock (this)
			{
				m_nReadItem = a_nItem;
				m_CommandEvent.Set();
				waitCommandReady();
			}
		}

		internal void writeItem(int a_nItem)
		{
			while (m_bStartup)
			{
				Thread.Sleep(20);
			}
			if (m_databaseMonitor == null)
			{
				return;
			}
			lock (this)
			{
				m_nWriteItem = a_nItem;
				m_CommandEvent.Set();
				waitCommandReady();
			}
		}

		/// <summary>
		/// forwarded whether or not a queue window exists; the loop simply drops it when there is
		/// none.
		/// </summary>
		internal void addQueue(CQueueDataset a_QueueMonitor)
		{
			lock (this)
			{
				m_QueueMonitor = a_QueueMonitor;
				m_CommandEvent.Set();
				waitCommandReady();
			}
		}

		void CMonitorThread_sendDataEvent(CMonitorDataset a_SendData)
		{
			addSendData(a_SendData);
		}

		void CMonitorThread_receiveDataEvent(CMonitorDataset a_ReceivedData)
		{
			addReceivedData(a_ReceivedData);
		}

		void CMonitorThread_timeoutEvent(long a_nTime)
		{
			addTimeout(a_nTime);
		}

		void CMonitorThread_noiseDataEvent(CMonitorDataset a_NoiseData)
		{
			addNoiseData(a_NoiseData);
		}
	}
}
