/*
 * carries a write flag, a cyclic flag and a list of item strings; CMonitorThread.addQueue hands
 * one to the queue window.
 */
namespace IXRIRIO.SSPSCM_CS
{
	class CQueueDataset
	{
		public CQueueDataset(bool a_bWrite, bool a_bCyclic, string[] a_strItems)
		{
			m_bWrite = a_bWrite;
			m_bCyclic = a_bCyclic;
			m_strItems = a_strItems;
		}

		private bool m_bWrite;
		private bool m_bCyclic;
		private string[] m_strItems;

		public bool write { get { return m_bWrite; } }
		public bool cyclic { get { return m_bCyclic; } }
		public string[] items { get { return m_strItems; } }
	}
}
