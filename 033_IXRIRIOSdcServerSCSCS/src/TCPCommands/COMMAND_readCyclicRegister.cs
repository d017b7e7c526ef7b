/*
 * Registers one item for cyclic reading. It adds the item to the connection's unnamed cyclic
 * group, zeroes its status and puts it in the device thread's cyclic queue.
 */
using IXRIRIO.CommunicationUtils.Exceptions;

namespace IXRIRIO.Sdc_Server.SCS_CS.TCPCommands
{
	/// <summary>
	/// Summary description for COMMAND_readCyclicRegister.
	/// </summary>
	public class COMMAND_readCyclicRegister : CTCPCommand
	{
		public override void execute() 
		{
			m_TCPThread.logging.addLogLine("readCyclicRegister()","TCPThread",0,m_TCPThread);
			CItem it = readItemFromInputBuffer(false);
			// When addMember returns false, the exception is thrown before the status is reset or
			// anything is queued.
			if ( m_TCPThread.unnamedCyclicGroup.addMember(it) == false)
			{
				throw new CItemAlreadyCyclicException(this);
			}
			m_TCPThread.unnamedCyclicGroup.getItemStatus(it).Value = 0;
			m_TCPThread.deviceThread.cyclicQueue.addItem(it);
			m_TCPThread.logging.addLogLine("readCyclicRegister() ok.","TCPThread",0,m_TCPThread);
		}		
	}
}
