/*
 * Reports the write status of every member of an asynchronously written group. A group not marked
 * as written is refused. When no member is still flagged asyncNotReady, the group's write and
 * async flags are cleared, so the final result is reported once. The statuses are sent either way.
 */
using System.Runtime.CompilerServices;
using IXRIRIO.CommunicationUtils.Exceptions;

namespace IXRIRIO.Sdc_Server.SCS_CS.TCPCommands
{
    public class COMMAND_writeGroupAsyncResult : CTCPCommand
    {
        public override void execute()
        {
            CGroup group = readGroupFromInputBuffer(false);
            m_TCPThread.logging.addLogLine("writeGroupAsyncResults() Group:" + group, "TCPThread", 0, m_TCPThread);
            CItem[] items = group.getMembers();
            if (!group.write)
            {
                throw new CGroupNotWrittenException(this);
            }
            if (!m_TCPThread.connectedToDevice)
            {
                // Without a device connection the members are marked through
                // setNotConnectedForGroup before the readiness check.
                setNotConnectedForGroup(group);
            }
            {
                // Check if all are ready
                bool ready = true;
                foreach (CItem item in items)
                {
                    if (item.statusWrite.asyncNotReady)
                    {
                        ready = false;
                        break;
                    }
                }
                // If all are sent, remove group results
                if (ready)
                {
                    // Once cleared, a further request for this group is refused by the write check
                    // above until it is written again.
                    group.write = false;
                    group.async = false;
                }
                writeItemWriteStatiToSendBuffer(items);
                foreach (CItem item in items)
                {
                    m_TCPThread.logging.addLogLine("writeGroupAsyncResults() Item:" + item.ToString() + " Result:" + item.statusWrite.Value, "TCPThread", 1, m_TCPThread);
                }
                m_TCPThread.logging.addLogLine("writeGroupAsyncResults() ok.", "TCPThread", 1, m_TCPThread);
            }
        }
    }
}
