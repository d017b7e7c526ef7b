/*
 * Runs one SSP request/response exchange over a transport chosen from the connection string.
 * openConnection builds and opens the transport, raises the Windows timer resolution and starts
 * the counter that times the gap between commands; closeConnection undoes both and must follow an
 * open. executeCommand holds the instance lock while it waits out that gap, sends the frame, finds
 * the response header and reads the length-prefixed reply into the caller's array. It reports the
 * traffic through the monitor events. sleepUs combines a one-shot multimedia timer with a busy
 * wait to get delays finer than a millisecond.
 */
using System;
using System.Collections.Generic;
using System.Threading;

using IXRIRIO.GenericSCM;
using IXRIRIO.PureBaseTools;
using IXRIRIO.CommunicationUtils.Exceptions;


using System.Runtime.InteropServices;

namespace IXRIRIO.SSPSCM_CS
{
	internal class CSerialSSP
	{
		private string m_strConnection = "1";
		private uint m_nBaud = 9600;
		/// <summary>
		/// Read timeout in ms, used for commands whose byte 7 is 1. Setting timeout also overwrites
		/// m_nWriteTimeout, so set writeTimeout afterwards.
		/// </summary>
		private uint m_nTimeout = 1500;
		private uint m_nWriteTimeout = 1500;
		private int m_nManualCommandDelay = 0;
		private uint m_nOpenWaitTime = 50;
		private CHardwareSSP m_hardwareSSP = null;
		/// <summary>
		/// Stays true until the first master reply after an open has passed the echo check; a
		/// detected modem leaves it true.
		/// </summary>
		private bool m_bFirstReadCommand = true;
		/// <summary>
		/// Restarted after every exchange, failed ones included, so the next executeCommand can
		/// measure the idle time since then.
		/// </summary>
		private CPerformanceCounter m_Pc = new CPerformanceCounter();

		public uint baud { get { return m_nBaud; } set { m_nBaud = value; } }
		public uint timeout { get { return m_nTimeout; } set { m_nTimeout = value; m_nWriteTimeout = value; } }
		public uint writeTimeout { get { return m_nWriteTimeout; } set { m_nWriteTimeout = value; } }
		public string connection { get { return m_strConnection; } set { m_strConnection = value; } }
		public int manualCommandDelay { get { return m_nManualCommandDelay; } set { m_nManualCommandDelay = value; } }
		public uint openWaitTime { get { return m_nOpenWaitTime; } set { m_nOpenWaitTime = value; } }

		internal delegate void sendDataDelegate(CMonitorDataset a_SendData);
		internal event sendDataDelegate sendDataEvent;
		internal void onSendData(CMonitorDataset a_SendData)
		{
			if (sendDataEvent != null)
				sendDataEvent(a_SendData);
		}

		internal delegate void receiveDataDelegate(CMonitorDataset a_ReceivedData);
		internal event receiveDataDelegate receiveDataEvent;
		internal void onReceivedData(CMonitorDataset a_ReceivedData)
		{
			if (receiveDataEvent != null)
				receiveDataEvent(a_ReceivedData);
		}

		internal delegate void noiseDataDelegate(CMonitorDataset a_NoiseData);
		internal event noiseDataDelegate noiseDataEvent;
		internal void onNoiseData(CMonitorDataset a_NoiseData)
		{
			if (noiseDataEvent != null)
				noiseDataEvent(a_NoiseData);
		}

		internal delegate void timeoutDelegate(long a_nTime);
		internal event timeoutDelegate timeoutEvent;
		internal void onTimeout(long a_nTime)
		{
			if (timeoutEvent != null)
				timeoutEvent(a_nTime);
		}

		public void setLog(CLogging a_Logging)
		{
			m_pLog = a_Logging;
		}

		protected CLogging m_pLog = null;
		public CLogging getLog()
		{
			return m_pLog;
		}

		public void openConnection()
		{
			lock (this)
			{
				// The prefix picks the transport; anything that starts with neither USB nor
				// EMULATOR, including the default "1", uses RS232.
				if (m_strConnection.StartsWith("USB"))
				{
					m_hardwareSSP = new CUSBSSP(this);
				}
				else if (m_strConnection.StartsWith("EMULATOR"))
				{
					m_hardwareSSP = new CEmulatorSSP(this);
				}
				else
				{
					m_hardwareSSP = new CRS232SSP(this);
				}
				m_hardwareSSP.openConnectionInternal();
				TIMECAPS tc = new TIMECAPS();
				timeGetDevCaps(out tc, (uint)Marshal.SizeOf(tc));
				// Requests the finest timer period so that sleepUs and thread sleeps are precise;
				// closeConnection releases the same period with timeEndPeriod.
				timeBeginPeriod(tc.wPeriodMin);
				m_hardwareSSP.setTimeout(m_nTimeout);
				if (m_nOpenWaitTime > 0)
				{
					Thread.Sleep((int)m_nOpenWaitTime);
				}
				m_bFirstReadCommand = true;
				m_Pc.start();
			}
		}

