/*
 * Removes one item read from the input buffer from the connection's unnamed cyclic group and from
 * the device thread's cyclic queue. An item that is not in the group throws CNotCyclicException.
 */
using System.Net.Sockets;
using IXRIRIO.CommunicationUtils;
using IXRIRIO.CommunicationUtils.Exceptions;
using IXRIRIO.PureBaseTools;
using IXRIRIO.BaseInterfaces;

namespace IXRIRIO.Sdc_Server.SCS_CS.TCPCommands
{
	public class COMMAND_readCyclicUnregister : CTCPCommand
	{
		public override void execute()
		{
			m_TCPThread.logging.addLogLine("readCyclicUnregister()", "TCPThread", 0, m_TCPThread);
			CItem item = readItemFromInputBuffer(false);
			if (!m_TCPThread.unnamedCyclicGroup.isMember(item))
			{
				throw new CNotCyclicException(this);
			}
			m_TCPThread.unnamedCyclicGroup.deleteMember(item);
			m_TCPThread.deviceThread.cyclicQueue.deleteItem(item);
			m_TCPThread.logging.addLogLine("readCyclicUnregister() ok.", "TCPThread", 1, m_TCPThread);
		}
	}
}
