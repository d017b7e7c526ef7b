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
	internal class COMMAND_getModuleName : CProtocolAdapterCommand
	{
		/// <summary>
		/// Returns the module name
		/// </summary>
		private string m_strName="";
			
		#region command implementation
		protected override byte commandCode
		{
			get
			{
				return 37;		// Get Name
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
			/// Reads a module name.
			/// </summary>
			#region implementation

			base.read();						// call the parent class method
			m_strName = m_ProtocolAdapter.sbc.readStringFromInputBuffer("ModuleName");
			#endregion
		}
		#endregion

		#region setter and getter for input and output parameters

		internal string name
		{
			get
			{
				return m_strName;
			}
		}

		#endregion

	}
}
