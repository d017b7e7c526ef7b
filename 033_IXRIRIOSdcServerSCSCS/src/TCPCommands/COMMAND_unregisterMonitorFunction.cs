/*
 * Reads a handle from the request and passes it to the device thread's unregisterMonitorFunction;
 * this command writes nothing to the send buffer.
 */
using System.Net.Sockets;
using IXRIRIO.CommunicationTools;

namespace IXRIRIO.Sdc_Server.SCS_CS.TCPCommands
{
  public class COMMAND_unregisterMonitorFunction : CTCPCommand
  {
    public override void execute()
    {
      int nHandle = m_sbc.readInt32FromInputBuffer("Handle");
      m_TCPThread.logging.addLogLine("unregisterMonitorFunction() Handle:" + nHandle, 
        "TCPThread", 0, m_TCPThread);

      m_TCPThread.deviceThread.unregisterMonitorFunction(nHandle);
      m_TCPThread.logging.addLogLine("unregisterMonitorFunction() ok.", "TCPThread", 1, m_TCPThread);
    }
  }
}
