/*
 * Queues one item for writing and returns at once. asyncNotReady is set before queuing, so the
 * write counts as pending until that flag is cleared.
 */
namespace IXRIRIO.Sdc_Server.SCS_CS.TCPCommands
{
    public class COMMAND_writeAsync : CTCPCommand
    {
        public override void execute()
        {
            CItem item = readItemFromInputBuffer(true);
            m_TCPThread.logging.addLogLine("writeAsync() Item:" + item + " Data:" + item.writeData, "TCPThread", 0, m_TCPThread);
            item.statusWrite.asyncNotReady = true;
            m_TCPThread.deviceThread.writeQueue.addItem(item);
            m_TCPThread.logging.addLogLine("writeAsync() ok.", "TCPThread", 1, m_TCPThread);
        }
    }

}
