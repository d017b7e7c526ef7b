/*
 * Handles a disconnect request: the TCP thread is marked not connected, which the write commands
 * check, and its device thread is told to disconnect.
 */
using System.Runtime.CompilerServices;

namespace IXRIRIO.Sdc_Server.SCS_CS.TCPCommands
{
    public class COMMAND_disconnectFromDevice : CTCPCommand
    {
        public override void execute()
        {
            m_TCPThread.logging.addLogLine("disconnectFromDevice()", "TCPThread", 0, m_TCPThread);
            m_TCPThread.connectedToDevice = false;
            m_TCPThread.deviceThread.disconnectFromDevice();
            m_TCPThread.logging.addLogLine("disconnectFromDevice() ok.", "TCPThread", 1, m_TCPThread);
        }
    }

}
