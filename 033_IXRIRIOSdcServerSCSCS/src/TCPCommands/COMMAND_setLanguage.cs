/*
 * Reads a string named "Language" from the input buffer and stores it as the TCP thread's
 * language, logging before and after.
 */
using System.Net.Sockets;
using IXRIRIO.CommunicationUtils;
using IXRIRIO.CommunicationUtils.Exceptions;
using IXRIRIO.PureBaseTools;
using IXRIRIO.BaseInterfaces;

namespace IXRIRIO.Sdc_Server.SCS_CS.TCPCommands
{
	public class COMMAND_setLanguage : CTCPCommand
	{
		public override void execute()
		{
			m_TCPThread.logging.addLogLine("setLanguage()", "TCPThread", 0, m_TCPThread);
			string lang = m_sbc.readStringFromInputBuffer("Language");
			m_TCPThread.language = lang;
			m_TCPThread.logging.addLogLine("setLanguage() ok.", "TCPThread", 1, m_TCPThread);
		}
	}
}
