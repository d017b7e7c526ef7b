/*
 * Answers a client's read of one item through a named group by sending a copy of the item, whose
 * read status depends on the connection and the group's mode. Without a device connection the
 * group is marked not connected. A group in write mode is refused, and an async group hands over
 * its stored result or refuses if none is ready. A cyclic group hands over its latest status, and
 * any other group queues a read and waits for the device thread. The constructor flag decides
 * whether the time is sent as well.
 */
using System.Net.Sockets;
using IXRIRIO.CommunicationTools;
using IXRIRIO.CommunicationUtils;
using IXRIRIO.CommunicationUtils.Exceptions;

namespace IXRIRIO.Sdc_Server.SCS_CS.TCPCommands
{
  public class COMMAND_readGroupItem : CTCPCommand
  {
    bool m_bWithTime;
    /// <summary>
    /// Initialises a new instance of this class.
    /// </summary>
    /// <param name="a_bWithTime">
    /// true if the time property is requested,
    /// false otherwise.
    /// </param>
    public COMMAND_readGroupItem(bool a_bWithTime)
    {
      m_bWithTime = a_bWithTime;
    }

    /// <summary>
    /// Executes the command.
    /// </summary>
    public override void execute()
    {
      CGroup group = readGroupFromInputBuffer(false);
      CItem item = readItemFromInputBuffer(false);
      if(!m_bWithTime)
        m_TCPThread.logging.addLogLine("readGroupItem() Group:" + group + " Item:" + item, "TCPThread", 0, m_TCPThread);
      else
        m_TCPThread.logging.addLogLine("readGroupItemWithTime() Group:" + group + "Item:" + item, "TCPThread", 0, m_TCPThread);
      // Membership is checked first, so only the group's own items reach getItemStatus below.
      if(!group.isMember(item))
        throw new CItemDoesNotBelongToGroupException(this);

      CItem itemComplete;
      if(!m_TCPThread.connectedToDevice)
      {
        setNotConnectedForGroup(group);
        itemComplete = item.Clone();
      }
      else
      {
        // writeGroupAsync sets this flag, so a group that is being written cannot be read here.
        if(group.write)
          throw new CGroupLockedException(this);
        else if(group.async) // Group is asynchronous
        {
          if(!m_bWithTime)
            m_TCPThread.logging.addLogLine("readGroupItem() Group is async.", "TCPThread", 1, m_TCPThread);
          else
            m_TCPThread.logging.addLogLine("readGroupItemWithTime() Group is async.", "TCPThread", 1, m_TCPThread);
          // The async path never waits: a missing result is reported to the client as an
          // exception.
          if(group.getItemStatus(item).asyncNotReady)
            throw new CAsyncNotReadyException(this);
          else
          {
            itemComplete = item.Clone();
            // The async result is taken from nonCyclicBits, while the cyclic branch below copies
            // the whole status Value.
            itemComplete.statusRead.Value = group.getItemStatus(item).nonCyclicBits;
            group.getItemStatus(item).newValue = false;
            group.getItemStatus(item).newRead = false;
          }
        }
        else if(group.cyclic) // Group is cyclic
        {
          if(!m_bWithTime)
            m_TCPThread.logging.addLogLine("readGroupItem() Group is cyclic.", "TCPThread", 1, m_TCPThread);
          else
            m_TCPThread.logging.addLogLine("readGroupItemWithTime() Group is cyclic.", "TCPThread", 1, m_TCPThread);
          itemComplete = item.Clone();
          itemComplete.statusRead.Value = group.getItemStatus(item).Value;
          group.getItemStatus(item).newRead = false;
          group.getItemStatus(item).newValue = false;
        }
        else // Group is synchronous
        {
          if(!m_bWithTime)
            m_TCPThread.logging.addLogLine("readGroupItem() Group is sync.", "TCPThread", 1, m_TCPThread);
          else
            m_TCPThread.logging.addLogLine("readGroupItemWithTime() Group is sync.", "TCPThread", 1, m_TCPThread);
          // Same reset as readAsyncPrepare: no bits, not ready and in error until the device
          // thread reports the read.
          group.getItemStatus(item).nonCyclicBits = 0;
          group.getItemStatus(item).asyncNotReady = true;
          group.getItemStatus(item).error = true;
          m_TCPThread.deviceThread.readQueue.addItem(item);
          CItemStatusRead statusRead = group.getItemStatus(item);
          do
          {
            // The flag is checked under a lock on the status object before any wait, so a read
            // that has already finished returns at once.
            lock(statusRead)
            {
              if(!statusRead.asyncNotReady)
                break;
            }
		    // Waits at most 200 ms for the device thread's result signal and then checks again, so
		    // a missed signal costs one timeout. The loop also ends when CSCSDlg.isShutDown is
		    // set, and the copy is then taken with the status as it stands.
		    m_TCPThread.deviceThread.resultEvent.WaitOne(200, false);
          }
          while(!CSCSDlg.isShutDown);
          itemComplete = item.Clone();
          itemComplete.statusRead.Value = group.getItemStatus(item).nonCyclicBits;
        }
      }
      if(!m_bWithTime)
        m_TCPThread.logging.addLogLine("readGroupItem(), Item:" + item.ToString() + 
          ", Data:" + item.readData + " Status:" + group.getItemStatus(item).nonCyclicBits, 
          "TCPThread", 1, m_TCPThread);
      else
        m_TCPThread.logging.addLogLine("readGroupItemWithTime(), Item:" + item.ToString() + 
          ", Data:" + item.readData + " Status:" + group.getItemStatus(item).nonCyclicBits + 
          " Time:" + item.time, "TCPThread", 1, m_TCPThread);

      writeCompleteItemToSendBuffer(itemComplete, m_bWithTime);
    }
  }
}
