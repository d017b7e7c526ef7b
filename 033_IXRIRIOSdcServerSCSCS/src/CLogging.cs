/*
 * Buffers timestamped log entries in memory while logging is on and hands them out by priority
 * threshold, emptying the buffer on every read. CLogging wraps each line in a read-only CLogEntry.
 * The entry is stamped with CPerformanceCounter.getAbsoluteUS() unless the caller passes its own
 * time. Every access to the list locks on the list itself, so writers and the reader may be on
 * different threads.
 */
using System.Collections;
using IXRIRIO.PureBaseTools;

namespace IXRIRIO.Sdc_Server.SCS_CS
{
	public class CLogEntry
	{
		private string m_strEvent;
		private string m_strModule;
		private long m_nTime;
		private int m_nPriority;
		private object m_source;

		public CLogEntry(string a_strEvent, string a_strModule, long a_nTime, int a_nPriority, object a_source)
		{
			m_strEvent = a_strEvent;
			m_strModule = a_strModule;
			m_nTime = a_nTime;
			m_nPriority = a_nPriority;
			m_source = a_source;
		}

		public string Event
		{
			get
			{
				return m_strEvent;
			}
		}

		public string Module
		{
			get
			{
				return m_strModule;
			}
		}

		public long Time
		{
			get
			{
				return m_nTime;
			}
		}

		public int Priority
		{
			get
			{
				return m_nPriority;
			}
		}

		public object Source
		{
			get
			{
				return m_source;
			}
		}
	}

	public class CLogging
	{
		public const int LOGLEVEL_NORMAL = 0;
		public const int LOGLEVEL_PROGRAM = 1;

		private ArrayList				m_Log = new ArrayList();
		private bool					m_bLogging;

		/// <summary>
		/// Switching the flag either way discards buffered entries, but calling with the current
		/// value keeps them.
		/// </summary>
		public void enableLogging(bool a_bLogging)
		{
			if (m_bLogging != a_bLogging)
			{
				clearLog();
			}
			m_bLogging = a_bLogging;
		}

		public void addLogLine(string a_strLog, string a_strModule, int a_nPriority, object a_source)
		{
			if (!m_bLogging)
			{
				return;
			}
			long nTime = CPerformanceCounter.getAbsoluteUS();
			lock (m_Log)
			{
				m_Log.Add(new CLogEntry(a_strLog, a_strModule, nTime, a_nPriority, a_source));
			}
		}

		public void addLogLine(string a_strLog, string a_strModule, int a_nPriority, object a_source, long a_nTime)
		{
			if (!m_bLogging)
			{
				return;
			}
			lock (m_Log)
			{
				m_Log.Add(new CLogEntry(a_strLog, a_strModule, a_nTime, a_nPriority, a_source));
			}
		}

		/// <summary>
		/// Works in two passes under one lock. The first pass counts entries with Priority &lt;=
		/// a_nPriority to size the array, and the second copies them. The whole list is then
		/// cleared, so entries above the threshold are dropped as well. For example, threshold 0
		/// returns only the priority-0 lines and throws away the priority-1 lines.
		/// </summary>
		public void getLog(byte a_nPriority, out CLogEntry[] a_Entries)
		{
			int e = 0;
			lock (m_Log)
			{
				for (int n = 0; n < m_Log.Count; n++)
				{
					CLogEntry entry = (CLogEntry)m_Log[n];
					if (entry.Priority <= a_nPriority)
					{
						e++;
					}
				}
				a_Entries = new CLogEntry[e];
				int x = 0;
				for (int n = 0; n < m_Log.Count; n++)
				{
					CLogEntry entry = (CLogEntry)m_Log[n];
					if (entry.Priority <= a_nPriority)
					{
						a_Entries[x] = entry;
						x++;
					}
				}
				m_Log.Clear();
			}
		}

		private void clearLog()
		{
			lock (m_Log)
			{
				m_Log.Clear();
				m_Log.Capacity = 1024;
			}
		}
	}
}
