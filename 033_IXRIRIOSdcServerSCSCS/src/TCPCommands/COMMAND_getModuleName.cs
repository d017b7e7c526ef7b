/*
 * Replies with the module name of the device thread this connection uses, sent as a string named
 * "ModuleName" after it is logged.
 */
using System.Net.Sockets;
using IXRIRIO.CommunicationTools;

namespace IXRIRIO.Sdc_Server.SCS_CS.TCPCommands
{
	public class COMMAND_getModuleName : CTCPCommand
	{
    public override void execute()
    {
      m_TCPThread.logging.addLogLine("getModuleName()", "TCPThread", 0, m_TCPThread);
      string str = m_TCPThread.deviceThread.moduleName;
      m_TCPThread.logging.addLogLine("getModuleName() ok.Name:" + str, "TCPThread", 1, m_TCPThread);
      m_sbc.writeStringToSendBuffer(str, "ModuleName");
    }
	}
}
