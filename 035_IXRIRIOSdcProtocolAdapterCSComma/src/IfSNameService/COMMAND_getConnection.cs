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
	internal class COMMAND_getConnection : CProtocolAdapterCommand
	{
		/// <summary>
		/// Returns the connection parameters
		/// </summary>
		private string m_strConnection="";
			
		#region command implementation
		protected override byte commandCode
		{
			get
			{
				return 40;		// Get Connection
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
		protected override void read()
		{
			/// <summary>
			/// Reads connection parameters.
			/// </summary>
			#region implementation

			base.read();						// call the parent class method
			m_strConnection = m_ProtocolAdapter.sbc.readStringFromInputBuffer("ConnectionParameter");
			#endregion
		}
		#endregion

		#region setter and getter for input and output parameters

		internal string connection
		{
			get
			{
				return m_strConnection;
			}
		}

		#endregion

	}
}
