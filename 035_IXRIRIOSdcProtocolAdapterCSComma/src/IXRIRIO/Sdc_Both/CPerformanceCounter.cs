using System;
using System.Runtime.InteropServices;

namespace IXRIRIO.Sdc_Both
{
	/// <summary>
	/// Simple way to create ticks without using a profiler.
	/// Do not use in customer EJ-Code
	/// </summary>
	/// <remarks>
	/// uses the QueryPerformanceCounter (WIN32 API calls to Kernel32)
	/// </remarks>
	internal class CPerformanceCounter
	{
		/// <summary>
		/// frequency values - used for calculating seconds from ticks (speed depends on CPU)
		/// </summary>
		static double m_fFrequencyMS;
		static double m_fFrequencyUS;
		static double m_fFrequencyNS;
		/// <summary>
		/// for computing the elapsed time ticks for the endX methods must decreased by the start/end offset
		/// m_EndXXXOffset includes the calculation overhead due to the start/end procedure of the CProfiler
		/// </summary>
		long m_nEndMSOffset = 0;
		long m_nEndUSOffset = 0;
		long m_nEndNSOffset = 0;
		/// <summary>
		/// start ticks (get calls the QueryPerformanceCounter (external item)
		/// </summary>
		long m_nStart = 0;
		/// <summary>
		/// false if no QueryPerformanceCounter is available on the system.
		/// </summary>
		static bool m_bPerformanceCounter = true;

		#region external mothods
		[DllImport("Kernel32.dll")]
		public static extern bool QueryPerformanceCounter(out long lpPerformanceCount);

		[DllImport("Kernel32.dll")]
		public static extern bool QueryPerformanceFrequency(out long lpFrequency);
		#endregion

		/// <summary>
		/// static initialization
		///		query the performance frequency
		///		compute the frequencies for computing elapsed ticks in seconds, ms, us and ns
		///		no performance counter is available measure with milliseconds
		/// </summary>
		static CPerformanceCounter()
		{
			long lFrequency;
			if( ! QueryPerformanceFrequency( out lFrequency))
			{
				m_bPerformanceCounter = false;
				lFrequency = 1000;
			}

			m_fFrequencyMS = (double) lFrequency/(double)1000.0;
			m_fFrequencyUS = (double) lFrequency/(double)1000000.0;
			m_fFrequencyNS = (double) lFrequency/(double)1000000000.0;
		}
		#region static class methods

		/// <summary>
		/// Compute a timestamp in ms
		/// </summary>
		/// <returns>ticks in ms</returns>
		public static long getAbosulteMS()
		{
			long lValue;
			if( m_bPerformanceCounter)
			{
				QueryPerformanceCounter(out lValue);
			}
			else
			{
				lValue = Environment.TickCount;
			}

			return (long)((double)lValue/m_fFrequencyMS);
		}
		/// <summary>
		/// Compute a timestamp in us
		/// </summary>
		/// <returns>ticks in us</returns>
		public static long getAbosulteUS()
		{
			long lValue;
			if( m_bPerformanceCounter)
			{
				QueryPerformanceCounter(out lValue);
			}
			else
			{
				lValue = Environment.TickCount;
			}

			return (long)((double)lValue/m_fFrequencyUS);
		}

		/// <summary>
		/// Compute a timestamp in ns
		/// </summary>
		/// <returns>ticks in ns</returns>
		public static long getAbosulteNS()
		{
			long lValue = 0;
			if( m_bPerformanceCounter)
			{
				QueryPerformanceCounter(out lValue);
			}
			else
			{
				lValue = Environment.TickCount;
			}

			return (long)((double)lValue/m_fFrequencyNS);
		}
		#endregion

		/// <summary>
		/// default constructor
		/// </summary>
		public CPerformanceCounter()
		{
		}
	
		private static long readCounter()
		{
			long lValue;
			if( m_bPerformanceCounter)
			{
				QueryPerformanceCounter(out lValue);
			}
			else
			{
				lValue = Environment.TickCount;
			}
			return lValue;
		}

		/// <summary>
		/// start the time calculation
		///		start will call itself end* methods for calculating the internal overhead
		///		Overhead is stored in the m_EndXXXOffset variables.
		/// </summary>
		public void start()
		{
			m_nEndMSOffset = 0;
			m_nEndUSOffset = 0;
			m_nEndNSOffset = 0;
			m_nStart = readCounter();

			m_nEndMSOffset = this.endms();
			m_nEndUSOffset = this.endus();
			m_nEndNSOffset = this.endns();
			m_nStart = readCounter();
		}
		/// <summary>
		/// elapsed ticks in ms, the overhead due to calculation is subtracted
		/// </summary>
		/// <returns>elapsed ticks in ms</returns>
		public long endms()
		{
			long lValue;
			if( m_bPerformanceCounter)
			{
				QueryPerformanceCounter(out lValue);
			}
			else
			{
				lValue = Environment.TickCount;
			}

			return(long)((double) (lValue - m_nStart)/m_fFrequencyMS) - m_nEndMSOffset;
		}
		/// <summary>
		/// elapsed ticks in us, the overhead due to calculation is subtracted
		/// </summary>
		/// <returns>elapsed ticks in us</returns>
		public long endus()
		{
			long lValue;
			if( m_bPerformanceCounter)
			{
				QueryPerformanceCounter(out lValue);
			}
			else
			{
				lValue = Environment.TickCount;
			}

			return (long)((double) (lValue - m_nStart)/m_fFrequencyUS) - m_nEndUSOffset;
		}

		/// <summary>
		/// elapsed ticks in ns, the overhead due to calculation is subtracted
		/// </summary>
		/// <returns>elapsed ticks in ns</returns>
		public long endns()
		{
			long lValue;
			if( m_bPerformanceCounter)
			{
				QueryPerformanceCounter(out lValue);
			}
			else
			{
				lValue = Environment.TickCount;
			}

			return (long)((double) (lValue - m_nStart)/m_fFrequencyNS) - m_nEndNSOffset;
		}
	}
}
