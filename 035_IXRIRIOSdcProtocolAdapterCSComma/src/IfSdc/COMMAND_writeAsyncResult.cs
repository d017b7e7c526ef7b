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
	internal class COMMAND_writeAsyncResult : CProtocolAdapterCommand
	{
		#region attributes
		private string m_strItem = "";
		private byte m_nResult = 0;
		#endregion
		#region setter and getter for input and output parameters

		internal string item
		{
			set
			{
				m_strItem=value;
			}
		}

		internal byte result
		{
			get
			{
				return m_nResult;
			}
		}
		#endregion

		#region parameter sending and receiving implementation
		protected override void send()
		{
			/// <summary>
			/// Sends item.
			/// </summary>
			#region implementation

			base.send();					// call the parent class method
			m_ProtocolAdapter.sbc.writeStringToSendBuffer(m_strItem, "Item");
			#endregion
		}
	
		protected override void read()
		{
			/// <summary>
			/// Reads one status byte.
			/// </summary>
			#region implementation

			base.read();						// call the parent class method
			m_nResult = m_ProtocolAdapter.sbc.readBYTEFromInputBuffer("Status");
			#endregion
		}
		#endregion

		#region command implementation
		protected override int readTimeout
		{
			get
			{
				return m_ProtocolAdapter.timeoutNormal;
			}
		}
		protected override byte commandCode
		{
			get
			{
				return 20;			// Write Async Result Command
			}
		}
		#endregion
	}
}
