/*
 * Drives a Windows serial port through the CSerialPInvoke wrappers to exchange framed request and
 * reply messages. The properties only store settings, and openComPort reads them when it opens the
 * port and sets 8N1 framing, queue sizes, timeouts and the transmit-empty event mask, so they must
 * be set before it is called. executeCommand then writes a request, waits until it has been sent,
 * and puts the reply in place of the request array. closeComPort releases the handle. All three
 * share the device handle and lock on the instance, so their calls never overlap.
 */
using System;

namespace IXRIRIO.SSPSCM_CS
{
	internal class CSerialSSP
	{
		byte m_nComPort = 1;
		private int m_nManualCommandDelay;
		/// <summary>
		/// Zero means no open port; every failure path in openComPort and setTimeout sets it back
		/// to Zero.
		/// </summary>
		IntPtr m_hDevice = IntPtr.Zero;
		UInt32 m_nBaud = 9600;
		/// <summary>
		/// Read timeout in milliseconds, used as the per-character interval, the total constant and
		/// the deadline for resynchronizing a reply.
		/// </summary>
		UInt32 m_nTimeout = 1500;
		UInt32 m_nWriteTimeout = 1500;
		UInt32 m_nOpenWaitTime = 50;

		public uint baud
		{
			get
			{
				return m_nBaud;
			}
			set
			{
				m_nBaud = value;
			}
		}
		/// <summary>
		/// Setting timeout also overwrites writeTimeout, so set writeTimeout afterwards to give it
		/// a different value.
		/// </summary>
		public uint timeout
		{
			get
			{
				return m_nTimeout;
			}
			set
			{
				m_nTimeout = value;
				m_nWriteTimeout = value;
			}
		}

		public uint writeTimeout
		{
			get
			{
				return m_nWriteTimeout;
			}
			set
			{
				m_nWriteTimeout = value;
			}
		}
		public byte comPort
		{
			get
			{
				return m_nComPort;
			}
			set
			{
				m_nComPort = value;
			}
		}
		public int manualCommandDelay
		{
			get
			{
				return m_nManualCommandDelay;
			}
			set
			{
				m_nManualCommandDelay = value;
			}
		}
		
		/// <summary>
		/// Milliseconds openComPort sleeps after configuring the port; zero skips the wait.
		/// </summary>
		public uint openWaitTime
		{
			get
			{
				return m_nOpenWaitTime;
			}
			set
			{
				m_nOpenWaitTime = value;
			}
		}

		public void openComPort()
		{
			lock (this)
			{
				// Reopening closes any handle already held, so calling openComPort twice does not
				// leave the first handle open.
				if (m_hDevice != IntPtr.Zero)
				{
					CSerialPInvoke.CloseHandle(m_hDevice);
					m_hDevice = IntPtr.Zero;
				}
				string com = "COM" + m_nComPort + ":";
				m_hDevice = CSerialPInvoke.CreateFile(com, 
						CSerialPInvoke.GENERIC_READ | CSerialPInvoke.GENERIC_WRITE, 0, 
						IntPtr.Zero, CSerialPInvoke.OPEN_EXISTING, 0, 
						IntPtr.Zero);
				// When the "COMn:" form fails for port 10 or above, the device-namespace form is
				// tried, e.g. port 12 becomes \\.\COM12.
				if ((m_nComPort >= 10) && (m_hDevice.ToInt32() == -1))
				{
					com = @"\\.\COM" + m_nComPort;
					m_hDevice = CSerialPInvoke.CreateFile(com, 
						CSerialPInvoke.GENERIC_READ | CSerialPInvoke.GENERIC_WRITE, 0, 
						IntPtr.Zero, CSerialPInvoke.OPEN_EXISTING, 0, 
						IntPtr.Zero);
				}
				// -1 is the INVALID_HANDLE_VALUE result; resetting the handle to Zero keeps a
				// later closeComPort a no-op.
				if (m_hDevice.ToInt32() == -1)
				{
					m_hDevice = IntPtr.Zero;
					throw new Exception();
				}
				// Requests 256-byte input and output queues, then discards anything pending in
				// both directions before reconfiguring.
				CSerialPInvoke.SetupComm(m_hDevice, 256, 256);
				// Clear input buffer
				CSerialPInvoke.PurgeComm(
					this.m_hDevice,
					(
							CSerialPInvoke.PURGE_RXABORT | 
							CSerialPInvoke.PURGE_RXCLEAR | 
							CSerialPInvoke.PURGE_TXABORT |
							CSerialPInvoke.PURGE_TXCLEAR
					)
					);

				CSerialPInvoke.DCB dcb;
				// Starting from the current state keeps any DCB field not assigned below as the
				// driver reported it.
				CSerialPInvoke.GetCommState(m_hDevice, out dcb);

				dcb.BaudRate = m_nBaud;
				dcb.ByteSize = 8;
				dcb.Parity = CSerialPInvoke.NOPARITY;
				dcb.StopBits = CSerialPInvoke.ONESTOPBIT;

				// The flags evaluate to 1 | (1 << 4) | (1 << 12) = 0x1011: binary mode, DTR
				// enabled in bits 4-5 and RTS enabled in bits 12-13, with parity checking, CTS/DSR
				// flow control and XON/XOFF flow control left off.
				dcb.fPackedData = 
					1 |		// fBinary
					0 |		// fParity
					0 |		// fOutxCtsFlow
					0 |		// fOutxDsrFlow
					(CSerialPInvoke.DTR_CONTROL_ENABLE << 4) |		// fDtrControl
					0 |		// fDsrSensitivity
					1 |		// fTXContinueOnXoff
					0 |		// fOutX
					0 |		// fInX
					(CSerialPInvoke.RTS_CONTROL_ENABLE << 12);		// fRtsControl

				dcb.wReserved = 0;
				dcb.XonLim = 2048;
				dcb.XoffLim = 512;

				dcb.ByteSize = 8;
				dcb.Parity = CSerialPInvoke.NOPARITY;
				dcb.StopBits = CSerialPInvoke.ONESTOPBIT;
			
				// Standard ASCII XON and XOFF characters.
				dcb.XonChar = 0x11;
				dcb.XoffChar = 0x13;

				dcb.ErrorChar = 0;
				dcb.EofChar = 0;
				dcb.EvtChar = 0;
				dcb.wReserved1 = 0;

				if (!CSerialPInvoke.SetCommState(m_hDevice, ref dcb))
				{
					// CSerialPInvoke.SetCommState
					CSerialPInvoke.CloseHandle(m_hDevice);
					m_hDevice = IntPtr.Zero;
					throw new Exception();
				}

				// Applies the read timeout; setTimeout closes the handle and throws if the driver
				// rejects it.
				setTimeout(m_nTimeout);

				// Only the transmit-empty event is watched, and it is the event WaitCommEvent in
				// executeCommand blocks on.
				if (!CSerialPInvoke.SetCommMask(m_hDevice, CSerialPInvoke.EV_TXEMPTY))
				{
					// CSerialPInvoke.SetCommMask
					CSerialPInvoke.CloseHandle(m_hDevice);
					m_hDevice = IntPtr.Zero;
					throw new Exception();
				}
				if (m_nOpenWaitTime > 0)
				{
					System.Threading.Thread.Sleep((int)m_nOpenWaitTime);
				}
			}
		}

