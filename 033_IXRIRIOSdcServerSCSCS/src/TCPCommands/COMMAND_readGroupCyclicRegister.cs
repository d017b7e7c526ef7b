/*
 * Switches a group to cyclic reading and queues all its members on the device thread's cyclic
 * queue. A locked group, or one that is already cyclic, is refused before anything changes, so
 * this command queues a group at most once. readGroupItem then serves the group from its cyclic
 * status.
 */
using System.Net.Sockets;
using IXRIRIO.CommunicationTools;
using IXRIRIO.CommunicationUtils;
using IXRIRIO.CommunicationUtils.Exceptions;

namespace IXRIRIO.Sdc_Server.SCS_CS.TCPCommands
{
  public class COMMAND_readGroupCyclicRegister : CTCPCommand
  {
    public override void execute()
    {
      m_TCPThread.logging.addLogLine("readGroupCyclicRegister()", "TCPThread", 0, m_TCPThread);
      CGroup group = readGroupFromInputBuffer(false);
      m_TCPThread.logging.addLogLine("readGroupCyclicRegister() Group:" + group, "TCPThread", 0, m_TCPThread);

      if(group.isLocked())
        throw new CGroupLockedException(this);
      if(group.cyclic)
        throw new CGroupAlreadyCyclicException(this);
      group.cyclic = true;
      m_TCPThread.deviceThread.cyclicQueue.addItems(group.getMembers());
      m_TCPThread.logging.addLogLine("readGroupCyclicRegister() ok.", "TCPThread", 1, m_TCPThread);
    }
  }
}
