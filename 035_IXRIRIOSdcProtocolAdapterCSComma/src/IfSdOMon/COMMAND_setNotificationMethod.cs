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
	internal class COMMAND_setNotificationMethod : CProtocolAdapterCommand
	{
		/// <summary>
		/// Sets the notification method
		/// </summary>
		private string[] m_strNotifyParams=new string[0];
			
		#region command implementation
		protected override byte commandCode
		{
			get
			{
				return 72;		// Set Notification Method
			}
		}
		protected override int readTimeout
		{
			get
			{
				return m_ProtocolAdapter.timeoutNormal;	// no read - can be timed out
			}
		}
		#endregion

		#region parameter sending and receiving implementation
		protected override void send()
		{
			/// <summary>
			/// Sends notification parameters.
			/// </summary>
			#region implementation

			base.send();					// call the parent class method
			m_ProtocolAdapter.sbc.writeStringArrayToSendBuffer(m_strNotifyParams, "NotifyParams");
			#endregion
		}
	
		#endregion

		#region setter and getter for input and output parameters

		internal string[] notifyParams
		{
			set
			{
				m_strNotifyParams = value;
			}
		}

		#endregion

	}
}
