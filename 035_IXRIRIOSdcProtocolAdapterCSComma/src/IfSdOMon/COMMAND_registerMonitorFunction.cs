using System;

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
	internal class COMMAND_registerMonitorFunction : CProtocolAdapterCommand
	{
		/// <summary>
		/// Registers a monitor function
		/// </summary>
		private string m_strFunctionName = "";
		private string m_strFunction = "";
		private string m_strErrorMessage = "";
		private string[] m_strItems = new string[0];
		private int m_nHandle=0;
		private int m_nFlags=0;
			
		#region command implementation
		protected override byte commandCode
		{
			get
			{
				return 70;		// Register Monitor Function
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
			/// Sends a register monitorfunction command.
			/// </summary>
			#region implementation

			base.send();					// call the parent class method
			m_ProtocolAdapter.sbc.writeStringToSendBuffer(m_strFunctionName, "FunctionName");
			m_ProtocolAdapter.sbc.writeStringToSendBuffer(m_strFunction, "Function");
			m_ProtocolAdapter.sbc.writeStringToSendBuffer(m_strErrorMessage, "ErrorMessage");
			m_ProtocolAdapter.sbc.writeStringArrayToSendBuffer(m_strItems, "Items");
			m_ProtocolAdapter.sbc.writeInt32ToSendBuffer(m_nFlags, "Flags");
			#endregion
		}

		protected override void read()
		{
			/// <summary>
			/// Reads monitor function handle.
			/// </summary>
			#region implementation

			base.read();						// call the parent class method
			m_nHandle = m_ProtocolAdapter.sbc.readInt32FromInputBuffer("Handle");
			#endregion
		}
		#endregion

		#region setter and getter for input and output parameters

		internal int handle
		{
			get
			{
				return m_nHandle;
			}
		}

		internal string functionName
		{
			set
			{
				m_strFunctionName=value;
			}
		}

		internal string function
		{
			set
			{
				m_strFunction=value;
			}
		}

		internal string errorMessage
		{
			set
			{
				m_strErrorMessage=value;
			}
		}

		internal string[] items
		{
			set
			{
				m_strItems=value;
			}
		}

		internal int flags
		{
			set
			{
				m_nFlags=value;
			}
		}

		#endregion
	}
}
