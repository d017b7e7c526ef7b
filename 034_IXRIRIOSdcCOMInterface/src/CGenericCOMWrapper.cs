/*
 * Exposes the device communication interface to COM by forwarding almost every call to one
 * protocol adapter, converting between COM-friendly shapes (bytes for booleans, caller-allocated
 * arrays plus counts) and the adapter's own. Every forwarded call clears m_lastError first, and on
 * failure stores the caught exception there and throws a bare COMException, so a COM client calls
 * getLastError afterwards to get the text. serverDialog reads connection settings from the current
 * user's registry, may show a connection form, and for the local method can kill and cold-start
 * the server process before retrying the connect. While it connects, a background thread shows a
 * wait form after a short delay, driven by shared volatile phase fields. showDialogSTAMarshaller
 * runs a derived class's dialog function on a fresh STA thread, passing inputs, result and
 * exception through shared fields under a lock.
 */
using System;
using System.Windows.Forms;
using IXRIRIO.BaseInterfaces;
using IXRIRIO.SdcProtocolAdapter_CS;
using System.Runtime.InteropServices;
using IXRIRIO.ResourceManager;
using IXRIRIO.BaseResourceManager;
using System.Diagnostics;
using IXRIRIO.CommunicationUtils;
using System.Threading;
using Microsoft.Win32;
using IXRIRIO.CommunicationUtils.Exceptions;
using System.Net;
using IXRIRIO.BaseTools;
namespace IXRIRIO.SdcCOMInterface
{
    /**
     * <summary>Generic implementation of IXRIRIO Device Communication over COM.</summary>
     * <remarks>This class contains a generic implementation of the @link SdcCOM @endlink over COM component.</remarks>
     */
    public abstract class CGenericCOMWrapper : ISdcCOMInterface
	{
		/// <summary>
		/// Milliseconds used three ways in serverDialog: how long the wait form thread sleeps
		/// before showing itself, the pause after dropping an existing server connection, and the
		/// amount subtracted from the connect timeout when setting the wait form's connect phase
		/// length.
		/// </summary>
		private const int m_WAIT_DIALOG_DELAY = 3000;

		/**
		 *	@var		protected Exception m_lastError
		 *	@brief:		Exception instance which holds the exception which is thrown in the last method call and could not be directly thrown out of the method.
		*/
		protected Exception m_lastError;
		/// <summary>
		/// Source of localized strings for the connection, COM port and wait forms; its language
		/// follows setLanguage.
		/// </summary>
		private CLanguageResourceManager m_rm;
		/// <summary>
		/// Cleared before the wait form thread starts and set in serverDialog's finally block;
		/// volatile because the wait thread and the done property read it from another thread.
		/// </summary>
		volatile private bool m_bDone;
		/// <summary>
		/// Raised each time serverDialog enters a new phase (server cold start, then connect) after
		/// it has updated the timeout and text; the newWaitPhase setter lets the reader clear it
		/// again.
		/// </summary>
		volatile private bool m_bNewWaitPhase;
		/// <summary>
		/// This field and the three after it carry one showDialog call's inputs and output over to
		/// the STA thread; all calls share them, so showDialogSTAMarshaller holds the lock on this
		/// while they are in use.
		/// </summary>
		private int m_nDialogID_Marshalled;
		private string[] m_pParams_Marshalled;
		private string m_strRet_Marshalled;
		private TShowDialogSTAMarshaller m_showDialogDelegate_Marshalled;
		/// <summary>
		/// Completion flag polled by showDialogSTAMarshaller; the STA thread writes it last, so the
		/// result and exception fields are already set when the poller sees true.
		/// </summary>
		volatile private bool m_bSTAThreadTerminate;
		/// <summary>
		/// Exception thrown by the dialog function on the STA thread, to be rethrown on the calling
		/// thread; null when the dialog finished normally.
		/// </summary>
		private Exception m_Exception_Marshalled;

		/**
		 *	@brief:	Dialog related members, see @link ISdcCOMInterface @endlink. They are implemented by the derived wrappers.
		*/
		public abstract void getNextDialogID(out int a_nID);
		public abstract void showDialog(int a_nDialogID, string[] a_pParams, out string a_strRet);
		public abstract void getFirstDialogID(out int a_nID);
		public abstract void getDialogCount(out int a_pCount);
		public abstract void getTargetCLSID(out string a_strTargetCLSID);
		public abstract void getDialogName(int a_nDialogID, out string a_strDialogName);
		public abstract void showReadError(string a_strDialogName, string a_strItem, byte a_nResult);
		public abstract void showWriteError(string a_strDialogName, string a_strItem, byte a_nResult);
		public abstract void getReadError(string a_strItem, byte a_nResult, out string a_strError);
		public abstract void getWriteError(string a_strItem, byte a_nResult, out string a_strError);

		/**
		 *	@var		protected IfProtocolAdapter m_ProtocolAdapter
		 *	@brief:		IfProtocolAdapter instance which is responsible for the communication.
		*/
		protected IfProtocolAdapter m_ProtocolAdapter = new CSdcProtocolAdapter();

        /**
         *	@var		protected string m_strLanguage
         *	@brief:		String which defines which language is currently set.
        */
		protected string m_strLanguage = "eng";
		/// <summary>
		/// Length in milliseconds of the current wait phase; serverDialog overwrites it with 72000
		/// for a cold start or with the connect timeout minus m_WAIT_DIALOG_DELAY for the connect
		/// phase.
		/// </summary>
		private int m_nWaitDlgTimeout = 15000;
		/// <summary>
		/// Localized text describing the current wait phase, always set together with
		/// m_nWaitDlgTimeout before m_bNewWaitPhase is raised.
		/// </summary>
		private string m_strWaitDlgItem = "";

		/**
		 *	@fn		CGenericCOMWrapper()
		 *	@brief:	Constructor. 
		*/
		public CGenericCOMWrapper() {
			// Loads the localized strings that the dialogs and the wait phase texts are taken
			// from.
			m_rm = new CLanguageResourceManager("SdcCOMInterfaceLanguages.xml");
		}

		/**
		 *	@fn		getProtocol(out int a_nProtocol)
		 *	@brief:	See @link ISdcCOMInterface.getProtocol @endlink 
		*/
		public virtual void getProtocol(out int a_nProtocol) {
			// m_lastError is reset before the call and written here on failure.
			try {
				m_lastError = null;
				a_nProtocol = m_ProtocolAdapter.getProtocol();
			} catch (Exception ex) {
				m_lastError = ex;
				throw new COMException();
			}
		}

		/**
		 *	@fn		clearGroup(string a_strGroupName)
		 *	@brief:	See @link ISdcCOMInterface.clearGroup @endlink 
		*/
		public virtual void clearGroup(string a_strGroupName) {
			// Pattern shared by the forwarders below: reset m_lastError so a later getLastError
			// reports only this call's failure, forward to the adapter, and on any exception keep
			// it in m_lastError and throw an empty COMException, which reaches the COM client as a
			// failure result while the message stays retrievable through getLastError.
			try {
				m_lastError = null;
				m_ProtocolAdapter.clearGroup(a_strGroupName);
			} catch (Exception ex) {
				m_lastError = ex;
				throw new COMException();
			}
		}

		/**
		 *	@fn		readGroupAsyncPrepare(string a_strGroupName)
		 *	@brief:	See @link ISdcCOMInterface.readGroupAsyncPrepare @endlink 
		*/
		public virtual void readGroupAsyncPrepare(string a_strGroupName) {
			try {
				m_lastError = null;
				m_ProtocolAdapter.readGroupAsyncPrepare(a_strGroupName);
			} catch (Exception ex) {
				m_lastError = ex;
				throw new COMException();
			}
		}

