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
	internal class COMMAND_isItemMemberOfGroup : CProtocolAdapterCommand
	{
		#region attributes
		private string m_strGroupName = "";
		private string m_strItem = "";
		private bool m_bIsMember = false;
		#endregion
			
		#region command implementation
		protected override byte commandCode
		{
			get
			{
				return 34;			// IsItemMemberOfGroup Command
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
			/// Sends a groupname and a itemname.
			/// </summary>
			#region implementation

			base.send();					// call the parent class method
			m_ProtocolAdapter.sbc.writeStringToSendBuffer(m_strGroupName, "GroupName");
			m_ProtocolAdapter.sbc.writeStringToSendBuffer(m_strItem, "Item");
			#endregion
		}
	
		protected override void read()
		{
			#region implementation

			base.read();						// call the parent class method
			m_bIsMember = m_ProtocolAdapter.sbc.readBOOLFromInputBuffer("IsMember");
			#endregion
		}
		#endregion

		#region setter and getter for input and output parameters

		internal bool isMember
		{
			get
			{
				return m_bIsMember;
			}
		}


		internal string groupName
		{
			set
			{
				m_strGroupName = value;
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
