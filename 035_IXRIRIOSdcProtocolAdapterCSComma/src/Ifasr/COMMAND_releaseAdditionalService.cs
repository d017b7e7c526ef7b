namespace IXRIRIO.SdcProtocolAdapter_CS.Commands.Ifasr
{
	/// <summary>
	/// Generic command description class for relaying a command to igServerSDMonitorhe.
	/// Do not use in ej_info.ej!
	/// </summary>
	/// <remarks>
	/// This class encapsulates a igServerSDMonitorCommand in a way that one instance can be transmitted via TCP/IP to the igServerSDMonitor.
	/// </remarks>
	///
	internal class COMMAND_releaseAdditionalService : CProtocolAdapterCommand
	{
		/// <summary>
		/// Releases additional service
		/// </summary>
		private int m_nHandle=0;
			
		#region command implementation
		protected override byte commandCode
		{
			get
			{
				return 61;		// Release Additional Service
			}
		}
		protected override int readTimeout
		{
			get
			{
				return int.MaxValue;
			}
		}
		#endregion

		#region parameter sending and receiving implementation
		protected override void send()
		{
			/// <summary>
			/// Sends a Release Additional Service command.
			/// </summary>
			#region implementation

			base.send();					// call the parent class method
			m_ProtocolAdapter.sbc.writeInt32ToSendBuffer(m_nHandle, "Handle");
			#endregion
		}
	
		#endregion

		#region setter and getter for input and output parameters

		internal int handle
		{
			set
			{
				m_nHandle=value;
			}
		}

		#endregion

	}
}
