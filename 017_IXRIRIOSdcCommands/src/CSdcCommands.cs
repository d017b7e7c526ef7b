/*
 * Assigns each client command to the server a fixed integer code, grouped by purpose: device
 * connection, single and grouped reads and writes, group management, parameters, monitoring and
 * notification, and users and errors. The codes are int constants that callers compare against or
 * send, so every value must stay distinct. If two commands shared a value, nothing could tell them
 * apart.
 */
namespace IXRIRIO.SdcCommands
{
	/// <summary>
	/// These are const fields, so their values are compiled into each caller. Changing a number
	/// means rebuilding every assembly that uses it.
	/// </summary>
	public class CSdcCommands
	{
		//API-Methoden der Resource SdcServer
		public const int COMMAND_connectToDevice = 0;
		public const int COMMAND_disconnectFromDevice = 1;
		public const int COMMAND_readItem = 2;
		public const int COMMAND_readItemWithTime = 3;
		public const int COMMAND_readAsyncPrepare = 4;
		public const int COMMAND_readCyclicRegister = 5;
		public const int COMMAND_readCyclicUnregister = 6;
		public const int COMMAND_readCyclicUnregisterAll = 7;
		public const int COMMAND_readGroup = 8;
		public const int COMMAND_readGroupWithTime = 9;
		public const int COMMAND_readGroupCyclicChanged = 10;
		public const int COMMAND_readGroupCyclicChangedWithTime = 11;
		public const int COMMAND_readGroupItem = 12;
		public const int COMMAND_readGroupItemWithTime = 13;
		public const int COMMAND_readGroupAsyncPrepare = 14;
		public const int COMMAND_readGroupCyclicRegister = 15;
		public const int COMMAND_readGroupCyclicUnregister = 16;
		public const int COMMAND_isDeviceConnected = 17;
		public const int COMMAND_writeSync = 18;
		public const int COMMAND_writeAsync = 19;
		public const int COMMAND_writeAsyncResult = 20;
		public const int COMMAND_writeGroupSync = 21;
		public const int COMMAND_writeGroupAsync = 22;
		public const int COMMAND_writeGroupAsyncResults = 23;
		/// <summary>
		/// Codes jump from 23 to 27 here, so a code cannot be worked out from its position in the
		/// list.
		/// </summary>
		public const int COMMAND_getAsyncGroupState = 27;
		public const int COMMAND_addItemListToGroup = 28;
		public const int COMMAND_removeItemListFromGroup = 29;
		public const int COMMAND_clearGroup = 30;
		public const int COMMAND_clearAllGroups = 31;
		public const int COMMAND_getGroupCount = 32;
		public const int COMMAND_getGroupMembers = 33;
		public const int COMMAND_isItemMemberOfGroup = 34;
		public const int COMMAND_getModuleName = 37;
		public const int COMMAND_getCommunicationParams = 38;
		public const int COMMAND_getDeviceParams = 39;
		public const int COMMAND_getConnection = 40;
		public const int COMMAND_setCommunicationParams = 41;
		public const int COMMAND_setDeviceParams = 42;
		public const int COMMAND_setConnection = 43;
		/// <summary>
		/// setLanguage and getLastError take 35 and 36, even though they are declared after 43.
		/// They fill the gap between isItemMemberOfGroup at 34 and getModuleName at 37.
		/// </summary>
		public const int COMMAND_setLanguage = 35;
		public const int COMMAND_getLastError = 36;
		public const int COMMAND_receiveServerProperties = 49;
		public const int COMMAND_ping = 50;
		public const int COMMAND_getUserCount = 51;
		public const int COMMAND_getUsers = 52;
		public const int COMMAND_requestAdditionalService = 60;
		public const int COMMAND_releaseAdditionalService = 61;
		public const int COMMAND_registerMonitorFunction = 70;
		public const int COMMAND_unregisterMonitorFunction = 71;
		public const int COMMAND_setNotificationMethod = 72;
		public const int COMMAND_testNotification = 73;
		public const int COMMAND_getMonitorFunction = 74;
		public const int COMMAND_getMonitorFunctionCount = 75;
		public const int COMMAND_getMonitorFunctions = 76;
		public const int COMMAND_getNotificationMethod = 77;
		public const int COMMAND_getLastItemError = 78;
		
		/// <summary>
		/// 255 is the largest value an unsigned byte can hold. It sits well apart from the other
		/// codes, which stop at 78.
		/// </summary>
		public const int COMMAND_disconnectFromServer = 255;
	}
}