		/**
		 *	@fn		readGroupCyclicChangedWithTime(string a_strGroupName, string[] a_pItems, string[] a_pData, int[] a_pTimeStamps, byte[] a_pResults, out int a_nCount)
		 *	@brief:	See @link ISdcCOMInterface.readGroupCyclicChangedWithTime @endlink 
		*/
		public virtual void readGroupCyclicChangedWithTime(string a_strGroupName, string[] a_pItems, string[] a_pData, int[] a_pTimeStamps, byte[] a_pResults, out int a_nCount) {
			try {
				m_lastError = null;

				string[] pItems;
				string[] pData;
				int[] pTimeStamps;
				byte[] pResults;

				m_ProtocolAdapter.readGroupCyclicChangedWithTime(a_strGroupName, out pItems, out pData, out pTimeStamps, out pResults);
				// The caller preallocates all four arrays and they must hold at least as many
				// entries as the adapter returns; otherwise SetValue throws and the call fails
				// through the catch below. For example, 3 changed items copied into arrays of 10
				// give a_nCount 3, and slots 3 to 9 keep whatever they held before.
				a_nCount = pItems.Length;
				for (int i = 0; i < a_nCount; ++i) {
					a_pItems.SetValue(pItems[i], i);
					a_pData.SetValue(pData[i], i);
					a_pTimeStamps.SetValue(pTimeStamps[i], i);
					a_pResults.SetValue(pResults[i], i);
				}
			} catch (Exception ex) {
				m_lastError = ex;
				throw new COMException();
			}
		}

		/**
		 *	@fn		writeAsyncResult(string a_strItem, out byte a_pResult)
		 *	@brief:	See @link ISdcCOMInterface.writeAsyncResult @endlink 
		*/
		public virtual void writeAsyncResult(string a_strItem, out byte a_pResult) {
			try {
				m_lastError = null;
				m_ProtocolAdapter.writeAsyncResult(a_strItem, out a_pResult);
			} catch (Exception ex) {
				m_lastError = ex;
				throw new COMException();
			}
		}

		/**
		 *	@fn		readItem(string a_strItem, out string a_strData, out byte a_pResult)
		 *	@brief:	See @link ISdcCOMInterface.readItem @endlink 
		*/
		public virtual void readItem(string a_strItem, out string a_strData, out byte a_pResult) {
			try {
				m_lastError = null;
				m_ProtocolAdapter.readItem(a_strItem, out a_strData, out a_pResult);
			} catch (Exception ex) {
				m_lastError = ex;
				throw new COMException();
			}
		}

		/**
		 *	@fn		disconnectFromDevice()
		 *	@brief:	See @link ISdcCOMInterface.disconnectFromDevice @endlink 
		*/
		public virtual void disconnectFromDevice() {
			try {
				m_lastError = null;
				m_ProtocolAdapter.disconnectFromDevice();
			} catch (Exception ex) {
				m_lastError = ex;
				throw new COMException();
			}
		}

		/**
		 *	@fn		writeSync(string a_strItem, string a_strData, out byte a_pResult)
		 *	@brief:	See @link ISdcCOMInterface.writeSync @endlink 
		*/
		public virtual void writeSync(string a_strItem, string a_strData, out byte a_pResult) {
			try {
				m_lastError = null;
				m_ProtocolAdapter.writeSync(a_strItem, a_strData, out a_pResult);
			} catch (Exception ex) {
				m_lastError = ex;
				throw new COMException();
			}
		}

		/**
		 *	@fn		writeGroupAsync(string a_strGroupName, string[] a_pData)
		 *	@brief:	See @link ISdcCOMInterface.writeGroupAsync @endlink 
		*/
		public virtual void writeGroupAsync(string a_strGroupName, string[] a_pData) {
			try {
				m_lastError = null;
				m_ProtocolAdapter.writeGroupAsync(a_strGroupName, a_pData);
			} catch (Exception ex) {
				m_lastError = ex;
				throw new COMException();
			}
		}

		/**
		 *	@fn		readAsyncPrepare(string a_strItem)
		 *	@brief:	See @link ISdcCOMInterface.readAsyncPrepare @endlink 
		*/
		public virtual void readAsyncPrepare(string a_strItem) {
			try {
				m_lastError = null;
				m_ProtocolAdapter.readAsyncPrepare(a_strItem);
			} catch (Exception ex) {
				m_lastError = ex;
				throw new COMException();
			}
		}

		/**
		 *	@fn		getModuleName(out string a_strName)
		 *	@brief:	See @link ISdcCOMInterface.getModuleName @endlink 
		*/
		public virtual void getModuleName(out string a_strName) {
			try {
				m_lastError = null;
				m_ProtocolAdapter.getModuleName(out a_strName);
			} catch (Exception ex) {
				m_lastError = ex;
				throw new COMException();
			}
		}

		/**
		 *	@fn		readGroupItemWithTime(string a_strGroupName, string a_strItem, out string a_strData, out int a_pTimeStamp, out byte a_pResult)
		 *	@brief:	See @link ISdcCOMInterface.readGroupItemWithTime @endlink 
		*/
		public virtual void readGroupItemWithTime(string a_strGroupName, string a_strItem, out string a_strData, out int a_pTimeStamp, out byte a_pResult) {
			try {
				m_lastError = null;
				m_ProtocolAdapter.readGroupItemWithTime(a_strGroupName, a_strItem, out a_strData, out a_pTimeStamp, out a_pResult);
			} catch (Exception ex) {
				m_lastError = ex;
				throw new COMException();
			}
		}

		/**
		 *	@fn		removeItemListFromGroup(string a_strGroupName, string[] a_strItems, out int a_nCount)
		 *	@brief:	See @link ISdcCOMInterface.removeItemListFromGroup @endlink 
		*/
		public virtual void removeItemListFromGroup(string a_strGroupName, string[] a_strItems, out int a_nCount) {
			try {
				m_lastError = null;
				m_ProtocolAdapter.removeItemListFromGroup(a_strGroupName, a_strItems, out a_nCount);
			} catch (Exception ex) {
				m_lastError = ex;
				throw new COMException();
			}
		}

		/**
		 *	@fn		getAsyncGroupState(string a_strGroupName, out byte a_pState, out byte a_pProgress)
		 *	@brief:	See @link ISdcCOMInterface.getAsyncGroupState @endlink 
		*/
		public virtual void getAsyncGroupState(string a_strGroupName, out byte a_pState, out byte a_pProgress) {
			try {
				m_lastError = null;
				m_ProtocolAdapter.getAsyncGroupState(a_strGroupName, out a_pState, out a_pProgress);
			} catch (Exception ex) {
				m_lastError = ex;
				throw new COMException();
			}
		}

		/**
		 *	@fn		isItemMemberOfGroup(string a_strGroupName, string a_strItem, out byte a_bMember)
		 *	@brief:	See @link ISdcCOMInterface.isItemMemberOfGroup @endlink 
		*/
		public virtual void isItemMemberOfGroup(string a_strGroupName, string a_strItem, out byte a_bMember) {
			try {
				m_lastError = null;
				// Adapter booleans become 0 or 1 for COM; the out value is set to 0 first so it is
				// assigned even when the check is false.
				a_bMember = 0;
				if (m_ProtocolAdapter.isItemMemberOfGroup(a_strGroupName, a_strItem) == true)
					a_bMember = 1;
			} catch (Exception ex) {
				m_lastError = ex;
				throw new COMException();
			}
		}

		/**
		 *	@fn		getGroupCount(string a_strGroupName, out int a_pCount)
		 *	@brief:	See @link ISdcCOMInterface.getGroupCount @endlink 
		*/
		public virtual void getGroupCount(string a_strGroupName, out int a_pCount) {
			try {
				m_lastError = null;
				a_pCount = m_ProtocolAdapter.getGroupCount(a_strGroupName);
			} catch (Exception ex) {
				m_lastError = ex;
				throw new COMException();
			}
		}

		/**
		 *	@fn		readGroupCyclicRegister(string a_strGroupName)
		 *	@brief:	See @link ISdcCOMInterface.readGroupCyclicRegister @endlink 
		*/
		public virtual void readGroupCyclicRegister(string a_strGroupName) {
			try {
				m_lastError = null;
				m_ProtocolAdapter.readGroupCyclicRegister(a_strGroupName);
			} catch (Exception ex) {
				m_lastError = ex;
				throw new COMException();
			}
		}

		/**
		 *	@fn		readCyclicRegister(string a_strItem)
		 *	@brief:	See @link ISdcCOMInterface.readCyclicRegister @endlink 
		*/
		public virtual void readCyclicRegister(string a_strItem) {
			try {
				m_lastError = null;
				m_ProtocolAdapter.readCyclicRegister(a_strItem);
			} catch (Exception ex) {
				m_lastError = ex;
				throw new COMException();
			}
		}

		/**
		 *	@fn		readGroupCyclicUnregister(string a_strGroupName)
		 *	@brief:	See @link ISdcCOMInterface.readGroupCyclicUnregister @endlink 
		*/
		public virtual void readGroupCyclicUnregister(string a_strGroupName) {
			try {
				m_lastError = null;
				m_ProtocolAdapter.readGroupCyclicUnregister(a_strGroupName);
			} catch (Exception ex) {
				m_lastError = ex;
				throw new COMException();
			}
		}

