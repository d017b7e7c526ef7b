/*
 * Looks up the last error text for one item, keyed by its ToString() text and given in the
 * client's language, and sends it back as the ItemError string.
 */
using System.Runtime.CompilerServices;
namespace IXRIRIO.Sdc_Server.SCS_CS.TCPCommands
{
    public class COMMAND_getLastItemError : CTCPCommand
    {
        public override void execute()
        {
            m_TCPThread.logging.addLogLine("getLastItemError()", "TCPThread", 0, m_TCPThread);
            CItem item = readItemFromInputBuffer(false);
            m_TCPThread.logging.addLogLine("getLastItemError() Item:" + item.ToString(), "TCPThread", 1, m_TCPThread);
            string sLastItemError = m_TCPThread.deviceThread.getLastItemError(item.ToString(), m_TCPThread.language);
            m_TCPThread.logging.addLogLine("getLastItemError() ok. Error:" + sLastItemError, "TCPThread", 1, m_TCPThread);
            m_sbc.writeStringToSendBuffer(sLastItemError, "ItemError");
        }
    }
}
