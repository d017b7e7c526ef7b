/*
 * Reports an item's write status to the client. With no device connection, error and notConnected
 * are ORed into the bits already set before the status is written.
 */
using IXRIRIO.CommunicationUtils.Exceptions;

namespace IXRIRIO.Sdc_Server.SCS_CS.TCPCommands
{
	public class COMMAND_writeAsyncResult : CTCPCommand	
	{
		public override void execute()
		{
			CItem item = readItemFromInputBuffer(false);

			// Log.
			m_TCPThread.logging.addLogLine ("writeAsyncResult() Item:" + item, "TCPThread", 0, m_TCPThread);

			if (!m_TCPThread.connectedToDevice)
			{
				item.statusWrite.error = true;
				item.statusWrite.notConnected = true;
			}

			writeStatusToSendBuffer(item);

			m_TCPThread.logging.addLogLine ("writeAsyncResult() ok. Status:" + item.statusWrite, "TCPThread", 1, m_TCPThread);
		}
	}
}
