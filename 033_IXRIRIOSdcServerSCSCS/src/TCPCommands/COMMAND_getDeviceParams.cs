/*
 * Copies the device thread's device parameters into this connection, sends them as a string array
 * named "DeviceParams" and logs each entry with its index. setCommunicationParams later passes
 * this copy to fittingParams.
 */
using System.Net.Sockets;
using IXRIRIO.CommunicationTools;

namespace IXRIRIO.Sdc_Server.SCS_CS.TCPCommands
{
  public class COMMAND_getDeviceParams : CTCPCommand
  {
    public override void execute()
    {
      m_TCPThread.deviceParams = m_TCPThread.deviceThread.deviceParams;

      m_sbc.writeStringArrayToSendBuffer(m_TCPThread.deviceParams, "DeviceParams");
      m_TCPThread.logging.addLogLine("getDeviceParams() ok. Params:", "TCPThread", 0, m_TCPThread);
      for(int i = 0; i < m_TCPThread.deviceParams.Length; i++)
        m_TCPThread.logging.addLogLine("getDeviceParams() Params " + i + ":" + 
          m_TCPThread.deviceParams[i], "TCPThread", 0, m_TCPThread);
    }
  }
}
