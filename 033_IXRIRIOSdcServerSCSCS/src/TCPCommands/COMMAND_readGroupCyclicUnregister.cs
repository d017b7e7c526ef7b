using System.Net.Sockets;
using IXRIRIO.CommunicationUtils;
using IXRIRIO.CommunicationUtils.Exceptions;
using IXRIRIO.PureBaseTools;
using IXRIRIO.BaseInterfaces;


namespace IXRIRIO.Sdc_Server.SCS_CS.TCPCommands
{
	/// <summary>
	/// Stops cyclic reading for a named group. A locked group throws CGroupLockedException and a
	/// non-cyclic one throws CGroupNotCyclicException. Otherwise the cyclic flag is cleared and the
	/// group's members are removed from the device thread's cyclic queue. The numbered log lines
	/// mark progress through these steps.
	/// </summary>
	public class COMMAND_readGroupCyclicUnregister : CTCPCommand
	{
		public override void execute()
		{
			m_TCPThread.logging.addLogLine("readGroupCyclicUnregister()", "TCPThread", 0, m_TCPThread);

			CGroup group = readGroupFromInputBuffer(false);

			m_TCPThread.logging.addLogLine("readGroupCyclicUnregister() Group:" + group, "TCPThread", 0, m_TCPThread);


			if (group.isLocked())
			{
				throw new CGroupLockedException(this);
			}

			m_TCPThread.logging.addLogLine("readGroupCyclicUnregister() 1", "TCPThread", 0, m_TCPThread);

			if (!group.cyclic)
			{
				throw new CGroupNotCyclicException(this);
			}

			// The flag is cleared before the queue deletion, so if deleteItems throws, the group
			// already counts as non-cyclic.
			group.cyclic = false;
			m_TCPThread.logging.addLogLine("readGroupCyclicUnregister() 2", "TCPThread", 0, m_TCPThread);
			
			CItem[] items = group.getMembers();

			m_TCPThread.logging.addLogLine("readGroupCyclicUnregister() 3", "TCPThread", 0, m_TCPThread);

			m_TCPThread.deviceThread.cyclicQueue.deleteItems(items);

			m_TCPThread.logging.addLogLine("readGroupCyclicUnregister() ok.", "TCPThread", 1, m_TCPThread);
		}
	}
}