		/**
		 *	@fn		readGroupItem(string a_strGroupName, string a_strItem, out string a_strData, out byte a_pResult)
		 *	@brief:	See @link ISdcCOMInterface.readGroupItem @endlink 
		*/
		public virtual void readGroupItem(string a_strGroupName, string a_strItem, out string a_strData, out byte a_pResult) {
			try {
				m_lastError = null;
				m_ProtocolAdapter.readGroupItem(a_strGroupName, a_strItem, out a_strData, out a_pResult);
			} catch (Exception ex) {
				m_lastError = ex;
				throw new COMException();
			}
		}

		/**
		 *	@fn		writeGroupAsyncResults(string a_strGroupName, byte[] a_pResults)
		 *	@brief:	See @link ISdcCOMInterface.writeGroupAsyncResults @endlink 
		*/
		public virtual void writeGroupAsyncResults(string a_strGroupName, byte[] a_pResults) {
			try {
				m_lastError = null;
				byte[] pResults;
				// Results are copied by position into the caller's array, which must be at least
				// as long as the adapter's result or the copy throws and the call reports failure.
				m_ProtocolAdapter.writeGroupAsyncResults(a_strGroupName, out pResults);
				for (int i=0; i<pResults.Length; ++i)
					a_pResults[i] = pResults[i];
			} catch (Exception ex) {
				m_lastError = ex;
				throw new COMException();
			}
		}

		/**
		 *	@fn		clearAllGroups()
		 *	@brief:	See @link ISdcCOMInterface.clearAllGroups @endlink 
		*/
		public virtual void clearAllGroups() {
			try {
				m_lastError = null;
				m_ProtocolAdapter.clearAllGroups();
			} catch (Exception ex) {
				m_lastError = ex;
				throw new COMException();
			}
		}

		/**
		 *	@fn		readGroupCyclicChanged(string a_strGroupName, string[] a_pItems, string[] a_pData, byte[] a_pResults, out int a_nCount)
		 *	@brief:	See @link ISdcCOMInterface.readGroupCyclicChanged @endlink 
		*/
		public virtual void readGroupCyclicChanged(string a_strGroupName, string[] a_pItems, string[] a_pData, byte[] a_pResults, out int a_nCount) {
			try {
				m_lastError = null;

				string[] pItems;
				string[] pData;
				byte[] pResults;

				m_ProtocolAdapter.readGroupCyclicChanged(a_strGroupName, out pItems, out pData, out pResults);
				// Only the first a_nCount slots of each caller array are overwritten; entries
				// beyond it keep their earlier contents.
				a_nCount = pItems.Length;
				for (int i=0; i<a_nCount; i++) {
					a_pItems[i] = pItems[i];
					a_pData[i] = pData[i];
					a_pResults[i] = pResults[i];
				}
			} catch (Exception ex) {
				m_lastError = ex;
				throw new COMException();
			}
		}

		/**
		 *	@fn		connectToDevice()
		 *	@brief:	See @link ISdcCOMInterface.connectToDevice @endlink 
		*/
		public virtual void connectToDevice() {
			try {
				m_lastError = null;
				m_ProtocolAdapter.connectToDevice();
			} catch (Exception ex) {
				m_lastError = ex;
				throw new COMException();
			}
		}

		/**
		 *	@fn		isDeviceConnected(out byte a_bConnected)
		 *	@brief:	See @link ISdcCOMInterface.isDeviceConnected @endlink 
		*/
		public virtual void isDeviceConnected(out byte a_bConnected) {
			try {
				m_lastError = null;
				a_bConnected = 0;
				if (m_ProtocolAdapter.isDeviceConnected() == true)
					a_bConnected = 1;
			} catch (Exception ex) {
				m_lastError = ex;
				throw new COMException();
			}
		}

		/**
		 *	@fn		writeGroupSync(string a_strGroupName, string[] a_pData, byte[] a_pResults)
		 *	@brief:	See @link ISdcCOMInterface.writeGroupSync @endlink 
		*/
		public virtual void writeGroupSync(string a_strGroupName, string[] a_pData, byte[] a_pResults) {
			try {
				m_lastError = null;
				byte[] pResults;
				m_ProtocolAdapter.writeGroupSync(a_strGroupName, a_pData, out pResults);
				for (int i=0; i<pResults.Length; ++i)
					a_pResults[i] = pResults[i];
			} catch (Exception ex) {
				m_lastError = ex;
				throw new COMException();
			}
		}

		/**
		 *	@fn		readGroupWithTime(string a_strGroupName, string[] a_pData, int[] a_pTimeStamps, byte[] a_pResults)
		 *	@brief:	See @link ISdcCOMInterface.readGroupWithTime @endlink 
		*/
		public virtual void readGroupWithTime(string a_strGroupName, string[] a_pData, int[] a_pTimeStamps, byte[] a_pResults) {
			try {
				m_lastError = null;

				string[] pData;
				int[] pTimeStamps;
				byte[] pResults;

				m_ProtocolAdapter.readGroupWithTime(a_strGroupName, out pData, out pTimeStamps, out pResults);
				// No count is returned here, so the caller relies on the group size it already
				// knows to read the filled slots.
				for (int i=0; i<pData.Length; i++) {
					a_pData[i] = pData[i];
					a_pTimeStamps[i] = pTimeStamps[i];
					a_pResults[i] = pResults[i];
				}
			} catch (Exception ex) {
				m_lastError = ex;
				throw new COMException();
			}
		}

		/**
		 *	@fn		writeAsync(string a_strItem, string a_strData)
		 *	@brief:	See @link ISdcCOMInterface.writeAsync @endlink 
		*/
		public virtual void writeAsync(string a_strItem, string a_strData) {
			try {
				m_lastError = null;
				m_ProtocolAdapter.writeAsync(a_strItem, a_strData);
			} catch (Exception ex) {
				m_lastError = ex;
				throw new COMException();
			}
		}

		/**
		 *	@fn		getGroupMembers(string a_strGroupName, string[] a_pMembers, out int a_nCount)
		 *	@brief:	See @link ISdcCOMInterface.getGroupMembers @endlink 
		*/
		public virtual void getGroupMembers(string a_strGroupName, string[] a_pMembers, out int a_nCount) {
			try {
				m_lastError = null;

				string[] pMembers;
				m_ProtocolAdapter.getGroupMembers(a_strGroupName, out pMembers);
				// a_nCount reports how many leading slots of a_pMembers now hold member names.
				a_nCount = pMembers.Length;
				for (int i=0; i<a_nCount; i++) {
					a_pMembers[i] = pMembers[i];
				}
			} catch (Exception ex) {
				m_lastError = ex;
				throw new COMException();
			}
		}

		/**
		 *	@fn		readGroup(string a_strGroupName, string[] a_pData, byte[] a_pResults)
		 *	@brief:	See @link ISdcCOMInterface.readGroup @endlink 
		*/
		public virtual void readGroup(string a_strGroupName, string[] a_pData, byte[] a_pResults) {
			try {
				m_lastError = null;

				string[] pData;
				byte[] pResults;
				m_ProtocolAdapter.readGroup(a_strGroupName, out pData, out pResults);
				for (int i = 0; i < pData.Length; ++i) {
					a_pData[i] = pData[i];
					a_pResults[i] = pResults[i];
				}
			} catch (Exception ex) {
				m_lastError = ex;
				throw new COMException();
			}
		}

		/**
		 *	@fn		addItemListToGroup(string a_strGroupName, string[] a_strItems)
		 *	@brief:	See @link ISdcCOMInterface.addItemListToGroup @endlink 
		*/
		public virtual void addItemListToGroup(string a_strGroupName, string[] a_strItems) {
			try {
				m_lastError = null;
				m_ProtocolAdapter.addItemListToGroup(a_strGroupName, a_strItems);
			} catch (Exception ex) {
				m_lastError = ex;
				throw new COMException();
			}
		}

		/**
		 *	@fn		readCyclicUnregisterAll()
		 *	@brief:	See @link ISdcCOMInterface.readCyclicUnregisterAll @endlink 
		*/
		public virtual void readCyclicUnregisterAll() {
			try {
				m_lastError = null;
				m_ProtocolAdapter.readCyclicUnregisterAll();
			} catch (Exception ex) {
				m_lastError = ex;
				throw new COMException();
			}
		}

