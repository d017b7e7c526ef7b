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
	internal class COMMAND_clearGroup : CProtocolAdapterCommand
	{
		/// <summary>
		/// name of the group
		/// </summary>
		private string m_strGroupName="";
			
		#region command implementation
		protected override byte commandCode
		{
			get
			{
				return 30;		// clear group
			}
		}
		protected override int readTimeout
		{
			get
			{
				return System.Int32.MaxValue;	
			}
		}
		#endregion

		#region parameter sending and receiving implementation
		protected override void send()
		{
			/// <summary>
			/// Sends group name.
			/// </summary>
			#region implementation

			base.send();					// call the parent class method
			m_ProtocolAdapter.sbc.writeStringToSendBuffer(m_strGroupName, "GroupName");
			#endregion
		}
	
		#endregion

		#region setter and getter for input and output parameters

		internal string groupName
		{
			set
			{
				m_strGroupName=value;
			}
		}

		#endregion

	}
}
