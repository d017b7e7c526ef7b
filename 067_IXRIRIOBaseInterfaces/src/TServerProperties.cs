using System;

namespace IXRIRIO.BaseInterfaces
{
	/// <summary>
	/// Properties of the communication server as a client sees them.
	/// </summary>
	public struct TServerProperties
	{
		public int nSize;
		public bool bAdditionalServices;
		public bool bMultiSCM;
		public bool bMultiThreaded;
		public bool bReadOnly;
		public bool bWebServer;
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
