namespace IXRIRIO.SdcProtocolAdapter_CS.Commands.IfSdOMon
{
	/// <summary>
	/// Generic command description class for relaying a command to igServerSDMonitorhe.
	/// Do not use in ej_info.ej!
	/// </summary>
	/// <remarks>
	/// This class encapsulates a igServerSDMonitorCommand in a way that one instance can be transmitted via TCP/IP to the igServerSDMonitor.
	/// </remarks>
	///
	internal class COMMAND_getMonitorFunctionCount : CProtocolAdapterCommand
	{
		/// <summary>
		/// Returns the monitor function count
		/// </summary>
		private int m_nCount=0;
			
		#region command implementation
		protected override byte commandCode
		{
			get
			{
				return 75;		// Get Monitor function count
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
			/// Reads count.
			/// </summary>
			#region implementation

			base.read();						// call the parent class method
			m_nCount = m_ProtocolAdapter.sbc.readInt32FromInputBuffer("Count");
			#endregion
		}
		#endregion

		#region setter and getter for input and output parameters

		internal int count
		{
			get
			{
				return m_nCount;
			}
		}

		#endregion

	}
}
