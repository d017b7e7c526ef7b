/*
 * Answers a client's request for a group's member list. It reads a group name from the input
 * buffer through readGroupFromInputBuffer and fetches that group's members. It writes the members
 * back as a string array of their ToString names under KEY_ITEMS, and logs the group, the count
 * and each member along the way.
 */
using IXRIRIO.Evaluator;

namespace IXRIRIO.Sdc_Server.SCS_CS.TCPCommands
{
    /// <summary>
    /// gets the Members of a Groups:
    /// </summary>
    public class COMMAND_getGroupMembers : CTCPCommand
    {
        public override void execute()
        {
            m_TCPThread.logging.addLogLine(
                "getGroupMembers()", "TCPThread", 
                CLogging.LOGLEVEL_NORMAL, 
                m_TCPThread);
            // Passing false asks getGroup not to create a group that does not yet exist.
            CGroup group = readGroupFromInputBuffer(false);
            
            m_TCPThread.logging.addLogLine(
                "getGroupMembers() Group:" + group, 
                "TCPThread", CLogging.LOGLEVEL_NORMAL, 
                m_TCPThread);
            
            CItem[] items = group.getMembers();
            m_TCPThread.logging.addLogLine("getGroupMembers() Count:" + items.Length,
                "TCPThread", CLogging.LOGLEVEL_PROGRAM, 
                m_TCPThread);
            for (int i = 0; i< items.Length; i++)
            {
                m_TCPThread.logging.addLogLine("getGroupMembers() Item:" + items[i].ToString(),
                    "TCPThread", CLogging.LOGLEVEL_PROGRAM, 
                m_TCPThread);                
            }
            // Names keep the order getMembers returned them in, so an empty group sends an empty
            // array.
            writeItemsToSendBuffer(items);            
            m_TCPThread.logging.addLogLine("getGroupMembers() ok.",
                    "TCPThread", CLogging.LOGLEVEL_PROGRAM, 
                m_TCPThread);                
        }
    }
}
