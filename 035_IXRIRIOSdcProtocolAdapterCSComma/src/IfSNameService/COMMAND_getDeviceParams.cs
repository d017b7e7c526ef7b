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
	internal class COMMAND_getDeviceParams : CProtocolAdapterCommand
	{
		/// <summary>
		/// Returns the device parameters
		/// </summary>
		private string[] m_strParms=new  string[0];
			
		#region command implementation
		protected override byte commandCode
		{
			get
			{
				return 39;		// Get Device Params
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
			/// Reads device parameters.
			/// </summary>
			#region implementation

			base.read();						// call the parent class method
			m_strParms = m_ProtocolAdapter.sbc.readStringArrayFromInputBuffer("DeviceParams");
			#endregion
		}
		#endregion

		#region setter and getter for input and output parameters

		internal string[] deviceParams
		{
			get
			{
				return m_strParms;
			}
		}

		#endregion

	}
}
