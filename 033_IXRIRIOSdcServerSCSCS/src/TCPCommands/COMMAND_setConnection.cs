/*
 * Stores the connection parameter from the request and switches the TCP thread to a matching
 * device thread. This happens only when the value differs, so sending the same value again keeps
 * the current device thread.
 */
using System.Runtime.CompilerServices;
using IXRIRIO.CommunicationUtils.Exceptions;

namespace IXRIRIO.Sdc_Server.SCS_CS.TCPCommands
{
    public class COMMAND_setConnection : CTCPCommand
    {
        public override void execute()
        {
            string sConnPara = m_sbc.readStringFromInputBuffer("ConnectionParameter");
            if (sConnPara != m_TCPThread.connectionParam)
            {
                m_TCPThread.connectionParam = sConnPara;
                m_TCPThread.changeDeviceThread();
            }
            m_TCPThread.logging.addLogLine("setConnection() ok. Param:" + m_TCPThread.connectionParam, "TCPThread", 0, m_TCPThread);
        }
    }
}
