namespace IXRIRIO.SdcProtocolAdapter_CS.Commands.IfSdc
{
	/// <summary>
	/// Class for the write async command.
	/// </summary>
	/// <remarks>
	/// This class encapsulates command 19 - Write Async, parameters, send and readback methods.
	/// </remarks>
	///
	internal class COMMAND_writeAsync: CProtocolAdapterCommand
	{
		#region attributes
		private string m_strItem = "";
		private string m_strData = "";
		#endregion

		#region setter and getter for input and output parameters
		internal string item
		{
			set
			{
				m_strItem=value;
			}
		}
		internal string data
		{
			set
			{
				m_strData=value;
			}
		}

		#endregion

		#region parameter sending and receiving implementation
		protected override void send()
		{
			/// <summary>
			/// Sends item and data.
			/// </summary>
			#region implementation

			base.send();					// call the parent class method
			m_ProtocolAdapter.sbc.writeStringToSendBuffer(m_strItem, "Item");
			m_ProtocolAdapter.sbc.writeStringToSendBuffer(m_strData, "Data");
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
				return 19;			// Write Async Command
			}
		}
		#endregion
	}
}
