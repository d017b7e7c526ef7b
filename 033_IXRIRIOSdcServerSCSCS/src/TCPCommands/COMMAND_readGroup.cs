using System.Threading;
using System.Net.Sockets;
using IXRIRIO.CommunicationUtils.Exceptions;
namespace IXRIRIO.Sdc_Server.SCS_CS.TCPCommands
{
	/// <summary>
	/// Summary description for COMMAND_readGroup.
	/// </summary>
	public class COMMAND_readGroup : CTCPCommand
	{
		public COMMAND_readGroup(bool a_bWithTime)
		{
			m_bWithTime = a_bWithTime;
		}
		override public void execute() 
		{
			bool bCyclic = false;
			bool bAsync = false;
			CGroup gr =  readGroupFromInputBuffer(false);
			if (m_bWithTime == false)
			{
				m_TCPThread.logging.addLogLine("readGroup() Group:"+gr.ToString(),"TCPThread",0,m_TCPThread);
			}
			else
			{
				m_TCPThread.logging.addLogLine("readGroupWithTime() Group:"+gr.ToString(),"TCPThread",0,m_TCPThread);
			}
			CItem[] items;
			items = gr.getMembers();
			if (gr.write == true)
			{
				throw new CGroupLockedException(this);
			}
			else
			{
				if (gr.async == true)
				{
					if (m_TCPThread.connectedToDevice == false)
					{
						setNotConnectedForGroup(gr);
						gr.async = false;
					}
					bAsync = true;
					if (m_bWithTime == false)
					{
						m_TCPThread.logging.addLogLine("readGroup() Group is async.","TCPThread",1,m_TCPThread);
					}
					else
					{
						m_TCPThread.logging.addLogLine("readGroupWithTime() Group is async.","TCPThread",1,m_TCPThread);
					}
				}
				else if (gr.cyclic == true)	// if cyclicFlag for that group is set, it performs an operation 
					// where it simply returns the current data of the items in that group.
				{
					bCyclic = true;
					if (m_bWithTime == false)
					{
						m_TCPThread.logging.addLogLine("readGroup() Group is cyclic.","TCPThread",1,m_TCPThread);
					}
					else
					{
						m_TCPThread.logging.addLogLine("readGroupWithTime() Group is cyclic.","TCPThread",1,m_TCPThread);
					}
					if (m_TCPThread.connectedToDevice == false)
					{
						setNotConnectedForGroup(gr);
					}
				}
					// else if both cyclicFlag and asyncFlag for that group are not set 
					// (meaning that the group is neither async nor cyclic)	it will set its 
					// stati for all supported items to NOT_READY and perform an operation 
					// where it adds the required operations to the read-queue and returns 
					// once all supported items are in state READY
				else
				{
					if (m_bWithTime == false)
					{
						m_TCPThread.logging.addLogLine("readGroup() Group is sync.","TCPThread",1,m_TCPThread);
					}
					else
					{
						m_TCPThread.logging.addLogLine("readGroupWithTime() Group is sync.","TCPThread",1,m_TCPThread);
					}
					foreach (CItem it in items) 
					{
						gr.getItemStatus(it).nonCyclicBits = (byte)0x0000;
						gr.getItemStatus(it).asyncNotReady = true;
						gr.getItemStatus(it).error = true;
					}
					if (m_TCPThread.connectedToDevice == false)
					{
						setNotConnectedForGroup(gr);
						gr.async = false;
					}
					else
					{
						m_TCPThread.deviceThread.readQueue.addItems(items);

						bool bWaitResult = false;
						while (bWaitResult == false)
						{
							m_TCPThread.deviceThread.resultEvent.WaitOne(200,false);
							if (CSCSDlg.isShutDown)
							{
								break;
							}
							bWaitResult = true;
							foreach (CItem it in items) 
							{
								CItemStatusRead its = gr.getItemStatus(it);
								System.Threading.Monitor.Enter(its);
								try
								{
									if (its.asyncNotReady == true)
									{
										bWaitResult = false;
										break;
									}
								}
								finally
								{
									 System.Threading.Monitor.Exit(its);
								}
							}
						}
					}
				}
			}
			
			foreach (CItem it in items) 
			{
				if (m_bWithTime == false)
				{
					m_TCPThread.logging.addLogLine("readGroup(), Item:"+it.ToString()+", Data:"+it.readData+" Status:"+gr.getItemStatus(it).nonCyclicBits+"("+gr.getItemStatus(it).Value.ToString()+")",
												"TCPThread",1,m_TCPThread);
				}
				else
				{
					m_TCPThread.logging.addLogLine("readGroupWithTime(), Item:"+it.ToString()+", Data:"+it.readData+" Status:"+gr.getItemStatus(it).nonCyclicBits+"("+gr.getItemStatus(it).Value.ToString()+") Time:"+it.time,
													"TCPThread",1,m_TCPThread);
				}
			}
			
			writeItemsDataToSendBuffer(items);

			if (m_bWithTime == true)
			{
				writeItemTimesToSendBuffer(items);
			}
			writeItemReadStatiToSendBuffer(gr.getItemStati(), bCyclic);
			// reset newRead & newValue flags:
			if (bCyclic || bAsync)
			{
				foreach (CItem it in items)
				{
					gr.getItemStatus(it).newRead = false;
					gr.getItemStatus(it).newValue = false;
				}
			}

			if (bAsync)
			{
				gr.async = false;
			}
			CFiFo.fifoEvent.Set();
		}

		private bool m_bWithTime;
	}
}