		public void closeConnection()
		{
			lock (this)
			{
				// Requires an earlier openConnection, because m_hardwareSSP is created there.
				m_hardwareSSP.closeConnectionInternal();
				TIMECAPS tc = new TIMECAPS();
				timeGetDevCaps(out tc, (uint)Marshal.SizeOf(tc));
				timeEndPeriod(tc.wPeriodMin);
			}
		}

		public bool executeCommand(ref byte[] a_Command, bool a_bNoResponse)
		{
			lock (this)
			{
				// At least 10 bytes are needed because bytes 7 and 8 are read below.
				if (a_Command.Length < 10)
				{
					throw new Exception("Die Kommandolänge war <10, was bei SSP nicht zulässig ist.");
				}
				// Byte 7 equal to 1 marks a master command, which uses the read timeout; every
				// other command uses the write timeout.
				bool bIsMaster = (a_Command[7] == 1);
				uint nTimeout = m_nTimeout;
				if (!bIsMaster)
				{
					nTimeout = m_nWriteTimeout;
				}
				try
				{
					m_hardwareSSP.setTimeout(nTimeout);
				}
				catch (Exception)
				{
					return false;
				}

				// Gap of four byte-times, at 10 bits per byte, in microseconds. At 9600 baud:
				// 9600/10/1e6 = 0.00096 bytes per µs, /4 = 0.00024, and the inverse is about 4167
				// µs.
				double dDelayUs = m_nBaud / 10.0 / 1000.0 / 1000.0;
				dDelayUs = 1.0 / (dDelayUs / 4);

				if (m_nManualCommandDelay > 0)
				{
					// manualCommandDelay is in milliseconds and replaces the computed gap.
					dDelayUs = m_nManualCommandDelay * 1000;
				}

				// Microseconds since the last exchange ended; only the rest of the gap is slept.
				long l = m_Pc.endus();

				if (dDelayUs > l)
				{
					int i = (int)(dDelayUs - l);
					sleepUs(i);
				}

				// m_pLog must have been set through setLog before the first command.
				m_pLog.addLogLine("SerialSSP::executeCommand() send to device:", 1);
				string strLine = "Send Data:";
				for (int i = 0; i < a_Command.Length; i++)
				{
					string hex = string.Format(" {0:X2}", a_Command[i]);
					strLine += hex;
					if (i % 8 == 7)
					{
						m_pLog.addLogLine(strLine, 1);
						strLine = "Send Data:";
					}
				}
				m_pLog.addLogLine(strLine, 1);

				// The sent frame is kept because a_Command is replaced by the reply, and byte 8
				// and the whole frame are compared against it later.
				byte[] nCommandBytes = new byte[a_Command.Length];
				a_Command.CopyTo(nCommandBytes, 0);
				if (!m_hardwareSSP.clearCommunication())
				{
					// Each early failure restarts the gap timer, so the next command still waits
					// out the delay.
					m_Pc.start();
					return false;
				}
				long nSendBegin = CPerformanceCounter.getAbsoluteMS();
				if (!m_hardwareSSP.sendData(a_Command))
				{
					m_Pc.start();
					return false;
				}
				long nSendEnd = CPerformanceCounter.getAbsoluteMS();
				// Sleep until data maybe send
				double dSendTime = a_Command.Length * 10.0 * 1000.0 / m_nBaud;
				// Line time in ms at 10 bits per byte; for example, 12 bytes at 9600 baud take
				// 12.5 ms. If the write returned sooner, the rest is slept so that nSendEnd marks
				// when the last byte left.
				if (nSendEnd - nSendBegin < dSendTime)
				{
					sleepUs(((long)dSendTime - (nSendEnd - nSendBegin)) * 1000);
					nSendEnd = nSendBegin + (long)dSendTime;
				}

				onSendData(new CMonitorDataset(a_Command, nSendBegin, nSendEnd));

				if (a_bNoResponse)
				{
					return true;
				}

				// Resynchronize with device
				byte[] ReceiveCommand = new byte[2];
				// The reply must start with the same two bytes as the command. Each byte that does
				// not match is reported as noise, and the header search starts over.
				ReceiveCommand[0] = a_Command[0];
				ReceiveCommand[1] = a_Command[1];
				int nHeaderIndex = 0;
				DateTime StartTime = DateTime.Now;
				long lNoiseStartTime = 0;
				while (nHeaderIndex < 2)
				{
					// Header timeout in ms, measured here; each single-byte read can also fail on
					// the transport's own timeout.
					if ((DateTime.Now - StartTime).TotalMilliseconds > nTimeout)
					{
						m_Pc.start();
						onTimeout(CPerformanceCounter.getAbsoluteMS());
						m_pLog.addLogLine("SerialSSP::executeCommand() timeout !", 1);
						return false;
					}
					byte[] nTemp = new byte[1];
					if (!m_hardwareSSP.receiveData(nTemp, 1))
					{
						m_Pc.start();
						return false;
					}
					if (nHeaderIndex == 0)
						lNoiseStartTime = CPerformanceCounter.getAbsoluteMS();
					if (nTemp[0] == ReceiveCommand[nHeaderIndex])
					{
						nHeaderIndex++;
					}
					else
					{
						nHeaderIndex = 0;
						lNoiseStartTime = 0;
						onNoiseData(new CMonitorDataset(nTemp, CPerformanceCounter.getAbsoluteMS(), CPerformanceCounter.getAbsoluteMS()));
						m_pLog.addLogLine("SerialSSP::executeCommand() Noise received. Trying resync...", 1);
					}
				}
				// Backs off one byte-time in ms to cover the first header byte. This is integer
				// 10000/baud: 1 at 9600 baud, 0 above 10000 baud.
				lNoiseStartTime -= (10000 / m_nBaud);
				byte[] nReceiveData = new byte[4];
				// Reply layout: 2 header bytes, 4 bytes, a length byte, then that many payload
				// bytes, so the rebuilt array holds 7 + length bytes.
				if (!m_hardwareSSP.receiveData(nReceiveData, 4))
				{
					m_Pc.start();
					return false;
				}
				byte[] nLength = new byte[1];
				if (!m_hardwareSSP.receiveData(nLength, 1))
				{
					m_Pc.start();
					return false;
				}
				// A length below 4 is treated as a failed read and reported through the timeout
				// event.
				if (nLength[0] < 4)
				{
					m_Pc.start();
					onTimeout(CPerformanceCounter.getAbsoluteMS());
					m_pLog.addLogLine("SerialSSP::executeCommand() read from device FAILED !", 1);
					return false;
				}
				a_Command = new byte[7 + nLength[0]];
				a_Command[0] = ReceiveCommand[0];
				a_Command[1] = ReceiveCommand[1];
				a_Command[2] = nReceiveData[0];
				a_Command[3] = nReceiveData[1];
				a_Command[4] = nReceiveData[2];
				a_Command[5] = nReceiveData[3];
				a_Command[6] = nLength[0];
				nReceiveData = new byte[nLength[0]];
				if (!m_hardwareSSP.receiveData(nReceiveData, nLength[0]))
				{
					m_Pc.start();
					return false;
				}
				for (int i = 0; i < nLength[0]; i++)
				{
					a_Command[i + 7] = nReceiveData[i];
				}
				long lReceiveEnd = CPerformanceCounter.getAbsoluteMS();
				m_Pc.start();
				// Minimum line time in ms for the whole reply; if the measured span is shorter,
				// the start time is moved back to match it.
				long lReceiveTime = a_Command.Length * 10000 / m_nBaud;
				if (lReceiveEnd - lNoiseStartTime < lReceiveTime)
				{
					lNoiseStartTime = lReceiveEnd - lReceiveTime;
				}

				onReceivedData(new CMonitorDataset(a_Command, lNoiseStartTime, lReceiveEnd));

				m_pLog.addLogLine("SerialSSP::executeCommand() send from device:", 1);
				strLine = "Received Data:";
				for (int i = 0; i < a_Command.Length; i++)
				{
					string hex = string.Format(" {0:X2}", a_Command[i]);
					strLine += hex;
					if (i % 8 == 7)
					{
						m_pLog.addLogLine(strLine, 1);
						strLine = "Received Data:";
					}
				}
				m_pLog.addLogLine(strLine, 1);

				// Inconsitent SubCommand
				if (a_Command[7] != 0 && (a_Command[8] != nCommandBytes[8]))
				{
					if (sendDataEvent != null)
					{
						throw new Exception("Antwort auf falschen Subbefehl.");
					}
					else
					{
						m_pLog.addLogLine("SerialSSP::executeCommand() Answer to wrong subcommand !!!!!!!!! Resync with 5 Sec. sleep!", 1);
						Thread.Sleep(2500);
						closeConnection();
						Thread.Sleep(2500);
						openConnection();
						return false;
					}
				}

				// Analyze response to see if we have a modem
				if (a_Command[7] == 1) // SSP Master to Slave
				{
					// Only the first master reply after an open is checked; a reply identical to
					// the sent frame counts as an echo.
					if (m_bFirstReadCommand)
					{
						if (nCommandBytes.Length == a_Command.Length)
						{
							bool bNotModem = false;
							for (int i = 0; i < nCommandBytes.Length; i++)
							{
								if (nCommandBytes[i] != a_Command[i])
								{
									bNotModem = true;
									break;
								}
							}
							if (bNotModem == false)
							{
								// Check for a 3 board SSP echo. This is echo by all boards except that connected to port 0
								byte[] nAns = new byte[] { 0x41, 0x42, 0x43 };
								// Three probe bytes are sent. If three bytes come back, a modem is
								// assumed, the call fails, and the check stays armed for the next
								// command.
								if (m_hardwareSSP.sendData(nAns))
								{
									byte[] nReadBuffer = new byte[3];
									if (m_hardwareSSP.receiveData(nReadBuffer, 3))
									{
										// found note valid 3 more data after this echo
										m_pLog.addLogLine("SerialSSP::executeCommand() Modem connected ???? It seems so !", 1);
										return false;
									}
									else
									{
										// else lets assume its all ok as too late to resend
										m_bFirstReadCommand = false;
										return true;
									}
								}
								else
								{
									m_bFirstReadCommand = false;
									return true;
								}
							}
						}
					}
					m_bFirstReadCommand = false;
				}
			}
			return true;
		}

