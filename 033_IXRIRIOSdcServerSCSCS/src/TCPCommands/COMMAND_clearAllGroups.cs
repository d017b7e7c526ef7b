/*
 * Deletes every named group of this connection. All groups are checked first, so a single locked
 * group aborts the command before any group is deleted. Cyclic groups also have their members
 * removed from the device thread's cyclic queue.
 */
using System.Net.Sockets;
using IXRIRIO.CommunicationUtils;
using IXRIRIO.CommunicationUtils.Exceptions;
using IXRIRIO.PureBaseTools;
using IXRIRIO.BaseInterfaces;

namespace IXRIRIO.Sdc_Server.SCS_CS.TCPCommands
{
	public class COMMAND_clearAllGroups : CTCPCommand
	{
		public override void execute()
		{
			m_TCPThread.logging.addLogLine("clearAllGroups()", "TCPThread", 0, m_TCPThread);
			CGroup[] groups = m_TCPThread.getAllNamedGroups();
			foreach ( CGroup group in groups )
			{
				if (group.isLocked())
				{
					throw new COneGroupLockException(this);
				}
			}
			foreach ( CGroup group in groups )
			{
				if (group.cyclic)
				{
					m_TCPThread.deviceThread.cyclicQueue.deleteItems(group.getMembers());
				}
				m_TCPThread.deleteGroup(group);
			}
			m_TCPThread.logging.addLogLine("clearAllGroups() ok.", "TCPThread", 1, m_TCPThread);
		}
	}
}
