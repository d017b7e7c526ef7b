/*
 * Starts an asynchronous write of all of a group's members. The group is marked as writing and
 * async, each item's write status is reset to no bits, not ready and in error, and the items are
 * queued on the device thread's write queue.
 */
using System.Net.Sockets;
using IXRIRIO.CommunicationTools;
using IXRIRIO.CommunicationUtils;
using IXRIRIO.CommunicationUtils.Exceptions;

namespace IXRIRIO.Sdc_Server.SCS_CS.TCPCommands
{
	public class COMMAND_writeGroupAsync : CTCPCommand
	{
    public override void execute()
    {
      CGroup group = readGroupFromInputBuffer(false);
      m_TCPThread.logging.addLogLine("writeGroupAsync() Group:" + group, "TCPThread", 0, m_TCPThread);

      CItem[] items = group.getMembers();
      readItemsDataFromInputBuffer(items);
      foreach (CItem item in items)
        m_TCPThread.logging.addLogLine("writeGroupAsync() Item:" + item.ToString() + 
          " Data:" + item.writeData, "TCPThread", 1, m_TCPThread);
      
      // The data is read before the lock check, so a refused request is still consumed from the
      // input. Once set, the write flag makes readGroupItem refuse the group.
      if(group.isLocked())
        throw new CGroupLockedException(this);
      group.write = true;
      group.async = true;
      foreach(CItem item in items)
      {
        item.statusWrite.Value = 0;
        item.statusWrite.asyncNotReady = true;
        item.statusWrite.error = true;
      }
      m_TCPThread.deviceThread.writeQueue.addItems(items);
      m_TCPThread.logging.addLogLine("writeGroupAsync() ok.", "TCPThread", 1, m_TCPThread);
    }
	}
}
