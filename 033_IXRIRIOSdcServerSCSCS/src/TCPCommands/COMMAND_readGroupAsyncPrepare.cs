/*
 * Starts an asynchronous group read. It rejects a group already flagged for write or async, flags
 * the group async, marks each member's group status as pending and queues the members on the
 * device thread's read queue.
 */
using IXRIRIO.CommunicationUtils.Exceptions;
using IXRIRIO.Sdc_Server.SCS_CS;
using IXRIRIO.BaseTools;

namespace IXRIRIO.Sdc_Server.SCS_CS.TCPCommands
{
	public class COMMAND_readGroupAsyncPrepare : CTCPCommand	
	{
		public override void execute()
		{
			// Log.
			m_TCPThread.logging.addLogLine("readGroupAsyncPrepare()", "TCPThread", 0, m_TCPThread);

			CGroup group = readGroupFromInputBuffer(false);

			if (group.isLocked())
				throw new CGroupLockedException(this);
			
			m_TCPThread.logging.addLogLine("readGroupAsyncPrepare() Group:" + group, "TCPThread", 0, m_TCPThread);

			group.async = true;

			// Reset stati and queue the members for reading.
			CItem[] items = group.getMembers();

			foreach (CItem item in items)
			{
				// Clears the low six bits but keeps newValue and newRead, then sets error and
				// asyncNotReady, so the member reads as failed and pending from here on.
				group.getItemStatus(item).nonCyclicBits = 0;
				group.getItemStatus(item).error = true;
				group.getItemStatus(item).asyncNotReady = true;
			}

			m_TCPThread.deviceThread.readQueue.addItems(items);

			m_TCPThread.logging.addLogLine("readGroupAsyncPrepare() ok.", "TCPThread", 1, m_TCPThread);
		}
	}
}
