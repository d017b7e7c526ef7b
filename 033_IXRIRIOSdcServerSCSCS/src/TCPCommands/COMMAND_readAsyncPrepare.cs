/*
 * Registers an item for an asynchronous read. The item joins the connection's unnamed async group,
 * its status is reset to no bits, not ready and in error, and it is queued for the device thread;
 * readItem later hands over the result. An item that is already registered raises
 * CItemAlreadyAsyncException.
 */
using System.Net.Sockets;
using IXRIRIO.CommunicationTools;
using IXRIRIO.CommunicationUtils;
using IXRIRIO.CommunicationUtils.Exceptions;

namespace IXRIRIO.Sdc_Server.SCS_CS.TCPCommands
{
	public class COMMAND_readAsyncPrepare : CTCPCommand
	{
    public override void execute()
    {
      m_TCPThread.logging.addLogLine("readAsyncPrepare()", "TCPThread", 0, m_TCPThread);
      CItem item = readItemFromInputBuffer(false);
      if(!m_TCPThread.unnamedAsyncGroup.addMember(item))
        throw new CItemAlreadyAsyncException(this);
      m_TCPThread.unnamedAsyncGroup.getItemStatus(item).nonCyclicBits = 0;
      m_TCPThread.unnamedAsyncGroup.getItemStatus(item).asyncNotReady = true;
      m_TCPThread.unnamedAsyncGroup.getItemStatus(item).error = true;
      m_TCPThread.deviceThread.readQueue.addItem(item);
      m_TCPThread.logging.addLogLine("readAsyncPrepare() ok.", "TCPThread", 1, m_TCPThread);
    }
	}
}
