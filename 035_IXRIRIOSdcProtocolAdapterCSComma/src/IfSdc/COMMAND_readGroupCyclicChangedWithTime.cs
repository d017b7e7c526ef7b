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
	internal class COMMAND_readGroupCyclicChangedWithTime : CProtocolAdapterCommand
	{
		#region attributes
		/// <summary>
		/// name of the group
		/// </summary>
		private string m_strGroupName = "";
		/// <summary>
		/// Returns the changed item values
		/// </summary>
		private string[] m_strItems=new string[0];
		/// <summary>
		/// Returns the changed data 
		/// </summary>
		private string[] m_strData=new string[0];
		/// <summary>
		/// Returns the changed timestamps
		/// </summary>
		private Int32[] m_nTimestamps=new Int32[0];
		/// <summary>
		/// Returns the changed stati
		/// </summary>
		private byte[] m_nStati=new byte[0];
		#endregion
			
		#region command implementation
		protected override byte commandCode
		{
			get
			{
				return 11;			// Read Group Cyclic Chagned With Time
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
		protected override void send()
		{
			/// <summary>
			/// Sends a group name.
			/// </summary>
			#region implementation

			base.send();					// call the parent class method
			m_ProtocolAdapter.sbc.writeStringToSendBuffer(m_strGroupName, "GroupName");
			#endregion
		}
	
		protected override void read()
		{
			/// <summary>
			/// Reads changed items, values, timestamps.
			/// </summary>
			#region implementation

			base.read();						// call the parent class method
			m_strItems=m_ProtocolAdapter.sbc.readStringArrayFromInputBuffer("Items");
			m_strData=m_ProtocolAdapter.sbc.readStringArrayFromInputBuffer("Data");
			m_nTimestamps = m_ProtocolAdapter.sbc.readInt32ArrayFromInputBuffer("Timestamps");
			m_nStati = m_ProtocolAdapter.sbc.readBYTEArrayFromInputBuffer("Stati");
			#endregion
		}
		#endregion

		#region setter and getter for input and output parameters

		internal string groupName
		{
			set
			{
				m_strGroupName=value;
			}
		}

		internal string[] items
		{
			get
			{
				return m_strItems;
			}
		}

		internal string[] data
		{
			get
			{
				return m_strData;
			}
		}

		internal Int32[] timestamps
		{
			get
			{
				return m_nTimestamps;
			}
		}
		internal byte[] stati
		{
			get
			{
				return m_nStati;
			}
		}
		#endregion

	}
}
