using System;
using IXRIRIO.BaseInterfaces;

namespace IXRIRIO.IfAS
{
	/// <summary>
	/// An additional service that the communication server (or a client) starts on a connection.
	/// Looked up by reflection with Type.GetInterface("IfAS").
	/// </summary>
	public interface IfAS
	{
		void startService(IfSbc a_Sbc, string[] a_strParams, string a_strLanguage);
		void stopService();
		void addConnection(IfSbc a_Sbc);
		void removeConnection(IfSbc a_Sbc);
		void setLanguage(string a_strLanguage);
	}
}
