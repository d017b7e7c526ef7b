/*
 * Carries formatter frames over HTTP by delegating socket work to a background thread. A server
 * socket gets a server thread and a client socket gets a client thread. sendFrame hands serialized
 * bytes to that thread, and readNextFrame takes request bodies the thread has queued. Since each
 * HTTP exchange may use a new TCP connection, the accept thread swaps sockets in through
 * setNewConnection. isConnected tolerates up to five seconds without a connected socket before
 * reporting the session as lost.
 */
using System;
using IXRIRIO.CommunicationUtils.Exceptions;
using IXRIRIO.allSbcModules;
using IXRIRIO.SbcSELF;
using IXRIRIO.SbcXML;
using System.Threading;
using IXRIRIO.PureBaseTools;
using IXRIRIO.BaseInterfaces;

namespace IXRIRIO.CommunicationTools
{
    public class CHTTPFramer : CFramer
    {
        private CHTTPThread m_thread = null;
        private Guid m_sessionGuid;

        public CHTTPFramer(CFormatter a_Formatter, IfSc a_IfSc, string a_strServerAddress, int a_nServerPort, string a_strConnectionName)
            : base(a_Formatter, a_IfSc, a_strConnectionName)
        {
            // XML formatters are sent as text/xml, and everything else as generic binary content.
            string mimeType = "application/octet-stream";
            if (a_Formatter.GetType() == typeof(CXmlFormatter))
            {
                mimeType = "text/xml";
            }
            if (a_IfSc.isServer)
            {
                m_thread = new CHTTPServerThread(mimeType, m_ixririoConnection, timeout);
            }
            else
            {
                // Each client-side framer gets a new GUID, which is passed to the client thread as
                // its session identity.
                m_sessionGuid = Guid.NewGuid();
                m_thread = new CHTTPClientThread(m_sessionGuid, mimeType, a_strServerAddress + ":" + a_nServerPort, m_ixririoConnection, timeout);
            }
            // The thread starts in the constructor, so the framer is active as soon as it exists.
            m_thread.startThread();
        }

        public override void closeAll()
        {
            // Shares lock(this) with setNewConnection, so no socket can be attached while the
            // thread is stopping. Once m_thread is null, setNewConnection returns early and
            // readNextFrame returns false.
            lock (this)
            {
                base.closeAll();
                if (m_thread != null)
                {
                    m_thread.stopThread();
                    m_thread.waitForTerminate();
                    m_thread = null;
                }
            }
        }


        /// <summary>
        /// Posts data via HTTP POST.
        /// </summary>
        public override void sendFrame()
        {
            byte[] data = writeFormatter.write();
            // sendData waits in 20 ms steps until the previous frame has been taken, so at most
            // one outgoing frame is pending.
            m_thread.sendData(data);
        }

        /// <summary>
        /// see Basestream::receive()
        /// </summary>
        /// <returns>false on inactive stream.</returns>
        public override bool readNextFrame()
        {
            if (m_thread == null)
            {
                return false;
            }
            // A single retry after 20 ms gives the thread a short chance to queue a body before
            // false is returned.
            byte[] receivedData = m_thread.readData();
            if (receivedData == null)
            {
                System.Threading.Thread.Sleep(20);
                receivedData = m_thread.readData();
            }
            if (receivedData == null)
            {
                return false;
            }
            readFormatter.read(receivedData);
            return true;
        }

        /// <summary>
        /// connected: the socket is up; wasConnected: it dropped less than five seconds ago;
        /// notConnected: it has been down longer.
        /// </summary>
        enum TConnectState { notConnected, connected, wasConnected };

        TConnectState m_connectState = TConnectState.connected;
        DateTime m_firstNotConnected = DateTime.Now;

        public void setNewConnection(IfSc a_newConnection)
        {
            lock (this)
            {
                if (m_thread == null)
                {
                    return;
                }
                // The writer lock waits until no reader-mode user of the old socket remains before
                // the reference is replaced.
                m_ixririoConnectionSync.AcquireWriterLock(-1);
                m_ixririoConnection = a_newConnection;
                ((CHTTPServerThread)m_thread).setNewConnection(a_newConnection);
                m_ixririoConnectionSync.ReleaseWriterLock();
            }
        }

        /// <summary>
        /// Example: the socket drops at t=0, so the state moves to wasConnected, the time is
        /// recorded and true is returned. At t=3 s the result is still true. At t=5.1 s the state
        /// becomes notConnected and false is returned. A connected socket resets the state to
        /// connected at any time.
        /// </summary>
        private bool isConnectedInternal()
        {
            bool bConnect = m_ixririoConnection.isConnected;
            if (bConnect)
            {
                m_connectState = TConnectState.connected;
                return true;
            }
            switch (m_connectState)
            {
                case TConnectState.connected:
                    m_connectState = TConnectState.wasConnected;
                    m_firstNotConnected = DateTime.Now;
                    // Falls through to the final case, which turns the current state into the
                    // result.
                    goto case TConnectState.notConnected;
                case TConnectState.wasConnected:
                    if ((DateTime.Now - m_firstNotConnected).TotalMilliseconds > 5000)
                    {
                        m_connectState = TConnectState.notConnected;
                    }
                    goto case TConnectState.notConnected;
                case TConnectState.notConnected:
                    if (m_connectState == TConnectState.notConnected)
                    {
                        return false;
                    }
                    else
                    {
                        return true;
                    }
            }
            throw new Exception();
        }

        /// <summary>
        /// Tells whether the connection is still open.
        /// </summary>
        public override bool isConnected
        {
            get
            {
                return isConnectedInternal();
            }
        }

        /// <summary>
        /// Protocol 1 is the HTTP framer, and protocol 0 is the binary framer.
        /// </summary>
        public override int getProtocolNumber()
        {
            return 1;
        }


    }
}
