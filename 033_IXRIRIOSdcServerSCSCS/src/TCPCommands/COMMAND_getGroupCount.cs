/*
 * Reads a group from the request and replies with its number of members as an Int32 named
 * "GroupCount"; an empty group answers 0.
 */
using System.Net.Sockets;
using IXRIRIO.CommunicationTools;
using IXRIRIO.CommunicationUtils;

namespace IXRIRIO.Sdc_Server.SCS_CS.TCPCommands
{
	public class COMMAND_getGroupCount : CTCPCommand
	{
    public override void execute()
    {
      m_TCPThread.logging.addLogLine("getGroupCount()", "TCPThread", 0, m_TCPThread);
      CGroup group = readGroupFromInputBuffer(false);
      m_TCPThread.logging.addLogLine("getGroupCount() Group:" + group, "TCPThread", 0, m_TCPThread);
      int nCount = group.getMembers().Length;
      m_TCPThread.logging.addLogLine("getGroupCount() ok.Count:" + nCount, "TCPThread", 1, m_TCPThread);
      m_sbc.writeInt32ToSendBuffer(nCount, "GroupCount");
    }
	}
}
