/*
 * Sends a low-priority test message through the device thread's notify manager; the outcome only
 * goes to the log, and no reply field is written.
 */
using System.Runtime.CompilerServices;

namespace IXRIRIO.Sdc_Server.SCS_CS.TCPCommands
{
    public class COMMAND_testNotification : CTCPCommand
    {
        public override void execute()
        {
            m_TCPThread.logging.addLogLine("testNotification()", "TCPThread", 0, m_TCPThread);
            bool bRet = m_TCPThread.deviceThread.notifyManager.sendTypedMessage("test", "", CNotifyManager.Priority.Low);

            if (bRet)
            {
                m_TCPThread.logging.addLogLine("testNotification() ok.", "TCPThread", 1, m_TCPThread);
            }
            else
            {
                m_TCPThread.logging.addLogLine("testNotification() error.", "TCPThread", 1, m_TCPThread);
            }
        }
    }

}
