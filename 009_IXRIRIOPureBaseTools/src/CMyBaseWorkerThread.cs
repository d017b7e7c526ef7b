/*
 * Abstract base for a worker thread: a subclass supplies workerMain, and startThread runs it on a
 * new named thread in the chosen apartment. Stopping is cooperative. stopThread only sets
 * m_bTerminate, which workerMain is expected to poll through isTerminating, and waitForTerminate
 * then joins the thread and clears it. Each instance takes a sequence number from a process-wide
 * counter guarded by a static lock.
 */
using System;
using System.Threading;

namespace IXRIRIO.PureBaseTools
{
    ////////////////////////////////
    // ATTN: now renamed to CMyWorkerThread !!


    /// <summary>
    /// abstract base class of a worker thread (all needed functions)
    /// </summary>
    abstract public class CMyBaseWorkerThread
    {
        // attributes

        volatile private Thread m_thread;
        volatile private bool m_bRunning;
        /// <summary>
        /// Applied when startThread creates the thread, so a change through apartment has to come
        /// before that call.
        /// </summary>
        private System.Threading.ApartmentState m_Apartment = ApartmentState.MTA;

        private static int m_nAbsoluteThreadCount = 0;
        private static Object m_AbsoluteThreadCountLock = new Object();

        volatile protected bool m_bTerminate;
        protected int m_nThreadNr;

        public
        CMyBaseWorkerThread()
        {
            lock (m_AbsoluteThreadCountLock)
            {
                m_nThreadNr = m_nAbsoluteThreadCount;
                m_nAbsoluteThreadCount++;
            }
        }

        public
        CMyBaseWorkerThread( CMyBaseWorkerThread a_parentThread )
        {
            lock (m_AbsoluteThreadCountLock)
            {
                m_nThreadNr = m_nAbsoluteThreadCount;
                m_nAbsoluteThreadCount++;
            }
        }
        
        // abstract functions
        protected abstract int workerMain();
    
        // virtual functions
        
        virtual public void startThread()
        {
            m_thread = new Thread( new ThreadStart( threadProc ) ); 
            m_thread.SetApartmentState( m_Apartment );
            // The name defaults to the full type name; subclasses may override getThreadName.
            m_thread.Name = getThreadName();
            m_bTerminate = false;
            m_thread.Start();
        }

        virtual public void stopThread()
        {
            if( m_thread == null )
            {
                return;
            }
            // The thread is not interrupted; it ends only when workerMain sees the flag and
            // returns.
            m_bTerminate = true;
        }
        
        virtual public string getThreadName()
        {
            return GetType().FullName;
        }
        
        virtual public void waitForTerminate()
        {
			if (m_thread == null)
				return;
			m_thread.Join();
            m_thread = null;
        }

        public bool isTerminating
        {
            get
            {
                return m_bTerminate;
            }
        }
        
        virtual public bool isRunning
        {
            get
            {
				// After waitForTerminate clears the thread, this reports false whatever m_bRunning
				// holds.
				if (m_thread == null) // no thread exists
					return false;

                return m_bRunning;
            }
        }

        public ApartmentState apartment
        {
            get { return m_Apartment; }
            set { m_Apartment = value; }
        }

        private void
        threadProc()
        {
            // m_bRunning is true only while workerMain runs; the value workerMain returns is
            // discarded.
            m_bRunning = true;
            workerMain();
            m_bRunning = false;
        }
    }
}
