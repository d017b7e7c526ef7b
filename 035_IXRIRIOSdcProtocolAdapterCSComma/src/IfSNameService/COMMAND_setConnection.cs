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
	internal class COMMAND_setConnection : CProtocolAdapterCommand
	{
		/// <summary>
		/// Sets the connection parameters
		/// </summary>
		private string m_strConnection="";

		internal string connection
		{
			set
			{
				m_strConnection=value;
			}
		}

		#region command implementation
		protected override byte commandCode
		{
			get
			{
				return 43;		// Set Connection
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
			/// Sends a setConnection command.
			/// </summary>
			#region implementation

			base.send();					// call the parent class method
			m_ProtocolAdapter.sbc.writeStringToSendBuffer(m_strConnection, "ConnectionParameter");
			#endregion
		}
		#endregion
	}
}
