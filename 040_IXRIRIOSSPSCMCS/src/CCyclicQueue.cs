using System;
using System.Collections;
using System.Threading;
using IXRIRIO.CommunicationUtils.Exceptions;

namespace IXRIRIO.SSPSCM_CS
{
    /// <summary>
    /// Wrapper clas for a cyclic queue used by the SSP.
    /// </summary>
	internal class CCyclicQueue
	{
        /// <summary>
        /// Reset to default.
        /// </summary>
		public void restart()
		{
			lock(this)
			{
				m_bRestart = true;
			}
		}
        /// <summary>
        /// Set the queue.
        /// </summary>
        /// <param name="a_nCount">amount of items.</param>
        /// <param name="a_pItems">array of items.</param>
		public void setCyclicQueue(Int32 a_nCount,Array a_pItems)
		{
			lock(this)
			{
				m_ItemArray.Clear();
				m_DataArray.Clear();
				m_ResultArray.Clear();
				m_TimeArray.Clear();
				m_ItemArray.Capacity = a_nCount;
				m_DataArray.Capacity = a_nCount;
				m_ResultArray.Capacity = a_nCount;
				m_TimeArray.Capacity = a_nCount;
				for(Int32 i=0;i<a_nCount;++i)
				{
					try 
					{
						m_ItemArray.Add(Convert.ToInt32(a_pItems.GetValue(i)));
					} 
					catch(Exception)
					{
						throw new CUnknownItemException(this);
					}
					m_DataArray.Add("");
					m_ResultArray.Add((Byte)0);
					m_TimeArray.Add(0);
				}
			
				m_nPos = 0;
			}
		}
        /// <summary>
        /// Get current item to request.
        /// </summary>
        /// <returns>item.</returns>
		public Int32 getItem()
		{
            Int32 result;
			lock(this)
			{ 
                result = (Int32)m_ItemArray[m_nPos]; 
            }
            return result;
		}
        /// <summary>
        /// Check if we have to restart.
        /// </summary>
        /// <returns>true if restart.</returns>
		public Boolean needRestart()
		{
			return m_bRestart;
		}
        /// <summary>
        /// Select next item
        /// </summary>
		public void moveNext()
		{
			lock(this)
			{
				Int32 nOldPos = m_nPos;
				m_nPos++;
				m_nPos%=m_ItemArray.Count;
				m_bRestart = false;
				if(nOldPos>=m_nPos)
					m_bRestart = true;
			}
		}
        /// <summary>
        /// Set result for current item.
        /// </summary>
        /// <param name="a_strData">data.</param>
        /// <param name="a_nResult">return code.</param>
        /// <param name="a_nTime">time.</param>
		public void setResult(String a_strData, Byte a_nResult, Int32 a_nTime)
		{
			lock(this)
			{ 
                m_ResultArray[m_nPos] = a_nResult;
            	m_DataArray[m_nPos] = a_strData;
	            m_TimeArray[m_nPos] = a_nTime;
            }
		}
        /// <summary>
        /// Get complete queue.
        /// </summary>
        /// <param name="a_pDataArray">data.</param>
        /// <param name="a_pResultArray">results.</param>
        /// <param name="a_pTimeArray">time.</param>
		public void getCyclicQueue(out ArrayList a_pDataArray,out ArrayList a_pResultArray, out ArrayList a_pTimeArray)
		{
			a_pDataArray = m_DataArray;
			a_pResultArray = m_ResultArray;
			a_pTimeArray = m_TimeArray;
		}
        /// <summary>
        /// Lock queue.
        /// </summary>
		public void cyclicQueueLock()
		{
			Monitor.Enter(this);
		}
        /// <summary>
        /// Unlock queue.
        /// </summary>
		public void cyclicQueueUnlock()
		{
			Monitor.Exit(this);
		}
        /// <summary>
        /// Get amount of items in queue.
        /// </summary>
        /// <returns>Number of items.</returns>
        public Int32 getSize()
        {
            Int32 result;
            lock (this) { result = m_ItemArray.Count; }
            return result;
        }

		/// <summary>
		/// Cyclic queue items.
		/// </summary>
		private ArrayList m_ItemArray = new ArrayList();
		/// <summary>
		/// Cyclic queue ssp data.
		/// </summary>
		private ArrayList m_DataArray = new ArrayList();
		/// <summary>
		/// Cyclic queue ssp results.
		/// </summary>
		private ArrayList m_ResultArray = new ArrayList();
		/// <summary>
		/// Cyclic queue ssp time.
		/// </summary>
		private ArrayList m_TimeArray = new ArrayList();
		/// <summary>
		/// Cyclic queue restart.
		/// </summary>
		private volatile Boolean m_bRestart = true;
		/// <summary>
		/// Cyclic queue position.
		/// </summary>
		private volatile Int32 m_nPos = 0;
	}
}
