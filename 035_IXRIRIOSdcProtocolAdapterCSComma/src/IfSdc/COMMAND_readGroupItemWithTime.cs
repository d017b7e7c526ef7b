using System;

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
	internal class COMMAND_readGroupItemWithTime: CProtocolAdapterCommand
	{
		#region attributes
		/// <summary>
		/// Returns group item value
		/// </summary>
		private string m_strData="";
		/// <summary>
		/// Returns timestamp
		/// </summary>
		private Int32 m_nTimestamp=0;
		/// <summary>
		/// Returns status
		/// </summary>
		private byte m_nStatus=0;
		/// <summary>
		/// name of the group
		/// </summary>
		private string m_strGroupName="";
		/// <summary>
		/// name of the item
		/// </summary>
		private string m_strItem="";
		#endregion
			
		#region command implementation
		protected override byte commandCode
		{
			get
			{
				return 13;		
			}
		}
		protected override int readTimeout
		{
			get
			{
				return System.Int32.MaxValue;
			}
		}
		#endregion

		#region parameter sending and receiving implementation
		protected override void send()
		{
			/// <summary>
			/// Sends group and itemname.
			/// </summary>
			#region implementation

			base.send();					// call the parent class method
			m_ProtocolAdapter.sbc.writeStringToSendBuffer(m_strGroupName, "GroupName");
			m_ProtocolAdapter.sbc.writeStringToSendBuffer(m_strItem, "Item");
			#endregion
		}
	
		protected override void read()
		{
			/// <summary>
			/// Reads item value, timestamp and status.
			/// </summary>
			#region implementation

			base.read();						// call the parent class method
			m_strData = m_ProtocolAdapter.sbc.readStringFromInputBuffer("Data");
			m_nTimestamp = m_ProtocolAdapter.sbc.readInt32FromInputBuffer("Timestamp");
			m_nStatus = m_ProtocolAdapter.sbc.readBYTEFromInputBuffer("Status");
			#endregion
		}
		#endregion

		#region setter and getter for input and output parameters

		internal string data
		{
			get
			{
				return m_strData;
			}
		}

		internal Int32 timestamp
		{
			get
			{
				return m_nTimestamp;
			}
		}

		internal byte status
		{
			get
			{
				return m_nStatus;
			}
		}

		internal string groupName
		{
			set
			{
				m_strGroupName=value;
			}
		}
		internal string item
		{
			set
			{
				m_strItem=value;
			}
		}
		#endregion

	}
}
