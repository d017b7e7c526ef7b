/*
 * Serializes sending among up to three streams, choosing who goes next by recent byte volume
 * weighted by priority. A sender calls sendData, which queues its stream as waiting and blocks
 * until the manage thread grants it a turn. The sender then sends and calls dataSended, so the
 * thread can pick again. The thread grants only while nothing is being sent. It prefers an open
 * stream that has waited over 2 seconds, otherwise the open waiting stream with the smallest
 * bytes-per-priority over the last 5 seconds. Closing a stream makes its blocked sender throw.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Collections;
using IXRIRIO.CommunicationUtils.Exceptions;

namespace IXRIRIO.allSbcModules {
    public class CQoSManager {
        /// <summary>
        /// Priority plus parallel lists of send times and sizes, appended together in sendData and
        /// pruned together in makeStatistic. The struct is copied out of the hashtable, but the
        /// lists are shared references, so appending through the copy updates the stored entry.
        /// </summary>
        private struct TStreamDesc {
            public int nPriority;
            public ArrayList times;
            public ArrayList sizes;
        }
        private struct TWaitingStream {
            public int nStream;
            public DateTime waitBegin;
        }

        private ArrayList m_waitingStreams = new ArrayList();
        private Hashtable m_StreamDesc = new Hashtable();
        private volatile bool m_bSending;
        /// <summary>
        /// Stream numbers index these arrays, so only 0 to 2 fit.
        /// </summary>
        private volatile bool[] m_bCanSend = new bool[3];
        private volatile bool[] m_bOpend = new bool[3];
        private AutoResetEvent[] m_CanSendEvent = new AutoResetEvent[3];
        private AutoResetEvent m_SendingEvent = new AutoResetEvent(false);
        private volatile bool m_bTerminate;
        private Thread m_ManageThread;
        public CQoSManager() {
            for (int i = 0; i < 3; i++) {
                m_CanSendEvent[i] = new AutoResetEvent(false);
                m_bCanSend[i] = false;
                m_bOpend[i] = false;
            }
            m_ManageThread = new Thread(new ThreadStart(manageThread));
        }

        public void startQoSThread() {
            m_bTerminate = false;
            m_ManageThread.Start();
        }
        public void stopQoSThread() {
            m_bTerminate = true;
        }

        /// <summary>
        /// Any failure other than the two rethrown ones, such as Hashtable.Add rejecting a stream
        /// that is already open, becomes CStreamAlreadyOpenException.
        /// </summary>
        public void openStream(int a_nStream, int a_nPriority) {
            try {
                if (a_nPriority <= 0) { throw new ArgumentOutOfRangeException("a_nPriority", a_nPriority, "Es sind nur Werte >0 erlaubt."); }

                TStreamDesc desc = new TStreamDesc();
                desc.nPriority = a_nPriority;
                desc.times = new ArrayList();
                desc.sizes = new ArrayList();

                lock (m_StreamDesc) {
                    m_StreamDesc.Add(a_nStream, desc);
                }
                m_bOpend[a_nStream] = true;
            } catch (ArgumentOutOfRangeException) {
                throw;
            } catch (IndexOutOfRangeException) {
                throw;
            } catch {
                throw new CStreamAlreadyOpenException(this);
            }
        }

        public void closeStream(int a_nStream) {
            lock (m_StreamDesc) {
                m_bOpend[a_nStream] = false;
                removeFromWaitingStreams(a_nStream);
                // The stream is marked closed and removed from the waiting list before the
                // not-open check, so those steps happen even when it throws.
                if (m_StreamDesc.ContainsKey(a_nStream) == false) { throw new CStreamNotOpenException(this); }
                m_StreamDesc.Remove(a_nStream);
            }
        }

        public void sendData(int a_nStream, int a_nSize) {
            lock (m_waitingStreams) {
                TWaitingStream wait = new TWaitingStream();
                wait.nStream = a_nStream;
                wait.waitBegin = DateTime.Now;
                m_waitingStreams.Add(wait);
            }
            // Wakes the manage thread so it does not have to wait out its 100 ms timeout.
            m_SendingEvent.Set();
            // Polls in 100 ms slices so that a close is noticed even without a grant.
            while (m_bCanSend[a_nStream] == false) {
                m_CanSendEvent[a_nStream].WaitOne(100, false);
                if (m_bOpend[a_nStream] == false) { throw new CStreamNotOpenException(this); }
            }
            // Consumes the grant and marks the channel busy; the manage thread grants nothing more
            // until dataSended clears the flag.
            m_bCanSend[a_nStream] = false;
            m_bSending = true;
            lock (m_StreamDesc) {
                if (m_StreamDesc.ContainsKey(a_nStream)) {
                    TStreamDesc d = (TStreamDesc)m_StreamDesc[a_nStream];
                    d.times.Add(DateTime.Now);
                    d.sizes.Add(a_nSize);
                }
            }

        }
        public void dataSended(int a_nStream) {
            m_bSending = false;
            m_SendingEvent.Set();
        }
        private void removeFromWaitingStreams(int a_nStream) {
            int i;
            lock (m_waitingStreams) {
                for (i = 0; i < m_waitingStreams.Count; i++) {
                    if (((TWaitingStream)m_waitingStreams[i]).nStream == a_nStream) {
                        m_waitingStreams.RemoveAt(i);
                        break;
                    }
                }
            }
        }

        private int[] makeStatistic() {
            int[] erg = new int[3];
            int i;
            int j;
            TStreamDesc desc;
            for (i = 0; i < erg.Length; i++) {
                erg[i] = 0;
            }

            lock (m_StreamDesc) {
            foreach (DictionaryEntry de in m_StreamDesc) {
                desc = (TStreamDesc)de.Value;
                i = (int)de.Key;
                // Example: priority 2 with sends of 300 and 500 bytes in the last 5 s gives 800 /
                // 2 = 400; streams absent from the table stay 0.
                erg[i] = 0;
                while (desc.times.Count > 0 &&
                    (DateTime.Now - (DateTime)desc.times[0]).TotalSeconds >= 5) {
                    desc.times.RemoveAt(0);
                    desc.sizes.RemoveAt(0);
                }
                for (j = 0; j < desc.times.Count; j++) {
                    erg[i] += (int)desc.sizes[j];
                }
                erg[i] = erg[i] / desc.nPriority;
            }
            }
            return erg;
        }

        private void manageThread() {
            int[] stat;
            int minStream;
            int minStat;
            int j;
            bool existWaitingStream;
            bool starved;
            while (!m_bTerminate) {
                // Woken by sendData or dataSended; otherwise it rechecks every 100 ms.
                m_SendingEvent.WaitOne(100, false);
                if (m_bSending == false) {
                    lock (m_waitingStreams) {
                        if (m_waitingStreams.Count == 0) {
                            continue;
                        }
                    }
                    stat = makeStatistic();
                    minStream = -1;
                    minStat = int.MaxValue;
                    starved = false;
                    // Stops scanning at the first starved stream, which then wins regardless of
                    // its statistic.
                    for (j = 0; j < stat.Length && !starved; j++) {
                        if (m_bOpend[j]) {
                            existWaitingStream = false;
                            lock (m_waitingStreams) {
                                foreach (TWaitingStream ws in m_waitingStreams) {
                                    if (ws.nStream == j) {
                                        existWaitingStream = true;
                                        // Starvation limit: a stream queued for over 2000 ms is
                                        // granted next.
                                        if ((DateTime.Now - ws.waitBegin).TotalMilliseconds > 2000) {
                                            minStream = j;
                                            starved = true;
                                            break;
                                        }
                                    }
                                }
                            }
                            if (existWaitingStream) {
                                // The strict comparison keeps the lowest stream number when
                                // statistics tie.
                                if (minStat > stat[j]) {
                                    minStat = stat[j];
                                    minStream = j;
                                }
                            }
                        }
                    }
                    if (minStream >= 0) {
                        removeFromWaitingStreams(minStream);
                        // The flag is set before the event, so the woken sender sees the grant.
                        m_bCanSend[minStream] = true;
                        m_CanSendEvent[minStream].Set();
                    }
                }
            }
        }
    }
}
