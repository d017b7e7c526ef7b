namespace IXRIRIO.SdcProtocolAdapter_CS.Commands.IfSNameService
{
	/// <summary>
	/// Generic command description class for relaying a command to igServerSDMonitorhe.
	/// Do not use in ej_info.ej!
	/// </summary>
	/// <remarks>
	/// This class encapsulates a igServerSDMonitorCommand in a way that one instance can be transmitted via TCP/IP to the igServerSDMonitor.
	/// </remarks>
	///
	internal class COMMAND_setCommunicationParams : CProtocolAdapterCommand
	{
		private string[]          m_strParams;
			
		#region command implementation
		protected override byte commandCode
		{
			get
			{
				return 41;		// Set Communication Params
			}
		}
		protected override int readTimeout
		{
			get
			{
				return m_ProtocolAdapter.timeoutNormal;	// no read - can be timed out
			}
		}
		#endregion

		#region parameter sending and receiving implementation
		protected override void send()
		{
			/// <summary>
			/// Sends a  setCommunicationParams command.
			/// </summary>
			#region implementation

			base.send();					// call the parent class method
			m_ProtocolAdapter.sbc.writeStringArrayToSendBuffer(m_strParams, "CommunicationParams");
			#endregion
		}
	
		#endregion

		#region setter and getter for input and output parameters

		internal string[] communicationParams
		{
			set
			{
				m_strParams = value;
			}
		}

		#endregion
	}
}
