using System;

namespace IXRIRIO.SdcProtocolAdapter_CS.Commands.IfSdc
{
	/// <summary>
	/// Generic command description class for relaying a command to igServerSDMonitorhe.
	/// Do not use in ej_info.ej!
	/// </summary>
	/// <remarks>
	/// This class encapsulates a igServerSDMonitorCommand in a way that one instance can be transmitted via TCP/IP to the igServerSDMonitor.
	/// </remarks>
	///
	internal class COMMAND_clearAllGroups : CProtocolAdapterCommand
	{
		#region command implementation
		protected override byte commandCode
		{
			get
			{
				return 31;		// clear all group
			}
		}
		protected override int readTimeout
		{
			get
			{
				return System.Int32.MaxValue ;	
			}
		}
		#endregion
	}
}
