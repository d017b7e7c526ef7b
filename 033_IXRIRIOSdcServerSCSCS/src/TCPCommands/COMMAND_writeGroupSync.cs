/*
 * Writes a group synchronously. It reads the members' new data, and if connected it marks each
 * write status pending, queues the items and waits until none is pending. It then sends every
 * member's write status back.
 */
using IXRIRIO.CommunicationUtils.Exceptions;
using IXRIRIO.Sdc_Server.SCS_CS;

namespace IXRIRIO.Sdc_Server.SCS_CS.TCPCommands
{
	public class COMMAND_writeGroupSync : CTCPCommand	
	{
		public override void execute()
		{
			CGroup group = readGroupFromInputBuffer(false);

			// Log.
			m_TCPThread.logging.addLogLine ("writeGroupSync() Group:" + group, 
				"TCPThread", 0, m_TCPThread);

			// Read data of the group members.
			CItem[] items = group.getMembers();
			readItemsDataFromInputBuffer(items);

			foreach (CItem item in items)
				m_TCPThread.logging.addLogLine ("writeGroupSync() Item:" + item.ToString() + " Data:" + item.writeData,
					"TCPThread", 1, m_TCPThread);

			if (!m_TCPThread.connectedToDevice)
			{
				setNotConnectedForGroup(group);
			}
			else
			{
				foreach (CItem item in items)
				{
					// Resets all flags so only error and asyncNotReady are set; an item left in
					// that state reads as a failed, unfinished write.
					item.statusWrite.Value = 0;
					item.statusWrite.asyncNotReady = true;
					item.statusWrite.error = true;
				}

				m_TCPThread.deviceThread.writeQueue.addItems(items);

				// Wait until all items are written.
				bool bReady = false;

				while (!bReady)
				{
					// The 200 ms timeout makes the loop recheck statuses and the shutdown flag
					// even when no result is signalled. On shutdown the loop exits and pending
					// statuses are sent as they are.
					m_TCPThread.deviceThread.resultEvent.WaitOne(200, false);

					if (CSCSDlg.isShutDown)
						break;

					bReady = true;

					foreach (CItem item in items)
					{
						CItemStatusWrite status = item.statusWrite;

						// Locks the same monitor the status properties use.
						lock(status)
						{
							if (status.asyncNotReady)
							{
								bReady = false;
								break;
							}
						}
					}
				}
			}

			// Write stati.
			writeItemWriteStatiToSendBuffer(items);

			foreach (CItem item in items)
				m_TCPThread.logging.addLogLine ("writeGroupSync() Item:" + item.ToString() + " Result:" + item.statusWrite.Value,
					"TCPThread", 1, m_TCPThread);

			m_TCPThread.logging.addLogLine ("writeGroupSync() ok.", "TCPThread", 1, m_TCPThread);
		}
	}
}
