/*
 * Wraps a native device connection for the MibeTor module behind the IfSdcS and IfSdcSmall
 * interfaces. CMibeTor keeps default communication and device parameters and stores CKTConnection
 * objects in a map of queues. The native CConnection pointer of the front connection is passed to
 * Module1 routines that connect, disconnect and query the device. GetKTConnection creates and
 * configures a connection on first use through addConnection and InitConnect, so the public device
 * methods need no separate setup call. Native failures become exceptions from MakeGLEException,
 * kept in m_lastError for getLastError, and disposing runs DeleteConnections.
 */
#define DEBUG
using System;
using System.Collections.Generic;
using System.Collections;
using System.Diagnostics;
using System.Threading;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Contexts;
using System.Data;
using Microsoft.Win32;

using IXRIRIO.CommunicationUtils;
using IXRIRIO.CommunicationUtils.Exceptions;
using IXRIRIO.GenericSCM;



namespace ATL
{
	/// <summary>
	/// Fixed four-byte layout; its two static helpers only forward the block pointers to Module1
	/// routines.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 4)]
	internal unsafe struct MemoryBlock
	{
		[SpecialName]
		public static void CopyBlock(MemoryBlock* block, MemoryBlock* other)
		{
			Module1.bkb(block, other);
		}
		[SpecialName]
		public static void FreeBlock(MemoryBlock* block)
		{
		    Module1.bkg(block);
		}
	}
}

namespace IXRIRIO
{
	/// <summary>
	/// CMibeTor, in the nested IXRIRIO.MibeTor namespace, resolves its map type to this Dictionary
	/// version rather than the global DictionaryBase one, because name lookup searches the
	/// enclosing IXRIRIO namespace first.
	/// </summary>
	public class CThreadConnQueueMap: Dictionary<string, Queue<CKTConnection>>
	{
	}

	public partial class CKTConnection : IDisposable
	{
		/// <summary>
		/// Native connection block that Module1 routines receive; GetKTConnection treats null as
		/// not yet created.
		/// </summary>
		public unsafe CConnection* m_pKTSSPConn;
		public unsafe IoListNode* m_ReadList;
		public unsafe IoListNode* m_WriteList;

		/// <summary>
		/// Static, so every connection and every CMibeTor instance shares this one event;
		/// get_resultEvent sets or resets it.
		/// </summary>
		public	static	AutoResetEvent	m_ResetEvent;

		/// <summary>
		/// Only the disposing path does any work; a call with false does nothing.
		/// </summary>
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
			    blm();
				return;
			}
		}
		public void Dispose()
		{
			Dispose(true);
			System.GC.SuppressFinalize(this);
		}
	}
}

public class CThreadConnQueueMap : DictionaryBase
{
}

namespace IXRIRIO.MibeTor
{
	[Synchronization]
	public partial class CMibeTor : ContextBoundObject, IfSdcS, IfSdcSmall, IDisposable
	{
		private string m_strConnection;
		private string m_strModuleName;
		private int nComPort;
		private int nBaudRate;
		private	static	AutoResetEvent	m_ResetEvent;
		private bool m_bKTError;
		/// <summary>
		/// Used as a flag: when it is 0, connectToDevice fails before any native call is made.
		/// </summary>
		private int m_bDevParamOk;
		/// <summary>
		/// One slot, the baud rate text, defaulting to "9600".
		/// </summary>
		private string[] CommParams;
		/// <summary>
		/// Five slots; isParamsetCompatible compares slots 3 and 4 against the caller's arrays.
		/// </summary>
		private string[] DeviceParams;
		private CGetLastErrorException m_lastError;
		private string m_strLanguage;
	
		public	bool disposed;
		private CThreadConnQueueMap m_QMap;

		public int m_hCKTWrapperHandle;
		public CKTConnection m_pCKTConnection;
		
		public CMibeTor()
		{
			m_QMap = null;
			m_hCKTWrapperHandle = 0;
			m_pCKTConnection = null;

			// The lock on this is held for the whole initialization and released only at the end.
			Monitor.Enter(this);
			m_strConnection = "1";
			
		    m_strModuleName = "MibeTor";
			m_QMap = new CThreadConnQueueMap();


			CommParams= new string[1];
			DeviceParams = new string[5];
		    Array.Clear(CommParams, 0, CommParams.Length);
			Array.Clear(DeviceParams, 0, DeviceParams.Length);

		    CommParams.SetValue("9600", 0);
			DeviceParams.SetValue("255", 0);
			DeviceParams.SetValue("", 1);
			DeviceParams.SetValue("", 2);
		    DeviceParams.SetValue("KTSPP5576", 3);
		    DeviceParams.SetValue("5576_100", 4);

			m_strLanguage = "eng";
			m_lastError = null;
		
			m_bKTError = false;
			disposed = false;

			Debug.WriteLine(">>> MIBETOR Loaded<<<");
		    Debug.WriteLine(">>> MIBETOR After init<<<");
			m_bDevParamOk = 1;
			Monitor.Exit(this);
		}

