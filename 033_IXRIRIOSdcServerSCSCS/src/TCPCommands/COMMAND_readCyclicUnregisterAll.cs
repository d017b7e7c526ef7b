/*
 * Takes every member of the unnamed cyclic group off the device thread's cyclic queue, then
 * empties the group; the queue goes first while the member list is still filled.
 */
namespace IXRIRIO.Sdc_Server.SCS_CS.TCPCommands
{
    public class COMMAND_readCyclicUnregisterAll : CTCPCommand
    {
        public override void execute()
        {
            m_TCPThread.logging.addLogLine("readCyclicUnregisterAll()", "TCPThread", 0, m_TCPThread);
            m_TCPThread.deviceThread.cyclicQueue.deleteItems(m_TCPThread.unnamedCyclicGroup.getMembers());
            m_TCPThread.unnamedCyclicGroup.deleteAllMembers();
            m_TCPThread.logging.addLogLine("readCyclicUnregisterAll() ok.", "TCPThread", 0, m_TCPThread);
        }
    }
}