		/**
		 *	@fn		readItemWithTime(string a_strItem, out string a_pData, out int a_pTimeStamp, out byte a_pResult)
		 *	@brief:	See @link ISdcCOMInterface.readItemWithTime @endlink 
		*/
		public virtual void readItemWithTime(string a_strItem, out string a_pData, out int a_pTimeStamp, out byte a_pResult) {
			try {
				m_lastError = null;
				m_ProtocolAdapter.readItemWithTime(a_strItem, out a_pData, out a_pTimeStamp, out a_pResult);
			} catch (Exception ex) {
				m_lastError = ex;
				throw new COMException();
			}
		}

		/**
		 *	@fn		readCyclicUnregister(string a_strItem)
		 *	@brief:	See @link ISdcCOMInterface.readCyclicUnregister @endlink 
		*/
		public virtual void readCyclicUnregister(string a_strItem) {
			try {
				m_lastError = null;
				m_ProtocolAdapter.readCyclicUnregister(a_strItem);
			} catch (Exception ex) {
				m_lastError = ex;
				throw new COMException();
			}
		}

		/**
		 *	@fn		setLanguage(string a_strLanguage)
		 *	@brief:	See @link ISdcCOMInterface.setLanguage @endlink 
		*/
		public virtual void setLanguage(string a_strLanguage) {
			try {
				// Order is adapter, then resource manager, then the field: if the adapter rejects
				// the language, neither the dialog strings nor m_strLanguage change. m_lastError
				// is reset before the call.
				m_lastError = null;
				m_ProtocolAdapter.setLanguage(a_strLanguage);
				m_rm.setLanguage(a_strLanguage);
				m_strLanguage = a_strLanguage;
			} catch (Exception ex) {
				m_lastError = ex;
				throw new COMException();
			}
		}

		/**
		 *	@fn		getLastError(out string a_pError, int a_nFlag)
		 *	@brief:	See @link ISdcCOMInterface.getLastError @endlink 
		*/
		public virtual void getLastError(out string a_pError, int a_nFlag) {
			// Reports the exception kept by the last failing wrapper call; a
			// CGetLastErrorException is rendered in the language set through setLanguage, any
			// other exception with its plain ToString. When no exception was kept, the adapter's
			// own last-error text is returned instead.
			if (m_lastError != null)
			{
				// is exception type CGetLastErrorException?
				if (m_lastError is CGetLastErrorException)
				{
					// do some extra language treatment
					a_pError = ((CGetLastErrorException)m_lastError).ToString(m_strLanguage);
				} else {
					// output the base exception
					a_pError = m_lastError.ToString();
				}
			}
			else
				a_pError = m_ProtocolAdapter.getLastError();
		}

		/**
		 *	@fn		getLastItemError(string a_strItem, out string a_pError)
		 *	@brief:	See @link ISdcCOMInterface.getLastItemError @endlink 
		*/
		public virtual void getLastItemError(string a_strItem, out string a_pError) {
			// Read straight from the adapter; m_lastError is neither read nor changed.
			a_pError = m_ProtocolAdapter.getLastItemError(a_strItem);
		}

		/**
		 *	@fn		getMonitorFunctionCount(out int a_nCount)
		 *	@brief:	See @link ISdcCOMInterface.getMonitorFunctionCount @endlink 
		*/
		public void getMonitorFunctionCount(out int a_nCount) {
			try {
				m_lastError = null;
				a_nCount = m_ProtocolAdapter.getMonitorFunctionCount();
			} catch (Exception ex) {
				m_lastError = ex;
				throw new COMException();
			}
		}

		/**
		 *	@fn		getNotificationMethod(string[] a_strParams, out int a_nCount)
		 *	@brief:	See @link ISdcCOMInterface.getNotificationMethod @endlink 
		*/
		public virtual void getNotificationMethod(string[] a_strParams, out int a_nCount) {
			try {
				m_lastError = null;
				string[] pMethods = m_ProtocolAdapter.getNotificationMethod();
				a_nCount = pMethods.Length;
				for (int i=0; i<a_nCount; i++)
					a_strParams[i] = pMethods[i];
			} catch (Exception ex) {
				m_lastError = ex;
				throw new COMException();
			}
		}

		/**
		 *	@fn		getMonitorFunction(int a_nHandle, out string a_strFunctionName, out string a_strFunction, out string a_strErrorMessage, string[] a_strItems, out int a_nItemCount, out int a_nFlags)
		 *	@brief:	See @link ISdcCOMInterface.getMonitorFunction @endlink 
		*/
		public virtual void getMonitorFunction(int a_nHandle, out string a_strFunctionName, out string a_strFunction, out string a_strErrorMessage, string[] a_strItems, out int a_nItemCount, out int a_nFlags) {
			try {
				m_lastError = null;
				string[] pItems;
				m_ProtocolAdapter.getMonitorFunction(a_nHandle, out a_strFunctionName, out a_strFunction, out a_strErrorMessage, out pItems, out a_nFlags);
				// Only the item list needs copying into the caller's array; the name, function,
				// message and flags pass straight through as out parameters.
				a_nItemCount = pItems.Length;
				for (int i = 0; i < a_nItemCount; i++)
					a_strItems[i] = pItems[i];
			} catch (Exception ex) {
				m_lastError = ex;
				throw new COMException();
			}
		}

		/**
		 *	@fn		setNotificationMethod(string[] a_strParams)
		 *	@brief:	See @link ISdcCOMInterface.setNotificationMethod @endlink 
		*/
		public virtual void setNotificationMethod(string[] a_strParams) {
			try {
				m_lastError = null;
				m_ProtocolAdapter.setNotificationMethod(a_strParams);
			} catch (Exception ex) {
				m_lastError = ex;
				throw new COMException();
			}
		}

		/**
		 *	@fn		unregisterMonitorFunction(int a_nHandle)
		 *	@brief:	See @link ISdcCOMInterface.unregisterMonitorFunction @endlink 
		*/
		public virtual void unregisterMonitorFunction(int a_nHandle) {
			try {
				m_lastError = null;
				m_ProtocolAdapter.unregisterMonitorFunction(a_nHandle);
			} catch (Exception ex) {
				m_lastError = ex;
				throw new COMException();
			}
		}

		/**
		 *	@fn		getMonitorFunctions(int[] a_nHandles)
		 *	@brief:	See @link ISdcCOMInterface.getMonitorFunctions @endlink 
		*/
		public virtual void getMonitorFunctions(int[] a_nHandles) {
			try {
				m_lastError = null;
				// No count is returned; only the first pHandles.Length entries of a_nHandles are
				// written.
				int[] pHandles = m_ProtocolAdapter.getMonitorFunctions();
				for (int i = 0; i < pHandles.Length; i++)
					a_nHandles[i] = pHandles[i];
			} catch (Exception ex) {
				m_lastError = ex;
				throw new COMException();
			}
		}

		/**
		 *	@fn		registerMonitorFunction(string a_strFunctionName, string a_strFunction, string a_strErrorMessage, string[] a_strItems, int a_nFlags, out int a_nHandle)
		 *	@brief:	See @link ISdcCOMInterface.registerMonitorFunction @endlink 
		*/
		public virtual void registerMonitorFunction(string a_strFunctionName, string a_strFunction, string a_strErrorMessage, string[] a_strItems, int a_nFlags, out int a_nHandle) {
			try {
				m_lastError = null;
				m_ProtocolAdapter.registerMonitorFunction(a_strFunctionName, a_strFunction, a_strErrorMessage, a_strItems, a_nFlags, out a_nHandle);
			} catch (Exception ex) {
				m_lastError = ex;
				throw new COMException();
			}
		}

		/**
		 *	@fn		testNotification()
		 *	@brief:	See @link ISdcCOMInterface.testNotification @endlink 
		*/
		public virtual void testNotification() {
			try {
				m_lastError = null;
				m_ProtocolAdapter.testNotification();
			} catch (Exception ex) {
				m_lastError = ex;
				throw new COMException();
			}
		}

		/**
		 *	@fn		getConnection(out string a_strConnection)
		 *	@brief:	See @link ISdcCOMInterface.getConnection @endlink 
		*/
		public virtual void getConnection(out string a_strConnection) {
			try {
				m_lastError = null;
				a_strConnection = m_ProtocolAdapter.getConnection();
			} catch (Exception ex) {
				m_lastError = ex;
				throw new COMException();
			}
		}

