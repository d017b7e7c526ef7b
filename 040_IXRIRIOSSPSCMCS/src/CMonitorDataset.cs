/*
 * read-only holder that pairs a block of bytes with a start and an end time; CMonitorThread passes
 * these from the serial events to the monitor window unchanged.
 */
namespace IXRIRIO.SSPSCM_CS
{
	internal class CMonitorDataset
	{
		public CMonitorDataset(byte[] a_nData, long a_nStartTime, long a_nEndTime)
		{
			m_nData = a_nData;
			m_nStartTime = a_nStartTime;
			m_nEndTime = a_nEndTime;
		}

		private byte[] m_nData;
		private long m_nStartTime;
		private long m_nEndTime;

		public byte[] data { get { return m_nData; } }
		public long startTime { get { return m_nStartTime; } }
		public long endTime { get { return m_nEndTime; } }
	}
}