		/// <summary>
		/// The multiplier is milliseconds per byte: about ten bits per byte at the baud rate, plus
		/// one, truncated. At 4800 baud 1 + 2.08 gives 3, and at 9600 baud 1 + 1.04 gives 2.
		/// </summary>
		private void setTimeout(UInt32 a_nTimeout)
		{
			CSerialPInvoke.COMMTIMEOUTS timeouts = new CSerialPInvoke.COMMTIMEOUTS();
			timeouts.ReadIntervalTimeout = a_nTimeout;
			timeouts.ReadTotalTimeoutMultiplier = (uint)(1 + (10.0 / m_nBaud) * 1000);
			timeouts.WriteTotalTimeoutMultiplier = (uint)(1 + (10.0 / m_nBaud) * 1000);
			timeouts.ReadTotalTimeoutConstant = a_nTimeout;
			timeouts.WriteTotalTimeoutConstant = a_nTimeout;
			if (!CSerialPInvoke.SetCommTimeouts(m_hDevice, ref timeouts))
			{
				// CSerialPInvoke.SetCommTimeouts
				CSerialPInvoke.CloseHandle(m_hDevice);
				m_hDevice = IntPtr.Zero;
				throw new Exception();
			}
		}

		public void closeComPort()
		{
			lock (this)
			{
				if (m_hDevice != IntPtr.Zero)
				{
					CSerialPInvoke.CloseHandle(m_hDevice);
					m_hDevice = IntPtr.Zero;
				}
			}
		}

