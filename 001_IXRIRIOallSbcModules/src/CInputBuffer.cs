/*
 * Per-stream receive queue: the read thread enqueues whole node collections (frames), and
 * consumers read them node by node. A current collection and position form the read cursor.
 * checkNextBlock moves to the next queued frame only when the current one is used up, and throws
 * CNotEnoughDataException if none is queued. When a frame's last node is read, or a partly read
 * frame is dropped, the ack manager is told that one package was read. An AutoResetEvent lets
 * isDataAvailable wait for new frames.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Collections;
using System.Threading;

namespace IXRIRIO.allSbcModules {
    public class CInputBuffer {
        private CDataNodeCollection m_currentDataCollection;
        private int m_nCurrentPos;
        private CAckManager m_ackManager;
        private int m_nStream;
        private Queue m_Queue = new Queue();
        private AutoResetEvent m_inputEvent = new AutoResetEvent(false);
        /// <summary>
        /// Empty means no secret; the byte form is only computed for non-empty values.
        /// </summary>
        private volatile string m_strSharedSecret;
        private volatile byte[] m_SharedSecretBytes;


        public CInputBuffer(CAckManager a_ackManager, int a_nStream) {
            m_nStream = a_nStream;
            m_ackManager = a_ackManager;
            m_strSharedSecret = "";
        }

        public string sharedSecret {
            get {
                return m_strSharedSecret;
            }
            set {
                m_strSharedSecret = value;
                if (m_strSharedSecret != "") {
                    m_SharedSecretBytes = Encoding.UTF8.GetBytes(m_strSharedSecret);
                }
            }
        }

        public byte[] sharedSecretBytes {
            get {
                return m_SharedSecretBytes;
            }
        }
        public void addCollection(CDataNodeCollection a_Collection) {
            lock (this) {
                m_Queue.Enqueue(a_Collection);
                // Signals a waiter in isDataAvailable; the event stays set if nobody is waiting,
                // so the next wait returns at once.
                m_inputEvent.Set();
            }
        }
        public CDataNode readNode() {
            lock (this) {
                checkNextBlock();

                CDataNode node = m_currentDataCollection[m_nCurrentPos++];
                // Acknowledges only after the last node of a frame is consumed, so one frame
                // counts as one package.
                if (m_nCurrentPos == m_currentDataCollection.Count) {
                    if (null != m_ackManager) {
                        m_ackManager.readPackage(m_nStream);
                    }
                }
                return node;
            }
        }
        public CDataNode peekNode() {
            lock (this) {
                checkNextBlock();

                // Uses the same block selection as readNode but neither advances the cursor nor
                // acknowledges.
                return m_currentDataCollection[m_nCurrentPos];
            }
        }
        private void checkNextBlock() {
            // A frame with nodes left keeps being served; an exhausted or absent one is replaced
            // by the next queued frame.
            if (m_currentDataCollection != null && m_currentDataCollection.Count > m_nCurrentPos) {
                return;
            }
            if (m_Queue.Count == 0) {
                throw new CommunicationUtils.Exceptions.CNotEnoughDataException(this);
            }
            m_currentDataCollection = (CDataNodeCollection)m_Queue.Dequeue();
            m_nCurrentPos = 0;
        }

        public void dropCurrentBlock() {
            lock (this) {
                if (m_currentDataCollection == null && m_Queue.Count == 0) {
                    throw new CommunicationUtils.Exceptions.CNotEnoughDataException(this);
                }
                if (m_currentDataCollection != null && //erstmal wird Block noch gelesen
                    m_currentDataCollection.Count == m_nCurrentPos //und er ist aufgebraucht
                    && m_Queue.Count == 0) {    //und es gibt keinen anderen
                    return;
                }
                // A frame dropped before its end never reached the ack in readNode, so it is
                // counted here; a fully read frame was already counted.
                if (m_currentDataCollection != null && m_ackManager != null
                    && m_nCurrentPos < m_currentDataCollection.Count) {
                    m_ackManager.readPackage(m_nStream);
                }
                m_currentDataCollection = null;
                m_nCurrentPos = 0;
                if (m_Queue.Count > 0) {
                    m_currentDataCollection = (CDataNodeCollection)m_Queue.Dequeue();
                }
            }
        }
        private bool isDataAvailable() {
            lock (this) {
                if ((m_currentDataCollection != null && m_nCurrentPos < m_currentDataCollection.Count)
                    || m_Queue.Count > 0) {
                    return true;
                } else {
                    return false;
                }
            }
        }
        /// <summary>
        /// Checks once, then waits on the event in slices of up to 500 ms until the timeout has
        /// passed; a timeout of 0 or less returns the first answer. Example: a timeout of 20 can
        /// still block for up to 500 ms in one WaitOne.
        /// </summary>
        public bool isDataAvailable(int a_nTimeout) {
            if (isDataAvailable() == true) {
                return true;
            } else {
                if (a_nTimeout > 0) {
                    DateTime begin = DateTime.Now;
                    TimeSpan wt = new TimeSpan(a_nTimeout * TimeSpan.TicksPerMillisecond);
                    while (DateTime.Now - begin < wt) {
                        m_inputEvent.WaitOne(500, false);
                        if (isDataAvailable() == true) {
                            return true;
                        }
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Discards queued and partly read frames without acknowledging them.
        /// </summary>
        public void clear() {
            lock (this) {
                m_nCurrentPos = 0;
                m_currentDataCollection = null;
                m_Queue.Clear();
            }
        }

        /// <summary>
        /// Returns the node count of the frame being read, loading the next queued frame if the
        /// current one is used up.
        /// </summary>
        public int getObjectCountInFrame() {
            lock (this) {
                checkNextBlock();
                return m_currentDataCollection.Count;
            }
        }

    }
}
