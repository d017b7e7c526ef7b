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
	internal class COMMAND_readCyclicUnregister: CProtocolAdapterCommand
	{
		#region attributes
		/// <summary>
		/// item name
		/// </summary>
		private string m_strItem = "";
		#endregion

		#region parameter sending and receiving implementation
		protected override void send()
		{
			/// <summary>
			/// Sends an item.
			/// </summary>
			#region implementation

			base.send();					// call the parent class method
			m_ProtocolAdapter.sbc.writeStringToSendBuffer(m_strItem, "Item");
			#endregion
		}
	
		#endregion

		#region command implementation
		protected override int readTimeout
		{
			get
			{
				return System.Int32.MaxValue;
			}
		}
		protected override byte commandCode
		{
			get
			{
				return 6;			
			}
		}
		#endregion

		#region setter and getter for input and output parameters

		internal string item
		{
			set
			{
				m_strItem=value;
			}
		}

		#endregion
	}
}
