using System;

namespace IXRIRIO.SdcProtocolAdapter_CS.Commands.IfSdc
{
	/// <summary>
	/// Class for the read cyclic group unregister command.
	/// </summary>
	internal class COMMAND_readGroupCyclicUnregister: CProtocolAdapterCommand
	{
		#region attributes
		/// <summary>
		/// name of the group
		/// </summary>
		private string m_strGroupName="";
		#endregion

		#region command implementation
		protected override byte commandCode
		{
			get
			{
				return 16;				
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

		#region setter and getter for input and output parameters

		internal string groupName
		{
			set
			{
				m_strGroupName = value;
			}
		}
		#endregion

		#region parameter send implementation
		protected override void send()
		{
			/// <summary>
			/// Sends a groupname.
			/// </summary>
			#region implementation

			base.send();			// call the parent class method
			m_ProtocolAdapter.sbc.writeStringToSendBuffer(m_strGroupName, "GroupName");
			#endregion
		}
		#endregion
	}
}