		private void Destroy()
		{
			Debug.WriteLine("CMibeTor Destructor\n");
			DeleteConnections();
		}

		public virtual string getConnection()
		{
			string result;
			result = m_strConnection;
			return result;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool isParamsetCompatible(string[] a_strCommunicationParams, string[] a_strDeviceParams)
		{
			bool result;
			int n, nlen;
			string s1 = null, s2 = null;

			s2 ="";
			nlen = a_strDeviceParams.Length;
			if (nlen == 4)
			{
				s1 = DeviceParams.GetValue(3).ToString() ;
				s2 = a_strDeviceParams.GetValue(3).ToString();
				if (string.Compare(s1, s2) == (0))
				{
				    result = true;
				}
				else
				{
				    result = false;
				}
			}
			else
			{
				if (nlen > 4)
				{
					if (string.Compare(DeviceParams.GetValue(3).ToString() ,a_strDeviceParams.GetValue(3).ToString()) == (0) && 
							string.Compare(DeviceParams.GetValue(4).ToString(),a_strDeviceParams.GetValue(4).ToString()) == (0))
					{
						n = 1;
					}
					else
					{
					    n = 0;
					}
					result = (n) == (1);
				}
				else
				{
				    result = true;
				}
			}
			return result;
		}

		public virtual string[] getDeviceParams()
		{
			string[] result;
			result = DeviceParams;
			return result;
		}

		public virtual string[] getCommunicationParams()
		{
			string[] result;
			result = CommParams;
			return result;
		}

		public virtual string getLastError()
		{
			string result;

			if (m_lastError != null)
			{
				if (m_bKTError)
				{
				    // When the last failure came from the native layer, the exception is rebuilt
				    // so its text matches the current native error.
				    m_lastError = MakeGLEException();
				}
				// The message is formatted in m_strLanguage, which defaults to "eng".
				result = m_lastError.ToString(m_strLanguage);
			}
			else
			{
			    result = null;
			}
			return result;
		}


		public unsafe virtual void connectToDevice()
		{
		    string s1 = null;
		    int hashcode = Thread.CurrentThread.GetHashCode();
		    s1 = String.Format(">>>  connectToDevice  Thread ={0}<<<<", hashcode.ToString());
            Debug.WriteLine(s1);
			// The checks run in order: already connected, then the parameter flag, then the native
			// connect call; each failure throws.
			if (isConnected())
			{
				throw new CAlreadyConnectedToDeviceException(this);
			}

		    if (m_bDevParamOk == 0)
		    {
		        m_lastError = MakeGLEException();
		        m_bKTError = true;
		        throw m_lastError;
		    }

			// A native result of 0 counts as failure; the error is captured first, and Module1.apn
			// is then called on the same connection before throwing.
			if (Module1.aoh(GetKTConnection()) == 0)
			{
				m_bKTError = true;
				m_lastError = MakeGLEException();
                Module1.apn(GetKTConnection());
				throw m_lastError;
			}
		}


		public unsafe virtual void disconnectFromDevice()
		{
		    m_bDevParamOk = 1;
			// Even when nothing is connected, the connection is removed before the exception is
			// thrown.
			if (!isConnected())
			{
			    Debug.WriteLine(">>> disconnectFromDevice 1 <<<");
                removeConnection();
                throw new CNotConnectedToDeviceException(this);
			}
			Debug.WriteLine(">>> disconnectFromDevice 2 <<<");
            Module1.apn(GetKTConnection());
			// After the native call, zero is written into the block at a fixed byte offset, and
			// then the connection is removed from the map.
			CConnection* kt = GetKTConnection();
			*(int*)((byte*)kt + 16920) = 0;
		    m_bDevParamOk = 1;
            removeConnection();
		}

		public virtual string getModuleName()
		{
			string result;
			result = m_strModuleName;
			return result;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe virtual bool isDeviceConnected()
		{
			int n;
			bool result;

			MethodImplAttribute mi = null;
			mi = new MethodImplAttribute(MethodImplOptions.Synchronized);
		    n = Module1.aoj(GetKTConnection());
			// Only a result of 1 means connected; 0 also records the native error, and any other
			// value simply returns false.
			if (n == 0)
			{
				m_bKTError = true;
				m_lastError = MakeGLEException();
			}
			if (n == 1)
			{
			    result = true;
			}
			else
			{
			    result = false;
			}
            return result;
		}



		public string getLastItemError(string a_strItem)
		{
			string s = null;
			s = "error";
			Debug.WriteLine("IfSdcSmallEx::getLastItemErro");
			
			string result = s;
			return result;
		}

		public unsafe AutoResetEvent get_resultEvent()
		{
			Debug.WriteLine("IfSdcSmallEx::get_resultEvent\n");
			// With the flag set, the shared event follows the Module1.aon result; with it clear,
			// the event is always set.
			if (Module1.GetMdbFlag(GetKTConnection()) != 0)
			{
			    if (Module1.aon(GetKTConnection()) != 0)
			    {
			        CKTConnection.m_ResetEvent.Set();
			    }
			    else
			    {
			        CKTConnection.m_ResetEvent.Reset();
			    }
			}
			else
			{
			    CKTConnection.m_ResetEvent.Set();
			}

			return (CKTConnection.m_ResetEvent);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		unsafe private bool isConnected()
		{
		    bool result;
			Queue<CKTConnection> qu;
			string s = null;
			Thread th = null;

			MethodImplAttribute mi = null;
			mi = new MethodImplAttribute(MethodImplOptions.Synchronized);

			th = Thread.CurrentThread;
		    // The key is always the string "1", so every thread uses the same queue entry.
		    int id = 1;
		    s  = id.ToString();
			if (m_QMap.ContainsKey(s))
			{
				qu = m_QMap[s];
			    if (qu.Count == 0)
			    {
				    return false;
			    }
                else
                {
                        m_pCKTConnection = qu.Peek();
		                // Connected means the int at byte offset 16916 of the front connection's
		                // native block equals 1; the peek also updates m_pCKTConnection as a side
		                // effect.
		                if (*(int*)((byte*)m_pCKTConnection.m_pKTSSPConn + 16916) == 1)
		                {
                            result = true;
                            return result;
                        }
                }
			}
			else
			{
			    result = false;
			    return result;
			}
    		return false;
		}

		public unsafe CConnection* GetKTConnection()
		{
			CKTConnection KT;
			CConnection* pkt;
			string s = null;
			Queue<CKTConnection> qu;
			Thread th = null;

			KT = null;

			th = Thread.CurrentThread;
            int id = 1;
		    s = id.ToString();

			// Peek throws InvalidOperationException if the queue exists but is empty.
			if (m_QMap.ContainsKey(s))
			{
				qu = m_QMap[s];
				KT = qu.Peek();
				if (KT.m_pKTSSPConn != null)
				{
					m_pCKTConnection = KT;
					pkt = KT.m_pKTSSPConn;
				}
				else
				{
					// The new connection is read back through m_pCKTConnection, so this path
					// depends on addConnection having set that field.
					addConnection();
					InitConnect();
					pkt = m_pCKTConnection.m_pKTSSPConn;
				}
			}
			else
			{
				addConnection();
				InitConnect();
                pkt = m_pCKTConnection.m_pKTSSPConn;
			}

			return pkt;
		}

		/// <summary>
		/// Pushes the stored connection, parameter and language values back through the setters;
		/// the return value is always 0.
		/// </summary>
		public int InitConnect()
		{
			setConnection(getConnection());
            setCommunicationParams(getCommunicationParams());
            setDeviceParams(getDeviceParams());
            setLanguage(m_strLanguage);
            int result = 0;
            return result;
		}

		public CGetLastErrorException GetGLEException(uint dwError)
		{
			CGetLastErrorException result;

			// The subtraction is unsigned: 1035 gives 1 and maps to
			// CNotConnectedToDeviceException, while 1033 wraps to uint.MaxValue and falls to the
			// default. Offset 36 and any unlisted offset also fall to the default,
			// CUnknownErrorException.
			switch (dwError - 1034u)
			{
			case (0):
				result = new CAlreadyConnectedToDeviceException(this);
				break;
			case (1):
				result = new CNotConnectedToDeviceException(this);
				break;
			case (29):
				result = new CBusyException(this);
				break;
			case (30):
				result = new CComProtokollErrorException(this);
				break;
			case (31):
				result = new CDeviceFileLoadErrorException(this);
				break;
			case (32):
				result = new CIllegalAnswerFromDeviceException(this);
				break;
			case (33):
				result = new CUnknownErrorException(this);
				break;
			case (34):
				result = new CInternalErrorByteException(this);
				break;
			case (35):
				result = new CIllegalActionForItemException(this);
				break;
			case (37):
				result = new CUnableToOpenComException(this);
				break;
			case (38):
				result = new CInvalidDeviceParamsException(this);
				break;
			case (39):
				result = new CInvalidCommunicationParamsException(this);
				break;
			default:
				result = new CUnknownErrorException(this);
				break;
			}
			return result;
		}
		/// <summary>
		/// The disposing path calls Destroy, which deletes the connections; a call with false does
		/// nothing.
		/// </summary>
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
			    Destroy();
				return;
			}
		}
		public void Dispose()
		{
			Dispose(true);
			System.GC.SuppressFinalize(this);
		}
	}//CKTTCommSCM
} // namespace IXRIRIO.MibeTor
