using System;

namespace IXRIRIO.SdcProtocolAdapter_CS.Commands.IfSdc
{
	/// <summary>
	/// Class for the readItem command with time.
	/// Do not use directly in EJ!
	/// </summary>
	/// <remarks>
	/// This class encapsulates command 3 for reading igServerSDMonitor item which is send via TCP/IP.
	/// </remarks>
	///
	internal class COMMAND_readItemWithTime : CProtocolAdapterCommand
	{
		#region attributes
		/// <summary>
		/// Returns item value
		/// </summary>
		private string m_strItem = "";

		/// <summary>
		/// item value
		/// </summary>
		private string m_strData = "";

		/// <summary>
		/// Returns timestamp
		/// </summary>
		private int m_nTimeStamp = 0;
		/// <summary>
		/// Status byte
		/// </summary>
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
		internal string data
		{
			get
			{
				return m_strData;
			}
		}
		internal int timeStamp
		{
			get
			{
				return m_nTimeStamp;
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
			/// Sends an item.
			/// </summary>
			#region implementation

			base.send();					// call the parent class method
			m_ProtocolAdapter.sbc.writeStringToSendBuffer(m_strItem, "Item");
			#endregion
		}
	
		protected override void read()
		{
			/// <summary>
			/// Reads value and timestamp.
			/// </summary>
			#region implementation

			base.read();						// call the parent class method
			m_strData = m_ProtocolAdapter.sbc.readStringFromInputBuffer("Data");
			m_nTimeStamp = m_ProtocolAdapter.sbc.readInt32FromInputBuffer("Timestamp");
			m_nResult = m_ProtocolAdapter.sbc.readBYTEFromInputBuffer("Status");
			#endregion
		}
		#endregion

		#region command implementation
		protected override int readTimeout
		{
			get
			{
				return System.Int32.MaxValue ;
			}
		}
		protected override byte commandCode
		{
			get
			{
				return 3;			// Read Item With Time
			}
		}
		#endregion			
	}
}
