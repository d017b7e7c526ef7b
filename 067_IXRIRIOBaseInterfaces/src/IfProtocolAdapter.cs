/*
 * Declares the client-side contract of the communication server. IfProtocolAdapter adds the server
 * connection, address, port, protocol, additional services and ping to the four interfaces it
 * inherits: IfSdc for device, item and group access, IfSdcError for language and last error,
 * IfSNameService for connection settings and name-service lookups, and IfSdOMon for monitor
 * functions. Many item and group calls hand back a byte result code through an out parameter
 * instead of a return value. Group calls return data, time stamps and results as separate arrays.
 */
using System;

namespace IXRIRIO.BaseInterfaces
{
	/// <summary>Device, item and group access.</summary>
	public interface IfSdc
	{
		void connectToDevice();
		void disconnectFromDevice();
		bool isDeviceConnected();
		/// <summary>
		/// The value comes back as a string, with a byte result code beside it, both through out
		/// parameters.
		/// </summary>
		void readItem(string a_strItem, out string a_strData, out byte a_pResult);
		/// <summary>
		/// The same as readItem, plus an int time stamp passed out with the value.
		/// </summary>
		void readItemWithTime(string a_strItem, out string a_strData, out int a_pTimeStamp, out byte a_pResult);
		void readAsyncPrepare(string a_strItem);
		void readCyclicRegister(string a_strItem);
		void readCyclicUnregister(string a_strItem);
		void readCyclicUnregisterAll();
		void writeSync(string a_strItem, string a_strData, out byte a_pResult);
		/// <summary>
		/// Takes only the item and data and returns no result; writeAsyncResult is the call that
		/// hands back a byte result for an item name.
		/// </summary>
		void writeAsync(string a_strItem, string a_strData);
		void writeAsyncResult(string a_strItem, out byte a_pResult);
		void readGroup(string a_strGroupName, out string[] a_strData, out byte[] a_nResults);
		void readGroupWithTime(string a_strGroupName, out string[] a_strData, out int[] a_nTimeStamps, out byte[] a_nResults);
		void readGroupItem(string a_strGroupName, string a_strItem, out string a_strData, out byte a_pResult);
		void readGroupItemWithTime(string a_strGroupName, string a_strItem, out string a_strData, out int a_pTimeStamp, out byte a_pResult);
		void readGroupAsyncPrepare(string a_strGroupName);
		/// <summary>
		/// Reports two bytes through out parameters, a state and a progress value, for one group
		/// name.
		/// </summary>
		void getAsyncGroupState(string a_strGroupName, out byte a_pState, out byte a_pProgress);
		void readGroupCyclicRegister(string a_strGroupName);
		void readGroupCyclicUnregister(string a_strGroupName);
		/// <summary>
		/// Unlike readGroup, this also returns the item names, as their own array beside the data
		/// and results.
		/// </summary>
		void readGroupCyclicChanged(string a_strGroupName, out string[] a_strItems, out string[] a_strData, out byte[] a_nResults);
		void readGroupCyclicChangedWithTime(string a_strGroupName, out string[] a_strItems, out string[] a_strData, out int[] a_nTimeStamps, out byte[] a_nResults);
		/// <summary>
		/// Takes only a data array and no item names, and returns one byte array of results.
		/// </summary>
		void writeGroupSync(string a_strGroupName, string[] a_strData, out byte[] a_nResults);
		void writeGroupAsync(string a_strGroupName, string[] a_strData);
		void writeGroupAsyncResults(string a_strGroupName, out byte[] a_nResults);
		void addItemListToGroup(string a_strGroupName, string[] a_strItems);
		/// <summary>
		/// The number of items removed is reported through an out int.
		/// </summary>
		void removeItemListFromGroup(string a_strGroupName, string[] a_strItems, out int a_nCount);
		void clearGroup(string a_strGroupName);
		void clearAllGroups();
		/// <summary>
		/// Returns the count directly, while getGroupMembers passes its array out through a
		/// parameter.
		/// </summary>
		int getGroupCount(string a_strGroupName);
		void getGroupMembers(string a_strGroupName, out string[] a_strMembers);
		bool isItemMemberOfGroup(string a_strGroupName, string a_strItem);
		void getModuleName(out string a_strName);
		int getUserCount();
		string[] getUsers();
		string getLastItemError(string a_strItem);
	}

