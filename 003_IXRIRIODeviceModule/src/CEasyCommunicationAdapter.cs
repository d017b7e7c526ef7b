/*
 * Wraps a protocol adapter so that every read, write and connection check goes through one
 * CEasyCommunicationThread, which the constructor creates and starts. Callers subscribe to the
 * error, read-result and write-result events. Each request hands the thread the handlers
 * registered at that moment, so a subscription made later takes effect only on the next request.
 * Numeric writes are turned into strings before they reach the thread. Dispose asks the thread to
 * stop and then waits on it.
 */
namespace IXRIRIO.DeviceModule
{
    using IXRIRIO.BaseInterfaces;
    using IXRIRIO.PureBaseTools;
    using IXRIRIO.SdcCOMInterface;
    using System;
    using System.Globalization;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    [System.Runtime.InteropServices.ComVisible(false)]
    public class CEasyCommunicationAdapter : IDisposable
    {
        /// <summary>
        /// Kept so that the thread and callers of getSdcCOMInterface see the same adapter instance.
        /// </summary>
        private ISdcCOMInterface m_ProtocolAdapter;
        private CEasyCommunicationThread m_Thread;
        private Form m_invokeForm;
        private CEasyCommunicationThread.ErrorEventHandler m_errorEventHandler;
        private CReadItemCommand.ReadResultEventHandler m_readResultEventHandler;
        private CWriteItemCommand.WriteResultEventHandler m_writeResultEventHandler;

        public CEasyCommunicationAdapter(ISdcCOMInterface a_ProtocolAdapter, string a_strLanguage)
        {
            this.m_ProtocolAdapter = a_ProtocolAdapter;
            // The thread is started here rather than on first use; Dispose is the matching stop.
            this.m_Thread = new CEasyCommunicationThread(this.m_ProtocolAdapter, a_strLanguage);
            this.m_Thread.startThread();
        }

        public IfProtocolAdapter getProtocolAdapter()
        {
            return this.m_ProtocolAdapter.getProtocolAdapter();
        }

        public ISdcCOMInterface getSdcCOMInterface()
        {
            return this.m_ProtocolAdapter;
        }

        public event CEasyCommunicationThread.ErrorEventHandler errorResultEvent
        {
            // Synchronized accessors lock the instance, so an add and a remove from different
            // threads cannot lose a handler while the combined delegate is rebuilt.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.m_errorEventHandler = (CEasyCommunicationThread.ErrorEventHandler)Delegate.Combine((Delegate)this.m_errorEventHandler, (Delegate)value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.m_errorEventHandler = (CEasyCommunicationThread.ErrorEventHandler)Delegate.Remove((Delegate)this.m_errorEventHandler, (Delegate)value);
            }
        }

        public event CReadItemCommand.ReadResultEventHandler readAsyncResultEvent
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.m_readResultEventHandler = (CReadItemCommand.ReadResultEventHandler)Delegate.Combine((Delegate)this.m_readResultEventHandler, (Delegate)value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.m_readResultEventHandler = (CReadItemCommand.ReadResultEventHandler)Delegate.Remove((Delegate)this.m_readResultEventHandler, (Delegate)value);
            }
        }

        public event CWriteItemCommand.WriteResultEventHandler writeAsyncResultEvent
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.m_writeResultEventHandler = (CWriteItemCommand.WriteResultEventHandler)Delegate.Combine((Delegate)this.m_writeResultEventHandler, (Delegate)value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.m_writeResultEventHandler = (CWriteItemCommand.WriteResultEventHandler)Delegate.Remove((Delegate)this.m_writeResultEventHandler, (Delegate)value);
            }
        }

        public Form invokeForm
        {
            get
            {
                return this.m_invokeForm;
            }
            set
            {
                this.m_invokeForm = value;
                // The thread also receives the form; the field only serves the getter.
                this.m_Thread.setInvokeForm(value);
            }
        }

        public void abortAll()
        {
            this.m_Thread.abortAll();
        }

        public void abortAllAsync()
        {
            this.m_Thread.abortAllAsync();
        }

        public void readAsync(string a_strItem)
        {
            // Refreshing the thread's error handler before each request lets subscriptions made
            // since the previous call take part; the read handler goes along with the request
            // itself.
            this.m_Thread.setErrorEventHandler(this.m_errorEventHandler);
            this.m_Thread.readItemAsync(a_strItem, this.m_readResultEventHandler);
        }

        public string readSyncWithMessageQueue(string a_strItem)
        {
            this.m_Thread.setErrorEventHandler(this.m_errorEventHandler);
            // Unlike readAsync, no result handler is passed; the value comes back as the return
            // value.
            return this.m_Thread.readItemSyncWithMessageQueue(a_strItem);
        }

        public void writeAsync(string a_strItem, string a_strValue)
        {
            this.m_Thread.setErrorEventHandler(this.m_errorEventHandler);
            this.m_Thread.writeItemAsync(a_strItem, a_strValue, this.m_writeResultEventHandler);
        }

        public void writeAsync(string a_strItem, double a_fValue)
        {
            // Invariant culture keeps a dot as the decimal separator, so 1.5 is sent as "1.5" even
            // where the current culture would write "1,5".
            this.writeAsync(a_strItem, a_fValue.ToString(CultureInfo.InvariantCulture));
        }

        public void writeAsync(string a_strItem, int a_nValue)
        {
            // Uses the current culture's formatting, unlike the double overload.
            this.writeAsync(a_strItem, a_nValue.ToString());
        }

        public bool writeSyncWithMessageQueue(string a_strItem, string a_strValue)
        {
            this.m_Thread.setErrorEventHandler(this.m_errorEventHandler);
            return this.m_Thread.writeItemSyncWithMessageQueue(a_strItem, a_strValue);
        }

        public bool writeSyncWithMessageQueue(string a_strItem, int a_nValue)
        {
            return this.writeSyncWithMessageQueue(a_strItem, a_nValue.ToString());
        }

        public bool writeSyncWithMessageQueue(string a_strItem, double a_fValue)
        {
            // Uses the same invariant formatting as the double writeAsync overload, for the same
            // reason.
            return this.writeSyncWithMessageQueue(a_strItem, a_fValue.ToString(CultureInfo.InvariantCulture));
        }

        public bool isDeviceConnectedWithMessageQueue()
        {
            // Unlike the read and write calls, this does not refresh the error handler first.
            return this.m_Thread.isDeviceConnected();
        }

        /// <summary>
        /// Passed straight through to the thread; the adapter stores no copy.
        /// </summary>
        public int readCommandDistance
        {
            get
            {
                return this.m_Thread.readCommandDistance;
            }
            set
            {
                this.m_Thread.readCommandDistance = value;
            }
        }

        public void Dispose()
        {
            // The stop request comes before the wait, so the thread has been told to end before
            // Dispose waits on it.
            this.m_Thread.stopThread();
            this.m_Thread.waitForTerminate(true);
        }
    }
}
