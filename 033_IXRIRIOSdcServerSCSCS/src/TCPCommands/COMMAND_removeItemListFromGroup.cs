/*
 * Removes a list of items from a group and replies with how many were actually members. An empty
 * list or a locked group is refused. Each item is deleted from the group and, for a cyclic group,
 * from the cyclic queue, and a group left with no members is deleted.
 */
using System.Runtime.CompilerServices;
using IXRIRIO.CommunicationUtils.Exceptions;
using IXRIRIO.Sdc_Server.SCS_CS;

namespace IXRIRIO.Sdc_Server.SCS_CS.TCPCommands
{
    public class COMMAND_removeItemListFromGroup : CTCPCommand
    {
        public override void execute()
        {
            m_TCPThread.logging.addLogLine("removeItemListFromGroup()", "TCPThread", 0, m_TCPThread);
            CGroup group = readGroupFromInputBuffer(false);
            m_TCPThread.logging.addLogLine("removeItemListFromGroup() Groupname:" + group.ToString() + " Count:" + group.getMembers().Length, "TCPThread", 1, m_TCPThread);
            CItem[] itemChanges = readItemsFromInputBuffer();
            if (itemChanges.Length == 0)
            {
                throw new CGroupListEmptyException(this);
            }
            foreach (CItem itemChange in itemChanges)
            {
                m_TCPThread.logging.addLogLine("removeItemListFromGroup() Item:" + itemChange.ToString(), "TCPThread", 1, m_TCPThread);
            }
            if (group.isLocked())
            {
                throw new CGroupLockedException(this);
            }
            else
            {
                int nDeleted = 0;
                foreach (CItem itemChange in itemChanges)
                {
                    // Items that were not members are skipped without error and not counted, e.g.
                    // removing three items of which one was a member replies 1.
                    if (group.deleteMember(itemChange))
                    {
                        nDeleted++;
                    }
                    if (group.cyclic)
                    {
                        // Called for every listed item of a cyclic group, whether or not it was a
                        // member.
                        m_TCPThread.deviceThread.cyclicQueue.deleteItem(itemChange);
                    }
                }
                // A group emptied this way is removed from the TCP thread.
                if (group.getMembers().Length == 0)
                {
                    m_TCPThread.deleteGroup(group);
                }
                m_TCPThread.logging.addLogLine("removeItemListFromGroup() ok. Deleted:" + nDeleted, "TCPThread", 1, m_TCPThread);
                m_sbc.writeInt32ToSendBuffer(nDeleted, "Deleted");
            }
        }
    }
}
