/*
 * Runs a worker loop that polls a listening TCP socket for new clients and wraps each one in a
 * framer. The first four bytes are peeked to choose a framer: "POST" or "GET " selects HTTP, and
 * anything else selects the binary length-prefixed framer. For HTTP, the session GUID at the end
 * of the request URI decides the target. A known session gets the new socket handed to its
 * existing framer. An unknown session gets a new HTTP framer that is registered under that GUID.
 * New framers go into a locked queue that another thread drains through getServerConnection.
 */
using IXRIRIO.sbcTcp;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using IXRIRIO.PureBaseTools;
using System.Net.Sockets;
using System.Threading;
using IXRIRIO.BaseInterfaces;
using IXRIRIO.SbcSELF;
using IXRIRIO.SbcXML;
using IXRIRIO.allSbcModules;

namespace IXRIRIO.CommunicationTools
{
    /// <summary>
    /// Accepts several new connection streams to one TCP-Port.
    /// The programm loop periodically can receive the new streams via function getServerConnection().
    /// </summary>
    class CGenericServerAcceptThread : CMyBaseWorkerThread
    {
        /// <summary>
        /// Milliseconds to wait for a new client's first bytes, and for each further byte of an
        /// HTTP request line; a client that stays silent that long is closed.
        /// </summary>
        public const int START_TIMEOUT = 5000;

        private CScTCP m_server = null;
        /// <summary>
        /// Filled by the worker thread and drained by getServerConnection callers, so every access
        /// is locked on the queue itself.
        /// </summary>
        private Queue m_clientsForNewConnections = new Queue();
        /// <summary>
        /// Lets successive HTTP requests, each arriving on its own TCP connection, reach the framer
        /// of the same session; only the worker thread touches it.
        /// </summary>
        private SortedList<Guid, CFramer> m_HTTPFramers = null;
        private string m_strConnectionName;

        public CGenericServerAcceptThread(CScTCP a_server, string a_strConnectionName)
        {
            m_strConnectionName = a_strConnectionName;
            m_server = a_server;
            m_HTTPFramers = new SortedList<Guid, CFramer>();
        }