	/// <summary>Language and last error.</summary>
	public interface IfSdcError
	{
		void setLanguage(string a_strLanguage);
		string getLastError();
	}

	/// <summary>Connection and parameters of the device, name service.</summary>
	public interface IfSNameService
	{
		void setConnection(string a_strConnection);
		string getConnection();
		void setCommunicationParams(string[] a_strParams);
		string[] getCommunicationParams();
		void setDeviceParams(string[] a_strParams);
		string[] getDeviceParams();
		TServerProperties getServerProperties();
		/// <summary>
		/// Has no out parameters. The string array and the untyped Array are reference types, so
		/// any results can only reach the caller through their elements.
		/// </summary>
		void getDevicesFromNameService(string a_strNameServerAddr, int a_nNameServerPort, string a_strUserName, string a_strPassword, string[] a_strDevices, Array a_pLastUpdateTimes);
		/// <summary>
		/// Takes the same timeout, reconnect and protocol arguments as connectToServer, after the
		/// name-server address, port and credentials.
		/// </summary>
		void connectToServerThroughNameService(string a_strNameServerAddr, int a_nNameServerPort, string a_strUserName, string a_strPassword, string a_strReqDeviceName, int a_nTimeout, byte a_bReconnect, byte a_nProtocol);
		void getDeviceCountFromNameSericve(string a_strNameServerAddr, int a_nNameServerPort, string a_strUserName, string a_strPassword, out int a_pCount);
		/// <summary>
		/// The address, port and last-update time come back through three out parameters.
		/// </summary>
		void getDeviceServerAddressFromNameService(string a_strNameServerAddr, int a_nNameServerPort, string a_strUserName, string a_strPassword, string a_strReqDeviceName, out string a_pDeviceAddr, out int a_nDeviceServerPort, out int a_pTimeLastUpdated);
	}

	/// <summary>Monitor functions and their notification.</summary>
	public interface IfSdOMon
	{
		/// <summary>
		/// The int handle passed out here is the value that unregisterMonitorFunction and
		/// getMonitorFunction take.
		/// </summary>
		void registerMonitorFunction(string a_strFunctionName, string a_strFunction, string a_strErrorMessage, string[] a_strItems, int a_nFlags, out int a_nHandle);
		void unregisterMonitorFunction(int a_nHandle);
		void getMonitorFunction(int a_nHandle, out string a_strFunctionName, out string a_strFunction, out string a_strErrorMessage, out string[] a_strItems, out int a_nFlags);
		int getMonitorFunctionCount();
		int[] getMonitorFunctions();
		void setNotificationMethod(string[] a_strParams);
		string[] getNotificationMethod();
		void testNotification();
	}

	/// <summary>
	/// Client side of the communication server: the server connection itself plus all command groups.
	/// Implemented by IXRIRIO.SdcProtocolAdapter_CS.CSdcProtocolAdapter.
	/// </summary>
	public interface IfProtocolAdapter : IfSdc, IfSdcError, IfSNameService, IfSdOMon
	{
		/// <summary>
		/// Reconnect and protocol are passed as bytes, while getProtocol returns an int.
		/// </summary>
		void connectToServer(int a_nTimeout, byte a_bReconnect, byte a_nProtocol);
		void disconnectFromServer();
		bool isServerConnected();
		void setServerAddress(string a_strAddr);
		string getServerAddress();
		void setServerPort(int a_nPort);
		int getServerPort();
		void setTargetCoClass(string a_strCLSID);
		int getProtocol();
		/// <summary>
		/// The int handle passed out here is what releaseAdditonalService takes. The local and
		/// remote parameters are separate string arrays.
		/// </summary>
		void requestAdditionalService(string a_strCLSID, byte a_bBinaryService, string[] a_strLocalParams, string[] a_strRemoteParams, out int a_pHandle);
		void releaseAdditonalService(int a_nHandle);
		/// <summary>
		/// Both sizes are given as byte counts, one to send and one to receive.
		/// </summary>
		void ping(int a_nBytesToSend, int a_nBytesToReceive);
	}
}
