/*
 * Deletes a whole group on request. A locked group is refused; for a cyclic group, its members are
 * first taken off the device thread's cyclic queue, and then the TCP thread deletes the group.
 */
using IXRIRIO.CommunicationUtils.Exceptions;

namespace IXRIRIO.Sdc_Server.SCS_CS.TCPCommands
{
    public class COMMAND_clearGroup : CTCPCommand
    {
        public override void execute()
        {
            m_TCPThread.logging.addLogLine("clearGroup()", "TCPThread", 0, m_TCPThread);
            CGroup group = readGroupFromInputBuffer(false);
            m_TCPThread.logging.addLogLine("clearGroup() Group:" + group, "TCPThread", 0, m_TCPThread);
            if (group.isLocked())
            {
                throw new CGroupLockedException(this);
            }
            if (group.cyclic)
            {
                // Done before deleteGroup, while the group and its member list are still in place.
                m_TCPThread.deviceThread.cyclicQueue.deleteItems(group.getMembers());
            }
            m_TCPThread.deleteGroup(group);
            m_TCPThread.logging.addLogLine("clearGroup() ok.", "TCPThread", 1, m_TCPThread);
        }
    }
}