        protected override int workerMain()
        {
            while (!m_bTerminate)
            {
                // check for new client
                CScTCP client = (CScTCP)(m_server.getServerConnection());

                // check for empty answer
                if ((object)(client) == (object)(null))
                {
                    // No pending connection: wait 20 ms before polling again.
                    System.Threading.Thread.Sleep(20);
                    continue;
                }

                // check for openIXRIRIO request
                byte[] magicBytes = null;
                try
                {
                    // The bytes are peeked, not read, so the chosen framer still sees the whole
                    // request. Any exception is swallowed and handled like a timeout by the null
                    // check below.
                    magicBytes = client.peekBytes(4, true, START_TIMEOUT, false);
                }
                catch
                {
                }

                // check for client timeout
                if (magicBytes == null)
                {
                    client.close();
                    continue;
                }

                bool bHTTP_POST = magicBytes[0] == 'P' && magicBytes[1] == 'O' && magicBytes[2] == 'S' && magicBytes[3] == 'T';
                bool bHTTP_GET = magicBytes[0] == 'G' && magicBytes[1] == 'E' && magicBytes[2] == 'T' && magicBytes[3] == ' ';
                CFramer serverConn;
                if (bHTTP_POST || bHTTP_GET)
                {
                    // http request
                    StringBuilder requestFirstLine = new StringBuilder();
                    // Each pass peeks i+1 bytes from the start of the stream and appends only byte
                    // i, so nothing is consumed. For "GET /x HTTP/1.1\r\n", the loop ends after 17
                    // passes.
                    int i = 0;
                    for (; ; i++)
                    {
                        magicBytes = null;
                        try
                        {
                            magicBytes = client.peekBytes(i + 1, true, START_TIMEOUT, false);
                        }
                        catch
                        {
                        }

                        if (magicBytes == null)
                        {
                            client.close();
                            // Clearing the builder marks the failure, so the empty-string check
                            // below skips this client.
                            requestFirstLine.Length = 0;
                            break;
                        }

                        requestFirstLine.Append((char)magicBytes[i]);
                        // Length > 2 requires at least one character before the CRLF that ends the
                        // request line.
                        if (requestFirstLine.Length > 2 && requestFirstLine[requestFirstLine.Length - 2] == '\r' && requestFirstLine[requestFirstLine.Length - 1] == '\n')
                        {
                            break;
                        }
                        if (m_bTerminate)
                        {
                            break;
                        }
                    }

                    // Termination was requested mid-line: the half-read client is closed and the
                    // worker loop ends.
                    if (m_bTerminate)
                    {
                        client.close();
                        break;
                    }

                    string httpHeader = requestFirstLine.ToString();
                    if (httpHeader == "")
                    {
                        continue;
                    }
                    // http://127.0.0.1/97d88fa2a20645968f43dd8d0738db4e
                    Guid sessionGuid;
                    try
                    {
                        // Takes the URI (the second space-separated field of the request line) and
                        // parses the 32 characters after its last slash as a GUID. A missing
                        // field, a short tail or bad hex throws and is handled by the catch.
                        string[] parts = httpHeader.Split(' ');
                        string call = parts[1];

                        int sessionGuidStart = call.LastIndexOf('/');
                        sessionGuid = new Guid(call.Substring(sessionGuidStart + 1, 32));
                    }
                    catch
                    {
                        client.close();
                        continue;
                    }
                    // Disconnected sessions are pruned first, so a GUID whose framer has died gets
                    // a fresh framer below.
                    checkClosedHTTPFramers();
                    if (m_HTTPFramers.ContainsKey(sessionGuid))
                    {
                        CHTTPFramer framer = (CHTTPFramer)(m_HTTPFramers[sessionGuid]);
                        // The existing framer takes over this socket. Nothing is queued, because
                        // that session's framer was already handed out when it was first created.
                        framer.setNewConnection(client);
                        serverConn = null;
                    }
                    else
                    {
                        // The empty address and zero port are used only by the client branch of
                        // CHTTPFramer's constructor; a server-side socket starts the server thread
                        // instead.
                        serverConn = new CHTTPFramer(new CXmlFormatter(), client, "", 0, m_strConnectionName);
                        m_HTTPFramers.Add(sessionGuid, serverConn);
                    }
                }
                else
                {
                    // Any other first bytes are taken as a binary length-prefixed stream.
                    serverConn = new CBinaryFramer(new CSELFFormatter(), client, m_strConnectionName);
                }

                if (serverConn != null)
                {
                    lock (m_clientsForNewConnections)
                    {
                        m_clientsForNewConnections.Enqueue(serverConn);
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// Dequeues framers until it finds one that is still connected, closing each disconnected
        /// one it skips. Returns null once the queue is empty.
        /// </summary>
        public CFramer getServerConnection()
        {
            lock (m_clientsForNewConnections)
            {
                CFramer client = null;
                do
                {
                    if (client != null)
                    {
                        client.closeAll();
                    }
                    if (m_clientsForNewConnections.Count == 0)
                    {
                        return null;
                    }
                    client = (CFramer)(m_clientsForNewConnections.Dequeue());
                }
                while (!client.isConnected);
                return client;
            }
        }

        /// <summary>
        /// Decrementing i after RemoveAt compensates for the shift of later entries, so no entry is
        /// skipped.
        /// </summary>
        private void checkClosedHTTPFramers()
        {
            for (int i = 0; i < m_HTTPFramers.Count; i++)
            {
                CHTTPFramer currentFramer = (CHTTPFramer)(m_HTTPFramers.Values[i]);
                if (!currentFramer.isConnected)
                {
                    m_HTTPFramers.RemoveAt(i);
                    i--;
                }
            }
        }
    }
}
