using IXRIRIO.sbcTcp;
using System.Net.Sockets;
using System.Threading;
using IXRIRIO.CommunicationUtils.Exceptions;
using IXRIRIO.SbcSELF;
using IXRIRIO.BaseInterfaces;
using IXRIRIO.allSbcModules;

namespace IXRIRIO.CommunicationTools
{
    public class CGenericServer
    {
        CScTCP m_tcpServer = new CScTCP();
        CGenericServerAcceptThread m_acceptThread = null;
        
        /// <summary>
        /// Creates the TCP server that listens on all network interfaces. 
        /// Also creates a thread that accepts new incoming connections on that socket.
        /// As soon as a new connection could be accepted, it is put into a queue that can be
        /// accessed by getServerConnection().
        /// </summary>
        /// <param name="a_nPort">The port.</param>
        /// <param name="a_bOnlyLocal">whether to listen only on the local interface (127.0.0.1).
        /// Applications intented fro a remote PC should set this to false.</param>
        /// <param name="a_strConnectionName">The connection name displayed in IXRIRIO - e.g. "Filesystem Connection" if a CFilesystemProcess is connected to IXRIRIO</param>
        public void startServer(int a_nPort, bool a_bOnlyLocal, string a_strConnectionName)
        {
            lock (this)
            {
                if (a_bOnlyLocal)
                {
                    m_tcpServer.server("127.0.0.1:" + a_nPort);
                }
                else
                {
                    m_tcpServer.server(a_nPort.ToString());
                }

                m_acceptThread = new CGenericServerAcceptThread(m_tcpServer, a_strConnectionName);
                m_acceptThread.startThread();

                while (!m_acceptThread.isRunning)
                {
                    System.Threading.Thread.Sleep(20);
                }
            }
        }

        /// <summary>
        /// Stops the server.
        /// </summary>
        public void stopServer()
        {
            lock (this)
            {
                m_tcpServer.close();
                if (m_acceptThread != null)
                {
                    m_acceptThread.stopThread();
                    m_acceptThread.waitForTerminate();
                    CFramer queuedConn;
                    while ((queuedConn = m_acceptThread.getServerConnection()) != null)
                    {
                        queuedConn.closeAll();
                    }
                    m_acceptThread = null;
                }
            }
        }

        public IfSbc getServerConnection(bool a_bKeepAlivePing)
        {
            lock (this)
            {
                if (m_acceptThread == null)
                {
                    return null;
                }
                CFramer serverConn = m_acceptThread.getServerConnection();
                if (serverConn != null)
                {
                    serverConn.openStream(0, false, -1, 20);
                    serverConn.keepAlivePing = a_bKeepAlivePing;
                }
                return serverConn;
            }
        }
    }
}
