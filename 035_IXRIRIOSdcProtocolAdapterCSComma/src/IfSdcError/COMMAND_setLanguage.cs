using System;

namespace IXRIRIO.SdcProtocolAdapter_CS.Commands.IfSdcError
{
	/// <summary>
	/// Command for setLanguage.
	/// Do not use directly in EJ!
	/// </summary>
	/// <remarks>
	/// This class encapsulates command 35 - setLanguage, parameters, send and readback methods.
	/// </remarks>
	///
	internal class COMMAND_setLanguage : CProtocolAdapterCommand
	{
		#region attributes
		private string m_strLanguage = "eng";
		#endregion

		#region setter and getter for input and output parameters
		internal string language
		{
			get
			{
				return m_strLanguage ;
			}
			set
			{
				m_strLanguage = value;
			}
		}
		#endregion

		#region parameter sending implementation
		protected override void executeInternal()
		{
			/// <summary>
			/// executes the serverside to the igServerSDCLanguageMod
			/// catches the following situations:
			///		sbc==null
			///			maybe this is the case if this function is used in a evVariableDescriptor
			///				-> this would increase the number of connections
			///				-> so ignore this command and use please the correct languages (only driver exceptions are internationalized
			///		serverside does not know the selected language
			///			-> a assertion would be make
			///			-> should not happen -> make a fall back to english
			/// </summary>
			#region implementation
			if(m_ProtocolAdapter.sbc == null)
				return; // sbc==null -> see explanation above

			try
			{
				base.executeInternal();
			}
			catch(System.Exception)
			{
				// handle errors made by serverside igServerSDCLanguageMod
				this.m_strLanguage = "eng";
			}
			#endregion
		}
		protected override void send()
		{
			/// <summary>
			/// Sends language.
			/// </summary>
			#region implementation

			base.send();					// call the parent class method
			m_ProtocolAdapter.sbc.writeStringToSendBuffer ( m_strLanguage, "Language");
			#endregion
		}
		#endregion

		#region command implementation
		protected override byte commandCode
		{
			get
			{
				return 35;			// Set Language Command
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
