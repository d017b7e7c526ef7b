/*
 * Holds a named set of items with one read status per member and three flags, write, cyclic and
 * async, each read and set under lock(this). m_Members and m_Status are parallel lists, and
 * m_Members_Hash maps each item name to their shared index, so every add, delete and clear updates
 * all three inside the lock. Callers get array copies of the lists through getMembers and
 * getItemStati. Equality and hashing use only the name.
 */
using System;
using System.Collections;
using IXRIRIO.BaseTools;


namespace IXRIRIO.Sdc_Server.SCS_CS
{
	public class CGroup
	{
		private bool m_bWrite;
		private bool m_bCyclic;
		private bool m_bAsync;
		private string m_strName;

		/// <summary>
		/// Members in insertion order; each index matches the same index in m_Status and the value
		/// stored in m_Members_Hash.
		/// </summary>
		ArrayList m_Members = new ArrayList(512); // Id = ItemName.
		Hashtable m_Members_Hash = new Hashtable(512);

		/// <summary>
		/// One CItemStatusRead per member, created by the group and separate from the item's own
		/// statusRead.
		/// </summary>
		ArrayList m_Status = new ArrayList(512);


		public CGroup (string a_strName)
		{
			m_strName = a_strName;
		}
		
		public bool write //Locked.
		{
			get
			{
				bool result;
				
				lock(this)
				{
					result = m_bWrite;
				}
				
				return result;
			}
			
			set
			{
				lock(this)
				{
					m_bWrite = value;
				}			
			}
		}

		public bool cyclic //Locked.
		{
			get
			{
				bool result;
				
				lock(this)
				{
					result = m_bCyclic;
				}
				
				return result;
			}
			
			set
			{
				lock(this)
				{
					m_bCyclic = value;
				}			
			}
		}

		public bool async //Locked.
		{
			get
			{
				bool result;
				
				lock(this)
				{
					result = m_bAsync;
				}
				
				return result;
			}
			
			set
			{
				lock(this)
				{
					m_bAsync = value;
				}			
			}
		}
		
		public bool addMember(CItem a_Item)
		{
			lock(this)
			{
				if (m_Members_Hash.ContainsKey(a_Item.ToString()))//ItemName.
					return false;
			
				// The new member's index is the count taken before the list grows; with 3 members
				// the new one gets index 3.
				m_Members_Hash.Add(a_Item.ToString(), m_Members.Count); //ItemName, ArrayList.Index.
				m_Members.Add(a_Item);
				m_Status.Add(new CItemStatusRead());
				
				return true;
			}
		}
		
		public void addMembers(CItem[] a_Items)
		{
			lock(this)
			{
				//Check for uniqueness.
				for (int i = 0; i < a_Items.Length; i++)
				{
					// Every item is checked before any is added, so a duplicate throws and leaves
					// the group unchanged. The duplicate can clash with the group or with an
					// earlier entry in the same array: A, B, A fails at i = 2, j = 0.
					if (m_Members_Hash.ContainsKey(a_Items[i].ToString()))
						throw new IXRIRIO.CommunicationUtils.Exceptions.CDuplicateGroupMemberException(this); //ItemName.
					for (int j = 0; j < i; j++)
					{
						if (a_Items[j].ToString() == a_Items[i].ToString())
							throw new IXRIRIO.CommunicationUtils.Exceptions.CDuplicateGroupMemberException(this); //ItemName.
					}
				}

				//Add new entries.
				for (int i = 0; i < a_Items.Length; i++)
				{
					m_Members_Hash.Add(a_Items[i].ToString(), m_Members.Count); //ItemName, ArrayList.Index.
					m_Members.Add(a_Items[i]);
					m_Status.Add(new CItemStatusRead());
				}
			}
		}
		
		public bool deleteMember(CItem a_Item)
		{
			lock(this)
			{
				if (!m_Members_Hash.ContainsKey(a_Item.ToString()))//ItemName.
					return false;

				//Get index and delete member.
				int nIndex = (int)m_Members_Hash[a_Item.ToString()]; //ItemName.
				// RemoveAt shifts every later member down by one, so the indices stored past
				// nIndex go stale and the hash is rebuilt from scratch below.
				m_Members.RemoveAt(nIndex);
				m_Status.RemoveAt(nIndex);

				//Clear hash table.
				m_Members_Hash.Clear();

				//Adjust hash table
				for (int i = 0 ; i < m_Members.Count ; i++)
				{
					m_Members_Hash.Add(m_Members[i].ToString(), i); //ItemName, ArrayList.Index.
				}

				return true;
			}
		}
		
		public void deleteAllMembers()
		{
			lock(this)
			{
				m_Members.Clear();
				m_Status.Clear();
				m_Members_Hash.Clear();
			}
		}
		
		public bool isMember(CItem a_Item) //Locked.
		{
			lock(this)
			{
				return m_Members_Hash.ContainsKey(a_Item.ToString());
			}
		}
		
		public CItem[] getMembers() //Locked. Don't modify array contents!!
		{
			lock(this)
			{
				return (CItem[])m_Members.ToArray(typeof (CItem));
			}
		}

		public CItemStatusRead getItemStatus (CItem a_Item)
		{
			lock(this)
			{
				if (!m_Members_Hash.ContainsKey(a_Item.ToString())) //ItemName.
					return null;

				int nIndex = (int)m_Members_Hash[a_Item.ToString()]; //ItemName.
				return (CItemStatusRead)m_Status[nIndex];
			}
		}

		public CItemStatusRead[] getItemStati() //Locked. Don't modify array contents!!
		{
			lock(this)
			{
				return (CItemStatusRead[])m_Status.ToArray(typeof (CItemStatusRead));
			}
		}

		public void clearAllStatus()
		{
			lock(this)
			{
				// Zeroes all flags in place on the shared status objects, so arrays already
				// returned by getItemStati see the change.
				for (int i = 0; i < m_Status.Count; i++)
				{
					((CItemStatusRead)m_Status[i]).Value = 0;
				}
			}
		}

		public override bool Equals(object obj)
		{  
			// A group equals another group or a string with the same name; any other object is
			// passed to string.Equals.
			if (obj is CGroup)
				return m_strName.Equals(obj.ToString());
			return m_strName.Equals(obj);
		} 

		public override string ToString()
		{
			return m_strName;
		}

// Needed for Hashtables.
		public override int GetHashCode()
		{
			return m_strName.GetHashCode();
		}

		public bool isLocked()
		{
			// True while a write or async operation is flagged; cyclic does not count.
			if (m_bWrite == true)
				return true;

			if (m_bAsync == true)
				return true;

			return false;
		}
	}
}
