/*
 * Casts the TCP thread's parent form to CSCSDlg, asks it for the user names and sends them as a
 * string array.
 */
using System.Runtime.CompilerServices;

namespace IXRIRIO.Sdc_Server.SCS_CS.TCPCommands
{
    public class COMMAND_getUsers : CTCPCommand
    {
        public override void execute()
        {
            m_TCPThread.logging.addLogLine("getUsers()", "TCPThread", 0, m_TCPThread);
            string[] users = ((CSCSDlg)m_TCPThread.parentForm).getUsers();
            m_TCPThread.logging.addLogLine("getUsers() ok.Count:" + users.Length, "TCPThread", 1, m_TCPThread);
            m_sbc.writeStringArrayToSendBuffer(users, "Users");
        }
    }
}
