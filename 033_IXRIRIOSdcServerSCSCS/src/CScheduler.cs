/*
 * Round-robin arbitration that lets registered device threads take turns owning one device
 * connection. Two parallel ArrayLists hold the CDeviceThread objects and, at the same index, a
 * connected flag for each. m_nPosition marks whose turn it is. A device thread calls getControl,
 * which only succeeds for the thread at the current position while no other thread is connected,
 * opens the connection if needed and advances the turn. The thread later calls releaseControl to
 * disconnect. All methods lock on the scheduler, and adding or removing a thread resets the turn
 * to the first entry.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Threading;

namespace IXRIRIO.Sdc_Server.SCS_CS
{
    public class CScheduler
    {

        private ArrayList m_DeviceThreads = new ArrayList();
        /// <summary>
        /// Index of the thread whose turn it is. After an advance it can equal the list count, and
        /// getControl wraps it back on the next call.
        /// </summary>
        private volatile int m_nPosition;

        /// <summary>
        /// One boxed bool per entry of m_DeviceThreads at the same index; add and remove keep both
        /// lists the same length.
        /// </summary>
        private ArrayList m_ConnectedToDevice = new ArrayList();

        public CScheduler()
        {
        }

        public void checkConnect(CDeviceThread a_DeviceThread)
        {
            int nOldPosition;

            object obj;
            Monitor.Enter(obj = this);
            try
            {
                // Points the turn at the given thread so getControl grants it, then releases and
                // restores the old turn so the rotation is not disturbed. The nested calls take
                // the same lock again, which Monitor allows for the owning thread.
                nOldPosition = m_nPosition;
                m_nPosition = m_DeviceThreads.IndexOf(a_DeviceThread);
                getControl(a_DeviceThread);
                releaseControl(a_DeviceThread);
                m_nPosition = nOldPosition;
            }
            finally
            {
                Monitor.Exit(obj);
            }
        }

        public int getControl(CDeviceThread a_DeviceThread)
        {
            int result;
            int tcpthreadcount_devicethreads = 0;
            int quote;
            int i;

            object obj;
            Monitor.Enter(obj = this);
            try
            {
                if (m_DeviceThreads.Count <= 0)
                {
                    return -1;
                }
                // Wraps by one list length, e.g. position 3 with three threads becomes 0.
                if (m_nPosition >= m_DeviceThreads.Count)
                {
                    m_nPosition -= m_DeviceThreads.Count;
                }
                if (m_DeviceThreads[m_nPosition] == a_DeviceThread)
                {
                    foreach (CDeviceThread deviceThread in m_DeviceThreads)
                    {
                        tcpthreadcount_devicethreads += deviceThread.getTCPThreadCount();
                    }
                    // Keeps the division below defined when no device thread has any TCP threads.
                    if (tcpthreadcount_devicethreads == 0)
                    {
                        tcpthreadcount_devicethreads = 1;
                    }
                    // The caller's share of all TCP threads in percent, by integer division. With
                    // counts 3 and 1, the first gets 300/4 = 75 and the second 100/4 = 25. A zero
                    // share is raised to 1, so a granted turn never returns 0 and refusal is
                    // always -1.
                    quote = (a_DeviceThread.getTCPThreadCount() * 100) / tcpthreadcount_devicethreads;
                    if (quote == 0)
                    {
                        quote = 1;
                    }
                    // Only one device thread may hold the connection: if any other one is still
                    // marked connected, the turn is refused and the position is not advanced.
                    for (i = 0; i < m_ConnectedToDevice.Count; i++)
                    {
                        if ((bool)m_ConnectedToDevice[i])
                        {
                            if (m_DeviceThreads[i] != a_DeviceThread)
                            {
                                return -1;
                            }
                        }
                    }
                    m_nPosition++;
                    // After the increment, m_nPosition - 1 is the caller's own index. The
                    // connection is opened only if it is not still open from an earlier turn.
                    if (!(bool)m_ConnectedToDevice[m_nPosition - 1])
                    {
                        a_DeviceThread.IfSdcSmall.connectToDevice();
                        m_ConnectedToDevice[m_nPosition - 1] = true;
                    }
                    result = quote;
                }
                else
                {
                    result = -1;
                }
            }
            finally
            {
                Monitor.Exit(obj);
            }
            return result;
        }

        public void releaseControl(CDeviceThread a_DeviceThread)
        {
            int index;
            bool connected;

            object obj;
            Monitor.Enter(obj = this);
            try
            {
                // With a single registered thread the connection is left open between turns, so it
                // is not reopened each time.
                if (m_DeviceThreads.Count > 1)
                {
                    index = m_DeviceThreads.IndexOf(a_DeviceThread);
                    if (index < 0)
                    {
                        return;
                    }
                    connected = (bool)m_ConnectedToDevice[index];
                    if (connected)
                    {
                        // A device that has already dropped the connection is simply marked as
                        // disconnected.
                        try
                        {
                            a_DeviceThread.IfSdcSmall.disconnectFromDevice();
                        }
                        catch (IXRIRIO.CommunicationUtils.Exceptions.CNotConnectedException)
                        {
                        }
                    }
                    connected = false;
                    m_ConnectedToDevice[index] = connected;
                }
            }
            finally
            {
                Monitor.Exit(obj);
            }
        }


        public void addDeviceThread(CDeviceThread a_DeviceThread)
        {
            bool connected;

            object obj;
            Monitor.Enter(obj = this);
            try
            {
                this.m_DeviceThreads.Add(a_DeviceThread);
                connected = false;
                this.m_ConnectedToDevice.Add(connected);
                m_nPosition = 0;
            }
            finally
            {
                Monitor.Exit(obj);
            }
        }

        public void removeDeviceThread(CDeviceThread a_DeviceThread)
        {
            int index;
            bool connected;

            object obj;
            Monitor.Enter(obj = this);
            try
            {
                index = m_DeviceThreads.IndexOf(a_DeviceThread);

                connected = (bool)m_ConnectedToDevice[index];
                if (connected)
                {
                    try
                    {
                        ((CDeviceThread)m_DeviceThreads[index]).IfSdcSmall.disconnectFromDevice();
                    }
                    catch (IXRIRIO.CommunicationUtils.Exceptions.CNotConnectedException)
                    {
                    }
                }
                // The flag is removed at the same index before the thread itself, so both lists
                // stay aligned.
                m_ConnectedToDevice.RemoveAt(index);

                this.m_DeviceThreads.Remove(a_DeviceThread);
                m_nPosition = 0;
            }
            finally
            {
                Monitor.Exit(obj);
            }
        }



    }

}
