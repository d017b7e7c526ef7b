using System;

namespace IXRIRIO.SdcProtocolAdapter_CS.Commands.IfSdc
{
	/// <summary>
	/// Command description class for relaying a command getUserCount.
	/// </summary>
	internal class COMMAND_getUserCount : CProtocolAdapterCommand
	{
		/// <summary>
		/// Returns the user count
		/// </summary>
		private Int32 m_nCount=0;
			
		#region command implementation
		protected override byte commandCode
		{
			get
			{
				return 51;		// Get UserCount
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
			/// Reads user count.
			/// </summary>
			#region implementation

			base.read();						// call the parent class method
			m_nCount = m_ProtocolAdapter.sbc.readInt32FromInputBuffer("UserCount");
			#endregion
		}
		#endregion

		#region setter and getter for input and output parameters

		internal int count
		{
			get
			{
				return m_nCount;
			}
		}

		#endregion

	}
}