		/**
		 *	@fn		isServerConnected(out byte a_bConnected)
		 *	@brief:	See @link ISdcCOMInterface.isServerConnected @endlink 
		*/
		public virtual void isServerConnected(out byte a_bConnected) {
			try {
				m_lastError = null;
				a_bConnected = 0;
				if (m_ProtocolAdapter.isServerConnected() == true)
					a_bConnected = 1;
			} catch (Exception ex) {
				m_lastError = ex;
				throw new COMException();
			}
		}

		/**
		 *	@fn		setConnection(string a_strConnection)
		 *	@brief:	See @link ISdcCOMInterface.setConnection @endlink 
		*/
		public virtual void setConnection(string a_strConnection) {
			try {
				m_lastError = null;
				m_ProtocolAdapter.setConnection(a_strConnection);
			} catch (Exception ex) {
				m_lastError = ex;
				throw new COMException();
			}
		}

		/**
		 *	@fn		connectToServerThroughNameService(string a_strNameServerAddr, int a_nNameServerPort, string a_strUserName, string a_strPassword, string a_strReqDeviceName, int a_nTimeout, byte a_bReconnect, byte a_nProtocol)
		 *	@brief:	See @link ISdcCOMInterface.connectToServerThroughNameService @endlink 
		*/
		public virtual void connectToServerThroughNameService(string a_strNameServerAddr, int a_nNameServerPort, string a_strUserName, string a_strPassword, string a_strReqDeviceName, int a_nTimeout, byte a_bReconnect, byte a_nProtocol) {
			try {
				m_lastError = null;
				m_ProtocolAdapter.connectToServerThroughNameService(a_strNameServerAddr, a_nNameServerPort, a_strUserName, a_strPassword, a_strReqDeviceName, a_nTimeout, a_bReconnect, a_nProtocol);
			} catch (Exception ex) {
				m_lastError = ex;
				throw new COMException();
			}
		}

		/**
		 *	@fn		getDeviceCountFromNameSericve(string a_strNameServerAddr, int a_nNameServerPort, string a_strUserName, string a_strPassword, out int a_pCount)
		 *	@brief:	See @link ISdcCOMInterface.getDeviceCountFromNameSericve @endlink 
		*/
		public virtual void getDeviceCountFromNameSericve(string a_strNameServerAddr, int a_nNameServerPort, string a_strUserName, string a_strPassword, out int a_pCount) {
			try {
				m_lastError = null;
				m_ProtocolAdapter.getDeviceCountFromNameSericve(a_strNameServerAddr, a_nNameServerPort, a_strUserName, a_strPassword, out a_pCount);
			} catch (Exception ex) {
				m_lastError = ex;
				throw new COMException();
			}
		}

		/**
		 *	@fn		getDeviceServerAddressFromNameService(string a_strNameServerAddr, int a_nNameServerPort, string a_strUserName, string a_strPassword, string a_strReqDeviceName, out string a_pDeviceAddr, out int a_nDeviceServerPort, out int a_pTimeLastUpdated)
		 *	@brief:	See @link ISdcCOMInterface.getDeviceServerAddressFromNameService @endlink 
		*/
		public virtual void getDeviceServerAddressFromNameService(string a_strNameServerAddr, int a_nNameServerPort, string a_strUserName, string a_strPassword,string a_strReqDeviceName, out string a_pDeviceAddr, out int a_nDeviceServerPort, out int a_pTimeLastUpdated)	{
			try {
				m_lastError = null;
				m_ProtocolAdapter.getDeviceServerAddressFromNameService(a_strNameServerAddr, a_nNameServerPort, a_strUserName, a_strPassword, a_strReqDeviceName, out a_pDeviceAddr, out a_nDeviceServerPort, out a_pTimeLastUpdated);
			} catch (Exception ex) {
				m_lastError = ex;
				throw new COMException();
			}
		}

		/**
		 *	@fn		getUserCount(out int a_nCount)
		 *	@brief:	See @link ISdcCOMInterface.getUserCount @endlink 
		*/
		public virtual void getUserCount(out int a_nCount) {
			try {
				m_lastError = null;
				a_nCount = m_ProtocolAdapter.getUserCount();
			} catch (Exception ex) {
				m_lastError = ex;
				throw new COMException();
			}
		}

		/**
		 *	@fn		setTargetCoClass(string a_strCLSID)
		 *	@brief:	See @link ISdcCOMInterface.setTargetCoClass @endlink 
		*/
		public virtual void setTargetCoClass(string a_strCLSID) {
			try {
				m_lastError = null;
				m_ProtocolAdapter.setTargetCoClass(a_strCLSID);
			} catch (Exception ex) {
				m_lastError = ex;
				throw new COMException();
			}
		}

		/**
		 *	@fn		getUsers(string[] a_strUserNames)
		 *	@brief:	See @link ISdcCOMInterface.getUsers @endlink 
		*/
		public virtual void getUsers(string[] a_strUserNames) {
			try {
				m_lastError = null;
				string[] pUsers = m_ProtocolAdapter.getUsers();
				for (int i=0; i<pUsers.Length; i++)
					a_strUserNames[i] = pUsers[i];
			} catch (Exception ex) {
				m_lastError = ex;
				throw new COMException();
			}
		}

		/**
		 *	@fn		getServerProperties(out TServerProperties a_pProperties)
		 *	@brief:	See @link ISdcCOMInterface.getServerProperties @endlink 
		*/
		public virtual void getServerProperties(out TServerProperties a_pProperties) {
			try {
				m_lastError = null;
				TServerProperties oProperties;
				// The adapter returns the BaseInterfaces struct with bool flags, while the out
				// parameter is the COM-facing TServerProperties of this namespace with byte flags,
				// so each flag is mapped to 0 or 1 and the numeric and string fields are copied
				// one by one.
				IXRIRIO.BaseInterfaces.TServerProperties pProperties = m_ProtocolAdapter.getServerProperties();
				oProperties = default(TServerProperties);
				oProperties.bAdditionalServices = 0;
				if (pProperties.bAdditionalServices == true)
					oProperties.bAdditionalServices = 1;
				oProperties.bMultiSCM = 0;
				if (pProperties.bMultiSCM == true)
					oProperties.bMultiSCM = 1;
				oProperties.bMultiThreaded = 0;
				if (pProperties.bMultiThreaded == true)
					oProperties.bMultiThreaded = 1;
				oProperties.bReadOnly = 0;
				if (pProperties.bReadOnly == true)
					oProperties.bReadOnly = 1;
				oProperties.bWebServer = 0;
				if (pProperties.bWebServer == true)
					oProperties.bWebServer = 1;
				oProperties.nMaxGroups = pProperties.nMaxGroups;
				oProperties.nMaxItems = pProperties.nMaxItems;
				oProperties.nPing = pProperties.nPing;
				oProperties.nReceiveSpeed = pProperties.nReceiveSpeed;
				oProperties.nSendSpeed = pProperties.nSendSpeed;
				oProperties.nServerCommandDelay = pProperties.nServerCommandDelay;
				oProperties.nSize = pProperties.nSize;
				oProperties.nSyncTimeout = pProperties.nSyncTimeout;
				oProperties.strComputerName = pProperties.strComputerName;
				oProperties.strServer = pProperties.strServer;
				oProperties.strUserName = pProperties.strUserName;
				a_pProperties = oProperties;
			} catch (Exception ex) {
				m_lastError = ex;
				throw new COMException();
			}
		}

		/**
		 *	@fn		disconnectFromServer()
		 *	@brief:	See @link ISdcCOMInterface.disconnectFromServer @endlink 
		*/
		public virtual void disconnectFromServer() {
			try {
				m_lastError = null;
				m_ProtocolAdapter.disconnectFromServer();
			} catch (Exception ex) {
				m_lastError = ex;
				throw new COMException();
			}
		}

		/**
		 *	@fn		setServerPort(int a_nPort)
		 *	@brief:	See @link ISdcCOMInterface.setServerPort @endlink 
		*/
		public virtual void setServerPort(int a_nPort) {
			try {
				m_lastError = null;
				m_ProtocolAdapter.setServerPort(a_nPort);
				// Persisted only after the adapter accepted the port; serverDialog reads this same
				// ServerPort value as its initial setting.
				saveIntParam("SdcCOMInterface", "ServerPort", a_nPort);
			} catch (Exception ex) {
				m_lastError = ex;
				throw new COMException();
			}
		}

