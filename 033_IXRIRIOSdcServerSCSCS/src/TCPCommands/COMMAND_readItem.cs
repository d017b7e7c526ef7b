/*
 * Answers a client's read of a single item outside any named group and sends a copy, with or
 * without its time. With no device connection, the copy gets a zero status marked as error and not
 * connected. An item registered by readAsyncPrepare returns its stored result, and an item in the
 * unnamed cyclic group returns its latest status. Any other item is queued and polled until the
 * device thread clears its not-ready flag or the program shuts down.
 */
using System.Net.Sockets;
using IXRIRIO.CommunicationTools;
using IXRIRIO.CommunicationUtils;

namespace IXRIRIO.Sdc_Server.SCS_CS.TCPCommands
{
  public class COMMAND_readItem : CTCPCommand
  {
    bool m_bWithTime;
    /// <summary>
    /// Initialises a new instance of this class.
    /// </summary>
    /// <param name="a_bWithTime">
    /// true if the time property is requested, 
    /// false otherwise.
    /// </param>
    public COMMAND_readItem(bool a_bWithTime)
    {
      m_bWithTime = a_bWithTime;
    }

    /// <summary>
    /// Executes the command.
    /// </summary>
    public override void execute()
    {
      CItem item = readItemFromInputBuffer(false);
      if(!m_bWithTime)
	      m_TCPThread.logging.addLogLine("readItem() Item:" + item, "TCPThread", 0, m_TCPThread);
      else
        m_TCPThread.logging.addLogLine("readItemWithTime() Item:" + item, "TCPThread", 0, m_TCPThread);
      CItem itemComplete;
      if(!m_TCPThread.connectedToDevice)
      {
        itemComplete = item.Clone();
        itemComplete.statusRead.Value = 0;
        itemComplete.statusRead.error = true;
        itemComplete.statusRead.notConnected = true;
        // The time is the performance counter's absolute milliseconds cast to int.
        itemComplete.time = (int)PureBaseTools.CPerformanceCounter.getAbsoluteMS();
      }
      else if(m_TCPThread.unnamedAsyncGroup.isMember(item)) // Item should be read async
      {
        if(!m_bWithTime)
          m_TCPThread.logging.addLogLine("readItem() is aync.", "TCPThread", 1, m_TCPThread);
        else
          m_TCPThread.logging.addLogLine("readItemWithTime() is aync.", "TCPThread", 1, m_TCPThread);
        if(m_TCPThread.unnamedAsyncGroup.getItemStatus(item).asyncNotReady)
        {
          // While the result is pending, the read data is blanked and the item stays in the group,
          // so the client can ask again.
          itemComplete = item.Clone();
          itemComplete.readData = "";
          itemComplete.statusRead.Value = m_TCPThread.unnamedAsyncGroup.getItemStatus(item).nonCyclicBits;
        }
        else
        {
          itemComplete = item.Clone();
          itemComplete.statusRead.Value = m_TCPThread.unnamedAsyncGroup.getItemStatus(item).nonCyclicBits;
          // Once delivered, the item leaves the async group, so a later readAsyncPrepare can add
          // it again instead of throwing CItemAlreadyAsyncException, and the next readItem takes
          // another path.
          m_TCPThread.unnamedAsyncGroup.deleteMember(item);
        }
      }
      else if(m_TCPThread.unnamedCyclicGroup.isMember(item)) // Item should be read cyclic
      {
        if(!m_bWithTime)
          m_TCPThread.logging.addLogLine("readItem() is cyclic.", "TCPThread", 1, m_TCPThread);
        else
          m_TCPThread.logging.addLogLine("readItemWithTime() is cyclic.", "TCPThread", 1, m_TCPThread);
        itemComplete = item.Clone();
        itemComplete.statusRead.Value = m_TCPThread.unnamedCyclicGroup.getItemStatus(item).Value;
        m_TCPThread.unnamedCyclicGroup.getItemStatus(item).newRead = false;
        m_TCPThread.unnamedCyclicGroup.getItemStatus(item).newValue = false;
      }
      else // Item should be read sync
      {
        if(!m_bWithTime)
          m_TCPThread.logging.addLogLine("readItem() is sync.", "TCPThread", 1, m_TCPThread);
        else
          m_TCPThread.logging.addLogLine("readItemWithTime() is sync.", "TCPThread", 1, m_TCPThread);
        // Unlike readGroupItem, the sync path flags the item's own status and leaves its bits and
        // error flag as they were.
        item.statusRead.asyncNotReady = true;
        m_TCPThread.deviceThread.readQueue.addItem(item);
        CItem itemTemp = item;
        do
        {
          // Synchronised threads must lock/unlock on the same object!!
          // Possible solution is copying the needed properties after
          // reading, but preceiding operations would'nt work.
          lock(itemTemp)
          {
            if(!item.statusRead.asyncNotReady)
              break;
          }
		  // Each pass waits at most 200 ms for the device thread's result signal before checking
		  // the flag again; a shutdown ends the loop even if the read never finished.
		  m_TCPThread.deviceThread.resultEvent.WaitOne(200, false);
        }
        while(!CSCSDlg.isShutDown);
        itemComplete = item.Clone();
        itemComplete.statusRead.Value = itemComplete.statusRead.nonCyclicBits;
      }
      // The reply is written before the log line, so the log shows exactly the copy that was sent.
      writeCompleteItemToSendBuffer(itemComplete, m_bWithTime);

      if(!m_bWithTime)
        m_TCPThread.logging.addLogLine("readItem() ok.Item:" + itemComplete + 
          " Data:" + itemComplete.readData + " Status:" + itemComplete.statusRead.Value, "TCPThread", 1, m_TCPThread);
      else
        m_TCPThread.logging.addLogLine("readItemWithTime() ok.Item:" + itemComplete + 
          " Data:" + itemComplete.readData + " Status:" + itemComplete.statusRead.Value + " Time:" +
          itemComplete.time, "TCPThread", 1, m_TCPThread);
    }
  }
}
