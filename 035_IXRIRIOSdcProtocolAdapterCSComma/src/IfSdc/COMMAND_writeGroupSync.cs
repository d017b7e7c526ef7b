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
	internal class COMMAND_writeGroupSync : CProtocolAdapterCommand
	{
		#region attributes
		private string m_strGroupName = "";
		private string[] m_strData = new string[0];
		private byte[] m_nStati = new byte[0];
		#endregion

		#region command implementation
		protected override byte commandCode
		{
			get
			{
				return 21;			// Write Group Sync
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
			/// Sends a group name and a string array of data.
			/// </summary>
			#region implementation

			base.send();					// call the parent class method
			m_ProtocolAdapter.sbc.writeStringToSendBuffer(m_strGroupName, "GroupName");
			m_ProtocolAdapter.sbc.writeStringArrayToSendBuffer(m_strData, "Data");
			#endregion
		}
		protected override void read()
		{
			/// <summary>
			/// Reads a status byte array.
			/// </summary>
			#region implementation

			base.read();						// call the parent class method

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

		internal string[] data
		{
			set
			{
				m_strData=value;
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
