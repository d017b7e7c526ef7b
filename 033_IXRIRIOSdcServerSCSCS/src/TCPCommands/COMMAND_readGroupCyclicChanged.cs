using System.Collections;
using System.Net.Sockets;
using IXRIRIO.CommunicationUtils;
using IXRIRIO.CommunicationUtils.Exceptions;
using IXRIRIO.PureBaseTools;
using IXRIRIO.BaseInterfaces;

namespace IXRIRIO.Sdc_Server.SCS_CS.TCPCommands
{
	/// <summary>
	/// Returns only those members of a cyclic group that have a fresh value not yet sent, with
	/// their timestamps in the WithTime variant, and then marks them as sent.
	/// </summary>
	public class COMMAND_readGroupCyclicChanged : CTCPCommand
	{
		private bool m_bWithTime;

		/// <summary>
		/// The flag selects the WithTime variant, which adds item times to the reply and to the log
		/// lines.
		/// </summary>
		public COMMAND_readGroupCyclicChanged(bool a_bWithTime)
		{
			m_bWithTime = a_bWithTime;
		}

		public override void execute()
		{
			CGroup group = readGroupFromInputBuffer(false);
			if (!m_bWithTime)
			{
				m_TCPThread.logging.addLogLine("readGroupCyclicChanged() Group:" + group, "TCPThread", 0, m_TCPThread);
			}
			else
			{
				m_TCPThread.logging.addLogLine("readGroupCyclicChangedWithTime() Group:" + group, "TCPThread", 0, m_TCPThread);
			}

			if (!group.cyclic)
			{
				throw new CGroupNotCyclicException(this);
			}

			CItem[] items = group.getMembers();
			// setNotConnectedForGroup runs before the scan, so any status changes it makes are
			// what the scan sees.
			if (!m_TCPThread.connectedToDevice)
			{
				setNotConnectedForGroup(group);
			}

			ArrayList changed = new ArrayList(items.Length);
			ArrayList stati = new ArrayList(items.Length);
			foreach (CItem item in items)
			{
				// An item is reported only when both newValue and newRead are set.
				if (group.getItemStatus(item).newValue && group.getItemStatus(item).newRead)
				{
					changed.Add(item);
					stati.Add(group.getItemStatus(item));
					if (!m_bWithTime)
					{
						m_TCPThread.logging.addLogLine("readGroupCyclicChanged(), Item:" + item.ToString() + ", Data:" + item.readData + " Status:" + group.getItemStatus(item).Value, "TCPThread", 1, m_TCPThread);
					}
					else
					{
						m_TCPThread.logging.addLogLine("readGroupCyclicChangedWithTime(), Item:" + item.ToString() + ", Data:" + item.readData + " Status:" + group.getItemStatus(item).Value + " Time:" + item.time, "TCPThread", 1, m_TCPThread);
					}
				}
			}
			// The reply holds items, data, times if requested, and then read statuses. changed and
			// stati are filled together, so entry k of each part describes the same item.
			writeItemsToSendBuffer((CItem[])changed.ToArray(typeof(CItem)));
			writeItemsDataToSendBuffer((CItem[])changed.ToArray(typeof(CItem)));
			if (m_bWithTime)
			{
				writeItemTimesToSendBuffer((CItem[])changed.ToArray(typeof(CItem)));
			}
			writeItemReadStatiToSendBuffer((CItemStatusRead[])stati.ToArray(typeof(CItemStatusRead)), true);
			// The flags are cleared only after the whole reply is written, so an exception while
			// writing leaves the items to be reported again.
			foreach (CItem item in changed)
			{
				group.getItemStatus(item).newRead = false;
				group.getItemStatus(item).newValue = false;
			}
		}
	}
}
