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
	internal class COMMAND_setDeviceParams : CProtocolAdapterCommand
	{
		private string[]          m_strParams;
			
		#region command implementation
		protected override byte commandCode
		{
			get
			{
				return 42;		// Set Device Params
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
			/// Sends a setDeviceParams command.
			/// </summary>
			#region implementation

			base.send();					// call the parent class method
			m_ProtocolAdapter.sbc.writeStringArrayToSendBuffer(m_strParams, "DeviceParams");
			#endregion
		}
	
		#endregion

		#region setter and getter for input and output parameters

		internal string[] deviceParams
		{
			set
			{
				m_strParams = value;
			}
		}

		#endregion
	}
}
