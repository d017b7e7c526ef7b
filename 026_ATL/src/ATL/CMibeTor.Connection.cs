/*
 * Two partial class pieces meet here. CKTConnection creates a native connection handle through
 * Module1 when it is built and releases it in blm. CMibeTor sends the port, the baud rate and the
 * controller address to the connection that GetKTConnection returns, and does single reads and
 * writes that report 0 for success and 1 for failure, keeping the error in m_lastError. It also
 * keeps CKTConnection objects in FIFO queues inside m_QMap.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;

using IXRIRIO.CommunicationUtils;
using IXRIRIO.PureBaseTools;



namespace IXRIRIO
{
	public partial class CKTConnection
	{
		public unsafe CKTConnection()
		{
			m_pKTSSPConn = Module1.NewConnection();
			m_ReadList = null;
			m_WriteList = null;
			if (m_ResetEvent == null)
			{
			    m_ResetEvent = new AutoResetEvent(false);
			}
		}

		private unsafe void blm()
		{
			if (m_pKTSSPConn != null)
			{
			    Module1.DeleteConnection(m_pKTSSPConn);
				// Setting the handle to null makes a second call do nothing, so the handle is
				// never deleted twice.
				m_pKTSSPConn = null;
			}
		}
	}
}

namespace IXRIRIO.MibeTor
{
	public partial class CMibeTor
	{
		public unsafe virtual void setConnection(string a_strConnection)
		{
			m_strConnection = a_strConnection;
			// int.TryParse sets nComPort to 0 when the text is not a plain number (for example
			// "COM3"), and that 0 is still passed on. Both this method and setCommunicationParams
			// send the port and the baud rate together, so the order in which they are called does
			// not matter.
			int.TryParse(a_strConnection, out nComPort);
			Module1.SetComPort(GetKTConnection(), nComPort, nBaudRate);
		}

		public unsafe virtual void setCommunicationParams(string[] a_strParams)
		{
			// At most CommParams.Length entries are copied, so extra ones are ignored and missing
			// ones keep their old values. Only entry 0, the baud rate, is read here.
			Array.Copy(a_strParams, CommParams, Math.Min(a_strParams.Length, CommParams.Length));
			int.TryParse(CommParams.GetValue(0).ToString(), out nBaudRate);
			Module1.SetComPort(GetKTConnection(), nComPort, nBaudRate);
		}

		public unsafe virtual void setDeviceParams(string[] a_strParams)
		{
			int nAddress;

			Array.Copy(a_strParams, DeviceParams, Math.Min(a_strParams.Length, DeviceParams.Length));
			int.TryParse(DeviceParams.GetValue(0).ToString(), out nAddress);
			m_bDevParamOk = Module1.SetControllerAddress(GetKTConnection(), nAddress);
		}

		public virtual void setLanguage(string a_strLanguage)
		{
			m_strLanguage = a_strLanguage;
		}

		public unsafe virtual byte writeSync(string a_strItem, string a_strData)
		{
			if (Module1.WriteItem(GetKTConnection(), a_strItem, a_strData) == 0)
			{
				m_bKTError = true;
				m_lastError = MakeGLEException();
				return 1;
			}
			m_bKTError = false;
			return 0;
		}

		public unsafe virtual void readItemWithTime(string a_strItem, out string a_pData, out int a_pTimeStamp, out byte a_pResult)
		{
			StringBuilder data = new StringBuilder(64);

			// The timestamp is taken before the read, so a failed read still returns a time.
			a_pTimeStamp = (int)CPerformanceCounter.getAbsoluteMS();
			if (Module1.ReadItem(GetKTConnection(), a_strItem, data, data.Capacity) == 0)
			{
				m_bKTError = true;
				m_lastError = MakeGLEException();
				a_pData = "";
				a_pResult = 1;
				return;
			}
			m_bKTError = false;
			a_pData = data.ToString();
			a_pResult = 0;
		}

		public void addConnection()
		{
			Queue<CKTConnection> qu;
			// The key is always "1", so every connection joins the same queue.
			int id = 1;
			string s = id.ToString();

			m_pCKTConnection = new CKTConnection();
			if (m_QMap.ContainsKey(s))
			{
				qu = m_QMap[s];
			}
			else
			{
				qu = new Queue<CKTConnection>();
				m_QMap.Add(s, qu);
			}
			qu.Enqueue(m_pCKTConnection);
		}

		public void removeConnection()
		{
			Queue<CKTConnection> qu;
			int id = 1;
			string s = id.ToString();

			if (m_QMap.ContainsKey(s))
			{
				qu = m_QMap[s];
				if (qu.Count > 0)
				{
				    // The oldest queued connection is disposed first, not the one that
				    // m_pCKTConnection held last.
				    qu.Dequeue().Dispose();
				}
				if (qu.Count == 0)
				{
				    m_QMap.Remove(s);
				}
			}
			m_pCKTConnection = null;
		}

		public void DeleteConnections()
		{
			foreach (Queue<CKTConnection> qu in m_QMap.Values)
			{
				while (qu.Count > 0)
				{
				    qu.Dequeue().Dispose();
				}
			}
			m_QMap.Clear();
			m_pCKTConnection = null;
		}

		public unsafe CGetLastErrorException MakeGLEException()
		{
			return GetGLEException(Module1.GetConnectionError(GetKTConnection()));
		}
	}
}