		/**
		 *	@fn		getDeviceParams(string[] a_pParams, out int a_nCount)
		 *	@brief:	See @link ISdcCOMInterface.getDeviceParams @endlink 
		*/
		public virtual void getDeviceParams(string[] a_pParams, out int a_nCount) {
			try {
				m_lastError = null;
				string[] oDevParams = m_ProtocolAdapter.getDeviceParams();

				a_nCount = 0;
				// Copies every adapter parameter in order while counting; with four parameters
				// a_nCount ends at 4, and a_pParams needs at least four slots or SetValue throws.
				foreach (string sParam in oDevParams) {
					a_pParams.SetValue(sParam, a_nCount);
					a_nCount++;
				}
			} catch (Exception ex) {
				m_lastError = ex;
				throw new COMException();
			}
		}

		/**
		 *	@fn		getCommunicationParams(string[] a_pParams, out int a_nCount)
		 *	@brief:	See @link ISdcCOMInterface.getCommunicationParams @endlink 
		*/
		public virtual void getCommunicationParams(string[] a_pParams, out int a_nCount) {
			try {
				m_lastError = null;
				string[] oCommParams = m_ProtocolAdapter.getCommunicationParams();

				a_nCount = 0;
				foreach (string sParam in oCommParams) {
					a_pParams[a_nCount] = sParam;
					a_nCount++;
				}
			} catch (Exception ex) {
				m_lastError = ex;
				throw new COMException();
			}
		}

		/**
		 *	@fn		setDeviceParams(string[] a_pParams)
		 *	@brief:	See @link ISdcCOMInterface.setDeviceParams @endlink 
		*/
		public virtual void setDeviceParams(string[] a_pParams) {
			try {
				m_lastError = null;
				m_ProtocolAdapter.setDeviceParams(a_pParams);
			} catch (Exception ex) {
				m_lastError = ex;
				throw new COMException();
			}
		}

		/**
		 *	@fn		connectToServer(int a_nTimeout, byte a_bReconnect, byte a_nProtocol)
		 *	@brief:	See @link ISdcCOMInterface.connectToServer @endlink 
		*/
		public virtual void connectToServer(int a_nTimeout, byte a_bReconnect, byte a_nProtocol) {
			try {
				m_lastError = null;
				m_ProtocolAdapter.connectToServer(a_nTimeout, a_bReconnect, a_nProtocol);
			} catch (Exception ex) {
				m_lastError = ex;
				throw new COMException();
			}
		}

		/**
		 *	@fn		getDevicesFromNameService(string a_strNameServerAddr, int a_nNameServerPort, string a_strUserName, string a_strPassword, string[] a_pDevices, int[] a_pLastUpdateTimes)
		 *	@brief:	See @link ISdcCOMInterface.getDevicesFromNameService @endlink 
		*/
		public virtual void getDevicesFromNameService(string a_strNameServerAddr, int a_nNameServerPort, string a_strUserName, string a_strPassword, string[] a_pDevices, int[] a_pLastUpdateTimes) {
			try {
				m_lastError = null;
				// The caller's arrays are handed to the adapter to fill directly rather than
				// copied here.
				m_ProtocolAdapter.getDevicesFromNameService(a_strNameServerAddr, a_nNameServerPort, a_strUserName, a_strPassword, a_pDevices, a_pLastUpdateTimes);
			} catch (Exception ex) {
				m_lastError = ex;
				throw new COMException();
			}
		}

		/**
		 *	@fn		setServerAddress(string a_strAddr)
		 *	@brief:	See @link ISdcCOMInterface.setServerAddress @endlink 
		*/
		public virtual void setServerAddress(string a_strAddr) {
			try {
				m_lastError = null;
				m_ProtocolAdapter.setServerAddress(a_strAddr);
				// Persisted only after the adapter accepted the address; serverDialog starts from
				// this ServerAddr value.
				saveStringParam("SdcCOMInterface", "ServerAddr", a_strAddr);
			} catch (Exception ex) {
				m_lastError = ex;
				throw new COMException();
			}
		}

		/**
		 *	@fn		getServerPort(out int a_nPort)
		 *	@brief:	See @link ISdcCOMInterface.getServerPort @endlink 
		*/
		public virtual void getServerPort(out int a_nPort) {
			try {
				m_lastError = null;
				a_nPort = m_ProtocolAdapter.getServerPort();
			} catch (Exception ex) {
				m_lastError = ex;
				throw new COMException();
			}
		}

		/**
		 *	@fn		setCommunicationParams(string[] a_pParams)
		 *	@brief:	See @link ISdcCOMInterface.setCommunicationParams @endlink 
		*/
		public virtual void setCommunicationParams(string[] a_pParams) {
			try {
				m_lastError = null;
				m_ProtocolAdapter.setCommunicationParams(a_pParams);
			} catch (Exception ex) {
				m_lastError = ex;
				throw new COMException();
			}
		}

		/**
		 *	@fn		getServerAddress(out string a_strAddr)
		 *	@brief:	See @link ISdcCOMInterface.getServerAddress @endlink 
		*/
		public virtual void getServerAddress(out string a_strAddr) {
			try {
				m_lastError = null;
				a_strAddr = m_ProtocolAdapter.getServerAddress();
			} catch (Exception ex) {
				m_lastError = ex;
				throw new COMException();
			}
		}

		/**
		 *	@fn		releaseAdditonalService(int a_nHandle)
		 *	@brief:	See @link ISdcCOMInterface.releaseAdditonalService @endlink 
		*/
		public virtual void releaseAdditonalService(int a_nHandle) {
			try {
				m_lastError = null;
				m_ProtocolAdapter.releaseAdditonalService(a_nHandle);
			} catch (Exception ex) {
				m_lastError = ex;
				throw new COMException();
			}
		}

		/**
		 *	@fn		requestAdditionalService(string a_strCLSID, byte a_bBinaryService, string[] a_pLocalParams, string[] a_pRemoteParams, out int a_pHandle)
		 *	@brief:	See @link ISdcCOMInterface.requestAdditionalService @endlink 
		*/
		public virtual void requestAdditionalService(string a_strCLSID, byte a_bBinaryService, string[] a_pLocalParams, string[] a_pRemoteParams, out int a_pHandle) {
			try {
				m_lastError = null;
				m_ProtocolAdapter.requestAdditionalService(a_strCLSID, a_bBinaryService, a_pLocalParams, a_pRemoteParams, out a_pHandle);
			} catch (Exception ex) {
				m_lastError = ex;
				throw new COMException();
			}
		}

		/**
		 *	@fn		callInLog()
		 *	@brief:	Barricade for Log and Debug messages.
		 *	@remark:	Conditional exeution only in DEBUG mode.
		*/
		[Conditional("DEBUG")]
			private void callInLog() {
		}

