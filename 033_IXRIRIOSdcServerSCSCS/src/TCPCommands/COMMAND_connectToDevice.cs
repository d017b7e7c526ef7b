/*
 * Marks the TCP thread as connected and then asks the device thread to connect. If that throws
 * CGetLastErrorException, the flag is reset, the device thread is disconnected and the exception
 * is passed on.
 */
using System.Net.Sockets;
using IXRIRIO.CommunicationUtils;
using IXRIRIO.CommunicationUtils.Exceptions;
using IXRIRIO.PureBaseTools;
using IXRIRIO.BaseInterfaces;

namespace IXRIRIO.Sdc_Server.SCS_CS.TCPCommands
{
	public class COMMAND_connectToDevice : CTCPCommand
	{
		public override void execute()
		{
			m_TCPThread.logging.addLogLine("connectToDevice()", "TCPThread", 0, m_TCPThread);
			m_TCPThread.connectedToDevice = true;
			try
			{
				m_TCPThread.deviceThread.connectToDevice();
			}
			catch (CGetLastErrorException e)
			{
				m_TCPThread.connectedToDevice = false;
				m_TCPThread.deviceThread.disconnectFromDevice();
				throw e;
			}
			m_TCPThread.logging.addLogLine("connectToDevice() ok.", "TCPThread", 1, m_TCPThread);

		}
	}
}
