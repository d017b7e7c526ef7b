/*
 * Keeps a set of items, one entry per distinct ToString() text, and hands them out one at a time
 * in round-robin order. Each repeated add of the same text only raises a reference count, and the
 * item leaves the list only when deletes bring that count to zero. Whenever the list's membership
 * changes, the read position goes back to the start and a changed flag is raised. getNextItem and
 * getAllItems clear that flag, and all state is guarded by locking the instance.
 */
using System.Collections.Generic;
using System.Collections;
using System.Net.Sockets;

namespace IXRIRIO.Sdc_Server.SCS_CS
{
	/// <summary>
	/// Summary description for CCyclicQueue.
	/// </summary>
	public class CCyclicQueue
	{
		public CCyclicQueue()
		{
			m_Items = new ArrayList(512);
			m_Count = new Hashtable(512);
			m_bChanged = false;
			m_nPos = 0;
		}
		/// <summary>
		/// Returns the item at the cursor and advances it modulo the count, so with 3 items a
		/// cursor at 2 yields the last item and wraps to 0; returns null when empty.
		/// </summary>
		public CItem getNextItem()
		{
			lock (this)
			{
				m_bChanged = false;
				if (m_Items.Count == 0)	return null;
				CItem result = (CItem)m_Items[m_nPos];
				m_nPos++;
				m_nPos = m_nPos % m_Items.Count;
				return result;
			}
		}
		public void addItem(CItem a_Item)
		{
			lock (this)
			{
				// The ToString() text is the identity, so a second item with the same text is
				// never stored and only bumps the count.
				if (m_Count.ContainsKey(a_Item.ToString()) == false)
				{
					m_Items.Add(a_Item);
					m_Count.Add(a_Item.ToString(),1);
					// The list changed length, so restarting at 0 keeps the cursor in range.
					m_nPos = 0;
					m_bChanged = true;
				}
				else
				{
					int n = (int)m_Count[a_Item.ToString()];
					n = n + 1;
					m_Count[a_Item.ToString()] = n;
				}
			}
		}
		public void deleteItem(CItem a_Item)
		{
			lock(this)
			{
				if (m_Count.ContainsKey(a_Item.ToString()) == true)
				{
					int n = (int)m_Count[a_Item.ToString()];
					n = n - 1;
					// Only the last outstanding delete removes the item, e.g. two adds need two
					// deletes.
					if (n > 0)
					{
						m_Count[a_Item.ToString()] = n;
					}
					else
					{
						m_Count.Remove(a_Item.ToString());
						m_Items.Remove(a_Item);
						m_nPos = 0;
						m_bChanged = true;
					}
				}
			}
		
		}
		public void addItems(CItem[] a_Items)
		{
			for (int i=0;i < a_Items.Length;i++)
			{
				addItem(a_Items[i]);
			}
		}
		public void deleteItems(CItem[] a_Items)
		{
			for (int i=0;i < a_Items.Length;i++)
			{
				deleteItem(a_Items[i]);
			}
		}

		public void clear()
		{
			lock (this)
			{
				m_Count.Clear();
				m_Items.Clear();
			}

		}
		public bool isChanged
		{
			get{ return m_bChanged;}
		}
		/// <summary>
		/// Copies the current items into a new array and reports whether membership changed since
		/// the flag was last cleared, clearing it in the same locked step.
		/// </summary>
		public bool getAllItems(out CItem[] a_items)
		{
			lock (this)
			{
				a_items = new CItem[m_Items.Count];
				if (m_Items.Count != 0)
				{
				
					for (int n=0;n<m_Items.Count;n++)
					{
						a_items[n] = (CItem)m_Items[n];
					}
				}
				bool bChanged = m_bChanged;
				m_bChanged = false;
				return bChanged;
			}
		}
		public int size
		{
			get {return m_Items.Count;}
		}
		public void setChanged()
		{
			lock (this)
			{
				m_bChanged = true;
			}
		}
		private bool m_bChanged;
		private ArrayList m_Items = null;
		private Hashtable m_Count = null;
		private int m_nPos;
	}
}
