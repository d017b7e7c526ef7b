using System;
using System.Collections;

namespace IXRIRIO.Sdc_Server.SSPSCM_CS
{
	/// <summary>
	/// Logging for SCM
	/// </summary>
	class CLogging
	{
		private volatile bool m_bLogging=false;
		public bool logging
		{
			set
			{
				m_bLogging=value;
				long perfFrequ;
				PureBaseTools.CPerformanceCounter.QueryPerformanceFrequency(out perfFrequ);
				m_perfFrequ=(double)perfFrequ/1000000.0;
			}
			get
			{
				return m_bLogging;
			}
		}
		public void addLogLine(string a_strMessage, byte a_nPriority)
		{
			if(m_bLogging)
			{
				long nTimeStamp;
				lock(this)
				{
					m_strMessages.Add(a_strMessage);
					m_strModules.Add("SSPSCM_CS");
					m_nPriorities.Add(a_nPriority);
					PureBaseTools.CPerformanceCounter.QueryPerformanceCounter(out nTimeStamp);
					nTimeStamp=(long)(nTimeStamp/m_perfFrequ);
					m_nLowTimes.Add((int)(nTimeStamp & 0xFFFFFFFF));
					m_nHiTimes.Add((int)(nTimeStamp >> 32));
				}
			}
		}
		// a_strModules, a_strEvents, a_nPriorities, a_nLowTime and a_nHiTime need to be initialized with a minimum
		//of a_pLogSize items. It is impossible to predict the necessary size, therefore must the allocated array be an approximation.
		//If the array is too short data will be lost. If it is to long the antrys up to a_pLogSize will be valid.
		//The initial log size should be calculated by "size in bytes" / (2*"maximum length of input string"+2*"maximum length of module name"+9)
		public void getLog(Array a_strModules, Array a_strEvents, Array a_nPriorities, Array a_nLowTime, Array a_nHiTime, out int a_pLogSize)
		{
			int nNumberOfItemsToWrite;
			Array a;
			lock(this)
			{
				nNumberOfItemsToWrite=a_strModules.Length;
				// Should never be the case
				if(m_strModules.Count>=nNumberOfItemsToWrite)
				{
					m_strMessages.RemoveRange(0, m_strMessages.Count-nNumberOfItemsToWrite);
					m_strModules.RemoveRange(0, m_strModules.Count-nNumberOfItemsToWrite);
					m_nPriorities.RemoveRange(0, m_nPriorities.Count-nNumberOfItemsToWrite);
					m_nLowTimes.RemoveRange(0, m_nLowTimes.Count-nNumberOfItemsToWrite);
					m_nHiTimes.RemoveRange(0, m_nHiTimes.Count-nNumberOfItemsToWrite);
				}
				a=m_strModules.ToArray();
				a.CopyTo(a_strModules, 0);
				a=m_strMessages.ToArray();
				a.CopyTo(a_strEvents, 0);
				a=m_nPriorities.ToArray();
				a.CopyTo(a_nPriorities, 0);
				a=m_nLowTimes.ToArray();
				a.CopyTo(a_nLowTime, 0);
				a=m_nHiTimes.ToArray();
				a.CopyTo(a_nHiTime, 0);
				a_pLogSize=a.Length;
				m_strMessages.Clear();
				m_strModules.Clear();
				m_nPriorities.Clear();
				m_nLowTimes.Clear();
				m_nHiTimes.Clear();
			}
		}
		private ArrayList m_strMessages=new ArrayList();
		private ArrayList m_strModules=new ArrayList();
		private ArrayList m_nPriorities=new ArrayList();
		private ArrayList m_nLowTimes=new ArrayList();
		private ArrayList m_nHiTimes=new ArrayList();
		private double m_perfFrequ=1.0;
	}
}
