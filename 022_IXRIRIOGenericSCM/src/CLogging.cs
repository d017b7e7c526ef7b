#region Using directives

using System;
using System.Collections;


using IXRIRIO.PureBaseTools;

#endregion

namespace IXRIRIO.GenericSCM
{
  public class CLogging
  {
    public CLogging(string a_strModuleName)
    {
      m_strModuleName = a_strModuleName;
    }

    // returns true if logging is running
    public bool logging
    {
      get { return m_bLogging; }
      set
      {
        m_bLogging = value;

        Int64 l_nCpuClock;
        CPerformanceCounter.QueryPerformanceFrequency(out l_nCpuClock);
        m_perfFrequ = (double)l_nCpuClock / (1000.0 * 1000.0);  // calculate the factor to convert performance counter data to microseconds
      }
    }

    // logs a log line
    public void addLogLine(String a_strMessage, int a_nPriority)
    {
      if (m_bLogging)
      {
        lock (this)
        {
          m_strMessages.Add(a_strMessage);
          m_strModules.Add(m_strModuleName);
          m_nPriorities.Add(a_nPriority);

          Int64 l_performanceCounter;
          CPerformanceCounter.QueryPerformanceCounter(out l_performanceCounter);
          l_performanceCounter = (Int64)((double)l_performanceCounter / m_perfFrequ); // convert to microseconds
          m_nTimes.Add(l_performanceCounter);
        }
      }
    }

    public void getLog(out string[] a_strModules, out string[] a_strEvents, out int[] a_nPriorities, out Int64[] a_nTimes)
    {
      lock (this)
      {
        a_strModules = (string[])m_strModules.ToArray(typeof(string));
        a_strEvents = (string[])m_strMessages.ToArray(typeof(string));
        a_nPriorities = (int[])m_nPriorities.ToArray(typeof(int));
        a_nTimes = (Int64[])m_nTimes.ToArray(typeof(Int64));

        m_strMessages.Clear();
        m_strModules.Clear();
        m_nPriorities.Clear();
        m_nTimes.Clear();
      }
    }

    string m_strModuleName; // must be set in constructor

    volatile bool m_bLogging = false; // true while logging is active

    ArrayList m_strMessages = new ArrayList(); // the log messages
    ArrayList m_strModules = new ArrayList(); // the modules

    ArrayList m_nPriorities = new ArrayList(); // the priorities of the log messages
    ArrayList m_nTimes = new ArrayList(); // the times the log messages occur

    double m_perfFrequ = 1;
  }
}
