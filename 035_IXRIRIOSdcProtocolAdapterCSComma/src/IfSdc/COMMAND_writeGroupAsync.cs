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
	internal class COMMAND_writeGroupAsync : CProtocolAdapterCommand
	{
		#region attributes
		private string m_strGroupName = "";
		private string[] m_strData = new string[0];
		#endregion

		#region command implementation
		protected override byte commandCode
		{
			get
			{
				return 22;			// Write Group Async
			}
		}
		protected override int readTimeout
		{
			get
			{
				return m_ProtocolAdapter.timeoutNormal;
			}
		}
		#endregion

		#region parameter sending and receiving implementation
		protected override void send()
		{
			/// <summary>
			/// Sends a group name and a string array of data.
			/// </summary>
			#region implementation

			base.send();					// call the parent class method
			m_ProtocolAdapter.sbc.writeStringToSendBuffer(m_strGroupName, "GroupName");
			m_ProtocolAdapter.sbc.writeStringArrayToSendBuffer(m_strData, "Data");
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

		internal string[] data
		{
			set
			{
				m_strData=value;
			}
		}
		#endregion
	}
}
