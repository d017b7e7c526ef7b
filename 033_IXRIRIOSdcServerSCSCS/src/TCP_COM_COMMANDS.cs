/*
 * The command codes are taken from the CSdcCommands constants, so the server and its clients share
 * one set of numbers. Because the enum is backed by byte, each of those constants must fit in a
 * single byte, or this file does not compile. The answer byte, the thread exit codes and the field
 * names of the data exchanged complete the wire vocabulary.
 */
using IXRIRIO.SdcCommands;

namespace IXRIRIO.Sdc_Server.SCS_CS
{
	/// <summary>
	/// Command codes of the client protocol: the values of CSdcCommands, as the clients send them.
	/// </summary>
	public enum TCP_COM_COMMANDS : byte
	{
		CONNECT_TO_DEVICE = CSdcCommands.COMMAND_connectToDevice,
		DISCONNECT_FROM_DEVICE = CSdcCommands.COMMAND_disconnectFromDevice,
		READ = CSdcCommands.COMMAND_readItem,
		/// <summary>
		/// The "_WITH_STATUS" names map to the "WithTime" commands. Their answers carry a timestamp
		/// as well as the status byte.
		/// </summary>
		READ_WITH_STATUS = CSdcCommands.COMMAND_readItemWithTime,
		READ_ASYNC_PREPARE = CSdcCommands.COMMAND_readAsyncPrepare,
		READ_CYCLIC_REGISTER = CSdcCommands.COMMAND_readCyclicRegister,
		/// <summary>
		/// This unregisters one item. READ_CYCLIC_UNREGISTER_ALL below takes no item.
		/// </summary>
		READ_CYCLIC_UNREGISTER = CSdcCommands.COMMAND_readCyclicUnregister,
		READ_CYCLIC_UNREGISTER_ALL = CSdcCommands.COMMAND_readCyclicUnregisterAll,
		READ_GROUP = CSdcCommands.COMMAND_readGroup,
		READ_GROUP_WITH_STATUS = CSdcCommands.COMMAND_readGroupWithTime,
		READ_GROUP_CYCLIC_CHANGED = CSdcCommands.COMMAND_readGroupCyclicChanged,
		READ_GROUP_CYCLIC_CHANGED_WITH_STATUS = CSdcCommands.COMMAND_readGroupCyclicChangedWithTime,
		READ_GROUP_ITEM = CSdcCommands.COMMAND_readGroupItem,
		READ_GROUP_ITEM_WITH_STATUS = CSdcCommands.COMMAND_readGroupItemWithTime,
		READ_GROUP_ASYNC_PREPARE = CSdcCommands.COMMAND_readGroupAsyncPrepare,
		READ_GROUP_CYCLIC_REGISTER = CSdcCommands.COMMAND_readGroupCyclicRegister,
		READ_GROUP_CYCLIC_UNREGISTER = CSdcCommands.COMMAND_readGroupCyclicUnregister,
		IS_DEVICE_CONNECTED = CSdcCommands.COMMAND_isDeviceConnected,
		/// <summary>
		/// The plain WRITE is the synchronous write, writeSync.
		/// </summary>
		WRITE = CSdcCommands.COMMAND_writeSync,
		WRITE_ASYNC = CSdcCommands.COMMAND_writeAsync,
		WRITE_ASYNC_RESULT = CSdcCommands.COMMAND_writeAsyncResult,
		WRITE_GROUP_SYNC = CSdcCommands.COMMAND_writeGroupSync,
		WRITE_GROUP_ASYNC = CSdcCommands.COMMAND_writeGroupAsync,
		/// <summary>
		/// The singular enum name maps to the plural command writeGroupAsyncResults.
		/// </summary>
		WRITE_GROUP_ASYNC_RESULT = CSdcCommands.COMMAND_writeGroupAsyncResults,
		GET_ASYNC_GROUP_STATE = CSdcCommands.COMMAND_getAsyncGroupState,
		ADD_ITEM_LIST_TO_GROUP = CSdcCommands.COMMAND_addItemListToGroup,
		REMOVE_ITEM_LIST_FROM_GROUP = CSdcCommands.COMMAND_removeItemListFromGroup,
		CLEAR_GROUP = CSdcCommands.COMMAND_clearGroup,
		CLEAR_ALL_GROUPS = CSdcCommands.COMMAND_clearAllGroups,
		GET_GROUP_COUNT = CSdcCommands.COMMAND_getGroupCount,
		GET_GROUP_MEMBERS = CSdcCommands.COMMAND_getGroupMembers,
		IS_ITEM_MEMBER_OF_GROUP = CSdcCommands.COMMAND_isItemMemberOfGroup,
		SET_LANGUAGE = CSdcCommands.COMMAND_setLanguage,
		GET_LAST_ERROR = CSdcCommands.COMMAND_getLastError,
		GET_MODULE_NAME = CSdcCommands.COMMAND_getModuleName,
		GET_COMMUNICATION_PARAMS = CSdcCommands.COMMAND_getCommunicationParams,
		GET_DEVICE_PARAMS = CSdcCommands.COMMAND_getDeviceParams,
		GET_CONNECTION = CSdcCommands.COMMAND_getConnection,
		SET_COMMUNICATION_PARAMS = CSdcCommands.COMMAND_setCommunicationParams,
		SET_DEVICE_PARAMS = CSdcCommands.COMMAND_setDeviceParams,
		SET_CONNECTION = CSdcCommands.COMMAND_setConnection,
		RECEIVE_SERVER_PROPERTIES = CSdcCommands.COMMAND_receiveServerProperties,
		PING = CSdcCommands.COMMAND_ping,
		GET_USER_COUNT = CSdcCommands.COMMAND_getUserCount,
		GET_USERS = CSdcCommands.COMMAND_getUsers,
		REQUEST_ADDITIONAL_SERVICE = CSdcCommands.COMMAND_requestAdditionalService,
		RELEASE_ADDITIONAL_SERVICE = CSdcCommands.COMMAND_releaseAdditionalService,
		REGISTER_MONITOR_FUNCTION = CSdcCommands.COMMAND_registerMonitorFunction,
		UNREGISTER_MONITOR_FUNCTION = CSdcCommands.COMMAND_unregisterMonitorFunction,
		SET_NOTIFICATION_METHOD = CSdcCommands.COMMAND_setNotificationMethod,
		TEST_NOTIFICATION = CSdcCommands.COMMAND_testNotification,
		GET_MONITOR_FUNCTION = CSdcCommands.COMMAND_getMonitorFunction,
		GET_MONITOR_FUNCTION_COUNT = CSdcCommands.COMMAND_getMonitorFunctionCount,
		GET_MONITOR_FUNCTIONS = CSdcCommands.COMMAND_getMonitorFunctions,
		GET_NOTIFICATION_METHOD = CSdcCommands.COMMAND_getNotificationMethod,
		GET_LAST_ITEM_ERROR = CSdcCommands.COMMAND_getLastItemError,
		/// <summary>
		/// This leaves the server, while DISCONNECT_FROM_DEVICE only ends the device connection.
		/// </summary>
		DISCONNECT = CSdcCommands.COMMAND_disconnectFromServer
	}

