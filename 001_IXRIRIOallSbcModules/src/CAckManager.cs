/*
 * Keeps acknowledgement state for up to four streams in both directions. On the send side,
 * sendPackage counts unacknowledged packages and blocks its caller once that count exceeds the
 * stream's ack buffer size. The caller is released when ackRecv subtracts acknowledged counts, the
 * stream closes, or the ack thread stops. On the receive side, readPackage counts fully read
 * packages and notes when the oldest pending one appeared. needSendAck reports once that is older
 * than 200 ms, and sendAck drains the counts into CAck objects.
 */
using System;
using System.Threading;
using System.Collections;
using IXRIRIO.BaseInterfaces;

namespace IXRIRIO.allSbcModules {
    public class CAckManager {
        private const int MAX_STREAMS = 4;
        /// <summary>
        /// Age after which pending receive counts need acknowledging; needSendAck adds it to the
        /// first unsent time and compares that with the current time.
        /// </summary>
        private static TimeSpan MAX_ACK_WAIT_TIME = new TimeSpan(0, 0, 0, 0, 200);
        private bool[] m_bSendAck = new bool[MAX_STREAMS];
        private int[] m_UnsendAck = new int[MAX_STREAMS];
        private DateTime[] m_FirstUnsendAckTime = new DateTime[MAX_STREAMS];
        private int[] m_UnAckSended = new int[MAX_STREAMS];
        /// <summary>
        /// -1 means no limit: sendPackage then only counts and skips the blocking loop.
        /// </summary>
        private int[] m_AckBufferSize = new int[MAX_STREAMS];
        private AutoResetEvent[] m_BlockEvent = new AutoResetEvent[MAX_STREAMS];
        /// <summary>
        /// Cleared by initStream and closeStream, set by openStream; sendPackage stops waiting as
        /// soon as it reads false.
        /// </summary>
        private volatile bool[] m_Opend = new bool[MAX_STREAMS];
        private CAckThread m_AckThread = new CAckThread();


        public CAckManager(IfSbc a_IfSbc) {
            m_AckThread.ackManager = this;
            m_AckThread.ifsbc = a_IfSbc;
            for (int i = 0; i < MAX_STREAMS; i++) {
                m_bSendAck[i] = false;
                m_UnsendAck[i] = 0;
                m_AckBufferSize[i] = -1;
                m_FirstUnsendAckTime[i] = DateTime.Now;
                m_UnAckSended[i] = 0;
                m_BlockEvent[i] = new AutoResetEvent(false);
            }
        }

        public void initStream(int a_nStream) {
            m_bSendAck[a_nStream] = false;
            m_UnsendAck[a_nStream] = 0;
            m_AckBufferSize[a_nStream] = -1;
            m_FirstUnsendAckTime[a_nStream] = DateTime.Now;
            m_UnAckSended[a_nStream] = 0;

            m_Opend[a_nStream] = false;
        }

        public void setSendAck(int a_nStream, bool a_bAck) {
            m_bSendAck[a_nStream] = a_bAck;
        }

        public void setAckBufferSize(int a_nStream, int a_nSize) {
            m_AckBufferSize[a_nStream] = a_nSize;
        }

        /// <summary>
        /// Called once per sent package. Example: with buffer size 2, the third call finds 3 &gt; 2
        /// and waits in 100 ms slices until an ackRecv of at least 1 brings the count back to 2.
        /// </summary>
        public void sendPackage(int a_nStream) {
            lock (m_UnAckSended) {
                m_UnAckSended[a_nStream]++;
            }
            if (m_AckBufferSize[a_nStream] != -1) {
                while (m_UnAckSended[a_nStream] > m_AckBufferSize[a_nStream]) {
                    if (!m_AckThread.isRunning) {
                        return;
                    }
                    if (m_Opend[a_nStream] == false) {
                        return;
                    }
                    m_BlockEvent[a_nStream].WaitOne(100, false);
                }
            }
        }

        public void ackRecv(int a_nStream, int a_nCount) {
            lock (m_UnAckSended) {
                m_UnAckSended[a_nStream] -= a_nCount;
            }
            // Wakes a sender blocked in sendPackage so it re-evaluates the count.
            m_BlockEvent[a_nStream].Set();
        }

        /// <summary>
        /// Only streams with acking enabled and a nonzero pending count yield a CAck. Their counts
        /// are zeroed under the same lock, so a readPackage that runs concurrently lands in the
        /// next batch.
        /// </summary>
        public CAck[] sendAck() {
            ArrayList list;
            int i;
            CAck[] ret;
            lock (m_UnsendAck) {
                list = new ArrayList();
                for (i = 0; i < MAX_STREAMS; i++) {
                    if (m_UnsendAck[i] != 0 && m_bSendAck[i]) {
                        list.Add(new CAck(i, m_UnsendAck[i]));
                        m_UnsendAck[i] = 0;
                    }
                }
                ret = (CAck[])list.ToArray(typeof(CAck));
            }
            return ret;
        }

        public void readPackage(int a_nStream) {
            if (m_bSendAck[a_nStream] == false) { return; }
            lock (m_UnsendAck) {
                // Stamps only the first pending package, so the 200 ms wait runs from the oldest
                // unacknowledged read.
                if (m_UnsendAck[a_nStream] == 0) {
                    m_FirstUnsendAckTime[a_nStream] = DateTime.Now;
                }
                m_UnsendAck[a_nStream]++;
            }
        }

        public bool needSendAck() {
            bool need = false;
            int i;
            lock (m_UnsendAck) {
                for (i = 0; i < MAX_STREAMS; i++) {
                    if (m_UnsendAck[i] > 0 && m_FirstUnsendAckTime[i] + MAX_ACK_WAIT_TIME < DateTime.Now) {
                        need = true;
                        break;
                    }
                }
            }
            return need;
        }

        public void closeStream(int a_nStream) {
            m_Opend[a_nStream] = false;
            m_FirstUnsendAckTime[a_nStream] = DateTime.Now;
            m_UnAckSended[a_nStream] = 0;
            // Releases a sender waiting in sendPackage, which then sees the stream closed and
            // returns.
            m_BlockEvent[a_nStream].Set();
        }

        public void openStream(int a_nStream) {
            m_FirstUnsendAckTime[a_nStream] = DateTime.Now;
            m_UnAckSended[a_nStream] = 0;
            m_Opend[a_nStream] = true;
        }

        public void startAckThread() {
            if (m_AckThread.isRunning == false) {
                m_AckThread.startThread();
            }
        }

        public void stopAckThread() {
            if (m_AckThread.isRunning) {
                m_AckThread.stopThread();
                m_AckThread.waitForTerminate();
            }
        }
    }
}
