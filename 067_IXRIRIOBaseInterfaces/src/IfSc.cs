using System;

namespace IXRIRIO.BaseInterfaces
{
	/// <summary>
	/// Raw byte connection (socket or serial line) under a framer.
	/// Implemented by IXRIRIO.sbcTcp.CScTCP.
	/// </summary>
	public interface IfSc
	{
		void close();
		bool isConnected { get; }
		bool isServer { get; }
		void writeBytes(byte[] a_Buffer);
		byte[] readBytes(int a_nCount, bool a_bMustHaveSize, int a_nTimeout);
		byte[] peekBytes(int a_nCount, bool a_bMustHaveSize, int a_nTimeout, bool a_bThrowExceptions);
		IfSc getServerConnection();
	}
}
