namespace IXRIRIO.SdcProtocolAdapter_CS.Commands.IfSdcError
{
	/// <summary>
	/// Class for getting the last error.
	/// Do not use in EJ!
	/// </summary>
	/// <remarks>
	/// This class encapsulates command 36 - getLastError.
	/// </remarks>
	///
	internal class COMMAND_getLastError : CProtocolAdapterCommand
	{
		#region attributes
		private string m_strError = "";
		#endregion

		#region getter for output parameters
		internal string error
		{
			get
			{
				return m_strError;
			}
		}
		#endregion

		#region parameter reading implementation
		protected override void read()
		{
			m_strError = m_ProtocolAdapter.sbc.readStringFromInputBuffer("Error");
		}
		#endregion

		#region command implementation
		protected override byte commandCode
		{
			get
			{
				return 36;			// getLastError Command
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
	}
}
