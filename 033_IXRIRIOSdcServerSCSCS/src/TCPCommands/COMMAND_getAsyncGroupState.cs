/*
 * Reports progress of an outstanding group operation as two bytes: the OR of all member status
 * bits and the percentage of members that are ready. Write groups use each item's write status,
 * while read groups use the group's per-item read status.
 */
using System;
using System.Net.Sockets;

namespace IXRIRIO.Sdc_Server.SCS_CS.TCPCommands
{
	/// <summary>
	/// Summary description for COMMAND_getAsyncGroupState.
	/// </summary>
	public class COMMAND_getAsyncGroupState : CTCPCommand
	{
		public override void execute() 
		{

			CGroup gr = readGroupFromInputBuffer(false);
			CItem[] items = gr.getMembers();
			m_TCPThread.logging.addLogLine("getAsyncGroupState() Group:"+gr.ToString(),"TCPThread",0,m_TCPThread); 
			if (m_TCPThread.connectedToDevice == false)
			{
				setNotConnectedForGroup(gr);
			}
			byte bStatus = 0x0000;int nNrReady = 0;
			if (gr.write == true)
			{
				m_TCPThread.logging.addLogLine("getAsyncGroupState() Group is writing","TCPThread",1,m_TCPThread);
				foreach (CItem it in items)
				{	
					if (it.statusWrite.asyncNotReady == false)
					{
						nNrReady++;
					}
					// OR-ing collects every status bit set on any member into one byte.
					bStatus |= it.statusWrite.Value;
				}	
			}
			else
			{
				m_TCPThread.logging.addLogLine("getAsyncGroupState() Group is reading","TCPThread",1,m_TCPThread);
				foreach (CItem it in items)
				{	
					if (  gr.getItemStatus(it).newRead == true)
					{
						nNrReady++;
					}
					bStatus |= gr.getItemStatus(it).nonCyclicBits;
				}	
			}
			// Integer percentage, e.g. 3 of 4 ready gives 300/4 = 75, and 1 of 3 gives 33.
			int nProgress = nNrReady * 100/ items.Length;
			m_sbc.writeBYTEToSendBuffer(bStatus, "Status");
			m_sbc.writeBYTEToSendBuffer((byte)nProgress, "Progress");
			m_TCPThread.logging.addLogLine("getAsyncGroupState() ok. Status:"+bStatus+" Progress:"+nProgress,"TCPThread",1,m_TCPThread); 
		}		
	}
}
