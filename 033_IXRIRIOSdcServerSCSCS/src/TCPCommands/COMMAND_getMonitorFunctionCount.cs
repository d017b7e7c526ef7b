/*
 * Answers a client request with the device thread's monitor function count, written as one Int32
 * field named Count, and logs the call before and after.
 */
using IXRIRIO.CommunicationUtils.Exceptions;

namespace IXRIRIO.Sdc_Server.SCS_CS.TCPCommands
{
	public class COMMAND_getMonitorFunctionCount : CTCPCommand	
	{
		public override void execute()
		{
			// Log.
			m_TCPThread.logging.addLogLine("getMonitorFunctionCount()", "TCPThread", 0, m_TCPThread);
			
			int count = m_TCPThread.deviceThread.monitorFunctionCount;

			// Write count to buffer.
			m_sbc.writeInt32ToSendBuffer(count, "Count");

			// Log.
			m_TCPThread.logging.addLogLine("getMonitorFunctionCount() ok.Count :" + count, "TCPThread", 1, m_TCPThread);
		}
	}
}
