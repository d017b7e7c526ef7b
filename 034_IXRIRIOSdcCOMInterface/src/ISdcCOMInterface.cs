/*
 * Every member returns void and passes results back through out parameters, so the same shapes
 * work for COM callers. Booleans and item status travel as bytes, with the per-item result bytes
 * laid out as in ESdcItemErrorBits. Group and list results are written into arrays that the caller
 * allocates, and a count out parameter, where there is one, reports how many entries were filled.
 * The members fall into dialog handling, device item reads and writes, groups, monitor functions,
 * name service lookups, and server and connection settings. Only getProtocolAdapter returns a
 * value, and that value is not in COM shape.
 */
using System;
using IXRIRIO.BaseInterfaces;

namespace IXRIRIO.SdcCOMInterface
{
	/// <summary>
	/// The device communication interface as COM clients see it: the dialog members a GUI
	/// component implements, and the protocol adapter's calls in COM shapes (bytes for booleans,
	/// caller-allocated arrays plus counts). Implemented by CGenericCOMWrapper.
	/// </summary>
	public interface ISdcCOMInterface
	{
		/// <summary>
		/// The int dialog IDs returned here are the ones showDialog and getDialogName take.
		/// </summary>
		void getNextDialogID(out int a_nID);
		void showDialog(int a_nDialogID, string[] a_pParams, out string a_strRet);
		void getFirstDialogID(out int a_nID);
		void getDialogCount(out int a_pCount);
		void getTargetCLSID(out string a_strTargetCLSID);
		void getDialogName(int a_nDialogID, out string a_strDialogName);
		/// <summary>
		/// These take the result byte of a failed read or write. showReadError and showWriteError
		/// display it, while getReadError and getWriteError return the text instead.
		/// </summary>
		void showReadError(string a_strDialogName, string a_strItem, byte a_nResult);
		void showWriteError(string a_strDialogName, string a_strItem, byte a_nResult);
		void getReadError(string a_strItem, byte a_nResult, out string a_strError);
		void getWriteError(string a_strItem, byte a_nResult, out string a_strError);
		void getProtocol(out int a_nProtocol);
		void clearGroup(string a_strGroupName);
		void readGroupAsyncPrepare(string a_strGroupName);
		/// <summary>
		/// The four arrays are filled in parallel, so index i of each belongs to the same item.
		/// a_nCount reports how many entries were filled.
		/// </summary>
		void readGroupCyclicChangedWithTime(string a_strGroupName, string[] a_pItems, string[] a_pData, int[] a_pTimeStamps, byte[] a_pResults, out int a_nCount);
		void writeAsyncResult(string a_strItem, out byte a_pResult);
		void readItem(string a_strItem, out string a_strData, out byte a_pResult);
		void disconnectFromDevice();
		void writeSync(string a_strItem, string a_strData, out byte a_pResult);
		void writeGroupAsync(string a_strGroupName, string[] a_pData);
		void readAsyncPrepare(string a_strItem);
		void getModuleName(out string a_strName);
		void readGroupItemWithTime(string a_strGroupName, string a_strItem, out string a_strData, out int a_pTimeStamp, out byte a_pResult);
		void removeItemListFromGroup(string a_strGroupName, string[] a_strItems, out int a_nCount);
		/// <summary>
		/// Two bytes come back, a state and a progress value.
		/// </summary>
		void getAsyncGroupState(string a_strGroupName, out byte a_pState, out byte a_pProgress);
		void isItemMemberOfGroup(string a_strGroupName, string a_strItem, out byte a_bMember);
		void getGroupCount(string a_strGroupName, out int a_pCount);
		void readGroupCyclicRegister(string a_strGroupName);
		void readCyclicRegister(string a_strItem);
		void readGroupCyclicUnregister(string a_strGroupName);
		void readGroupItem(string a_strGroupName, string a_strItem, out string a_strData, out byte a_pResult);
		void writeGroupAsyncResults(string a_strGroupName, byte[] a_pResults);
		void clearAllGroups();
		void readGroupCyclicChanged(string a_strGroupName, string[] a_pItems, string[] a_pData, byte[] a_pResults, out int a_nCount);
		void connectToDevice();
		void isDeviceConnected(out byte a_bConnected);
		/// <summary>
		/// Data and result arrays are supplied by the caller, with one string and one result byte
		/// per slot.
		/// </summary>
		void writeGroupSync(string a_strGroupName, string[] a_pData, byte[] a_pResults);
		void readGroupWithTime(string a_strGroupName, string[] a_pData, int[] a_pTimeStamps, byte[] a_pResults);
		void writeAsync(string a_strItem, string a_strData);
		/// <summary>
		/// a_pMembers must already be large enough; getGroupCount gives the size needed.
		/// </summary>
		void getGroupMembers(string a_strGroupName, string[] a_pMembers, out int a_nCount);
		void readGroup(string a_strGroupName, string[] a_pData, byte[] a_pResults);
		void addItemListToGroup(string a_strGroupName, string[] a_strItems);
		void readCyclicUnregisterAll();
		void readItemWithTime(string a_strItem, out string a_pData, out int a_pTimeStamp, out byte a_pResult);
		void readCyclicUnregister(string a_strItem);
		void setLanguage(string a_strLanguage);
		void getLastError(out string a_pError, int a_nFlag);
		void getLastItemError(string a_strItem, out string a_pError);
		void getMonitorFunctionCount(out int a_nCount);
		void getNotificationMethod(string[] a_strParams, out int a_nCount);
		/// <summary>
		/// The text parts come back as out strings, while the items go into the caller's array
		/// a_strItems, with a_nItemCount telling how many.
		/// </summary>
		void getMonitorFunction(int a_nHandle, out string a_strFunctionName, out string a_strFunction, out string a_strErrorMessage, string[] a_strItems, out int a_nItemCount, out int a_nFlags);
		void setNotificationMethod(string[] a_strParams);
		void unregisterMonitorFunction(int a_nHandle);
		/// <summary>
		/// The handles are written into the caller's array, which can be sized with
		/// getMonitorFunctionCount. Each handle is what getMonitorFunction and
		/// unregisterMonitorFunction take.
		/// </summary>
		void getMonitorFunctions(int[] a_nHandles);
		void registerMonitorFunction(string a_strFunctionName, string a_strFunction, string a_strErrorMessage, string[] a_strItems, int a_nFlags, out int a_nHandle);
		void testNotification();
		void getConnection(out string a_strConnection);
		void isServerConnected(out byte a_bConnected);
		void setConnection(string a_strConnection);
		/// <summary>
		/// Each name service call takes the server address, port, user name and password again. No
		/// lookup state is kept between calls.
		/// </summary>
		void connectToServerThroughNameService(string a_strNameServerAddr, int a_nNameServerPort, string a_strUserName, string a_strPassword, string a_strReqDeviceName, int a_nTimeout, byte a_bReconnect, byte a_nProtocol);
		void getDeviceCountFromNameSericve(string a_strNameServerAddr, int a_nNameServerPort, string a_strUserName, string a_strPassword, out int a_pCount);
		void getDeviceServerAddressFromNameService(string a_strNameServerAddr, int a_nNameServerPort, string a_strUserName, string a_strPassword, string a_strReqDeviceName, out string a_pDeviceAddr, out int a_nDeviceServerPort, out int a_pTimeLastUpdated);
		void getUserCount(out int a_nCount);
		void setTargetCoClass(string a_strCLSID);
		void getUsers(string[] a_strUserNames);
		/// <summary>
		/// TServerProperties resolves to the struct in this namespace, with byte flags, rather than
		/// the one in IXRIRIO.BaseInterfaces, because C# prefers types of the enclosing namespace
		/// over those brought in by a using directive.
		/// </summary>
		void getServerProperties(out TServerProperties a_pProperties);
		void disconnectFromServer();
		void setServerPort(int a_nPort);
		void getDeviceParams(string[] a_pParams, out int a_nCount);
		void getCommunicationParams(string[] a_pParams, out int a_nCount);
		void setDeviceParams(string[] a_pParams);
		void connectToServer(int a_nTimeout, byte a_bReconnect, byte a_nProtocol);
		void getDevicesFromNameService(string a_strNameServerAddr, int a_nNameServerPort, string a_strUserName, string a_strPassword, string[] a_pDevices, int[] a_pLastUpdateTimes);
		void setServerAddress(string a_strAddr);
		void getServerPort(out int a_nPort);
		void setCommunicationParams(string[] a_pParams);
		void getServerAddress(out string a_strAddr);
		void releaseAdditonalService(int a_nHandle);
		void requestAdditionalService(string a_strCLSID, byte a_bBinaryService, string[] a_pLocalParams, string[] a_pRemoteParams, out int a_pHandle);
		/// <summary>
		/// This is the one member that hands out the underlying protocol adapter object itself.
		/// </summary>
		IfProtocolAdapter getProtocolAdapter();
	}
}
