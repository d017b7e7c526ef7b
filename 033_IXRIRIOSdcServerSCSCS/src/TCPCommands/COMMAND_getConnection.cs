/*
 * Copies the device thread's connection parameter into the TCP thread and writes it to the send
 * buffer as "ConnectionParameter", logging the value at priority 0.
 */
using System.Net.Sockets;
using IXRIRIO.CommunicationUtils;
using IXRIRIO.CommunicationUtils.Exceptions;
using IXRIRIO.PureBaseTools;
using IXRIRIO.BaseInterfaces;

namespace IXRIRIO.Sdc_Server.SCS_CS.TCPCommands
{
	public class COMMAND_getConnection : CTCPCommand
	{
		public override void execute()
		{
			m_TCPThread.connectionParam = m_TCPThread.deviceThread.connectionParam;
			m_sbc.writeStringToSendBuffer(m_TCPThread.connectionParam, "ConnectionParameter");
			m_TCPThread.logging.addLogLine("getConnection() ok. Param:"+m_TCPThread.connectionParam, "TCPThread", 0, m_TCPThread);
		}
	}
}