		/// <summary>
		/// Needs an open port. Returns false on any I/O or framing failure. a_Command is replaced
		/// by the reply only once the reply length is known, so a false return before that point
		/// leaves the request unchanged.
		/// </summary>
		public bool executeCommand(ref byte[] a_Command, bool a_bNoResponse)
		{
			lock (this)
			{
				if (a_Command.Length < 10)
				{
					throw new Exception("Die Kommandolänge war <10, was bei SSP nicht zulässig ist.");
				}
				// Any value other than 0x01 in byte 7 selects the write timeout for this exchange,
				// both for the port timeouts and for the resync deadline.
				bool bWrite = a_Command[7] != 0x01;
				uint nTimeout = bWrite ? this.m_nWriteTimeout : this.m_nTimeout;
				this.setTimeout(nTimeout);
				System.Threading.Thread.Sleep(50);
				byte[] original = new byte[a_Command.Length];
				a_Command.CopyTo(original, 0);
				// Senden
				UInt32 nWritten;
				Boolean boResult = CSerialPInvoke.WriteFile(m_hDevice,
					a_Command, (UInt32) a_Command.Length, // Pointer to buffer, size of buffer
					out nWritten,				    // geschriebene Bytes
					IntPtr.Zero			        // not using overlapped Input_Output
					);
				if (!boResult)
				{
					// CSerialPInvoke.WriteFile
					return false;
				}
				if (nWritten != a_Command.Length)
				{
					// CSerialPInvoke.WriteFile
					return false;
				}
				UInt32 nEventMask = 0;
				// Blocks until the output buffer has drained, because EV_TXEMPTY is the only event
				// in the mask.
				if (!CSerialPInvoke.WaitCommEvent(m_hDevice,	// File Handle
					out nEventMask,			    // Ereignismaske
					IntPtr.Zero			        // not using overlapped Input_Output
					))
				{
					// CSerialPInvoke.WaitCommEvent
					return false;
				}
				if (a_bNoResponse)
				{
					return true;
				}
				// Antwort von SDC lesen
				// Antwort an nApplication-Feld resynchronisieren
				byte[] synch = new byte[2] {a_Command[0], a_Command[1]};
				int i = 0;
				System.DateTime dtStart = DateTime.Now;
				while (i < 2)
				{
					// The deadline counts from the start of the scan, so a stream of non-matching
					// bytes cannot loop forever.
					if ((DateTime.Now - dtStart).TotalMilliseconds > nTimeout)
					{
						return false;
					}
					byte[] buffer = new byte[1];
					UInt32 nRead;
					// Read Character
					boResult = CSerialPInvoke.ReadFile(m_hDevice,	// File Handle
						buffer, (UInt32) 1,		// Pointer to buffer, size of buffer
						out nRead,			// gelesene Bytes
						IntPtr.Zero			// not using overlapped Input_Output
						);
					if (!boResult)
					{
						// CSerialPInvoke.ReadFile
						return false;
					}
					if (nRead != 1)
					{
						// CSerialPInvoke.ReadFile
						return false;
					}
					if (buffer[0] == synch[i])
					{
						i++;
					}
					else
					{
						i = 0;
					}
				}

				// Antwort-Header einlesen
				// Lenght, CommandType, Destination and source address
				byte[] AnswerHeader = new byte[4];
				UInt32 nRead2;
				boResult = CSerialPInvoke.ReadFile(m_hDevice,	// File Handle
					AnswerHeader, (UInt32) 4,		// Pointer to buffer, size of buffer
					out nRead2,			// gelesene Bytes
					IntPtr.Zero			// not using overlapped Input_Output
					);
				if (!boResult)
				{
					// CSerialPInvoke.ReadFile
					return false;
				}
				if (nRead2 != 4)
				{
					// CSerialPInvoke.ReadFile
					return false;
				}

				// Commandlänge
				byte[] nAnswerLength = new byte[1];
				boResult = CSerialPInvoke.ReadFile(m_hDevice,	// File Handle
					nAnswerLength, (UInt32) 1,		// Pointer to buffer, size of buffer
					out nRead2,			// gelesene Bytes
					IntPtr.Zero			// not using overlapped Input_Output
					);
				if (!boResult)
				{
					// CSerialPInvoke.ReadFile
					return false;
				}
				if (nRead2 != 1)
				{
					// CSerialPInvoke.ReadFile
					return false;
				}

				// Lengths below 4 are rejected.
				if (nAnswerLength[0] < 4)
				{
					// CSerialPInvoke.ReadFile
					return false;
				}

				// Compose int into a_Command
				a_Command = new byte[7 + nAnswerLength[0]];
				a_Command[0] = synch[0];
				a_Command[1] = synch[1];
				a_Command[2] = AnswerHeader[0];
				a_Command[3] = AnswerHeader[1];
				a_Command[4] = AnswerHeader[2];
				a_Command[5] = AnswerHeader[3];
				a_Command[6] = nAnswerLength[0];

				AnswerHeader = new byte[nAnswerLength[0]];
				// Read rest of Command
				boResult = CSerialPInvoke.ReadFile(m_hDevice,	// File Handle
					AnswerHeader, nAnswerLength[0],		// Pointer to buffer, size of buffer
					out nRead2,			// gelesene Bytes
					IntPtr.Zero			// not using overlapped Input_Output
					);
				if (!boResult)
				{
					// CSerialPInvoke.ReadFile
					return false;
				}
				// A short read here returns false after a_Command has already been replaced by the
				// partly filled reply.
				if (nAnswerLength[0] != nRead2)
				{
					// CSerialPInvoke.ReadFile
					return false;
				}

				for (int i2 = 0; i2 < (int) nAnswerLength[0]; i2++)
				{
					a_Command[i2 + 7] = AnswerHeader[i2];
				}
			}
			return true;
		}

		/// <summary>
		/// Converts microseconds to whole milliseconds by truncation, with a floor of 1 ms. For
		/// example, 2500 gives 2 and 300 gives 1.
		/// </summary>
		public void sleepUs(long a_nUs)
		{
			long nMs = a_nUs / 1000;
			if (nMs == 0)
			{
				nMs = 1;
			}
			System.Threading.Thread.Sleep((int)nMs);
		}
	}
}
