/*
 * Adds a list of items to a group on a client request. The group and the items are read from the
 * input buffer. The request is refused if the list is empty, the group is locked, or an item
 * appears twice. Otherwise the items become members, each member's status is flagged as a new
 * value, and for a cyclic group the items are also handed to the device thread's cyclic queue.
 */
using System.Collections;
using System.Runtime.CompilerServices;
using IXRIRIO.CommunicationUtils.Exceptions;
using IXRIRIO.Sdc_Server.SCS_CS;

namespace IXRIRIO.Sdc_Server.SCS_CS.TCPCommands
{
    public class COMMAND_addItemListToGroup : CTCPCommand
    {
        public override void execute()
        {
            m_TCPThread.logging.addLogLine("addItemListToGroup()", "TCPThread", 0, m_TCPThread);
            CGroup group = readGroupFromInputBuffer(true);
            m_TCPThread.logging.addLogLine("addItemListToGroup() Groupname:" + group.ToString() + " Count:" + group.getMembers().Length, "TCPThread", 1, m_TCPThread);
            CItem[] itemChanges = readItemsFromInputBuffer();
            if (itemChanges.Length == 0)
            {
                throw new CGroupListEmptyException(this);
            }
            foreach (CItem itemChange in itemChanges)
            {
                m_TCPThread.logging.addLogLine("addItemListToGroup() Item:" + itemChange.ToString(), "TCPThread", 1, m_TCPThread);
            }
            if (group.isLocked())
            {
                throw new CGroupLockedException(this);
            }
            else
            {
                // Duplicates are found by ToString() text before anything is added, so a refused
                // list leaves the group unchanged.
                Hashtable ht_Test = new Hashtable();
                foreach (CItem itemChange in itemChanges)
                {
                    if (ht_Test.ContainsKey(itemChange.ToString()))
                    {
                        throw new CDoubleItemInItemlistException(this);
                    }
                    ht_Test.Add(itemChange.ToString(), itemChange);
                }
                {
                    group.addMembers(itemChanges);
                    foreach (CItem itemChange in itemChanges)
                    {
                        group.getItemStatus(itemChange).newValue = true;
                    }
                    if (group.cyclic)
                    {
                        // Only cyclic groups register their items with the device thread's cyclic
                        // queue.
                        m_TCPThread.deviceThread.cyclicQueue.addItems(itemChanges);
                    }
                    m_TCPThread.logging.addLogLine("addItemListToGroup() ok.", "TCPThread", 1, m_TCPThread);
                }
            }
        }
    }
}
