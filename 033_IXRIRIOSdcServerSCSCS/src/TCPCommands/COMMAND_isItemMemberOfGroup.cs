/*
 * Tells the client whether an item belongs to a group with a single byte: 1 for a member, 0
 * otherwise. The group is read before the item, so the request must carry them in that order.
 */
using System.Net.Sockets;
using IXRIRIO.CommunicationTools;
using IXRIRIO.CommunicationUtils;

namespace IXRIRIO.Sdc_Server.SCS_CS.TCPCommands
{
	public class COMMAND_isItemMemberOfGroup : CTCPCommand
	{
    public override void execute()
    {
      m_TCPThread.logging.addLogLine("isItemMemberOfGroup()", "TCPThread", 0, m_TCPThread);
      CGroup group = readGroupFromInputBuffer(true);
      m_TCPThread.logging.addLogLine("isItemMemberOfGroup() Groupname:" + group.ToString() + 
        " Count:" + group.getMembers().Length, "TCPThread", 1, m_TCPThread);
      CItem item = readItemFromInputBuffer(false);
      m_TCPThread.logging.addLogLine("isItemMemberOfGroup() Item:" + item.ToString(), "TCPThread", 1, m_TCPThread);
      // Without a device connection, the group is marked not connected before the check, but the
      // membership answer is still sent.
      if(!m_TCPThread.connectedToDevice)
        setNotConnectedForGroup(group);
      bool bIsMember = group.isMember(item);
      m_TCPThread.logging.addLogLine("isItemMemberOfGroup() ok." + bIsMember, "TCPThread", 1, m_TCPThread);
      byte bMember = 0;
      if(bIsMember)
        bMember = 1;
      m_sbc.writeBYTEToSendBuffer(bMember, "IsMember");
    }
	}
}