	/// <summary>
	/// First byte of every answer ("ReturnValue"); 0 tells the client that the command failed.
	/// </summary>
	public enum TCP_SERVER_ANSWERS : byte
	{
		/// <summary>
		/// 1 is the only value declared here, so a failure answer carries a byte outside the named
		/// values.
		/// </summary>
		RETURN_VALUE = 1
	}

	/// <summary>
	/// Exit codes of a CTCPCommunicationThread.
	/// </summary>
	public enum TCP_CLIENT_ERROR_CODES
	{
		SUCCESS = 0,
		/// <summary>
		/// This is the exit code when the client's password is not accepted.
		/// </summary>
		WRONG_PASSWORD = 1
	}

	/// <summary>
	/// Names of the fields on the wire; the client reads and writes them under the same names.
	/// </summary>
	public class CDataCapsule
	{
		/// <summary>
		/// The single forms (Item, Timestamp, Status) are for one item and the plural ones (Items,
		/// Timestamps, Stati) for groups. Both ends must spell the keys the same way.
		/// </summary>
		public const string KEY_ITEM = "Item";
		public const string KEY_ITEMS = "Items";
		public const string KEY_DATA = "Data";
		public const string KEY_GROUPNAME = "GroupName";
		public const string KEY_TIMESTAMP = "Timestamp";
		public const string KEY_TIMESTAMPS = "Timestamps";
		public const string KEY_STATUS = "Status";
		public const string KEY_STATI = "Stati";
		public const string KEY_ERROR = "Error";
		public const string KEY_HANDLE = "Handle";
		public const string KEY_DEVICE_PARAMS = "DeviceParams";
	}
}
