namespace IXRIRIO.SdcProtocolAdapter_CS.Commands.IfSdc
{
	/// <summary>
	/// Command description class for relaying a command getUsers.
	/// </summary>
	internal class COMMAND_getUsers : CProtocolAdapterCommand
	{
		/// <summary>
		/// Returns the user list 
		/// </summary>
		private string[] m_strUsers=new string[0];
			
		#region command implementation
		protected override byte commandCode
		{
			get
			{
				return 52;		// Get User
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
			/// Reads user list.
			/// </summary>
			#region implementation

			base.read();						// call the parent class method
			m_strUsers = m_ProtocolAdapter.sbc.readStringArrayFromInputBuffer("Users");
			#endregion
		}
		#endregion

		#region setter and getter for input and output parameters

		internal string[] users
		{
			get
			{
				return m_strUsers;
			}
		}

		#endregion

	}
}
