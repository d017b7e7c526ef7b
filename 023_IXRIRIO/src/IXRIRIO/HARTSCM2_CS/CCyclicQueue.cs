/*
 * Keeps item entries in a sorted list walked by a looping cursor, so callers can poll items
 * cyclically and record each one's result, data and time stamp at the cursor. moveNext advances
 * the cursor and flags a restart when it wraps, and peek2to4 previews up to four items without
 * moving it. Most members lock the instance, and cyclicQueueLock/cyclicQueueUnlock let callers
 * hold that lock while they use the live list from getCyclicQueue.
 */
using System;
using System.Collections;

namespace IXRIRIO.HARTSCM2_CS {
    internal class CCyclicQueue
	{
        private ArrayList m_ItemEntryArray = new ArrayList();
		private volatile int m_nPos = 0;
		/// <summary>
		/// Starts true so the first pass counts as a restart; moveNext clears it unless the cursor
		/// wraps.
		/// </summary>
		private volatile bool m_bRestart = true;

		public void setCyclicQueue(string[] a_strItems)
		{
            lock (this)
            {
                m_ItemEntryArray.Clear();
                // A null array leaves the queue empty, and the cursor is not reset on this path.
                if (a_strItems == null) return;

                m_ItemEntryArray.Capacity = a_strItems.Length;
                int nCount = 0;
                foreach (string strItem in a_strItems)
                {
                    CItemEntry cItemEntry = new CItemEntry();
                    cItemEntry.nIndex = nCount;
                    cItemEntry.strItem = strItem;
                    cItemEntry.nResult = 9;
                    m_ItemEntryArray.Add(cItemEntry);
                    ++nCount;
                }

                m_ItemEntryArray.Sort(new CItemEntry());
                m_nPos = 0;
            }
		}

		public string getItem()
		{
			string strItem;
            lock (this)
            {
                strItem = ((CItemEntry)m_ItemEntryArray[m_nPos]).strItem;
            }

			return strItem;
		}

		public string[] peek2to4()
		{
			int oldPos, nCountMax;
			string[] pItems;

            lock (this)
            {

                oldPos = m_nPos;
                bool oldRestart = m_bRestart;
                // Counts the items left before the end: with 10 entries and the cursor at 8, two
                // are returned; at 9 only one remains and null is returned.
                nCountMax = Math.Min(4, m_ItemEntryArray.Count - m_nPos);

                if(nCountMax < 2)
                    return null;

                pItems = new string[nCountMax];

                for (int i = 0; i < nCountMax; i++)
                {
                    pItems[i] = getItem();
                    moveNext();
                }

                // Restoring both the cursor and the restart flag undoes the moveNext calls above,
                // so a peek leaves the queue as it was.
                m_nPos = oldPos;
                m_bRestart = oldRestart;
            }

			return pItems;
		}

		public bool needRestart()
		{
			return m_bRestart;
		}

		public void moveNext()
		{
            int oldPos;
            lock (this)
            {
                oldPos = m_nPos;

                m_nPos++;
                m_nPos %= m_ItemEntryArray.Count;
                m_bRestart = false;

                // A wrap makes the new position no greater than the old one, e.g. with 3 entries
                // position 2 goes to 0; with a single entry every call flags a restart. An empty
                // list makes the modulo throw DivideByZeroException.
                if (oldPos >= m_nPos) m_bRestart = true;
            }
		}

		public void setResult(string a_strData, byte a_nResult, int a_nTimeStamp)
		{
            lock (this)
            {
                ((CItemEntry)m_ItemEntryArray[m_nPos]).nResult = a_nResult;
                ((CItemEntry)m_ItemEntryArray[m_nPos]).strData = a_strData;
                ((CItemEntry)m_ItemEntryArray[m_nPos]).nTimeStamp = a_nTimeStamp;
            }
		}

        /// <summary>
        /// Hands out the live list itself, so callers should hold cyclicQueueLock while reading it.
        /// </summary>
        public void getCyclicQueue(out ArrayList a_pItemArray)
		{
			a_pItemArray = m_ItemEntryArray;
		}

		public void cyclicQueueLock()
		{
            System.Threading.Monitor.Enter(this);
        }

		public void cyclicQueueUnlock()
		{
            System.Threading.Monitor.Exit(this);
        }

        public int getSize()
        {
            int nCount = 0;
            lock (this)
            {
                nCount = m_ItemEntryArray.Count;
            }

            return nCount;
        }
	}
}
