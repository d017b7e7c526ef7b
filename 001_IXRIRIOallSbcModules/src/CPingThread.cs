/*
 * Watches a framer's link for silence. communicationNow resets the idle clock, and the worker loop
 * checks it every 100 ms. A client pings after 15 s of silence, and both client and server shut
 * the framer down after 30 s.
 */
using System;
using System.Threading;
using IXRIRIO.BaseInterfaces;
using IXRIRIO.CommunicationUtils.Exceptions;
using IXRIRIO.PureBaseTools;

namespace IXRIRIO.allSbcModules
{
	internal class CPingThread : CMyBaseWorkerThread
	{
		/// <summary>
		/// One of the til now two places where Framer gets disposed
		/// The other is in CFramerReadThread.workerMain()
		/// </summary>
		private static TimeSpan MAX_IDLE_TIME = new TimeSpan(0, 0, 0, 15, 0);
		private static TimeSpan MAX_PING_TIME = new TimeSpan(0, 0, 0, 30, 0);
		private DateTime m_lastCommunicationTime = DateTime.Now;
		/// <summary>
		/// True while a sent ping is waiting for traffic. It blocks further pings until
		/// communicationNow clears it.
		/// </summary>
		private volatile Boolean m_bPingWaiting;
		private IfSbc m_IfSbc;

		internal void communicationNow()
		{
			m_lastCommunicationTime = DateTime.Now;
			m_bPingWaiting = false;
		}

		internal IfSbc ifsbc { set { m_IfSbc = value; } }
		protected override int workerMain()
		{
			while (!m_bTerminate)
			{
				Thread.Sleep(100);
				if (m_IfSbc.isServer)
				{
					// closeAllAsync is used because closeAll waits for this very thread to
					// terminate.
					if ((DateTime.Now - m_lastCommunicationTime) > MAX_PING_TIME)
					{
						((CFramer)m_IfSbc).closeAllAsync();
						return 0;
					}
				}
				else
				{
					if ((DateTime.Now - m_lastCommunicationTime) > MAX_IDLE_TIME
						&& !m_bPingWaiting)
					{
						try
						{
							// ping returns false when the formatter lock is not free within 500
							// ms, so the next pass tries again.
							m_bPingWaiting = m_IfSbc.ping();
						}
						catch
						{
							((CFramer)m_IfSbc).closeAllAsync();
							return 0;
						}
					}
					if ((DateTime.Now - m_lastCommunicationTime) > MAX_PING_TIME)
					{
						((CFramer)m_IfSbc).closeAllAsync();
						return 0;
					}
					if (!m_IfSbc.isConnected)
					{
						return 0;
					}
				}
			}
			return 0;
		}
	}
}
