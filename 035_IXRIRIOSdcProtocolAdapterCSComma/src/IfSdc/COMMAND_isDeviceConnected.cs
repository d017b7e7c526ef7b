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
	internal class COMMAND_isDeviceConnected : CProtocolAdapterCommand
	{
		#region attributes
		private bool m_bIsConnected = false;
		#endregion
			
		#region command implementation
		protected override byte commandCode
		{
			get
			{
				return 17;			// IsConnected Command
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

		#region parameter sending and receiving implementation
	
		protected override void read()
		{
			#region implementation

			base.read();						// call the parent class method
			m_bIsConnected = m_ProtocolAdapter.sbc.readBOOLFromInputBuffer("Connected");
			#endregion
		}
		#endregion

		#region setter and getter for input and output parameters

		internal bool isConnected
		{
			get
			{
				return m_bIsConnected;
			}
		}

		#endregion
	}
}
