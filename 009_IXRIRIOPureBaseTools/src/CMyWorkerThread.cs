using System;
using System.Threading;

namespace IXRIRIO.PureBaseTools
{
    public interface IInvokeObject
    {
        /// <summary>
        /// Invoke a function on the owning thread synchronously
        /// </summary>
        /// <param name="a_method">delegate to be execute</param>
        /// <param name="a_args">method arguments (can be omitted)</param>
        /// <returns>return value</returns>
        object invoke(Delegate a_method);
        object invoke(Delegate a_method, params object[] a_args);

        /// <summary>
        /// Invoke a function on the owning thread asynchronously
        /// </summary>
        /// <param name="a_method">delegate to be execute</param>
        /// <param name="a_args">method arguments (can be omitted)</param>
        void beginInvoke(Delegate a_method);
        void beginInvoke(Delegate a_method, params object[] a_args);

        /// <summary>
        /// returns, if method call is delegated to owner thread
        /// </summary>
        bool isInvokeRequired { get; }

        /// <summary>
        /// pump pending invocations of the worker thread, if you're calling from the owning thread
        /// </summary>
        /// <returns></returns>
        void pumpInvokes();
    }

    public delegate void MethodInvoker();

    abstract public class CMyWorkerThread
    {
        // attributes

        volatile private bool m_bRunning;
        private System.Threading.ApartmentState m_Apartment = ApartmentState.MTA;

        private static int m_nAbsoluteThreadCount = 0;
        private static Object m_AbsoluteThreadCountLock = new Object();

        public delegate void SelfTerminateDelegate(Object sender, EventArgs args);

        volatile private Thread m_thread;
        volatile protected IInvokeObject m_IInvokeObject;
        volatile protected bool m_bTerminate;
        protected int m_nThreadNr;

        public CMyWorkerThread()
        {
            m_IInvokeObject = null;
            lock (m_AbsoluteThreadCountLock)
            {
                m_nThreadNr = m_nAbsoluteThreadCount;
                m_nAbsoluteThreadCount++;
            }
        }

        public CMyWorkerThread(IInvokeObject a_InvokeObject)
        {
            m_IInvokeObject = a_InvokeObject;
            lock (m_AbsoluteThreadCountLock)
            {
                m_nThreadNr = m_nAbsoluteThreadCount;
                m_nAbsoluteThreadCount++;
            }
        }

        public CMyWorkerThread(CMyWorkerThread a_parentThread)
        {
            m_IInvokeObject = a_parentThread.m_IInvokeObject;
            lock (m_AbsoluteThreadCountLock)
            {
                m_nThreadNr = m_nAbsoluteThreadCount;
                m_nAbsoluteThreadCount++;
            }
        }

        // for self termination notification
        event SelfTerminateDelegate m_OnThreadSelfTerminateEventHandler;
        public void addOnThreadSelfTerminate(SelfTerminateDelegate a_handler)
        {
            m_OnThreadSelfTerminateEventHandler += a_handler;
        }
        public void removeOnThreadSelfTerminate(SelfTerminateDelegate a_handler)
        {
            m_OnThreadSelfTerminateEventHandler -= a_handler;
        }
        
        // abstract functions
        protected abstract int workerMain();
    
        // virtual functions
        
        virtual public void startThread()
        {
            m_thread = new Thread(new ThreadStart(threadProc));
            m_thread.SetApartmentState(m_Apartment);
            m_thread.Name = getThreadName();
            m_bTerminate = false;
            m_thread.Start();
        }

        virtual public void stopThread()
        {
            if (m_thread == null)
            {
                return;
            }
            m_bTerminate = true;
        }
        
        virtual public string getThreadName()
        {
            return GetType().FullName;
        }
        
        virtual public void waitForTerminate()
        {
            Thread t = m_thread;
            if (t == null)
            {
                return;
            }
            t.Join();
            m_thread = null;
        }

        // joins a thread while also pumping pending invocations
        // code from MS knowledge database, if you're using this class together with form GUI, 
        // you definitly need that function!
        virtual public void waitForTerminate(bool a_bDoEvents)
        {
            if (a_bDoEvents)
            {
                if (m_IInvokeObject != null)
                {
                    // early exit
                    if (m_thread == null)
                    {
                        return;
                    }

                    while (m_bRunning)
                    {
                        m_IInvokeObject.pumpInvokes();
                        Thread.Sleep(20);
                    }
                }
            }
            
            waitForTerminate();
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
                if (m_thread == null)
                {
                    return false;
                }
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
            m_bRunning = true;
            workerMain();
            m_bRunning = false;

            if (!m_bTerminate)
            {
                m_thread = null;
                if (m_IInvokeObject != null)
                {
                    try
                    {
                        m_IInvokeObject.invoke(m_OnThreadSelfTerminateEventHandler, this, EventArgs.Empty);
                    }
                    catch
                    {
                    }
                }
            }
        }

        protected void
        sleep( int a_nMS )
        {
            CPerformanceCounter tPC = new CPerformanceCounter();
            tPC.start();

            // wait the remaining time
            while (tPC.endms() < a_nMS && !m_bTerminate)
            {
                Thread.Sleep(50);   // time resolution is about 15ms
            }
        }
    }
}
