/*
 * Runs a small TCP listener that hands each accepted client socket to its own
 * CHTTPConnectionThread. startThread must run first: it binds an IPv4 listen socket on all local
 * addresses at the configured port, and workerMain then blocks in Accept and starts one connection
 * thread per client. stopThread closes the listen socket so the pending Accept throws and the loop
 * can see the terminate flag, then stops each connection thread still registered through
 * connectionThreadStart and connectionThreadEnd. Root directory, default file, authentication mode
 * and user lists are held here for the connection threads to read.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Collections;
using System.Diagnostics;
using IXRIRIO.PureBaseTools;
using IXRIRIO.HTTPUtils;
using IXRIRIO.HTTPUtils.Exceptions;

namespace IXRIRIO.HTTPServer
{
    /// <summary>
    /// Small HTTP server: listens on the port and serves every accepted socket
    /// with its own CHTTPConnectionThread. Files come from wwwRootDir, everything
    /// else goes to getCommandNotExistingFile.
    /// </summary>
    public class CHTTPServer : CMyWorkerThread
    {
        private string m_strWWWRootDir;
        private string m_strDefaultFile;
        private int m_nPort;
        private CHTTPAuthentification.HTTPAuthentification m_HTTPAuthentification;
        /// <summary>
        /// Volatile so that arrays swapped by setPasswords are seen by other threads without
        /// locking; the caller's arrays are stored by reference.
        /// </summary>
        private volatile string[] m_strUsernames;
        private volatile string[] m_strPasswords;
        private Socket m_ListenSocket;
        /// <summary>
        /// Connection threads currently running; every access locks on the list itself.
        /// </summary>
        private ArrayList m_ConnectionThreads = new ArrayList();

        public CHTTPServer(string a_strWWWRootDir, string a_strDefaultFile, int a_nPort, CHTTPAuthentification.HTTPAuthentification a_HTTPAuthentification)
        {
            m_strWWWRootDir = a_strWWWRootDir;
            m_strDefaultFile = a_strDefaultFile;
            m_nPort = a_nPort;
            m_HTTPAuthentification = a_HTTPAuthentification;
        }

        protected internal string wwwRootDir
        {
            get { return m_strWWWRootDir; }
        }

        internal string defaultFile
        {
            get { return m_strDefaultFile; }
        }

        public CHTTPAuthentification.HTTPAuthentification httpAuthentification
        {
            get { return m_HTTPAuthentification; }
        }

        internal string[] usernames
        {
            get { return m_strUsernames; }
        }

        internal string[] passwords
        {
            get { return m_strPasswords; }
        }

        /// <summary>
        /// Sets the users allowed to access the server (null, null: everybody).
        /// </summary>
        public void setPasswords(string[] a_strUsernames, string[] a_strPasswords)
        {
            m_strUsernames = a_strUsernames;
            m_strPasswords = a_strPasswords;
        }

        public override string getThreadName()
        {
            return "IXRIRIO.HTTPServer CHTTPServer";
        }

        /// <summary>
        /// Converts a text to HTML (special characters as entities).
        /// </summary>
        protected string convertToHTMLString(string a_strText)
        {
            // Special characters become entities, e.g. "<a & b>" turns into "&lt;a &amp; b&gt;".
            return WebUtility.HtmlEncode(a_strText);
        }

        /// <summary>
        /// The URI does not point to an existing file: by default "404 not found".
        /// </summary>
        public virtual void getCommandNotExistingFile(string a_strUri, string a_strSourceAddress,
            out byte[] a_nContent, out string a_strMimeType, out DateTime a_lastModifiedTime,
            ArrayList a_fileList, CHTTPServerHeaderParser a_Parser)
        {
            // Subclasses override this to build the content, MIME type and modification time for
            // URIs without a file; this default ignores the file list and parser.
            throw new CHTTPException(CHTTPException.ErrorCodes.NotFound404);
        }

        internal void connectionThreadStart(CHTTPConnectionThread a_Thread)
        {
            lock (m_ConnectionThreads)
            {
                m_ConnectionThreads.Add(a_Thread);
            }
        }

        internal void connectionThreadEnd(CHTTPConnectionThread a_Thread)
        {
            lock (m_ConnectionThreads)
            {
                m_ConnectionThreads.Remove(a_Thread);
            }
        }

        public override void startThread()
        {
            m_ListenSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            // ReuseAddress lets the port be bound again soon after an earlier socket on it was
            // closed.
            m_ListenSocket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            m_ListenSocket.Bind(new IPEndPoint(IPAddress.Any, m_nPort));
            // Backlog of 10 pending connections; the socket is listening before base.startThread,
            // because workerMain uses m_ListenSocket without a null check.
            m_ListenSocket.Listen(10);
            base.startThread();
        }

        public override void stopThread()
        {
            base.stopThread();
            try
            {
                if (m_ListenSocket != null)
                {
                    // Closing the socket makes a blocking Accept in workerMain throw, which is how
                    // the accept loop is woken up.
                    m_ListenSocket.Close();
                }
            }
            catch (Exception e)
            {
                Trace.WriteLine(e);
            }
            lock (m_ConnectionThreads)
            {
                // Iterates over a snapshot, so a thread removing itself through
                // connectionThreadEnd cannot disturb the enumeration.
                foreach (CHTTPConnectionThread thread in m_ConnectionThreads.ToArray())
                {
                    thread.stopThread();
                }
            }
        }

        protected override int workerMain()
        {
            while (!m_bTerminate)
            {
                try
                {
                    Socket client = m_ListenSocket.Accept();
                    // Each client gets its own thread, so one slow client does not hold up further
                    // Accept calls.
                    new CHTTPConnectionThread(client, this).startThread();
                }
                catch (Exception e)
                {
                    // An exception after termination was requested comes from the closed socket
                    // and ends the loop; any other is traced and accepting continues.
                    if (m_bTerminate)
                    {
                        break;
                    }
                    Trace.WriteLine(e);
                }
            }
            return 0;
        }
    }
}
