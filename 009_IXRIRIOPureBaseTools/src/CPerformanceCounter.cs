/*
 * Measures elapsed time with the Windows high-resolution counter and falls back to
 * Environment.TickCount when QueryPerformanceFrequency fails. The static constructor converts the
 * counter frequency into ticks per millisecond, microsecond and nanosecond. The static getAbsolute
 * methods and the instance stopwatch both use these values. An instance works as a stopwatch:
 * start records a starting count, and endms, endus or endns return the time since then in that
 * unit, less a calibrated reading overhead.
 */
using System;
using System.Runtime.InteropServices;

namespace IXRIRIO.PureBaseTools
{
    public class CPerformanceCounter
    {
        /// <summary>
        /// Ticks per millisecond, microsecond and nanosecond. Dividing a tick count by one of them
        /// gives time in that unit.
        /// </summary>
        static double m_fFrequencyMS;
        static double m_fFrequencyUS;
        static double m_fFrequencyNS;

        long m_nEndMSOffset = 0;
        long m_nEndUSOffset = 0;
        long m_nEndNSOffset = 0;

        // use these to do the time measurement
        long m_nStart;

        [DllImport("Kernel32.dll")]
        public static extern bool QueryPerformanceCounter(
            out long lpPerformanceCount);

        [DllImport("Kernel32.dll")]
        public static extern bool QueryPerformanceFrequency(

            out long lpFrequency);

        static bool m_bPerformanceCounter = true;

        public static bool isRealPerformanceCounter
        {
            get
            {
                return m_bPerformanceCounter;
            }
        }

        static CPerformanceCounter()
        {
            long nFrequency;
            if( QueryPerformanceFrequency(out nFrequency) == false )
            {
                m_bPerformanceCounter = false;
                // TickCount counts milliseconds, so a frequency of 1000 lets the same arithmetic
                // work: 1 tick per ms, 0.001 per us.
                nFrequency = 1000;
                // high-performance counter not supported
            }

            m_fFrequencyMS = (double)nFrequency / 1000.0;
            m_fFrequencyUS = (double)nFrequency / 1000000.0;
            m_fFrequencyNS = (double)nFrequency / 1000000000.0;
        }

        public static
        long getAbsoluteMS()
        {
            long nInit;
           
            if (m_bPerformanceCounter)
            {
                QueryPerformanceCounter(out nInit);
            }
            else
            {
                // The uint cast reads a negative TickCount as its unsigned value between 0 and
                // 4294967295.
                nInit = (uint)System.Environment.TickCount;
            }
            
            // Example: with a 10,000,000 Hz counter, m_fFrequencyMS is 10000, so a count of
            // 25,000,000 gives 2500 ms since the counter's origin.
            return (long)((double)nInit / m_fFrequencyMS);
        }

        public static
        long getAbsoluteUS()
        {
            long nInit;
            
            if (m_bPerformanceCounter)
            {
                QueryPerformanceCounter(out nInit);
            }
            else
            {
                nInit = (uint)System.Environment.TickCount;
            }

            return (long)((double)nInit / m_fFrequencyUS);
        }

        public static
        long getAbsoluteNS()
        {
            long nInit;


            if (m_bPerformanceCounter)
            {
                QueryPerformanceCounter(out nInit);
            }
            else
            {
                nInit = (uint)System.Environment.TickCount;
            }

            return (long)((double)nInit / m_fFrequencyNS);
        }
        
        public CPerformanceCounter()
        {
        }

        private static long readCounter()
        {
            long nValue;

            if (m_bPerformanceCounter)
            {
                QueryPerformanceCounter(out nValue);
            }
            else
            {
                nValue = (uint)System.Environment.TickCount;
            }

            return nValue;
        }

        public void start()
        {
            // Offsets are zeroed first so the calibration reads below measure raw time.
            m_nEndMSOffset = 0;
            m_nEndUSOffset = 0;
            m_nEndNSOffset = 0;
            m_nStart = readCounter();
            // Each end call, made right after a fresh read, measures the cost of reading in that
            // unit. The result is stored and subtracted from later results, and the final read
            // sets the real start.
            m_nEndMSOffset = endms();
            m_nStart = readCounter();
            m_nEndUSOffset = endus();
            m_nStart = readCounter();
            m_nEndNSOffset = endns();
            m_nStart = readCounter();
        }
        
        public long endms()
        {
            long nEnd;

            if (m_bPerformanceCounter)
            {
                QueryPerformanceCounter(out nEnd);
            }
            else
            {
                nEnd = (uint)System.Environment.TickCount;
            }

            // Example: 10 MHz counter, 52,000 ticks elapsed, giving 5.2, truncated to 5 ms, minus
            // the offset. Because the offset is subtracted, a very short interval can come out
            // below zero.
            return (long)((double)(nEnd - m_nStart) / m_fFrequencyMS) - m_nEndMSOffset;
        }

        public long endus()
        {
            long nEnd;

            if (m_bPerformanceCounter)
            {
                QueryPerformanceCounter(out nEnd);
            }
            else
            {
                nEnd = (uint)System.Environment.TickCount;
            }

            return (long)((double)(nEnd - m_nStart) / m_fFrequencyUS) - m_nEndUSOffset;
        }

        public long endns()
        {
            long nEnd;

            if (m_bPerformanceCounter)
            {
                QueryPerformanceCounter(out nEnd);
            }
            else
            {
                nEnd = (uint)System.Environment.TickCount;
            }

            return (long)((double)(nEnd - m_nStart) / m_fFrequencyNS) - m_nEndNSOffset;
        }
    }
}
