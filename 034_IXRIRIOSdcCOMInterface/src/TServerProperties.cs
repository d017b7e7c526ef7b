using System;

namespace IXRIRIO.SdcCOMInterface
{
	/// <summary>
	/// Properties of the communication server in the shape COM clients get from
	/// ISdcCOMInterface.getServerProperties: the adapter's IXRIRIO.BaseInterfaces.TServerProperties
	/// with each flag as a byte (0 or 1).
	/// </summary>
	public struct TServerProperties
	{
		public int nSize;
		public byte bAdditionalServices;
		public byte bMultiSCM;
		public byte bMultiThreaded;
		public byte bReadOnly;
		public byte bWebServer;
		public int nMaxGroups;
		public int nMaxItems;
		public int nPing;
		public int nServerCommandDelay;
		public int nSyncTimeout;
		public int nSendSpeed;
		public int nReceiveSpeed;
		public string strComputerName;
		public string strServer;
		public string strUserName;
	}
}
