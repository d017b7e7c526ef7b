/*
 * Writes the device thread's monitor-function handles to the send buffer as an Int32 array named
 * "Handles", then logs how many were sent.
 */
using System.Net.Sockets;
using IXRIRIO.CommunicationUtils;
using IXRIRIO.CommunicationUtils.Exceptions;
using IXRIRIO.PureBaseTools;
using IXRIRIO.BaseInterfaces;

namespace IXRIRIO.Sdc_Server.SCS_CS.TCPCommands
{
	public class COMMAND_getMonitorFunctions : CTCPCommand
	{
		public override void execute()
		{
			m_TCPThread.logging.addLogLine("getMonitorFunctions()", "TCPThread", 0, m_TCPThread);
			int[] handles = m_TCPThread.deviceThread.monitorFunctionHandles;
			m_sbc.writeInt32ArrayToSendBuffer(handles, "Handles");

			m_TCPThread.logging.addLogLine("getMonitorFunctions() ok."+"Count :"+handles.Length, "TCPThread", 1, m_TCPThread);
		}
	}
}
