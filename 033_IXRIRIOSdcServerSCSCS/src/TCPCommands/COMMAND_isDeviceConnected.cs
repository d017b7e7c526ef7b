/*
 * Answers with byte 1 only when this TCP thread is flagged as connected and the device thread also
 * reports a connection; otherwise the answer is 0.
 */
using System.Net.Sockets;
using IXRIRIO.CommunicationUtils;
using IXRIRIO.CommunicationUtils.Exceptions;
using IXRIRIO.PureBaseTools;
using IXRIRIO.BaseInterfaces;

namespace IXRIRIO.Sdc_Server.SCS_CS.TCPCommands
{
	public class COMMAND_isDeviceConnected : CTCPCommand
	{
		public override void execute()
		{
			m_TCPThread.logging.addLogLine("isDeviceConnected()", "TCPThread", 0, m_TCPThread);
			byte connected = 0;
			// && short-circuits, so isDeviceConnected is not called while this thread's flag is
			// false.
			if (m_TCPThread.connectedToDevice && m_TCPThread.deviceThread.isDeviceConnected())
			{
				connected = 1;
			}
			m_sbc.writeBYTEToSendBuffer(connected, "Connected");
			m_TCPThread.logging.addLogLine("isDeviceConnected() ok. Return:"+connected, "TCPThread", 1, m_TCPThread);
		}
	}
}