		/**
		 *	@fn		serverDialog(string[] a_strParams)
		 *	@brief:	Open and handle the Server Connection dialog box.
		*/
		protected void serverDialog(string[] a_strParams) {
			CServerForm oServerForm = new CServerForm(m_rm);
			oServerForm.protocol = loadIntParam("SdcCOMInterface", "Protocol", 0);
			oServerForm.automaticConnect = loadBoolParam("SdcCOMInterface", "Automatic", true);
			oServerForm.serverAddress = loadStringParam("SdcCOMInterface", "ServerAddr", "127.0.0.1");
			oServerForm.serverPort = loadIntParam("SdcCOMInterface", "ServerPort", 55000);
			int nOpenType = loadIntParam("SdcCOMInterface", "ServerCombo", 0);
			oServerForm.connectionMethod = (CServerForm.TConnectionMethod)nOpenType;

			//Check if we are able to only connect to the server without showing the dialog
			if (a_strParams != null && a_strParams.Length > 0 && a_strParams[0] != "0" || (!oServerForm.automaticConnect || oServerForm.connectionMethod != CServerForm.TConnectionMethod.local))
			{
				// The form is shown unless all of these hold: no parameter or a first parameter of
				// "0", automatic connect on, and the local method; && binds tighter than ||, so a
				// first parameter other than "0" forces the form on its own. Cancelling returns
				// without saving or connecting.
				if (oServerForm.ShowDialog() != DialogResult.OK)
				{
					return;
				}
			}

			// The form's values are saved even when it wasn't shown, which writes the loaded
			// values, defaults included, back to the registry.
			saveBoolParam("SdcCOMInterface", "Automatic", oServerForm.automaticConnect);
			saveStringParam("SdcCOMInterface", "ServerAddr", oServerForm.serverAddress);
			saveIntParam("SdcCOMInterface", "ServerPort", oServerForm.serverPort);
			saveIntParam("SdcCOMInterface", "ServerCombo", (int)oServerForm.connectionMethod);
			saveIntParam("SdcCOMInterface", "Protocol", oServerForm.protocol);

			// An existing connection is dropped first, and the pause gives the server time to
			// release it before reconnecting.
			if (m_ProtocolAdapter.isServerConnected()) {
				//Disconnect existing server connection
				m_ProtocolAdapter.disconnectFromServer();
				Thread.Sleep(m_WAIT_DIALOG_DELAY);
			}

			// Per-attempt connect timeout in milliseconds, raised to 15000 for the local method;
			// the retry loop below runs for three times this value.
			int nDefaultConnectTimeout = 5000;

			// The wait form gets its own background thread so this thread can block in connect
			// calls; m_bDone is cleared before Start so the thread's delayed check sees this run's
			// state.
			Thread thWaitDialog = new Thread(new ThreadStart(waitDialogThread));
			thWaitDialog.IsBackground = true;
			m_bDone = false;
			thWaitDialog.Start();

			try
			{
				switch (oServerForm.connectionMethod) 
					{
						case CServerForm.TConnectionMethod.local:
							
							// The local method ignores the form's address, port and protocol and
							// always uses loopback, port 55000 and protocol 0.
							m_ProtocolAdapter.setServerAddress("127.0.0.1");
							m_ProtocolAdapter.setServerPort(55000);
							oServerForm.protocol = 0;
							nDefaultConnectTimeout = 15000;
							break;
						case CServerForm.TConnectionMethod.tcpip:
							
							if (oServerForm.protocol == 1)
							{
								IWebProxy defaultProxy = WebRequest.DefaultWebProxy;
								System.Uri proxyUri = defaultProxy.GetProxy(new Uri("http://" + oServerForm.serverAddress + ":" + oServerForm.serverPort));

								if (proxyUri.Host != oServerForm.serverAddress)
									oServerForm.serverAddress = oServerForm.serverAddress + ":" + proxyUri.Host + ":" + proxyUri.Port;
							}
							m_ProtocolAdapter.setServerAddress(oServerForm.serverAddress);
							m_ProtocolAdapter.setServerPort(oServerForm.serverPort);
							break;
					}

				//To prevent certain blocking of the TCP-connect, retry until the timeout is reached:
				bool bConnected = false;
				DateTime localTime = DateTime.Now;
				Exception curException = null;
				// The overall time budget is three times the per-attempt timeout: 45000 ms for
				// local, 15000 ms for TCP/IP. Only the local method actually retries, since the
				// catch below rethrows TCP/IP failures at once.
				while (!bConnected && (DateTime.Now - localTime).TotalMilliseconds < nDefaultConnectTimeout * 3)
				{
					try
					{
						if (oServerForm.connectionMethod == CServerForm.TConnectionMethod.local)
						{
							bool bForceServerColdStart = false;

							// A cold start is needed when there is not exactly one server process,
							// or when the single process's registry heartbeat is stale; in the
							// stale case every process of that name is killed first, each given up
							// to 7000 ms to exit.
							if (needServerStart())
							{
								bForceServerColdStart = true;
							}
							else if (!isServerAlive())
							{
								//Server didn't terminate correctly, previously.
								//maybe server is stuck somewhere, which would cause the server to be blocked,
								//report being alive although not available.

								//too force the a cold start, try to kill it by OS.
								Process[] aProcs = Process.GetProcessesByName("SCS_CS");
								if (aProcs != null && aProcs.Length >= 1)
								{
									foreach (Process oProc in aProcs)
									{
										oProc.Kill();
										oProc.WaitForExit(7000);
									}
								}
								bForceServerColdStart = true;
							}

							if (bForceServerColdStart)
							{
								try
								{
									// The server executable is launched through the shell; a start
									// failure becomes CNoAnswerException, which the loop's catch
									// records before trying again while time remains.
									ProcessStartInfo oStart = new ProcessStartInfo("SCS_CS.exe", "/s /selfterminate /onlylocal");
									oStart.UseShellExecute = true;
									Process.Start(oStart);
								}
								catch
								{
									throw new CNoAnswerException(this);
								}

								// start server and wait until it is up and alive
								DateTime testTime = DateTime.Now;
								// The wait form is switched to the cold-start phase, then this
								// thread polls every 50 ms until exactly one server process exists
								// with a fresh heartbeat, giving up after 75 seconds without an
								// error so the connect below still runs.
								m_nWaitDlgTimeout = 72000; //server cold start => full time needed
								m_strWaitDlgItem = m_rm.getString("strServerStart");
								m_bNewWaitPhase = true;
								while ((needServerStart() || !isServerAlive()) && (DateTime.Now - testTime).TotalSeconds < 75)
									Thread.Sleep(50);
							}
						}

						// Switches the wait form to the connect phase: 15000 - 3000 = 12000 ms for
						// local and 5000 - 3000 = 2000 ms for TCP/IP, since the form only appears
						// after the initial delay.
						m_nWaitDlgTimeout = nDefaultConnectTimeout - m_WAIT_DIALOG_DELAY; //only time needed for connecting to server
						m_strWaitDlgItem = m_rm.getString("strServerConnect");
						m_bNewWaitPhase = true;

						// Reconnect flag 0; the protocol is the form's value, which the local case
						// has already forced to 0.
						m_ProtocolAdapter.connectToServer(nDefaultConnectTimeout, 0, (byte)oServerForm.protocol);
						bConnected = true;
					} catch(Exception ex)	{
						// Local failures are remembered and retried after half the per-attempt
						// timeout (7500 ms); TCP/IP failures propagate immediately.
						if (oServerForm.connectionMethod == CServerForm.TConnectionMethod.local) {
							Thread.Sleep(nDefaultConnectTimeout/2);
							curException = ex;
						} else {
							throw ex;
						}
					}
				}
				// After the loop, a missing connection is reported with CNoAnswerException for
				// TCP/IP, or for local with the last recorded attempt exception, and nothing is
				// thrown when none was recorded.
				if (!m_ProtocolAdapter.isServerConnected()) {
					if (oServerForm.connectionMethod == CServerForm.TConnectionMethod.local) {
						if (curException != null) {
							throw curException;
						}
					} else {
						throw new CNoAnswerException(this);
					}
				}
			} finally {
				// Runs on success and failure alike, so a wait form not yet shown stays hidden and
				// the done property reports true from here on.
				m_bDone = true;
			}
		}

		
		/// <summary>
		/// Read access to the wait state that serverDialog sets; newWaitPhase is also writable so
		/// its reader can clear the flag after handling a phase change.
		/// </summary>
		internal bool done { get { return m_bDone; } }
		internal bool newWaitPhase { get { return m_bNewWaitPhase; } set { m_bNewWaitPhase = value; } }
		internal int waitDlgTimeout { get { return m_nWaitDlgTimeout; } }
		internal string waitDlgItem { get { return m_strWaitDlgItem; } }

		private void waitDialogThread() {
			// The form is created at once but only shown if serverDialog is still busy after
			// m_WAIT_DIALOG_DELAY, so connections finishing within 3000 ms never display it.
			// Exceptions from the form, its creation included, are caught and ignored, and a created
			// form is always disposed.
			CWaitForm waitDlg = null;

			try{
				waitDlg = new CWaitForm(this, m_rm);
				Thread.Sleep(m_WAIT_DIALOG_DELAY);
				if (m_bDone)
					return;
				waitDlg.ShowDialog();
			} catch {} finally {
				if (waitDlg != null)
					waitDlg.Dispose();
			}
		}

		private bool isServerAlive() {
			RegistryKey oKey;
			long lLastUpdateTime = 0;

			// Heartbeat check: the server's registry key holds an "alive" value read as a DateTime
			// tick count. A missing key or value leaves 0, which is always older than 5 seconds,
			// so the server counts as not alive; a non-numeric value makes long.Parse throw.
			oKey = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\IXRIRIO AG\SCS_CS", false);
			if (oKey != null) {
				object oAlive = oKey.GetValue("alive");
				oKey.Close();
				if (oAlive != null) {
					lLastUpdateTime = long.Parse(oAlive.ToString());
				}
			}

			bool bIsAlive = true;
			// 50,000,000 ticks of 100 ns each are 5 seconds; a heartbeat written 6 seconds ago
			// gives 60,000,000 and reports false.
			if (DateTime.Now.Ticks - lLastUpdateTime > 50000000) {	//5 seconds since last update
				bIsAlive = false;
			}
			Trace.WriteLine("isServerAlive:" + bIsAlive);
			return bIsAlive;
		}

