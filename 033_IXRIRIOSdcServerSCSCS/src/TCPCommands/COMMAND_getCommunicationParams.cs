/*
 * Replies with the communication parameters of the device thread this connection uses. They are
 * first copied into the connection's own field, then sent as a string array named
 * "CommunicationParams" and logged one entry per line with its index.
 */
using System.Net.Sockets;
using IXRIRIO.CommunicationTools;

namespace IXRIRIO.Sdc_Server.SCS_CS.TCPCommands
{
	public class COMMAND_getCommunicationParams : CTCPCommand
	{
    public override void execute()
    {
      m_TCPThread.communicationParams = m_TCPThread.deviceThread.communicationParams;

      m_sbc.writeStringArrayToSendBuffer(m_TCPThread.communicationParams, "CommunicationParams");
      m_TCPThread.logging.addLogLine("getCommunicationParams() ok. Params:", "TCPThread", 0, m_TCPThread);
      for(int i = 0; i < m_TCPThread.communicationParams.Length; i++)
        m_TCPThread.logging.addLogLine("getCommunicationParams() Params " + i + ":" + 
          m_TCPThread.communicationParams[i], "TCPThread", 0, m_TCPThread);
    }
	}
}
