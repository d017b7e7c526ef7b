/*
 * Writes one item and waits for the outcome before replying. Without a device connection, the item
 * gets error and not-connected status at once. Otherwise it is queued, and the command polls until
 * asyncNotReady is cleared.
 */
using IXRIRIO.Sdc_Server.SCS_CS;

namespace IXRIRIO.Sdc_Server.SCS_CS.TCPCommands
{
    public class COMMAND_writeSync : CTCPCommand
    {
        public override void execute()
        {
            CItem item = readItemFromInputBuffer(true);
            m_TCPThread.logging.addLogLine("writeSync() Item:" + item + " Data:" + item.writeData, "TCPThread", 0, m_TCPThread);
            if (!m_TCPThread.connectedToDevice)
            {
                item.statusWrite.error = true;
                item.statusWrite.notConnected = true;
            }
            else
            {
                item.statusWrite.asyncNotReady = true;
                m_TCPThread.deviceThread.writeQueue.addItem(item);
                do
                {
                    lock (item)
                    {
                        // The flag is read under the item's lock.
                        if (!item.statusWrite.asyncNotReady)
                        {
                            break;
                        }
                    }
                    // A 300 ms timeout rechecks the flag even if the event is missed. The loop
                    // also ends on server shutdown, in which case the item's status is sent while
                    // still pending.
                    m_TCPThread.deviceThread.resultEvent.WaitOne(300, false);
                } while (!CSCSDlg.isShutDown);
            }
            writeStatusToSendBuffer(item);
            m_TCPThread.logging.addLogLine("writeSync() ok. Status:" + item.statusWrite.Value, "TCPThread", 1, m_TCPThread);
        }
    }
}
