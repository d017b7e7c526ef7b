/*
 * Sleeps for a number of microseconds, using a winmm one-shot timer for the coarse part and a
 * busy-wait on CPerformanceCounter for the rest. The constructor raises the system timer
 * resolution to the device's minimum period and Dispose lowers it again, so each instance must be
 * disposed to balance timeBeginPeriod. sleepUs may be called any number of times in between.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading;

namespace IXRIRIO.PureBaseTools
{
    // use the resolution of media multimedia timers to do subms sleeps 

    public class CMMSleep : IDisposable
    {
        [DllImport("winmm.dll")]
        static extern uint timeGetDevCaps(out TIMECAPS ptc, uint cbtc);
        [DllImport("winmm.dll")]
        static extern uint timeBeginPeriod(uint uPeriod);
        [DllImport("winmm.dll")]
        static extern uint timeEndPeriod(uint uPeriod);
        [DllImport("winmm.dll")]
        static extern uint timeGetTime();
        [DllImport("winmm.dll")]
        static extern uint timeSetEvent(uint uDelay, uint uResolution, 
            System.Runtime.InteropServices.SafeHandle lpHandle, IntPtr dwUser, 
            uint fuEvent);
        [DllImport("winmm.dll")]
        static extern uint timeKillEvent(uint uTimerID);

        /// <summary>
        /// With the flag below, the timer fires once and signals the handle passed as lpHandle
        /// instead of calling a function.
        /// </summary>
        static uint TIME_ONESHOT = 0;
        static uint TIME_CALLBACK_EVENT_SET = 0x0010;   // use an event arg

        struct TIMECAPS
        {
            public uint wPeriodMin;
            public uint wPeriodMax;
        };

        public CMMSleep()
        {
            TIMECAPS timecaps = new TIMECAPS();
            timeGetDevCaps(out timecaps, (uint)Marshal.SizeOf(timecaps));
            timeBeginPeriod(timecaps.wPeriodMin);
        }

        public void sleepUs(long a_nUs)
        {
            CPerformanceCounter tPC = new CPerformanceCounter();
            tPC.start();

            AutoResetEvent tEvent = new AutoResetEvent(false);

            TIMECAPS timecaps = new TIMECAPS();
            timeGetDevCaps(out timecaps, (uint)Marshal.SizeOf(timecaps));
            // Integer division, so 2500 us gives 2 ms. With a 1 ms minimum period the timer is set
            // to fire one period early, after about 1 ms, and the loop below spins until 2500 us
            // have passed.
            uint uDelay = (uint)(a_nUs / 1000);
            if (uDelay > timecaps.wPeriodMin)
            {
                uint uTimerID = timeSetEvent(uDelay-timecaps.wPeriodMin, timecaps.wPeriodMin,
                    tEvent.SafeWaitHandle, IntPtr.Zero, TIME_ONESHOT | TIME_CALLBACK_EVENT_SET);
                tEvent.WaitOne();
                timeKillEvent(uTimerID);
            }
            // Requests not longer than the minimum period skip the timer and are spent entirely in
            // the spinning loop, which keeps the CPU busy.
            tEvent.Close();

            // wait the remaining time
            while (tPC.endus() < a_nUs)
            {
            }
        }

        public void Dispose()
        {
            TIMECAPS timecaps = new TIMECAPS();
            timeGetDevCaps(out timecaps, (uint)Marshal.SizeOf(timecaps));
            timeEndPeriod(timecaps.wPeriodMin);
        }
    }
}
