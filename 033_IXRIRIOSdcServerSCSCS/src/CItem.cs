/*
 * Represents one named data point with its last read and written strings, a time value and its own
 * read and write status flags. Equality and hashing use only the name.
 */
using System;
using IXRIRIO.BaseTools;
using IXRIRIO.Evaluator;
using IXRIRIO.BaseInterfaces;

namespace IXRIRIO.Sdc_Server.SCS_CS
{
	public class CItem
	{
		public CItem(string a_strItemName)
		{
			m_strItemName = a_strItemName;
		}

		/// <summary>
		/// Copies the flag values into the clone's own new status objects, so changing the clone's
		/// flags leaves this item's flags alone.
		/// </summary>
		public CItem Clone()
		{
			CItem newItem = new CItem(m_strItemName);
			
			newItem.readData = m_strReadData;
			newItem.writeData = m_strWriteData;
			newItem.statusRead.Value = m_statusRead.Value;
			newItem.statusWrite.Value = m_statusWrite.Value;
			newItem.time = m_nTime;
			
			return newItem;
		}

		
		public CItemStatusRead statusRead
		{
			get{ return m_statusRead;}
		}
		
		public CItemStatusWrite statusWrite
		{
			get{ return m_statusWrite;}
		}

		public string readData
		{
			get{ return m_strReadData;}
			set{ m_strReadData = value;}
		}
	
		public string writeData
		{
			get{ return m_strWriteData;}
			set{ m_strWriteData = value;}
		}
		
		public int time
		{
			get{ return m_nTime;}
			set{ m_nTime = value;}
		}
	
		/// <summary>
		/// Matches another item by name, or a string equal to the name.
		/// </summary>
		public override bool Equals(object obj)
		{ 
			if (obj is CItem)
				return m_strItemName == obj.ToString();
				
			return m_strItemName.Equals(obj);
		} 

		public override string ToString()
		{
			return m_strItemName;
		}

// Needed for Hashtables.
		public override int GetHashCode()
		{
			return m_strItemName.GetHashCode();
		}

		private string m_strItemName;
		/// <summary>
		/// Volatile, so a read sees the latest write from any thread without a lock.
		/// </summary>
		private volatile int m_nTime;
		private volatile string m_strReadData = "";
		private volatile string m_strWriteData = "";
		
		private CItemStatusRead m_statusRead = new CItemStatusRead();
		private CItemStatusWrite m_statusWrite = new CItemStatusWrite();
	}
}