		private bool needServerStart() {
			// Exactly one running process means no start is needed; none, or more than one, both
			// report that a start is needed.
			if (CProcessEnum.getProcessesByName("SCS_CS").Length == 1) {
				return false;
			}
			return true;
		}

		/**
		* @fn		protected string COMConnectionDialog(string a_strRegPos, string[] a_strConnections, string[] a_strConnectionsDisplayName, int a_nShowCount, bool a_bDetectAvailable, string[] a_strBaudRates, int a_nBaudRateIndex)
		* @brief	Function for Bridging a direct call of the CCOMConnectionForm so all below that can use it without using static.
		*/
		protected string COMConnectionDialog(string a_strRegPos, string[] a_strConnections, string[] a_strConnectionsDisplayName, int a_nShowCount, bool a_bDetectAvailable, string[] a_strBaudRates, int a_nBaudRateIndex)
		{
			// Shows the COM port form modally with the adapter and the caller's port and baud-rate
			// lists; returns the chosen baud rate on OK and null for any other result.
			CCOMConnectionForm oGUI = new CCOMConnectionForm(m_ProtocolAdapter, m_rm, a_strConnections, a_strConnectionsDisplayName, a_nShowCount, a_bDetectAvailable, a_strBaudRates, a_nBaudRateIndex);
			if (oGUI.ShowDialog() == DialogResult.OK)
			{
				return oGUI.baudRate;
			}
			return null;
		}


		/**
		 *	@fn		getProtocolAdapter()
		 *	@brief:	this method allows to get the protocoladapter that is used by the necessary methods in this COM-Wrapper.
		 *	@remark:	use this only by indirect dll-includes!
        */
		public IfProtocolAdapter getProtocolAdapter()
		{
			return m_ProtocolAdapter;
		}

		/**
		 * @fn		protected void showDialogSTAMarshaller(int a_nDialogID, string[] a_pParams, out string a_strRet, TShowDialogSTAMarshaller a_showDialogFunction)
		 * @brief	this function basicly just looks and stops critical-sections, but the funny thing is that
		 *			the delegate gets set to a different STA thread to make an undisturbed show-Dialog possible.
		 * @param	a_showDialogFunction	Function (delegate to) the definition of the real windows-function which should get called.
		*/
		protected void showDialogSTAMarshaller(int a_nDialogID, string[] a_pParams, out string a_strRet, TShowDialogSTAMarshaller a_showDialogFunction)
		{
			// The lock on this serializes dialog calls, because inputs, result and exception
			// travel through shared instance fields that a second concurrent call would overwrite.
			Thread staThread;
			//this function basicly just looks and stops critical-sections, but the funny thing is that
			//the delegate gets set to a different STA thread to make an undisturbed show-Dialog possible
			Monitor.Enter(this);
			try
			{
				// save parameters for call into STA thread
				m_nDialogID_Marshalled = a_nDialogID;
				m_pParams_Marshalled = a_pParams;
				m_showDialogDelegate_Marshalled = a_showDialogFunction;
				staThread = new Thread(new ThreadStart(showDialogSTAThread));
				// The dialog thread is set to STA before Start, as Windows Forms dialogs require,
				// whatever apartment the calling COM thread is in.
				staThread.SetApartmentState(ApartmentState.STA);
				m_bSTAThreadTerminate = false;
				staThread.IsBackground = true;
				m_Exception_Marshalled = null;
				staThread.Start();
				// The caller waits by polling every 20 ms; there is no timeout, so it waits as
				// long as the dialog stays open.
				while (!m_bSTAThreadTerminate)
				{
					Thread.Sleep(20);
				}
				// a_strRet is assigned before any rethrow, so the out parameter is set on both
				// paths; an exception from the dialog is rethrown here on the caller's thread.
				a_strRet = m_strRet_Marshalled;
				if (m_Exception_Marshalled != null)
				{
					//rethrow exception which may have occurred in STA
					throw m_Exception_Marshalled;                
				}
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

        /**
         * @fn      protected delegate void TShowDialogSTAMarshaller(int a_nDialogID, string[] a_pParams, out string a_strRet);
         * @brief       Delegate to the dialog function which gets called in the STA thread by showDialogSTAMarshaller.
         */
		protected delegate void TShowDialogSTAMarshaller(int a_nDialogID, string[] a_pParams, out string a_strRet);

		//Run local and therefore potentially different STA locally in this object.
		//called by showDialogSTAMarshaller which will throw results back to main thread.
		[STAThread]
		private void showDialogSTAThread()
		{
			try
			{
				// The result goes straight into m_strRet_Marshalled through the out parameter. The
				// [STAThread] attribute does not set this thread's apartment; SetApartmentState in
				// showDialogSTAMarshaller does.
				m_showDialogDelegate_Marshalled(m_nDialogID_Marshalled, m_pParams_Marshalled, out m_strRet_Marshalled);
				m_Exception_Marshalled = null;
			}
			catch (Exception ex)
			{
				m_Exception_Marshalled = ex;
			}
			// Set last, after the result or exception is stored, so the polling thread reads
			// complete values.
			m_bSTAThreadTerminate = true;
		}

		protected bool loadBoolParam(string a_strName, string a_strKeyName, bool a_bDefault)
		{
			// All registry helpers work under a per-name subkey of the current user's software
			// key; CreateSubKey creates it when missing, so loading also creates the key. A
			// missing value returns the default, and a present one is cast to int with any
			// non-zero number counting as true, matching saveBoolParam's 1 or 0.
			using (RegistryKey oKey = Registry.CurrentUser.CreateSubKey(@"SOFTWARE\IXRIRIO AG\" + a_strName))
			{
				if (oKey.GetValue(a_strKeyName) == null)
					return a_bDefault;
				if ((int)oKey.GetValue(a_strKeyName) != 0)
					return true;
				return false;
			}
		}

		protected string loadStringParam(string a_strName, string a_strKeyName, string a_strDefault)
		{
			using (RegistryKey oKey = Registry.CurrentUser.CreateSubKey(@"SOFTWARE\IXRIRIO AG\" + a_strName))
			{
				if (oKey.GetValue(a_strKeyName) == null)
					return a_strDefault;
				// The stored value must be a string; a value of another registry type makes the cast
				// throw.
				return (string)oKey.GetValue(a_strKeyName);
			}
		}

		protected int loadIntParam(string a_strName, string a_strKeyName, int a_nDefault)
		{
			using (RegistryKey oKey = Registry.CurrentUser.CreateSubKey(@"SOFTWARE\IXRIRIO AG\" + a_strName))
			{
				if (oKey.GetValue(a_strKeyName) == null)
					return a_nDefault;
				// The stored value must be an integer (DWORD); a string value makes the cast throw.
				return (int)oKey.GetValue(a_strKeyName);
			}
		}

		protected void saveBoolParam(string a_strName, string a_strKeyName, bool a_bValue)
		{
			using (RegistryKey oKey = Registry.CurrentUser.CreateSubKey(@"SOFTWARE\IXRIRIO AG\" + a_strName))
			{
				int nValue = 0;
				if (a_bValue == true)
					nValue = 1;
				// Stored as an int so loadBoolParam's int cast can read it back.
				oKey.SetValue(a_strKeyName, nValue);
			}
		}

		protected void saveStringParam(string a_strName, string a_strKeyName, string a_strValue)
		{
			using (RegistryKey oKey = Registry.CurrentUser.CreateSubKey(@"SOFTWARE\IXRIRIO AG\" + a_strName))
			{
				oKey.SetValue(a_strKeyName, a_strValue);
			}
		}

		protected void saveIntParam(string a_strName, string a_strKeyName, int a_nValue)
		{
			using (RegistryKey oKey = Registry.CurrentUser.CreateSubKey(@"SOFTWARE\IXRIRIO AG\" + a_strName))
			{
				// SetValue with an int writes a DWORD, the type loadIntParam expects.
				oKey.SetValue(a_strKeyName, a_nValue);
			}
		}

	}
}