		/// <summary>
		/// Waits a_nUs microseconds: the timer covers the whole milliseconds minus one minimum
		/// period, and the busy loop covers the rest. For example, 4167 µs with a 1 ms minimum
		/// period gives a 3 ms timer event, then a spin until 4167 µs; waits no longer than the
		/// minimum period only spin.
		/// </summary>
		public void sleepUs(long a_nUs)
		{
			CPerformanceCounter pc = new CPerformanceCounter();
			pc.start();
			using (System.Threading.AutoResetEvent resEvent = new System.Threading.AutoResetEvent(false))
			{
				TIMECAPS tc = new TIMECAPS();
				timeGetDevCaps(out tc, (uint)Marshal.SizeOf(tc));
				uint nMs = (uint)(a_nUs / 1000);
				if (nMs > tc.wPeriodMin)
				{
					uint nId = timeSetEvent(
						nMs - tc.wPeriodMin,
						tc.wPeriodMin,
						resEvent.SafeWaitHandle,
						IntPtr.Zero,
						TIME_ONESHOT | TIME_CALLBACK_EVENT_SET);
					resEvent.WaitOne();
					timeKillEvent(nId);
				}
			}
			while (pc.endus() < a_nUs)
			{ }
		}

		/* Multimedia timer functions */

		private struct TIMECAPS
		{
			/// <summary>
			/// Matches the two unsigned fields that timeGetDevCaps fills; the size passed to it
			/// comes from this struct.
			/// </summary>
			public uint wPeriodMin;
			public uint wPeriodMax;
		}
		[DllImport("winmm.dll", SetLastError = false)]
		private static extern uint timeGetDevCaps(out TIMECAPS ptc, UInt32 cbtc);
		[DllImport("winmm.dll", CallingConvention = CallingConvention.Winapi)]
		private static extern uint timeBeginPeriod(uint uPeriod);
		[DllImport("winmm.dll", CallingConvention = CallingConvention.Winapi)]
		private static extern uint timeEndPeriod(uint uPeriod);
		[DllImport("winmm.dll", CallingConvention = CallingConvention.Winapi)]
		private static extern UInt32 timeGetTime();
		[DllImport("winmm.dll")]
		private static extern uint timeSetEvent(uint uDelay, uint uResolution, System.Runtime.InteropServices.SafeHandle lpHandle, IntPtr dwUser, uint fuEvent);
		[DllImport("winmm.dll")]
		private static extern uint timeKillEvent(uint uTimerID);
		/// <summary>
		/// Together these flags make a one-shot timer that signals the event handle instead of
		/// calling a callback.
		/// </summary>
		private static uint TIME_ONESHOT = 0x0000;
		private static uint TIME_CALLBACK_EVENT_SET = 0x0010;
	}
}
