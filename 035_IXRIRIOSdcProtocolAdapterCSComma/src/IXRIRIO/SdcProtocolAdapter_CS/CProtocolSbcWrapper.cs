/*
 * Keeps idle server connections alive. Every writeBuffer records the time of the last
 * communication. A thread started in the constructor wakes each second and, once 15 seconds pass
 * with no write, pings the adapter. This happens only while the adapter is connected and not
 * connecting, and no write is in progress. A failed ping disconnects from the server and ends the
 * thread. The thread also ends when the adapter is found disconnected or when dispose sets
 * m_bTerminate.
 */
using System;
using System.Threading;
using IXRIRIO.CommunicationTools;

namespace IXRIRIO.SdcProtocolAdapter_CS {
  class CProtocolSbcWrapper:CSbcWrapper {
    private CSdcProtocolAdapter m_ProtocolAdapter = null;
    private DateTime m_lastCommunication = DateTime.Now;
    private Thread m_IdleThread = null;
    /// <summary>
    /// Count of writeBuffer calls in progress. It is changed with Interlocked so the idle thread
    /// can skip pinging during a write.
    /// </summary>
    private int m_nLocked = 0;

    internal CProtocolSbcWrapper(CSdcProtocolAdapter a_ProtocolAdapter) : base(0) {
      m_ProtocolAdapter = a_ProtocolAdapter;
      m_IdleThread = new Thread(new ThreadStart(checkIdle));
      m_IdleThread.Start();
      m_IdleThread.IsBackground = true;
    } 

    public override void writeBuffer() {
      System.Threading.Interlocked.Increment(ref m_nLocked);
      try {
        base.writeBuffer();
      } finally {
        System.Threading.Interlocked.Decrement(ref m_nLocked);
      }
      m_lastCommunication = System.DateTime.Now;
    }
    volatile bool m_bTerminate = false;
    public void dispose() {
      m_bTerminate = true;
    }

    [MTAThread]
    internal void checkIdle()
    {
      while (!m_bTerminate)
      {
        System.Threading.Thread.Sleep(1000);

        if (m_ProtocolAdapter.isServerConnecting() || m_nLocked > 0) continue;

        if (!m_ProtocolAdapter.isServerConnected()) return;

        // Example: if the last write was at t=0 and the loop wakes at t=15, then 15 >= 15 and a
        // ping is sent. At t=14 it waits one more round.
        if ((System.DateTime.Now - m_lastCommunication).TotalSeconds >= 15)
        {
          try
          {
            if (!m_bTerminate) {
              m_ProtocolAdapter.ping(0, 0);
            }
          }
          catch (Exception)
          {
            try
            {
              // Errors while disconnecting are swallowed, and the loop is left in either case.
              m_ProtocolAdapter.disconnectFromServer();
            }
            catch (Exception) 
            {
            }
            break;
          }
        }
      }
    }
  }
}
