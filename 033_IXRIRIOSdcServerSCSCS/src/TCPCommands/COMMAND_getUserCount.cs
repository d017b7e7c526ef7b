/*
 * Replies with the number of users held by the parent dialog, which is cast to CSCSDlg, as an
 * Int32 named "UserCount".
 */
using System.Net.Sockets;
using IXRIRIO.CommunicationTools;

namespace IXRIRIO.Sdc_Server.SCS_CS.TCPCommands
{
  public class COMMAND_getUserCount : CTCPCommand
  {
    public override void execute()
    {
      m_TCPThread.logging.addLogLine("getUserCount()", "TCPThread", 0, m_TCPThread);
      int nCount = ((CSCSDlg)m_TCPThread.parentForm).getUsers().Length;
      m_TCPThread.logging.addLogLine("getUserCount() ok.Count:" + nCount, "TCPThread", 1, m_TCPThread);
      m_sbc.writeInt32ToSendBuffer(nCount, "UserCount");
    }
  }
}
