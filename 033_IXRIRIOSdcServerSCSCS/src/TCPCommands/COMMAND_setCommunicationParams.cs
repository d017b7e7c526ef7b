/*
 * Applies new communication parameters sent by the client. fittingParams compares them with this
 * connection's device and connection parameters, and if they fit, the shared device thread takes
 * them. If they do not fit, a connection that is the device thread's only client changes that
 * thread in place. A connection that shares the thread keeps the parameters itself and calls
 * changeDeviceThread, which leaves the shared thread's parameters untouched for the other clients.
 */
using System.Net.Sockets;
using IXRIRIO.CommunicationTools;
using IXRIRIO.CommunicationUtils;

namespace IXRIRIO.Sdc_Server.SCS_CS.TCPCommands
{
	public class COMMAND_setCommunicationParams : CTCPCommand
	{
    public override void execute()
    {
      string[] strarrParams = m_sbc.readStringArrayFromInputBuffer("CommunicationParams");
      bool bFit = m_TCPThread.deviceThread.fittingParams(strarrParams, 
        m_TCPThread.deviceParams, m_TCPThread.connectionParam);
      if(!bFit)
      {
        if(m_TCPThread.deviceThread.getTCPThreadCount() == 1) // no other clients connected
          m_TCPThread.deviceThread.communicationParams = strarrParams;
        else // other clients connected
        {
          m_TCPThread.communicationParams = strarrParams;
          m_TCPThread.changeDeviceThread();
        }
      }
      else
      {
        m_TCPThread.deviceThread.communicationParams = strarrParams;
      }

      m_TCPThread.logging.addLogLine("setCommunicationParams() ok. Params:", "TCPThread", 0, m_TCPThread);
      for(int i = 0; i < m_TCPThread.communicationParams.Length; i++) 
        m_TCPThread.logging.addLogLine("setCommunicationParams() ok. Param:" + i + ":" + 
          m_TCPThread.communicationParams[i], "TCPThread", 0, m_TCPThread);
    }
	}
}
