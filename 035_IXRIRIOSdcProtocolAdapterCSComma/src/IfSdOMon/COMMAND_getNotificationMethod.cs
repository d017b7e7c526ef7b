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
	internal class COMMAND_getNotificationMethod: CProtocolAdapterCommand
	{
		/// <summary>
		/// Returns the notification method
		/// </summary>
		private string[] m_strNotifyParams=new string[0];
			
		#region command implementation
		protected override byte commandCode
		{
			get
			{
				return 77;		// Get Notification Method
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
			/// Reads notification parameters.
			/// </summary>
			#region implementation

			base.read();						// call the parent class method
			m_strNotifyParams = m_ProtocolAdapter.sbc.readStringArrayFromInputBuffer("NotifyParams");
			#endregion
		}
		#endregion

		#region setter and getter for input and output parameters

		internal string[] notifyParams
		{
			get
			{
				return m_strNotifyParams;
			}
		}

		#endregion

	}
}
