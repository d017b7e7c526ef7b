/*
 * Serves one accepted TCP connection on its own worker thread. It reads the request header lines,
 * parses them, and hands a GET or POST to a command object that writes the response, repeating
 * while the connection stays persistent. The state field moves through Reading, Processing,
 * Sending, Closing and Done, and the state property exposes it. The server is told when the worker
 * begins and ends through connectionThreadStart and connectionThreadEnd. stopThread may close the
 * reader and socket from outside so the worker leaves its blocking read.
 */
using System;
using IXRIRIO.PureBaseTools;
using System.Net.Sockets;
using System.Threading;
using System.Diagnostics;
using System.IO;
using IXRIRIO.HTTPUtils;
using System.Collections;
using System.Text;
using IXRIRIO.HTTPUtils.Exceptions;

namespace IXRIRIO.HTTPServer
{
    public enum THttpThreadState
    {
        Starting = 0,
        Reading = 1,
        Processing = 2,
        Sending = 3,
        Closing = 4,
        Done = 5
    };

    class CHTTPConnectionThread : CMyWorkerThread  
    {

        CHTTPServer m_Server;
        Socket m_TCPClient;

        THttpThreadState m_state = THttpThreadState.Starting;

        public THttpThreadState state
        {
            get
            {
                return m_state;
            }
        }

        StreamReader m_StreamReader;
        
        /// <summary>
        /// Shared by all connection threads and changed with Interlocked because many workers run
        /// at once; each workerMain increments it on entry and decrements it just before returning.
        /// </summary>
        static private int m_nThreadRunning = 0;

        /// <summary>
        /// Bound the memory one request can use: exceeding either limit throws IOException, which
        /// the read loop treats as the end of the connection.
        /// </summary>
        private const int MaxHeaderLineLength = 8192;
        private const int MaxHeaderLines = 100;

        /// <summary>
        /// Reads one character at a time so line length can be capped, and returns the line without
        /// its LF or CRLF, e.g. "Host: a\r\n" gives "Host: a". At end of stream it returns null
        /// when nothing was read, otherwise the partial line. The reader stays just past the blank
        /// line, so a command can read a POST body from the same reader.
        /// </summary>
        private string readHeaderLine()
        {
            StringBuilder sb = new StringBuilder();
            while (true)
            {
                int c = m_StreamReader.Read();
                if (c == -1)
                    return sb.Length == 0 ? null : sb.ToString();
                if (c == '\n')
                {
                    // Only a CR directly before the LF is removed; a CR elsewhere stays in the
                    // text.
                    if (sb.Length > 0 && sb[sb.Length - 1] == '\r')
                        sb.Length--;
                    return sb.ToString();
                }
                // Checked before appending, so a line may hold exactly 8192 characters and the
                // 8193rd throws.
                if (sb.Length >= MaxHeaderLineLength)
                    throw new IOException("HTTP header line too long");
                sb.Append((char)c);
            }
        }

        public override string getThreadName()
        {
            return "IXRIRIO.HTTPServer CHTTPConnectionThread";
        }

        public CHTTPConnectionThread(Socket a_TCPClient, CHTTPServer a_Server)
        {
            m_Server = a_Server;
            m_TCPClient = a_TCPClient;
        }

        public override void stopThread()
        {
            // Each close below has its own try, so a failure closing the reader still lets the
            // socket be closed.
            base.stopThread();
            try
            {
                if (m_StreamReader != null)
                {
                    m_StreamReader.Close();
                }
            }
            catch (Exception e)
            {
                Trace.WriteLine(e);
            }
            try
            {
                m_TCPClient.Close();
            }
            catch (Exception e)
            {
                Trace.WriteLine(e);
            }
        }

        protected override int workerMain()
        {
            try
            {
                Interlocked.Increment(ref m_nThreadRunning);
                m_Server.connectionThreadStart(this);

                // Close waits up to 30 seconds to send pending data, and the 100000 ms timeouts
                // make a stalled read or write fail after 100 seconds instead of blocking forever.
                LingerOption lo = new LingerOption(true, 30);
                m_TCPClient.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.Linger, lo);
                m_TCPClient.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.SendTimeout, 100000);
                m_TCPClient.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveTimeout, 100000);

                // Both streams are built with ownsSocket false, so closing the reader or writer
                // leaves the socket open; it is closed explicitly at the end.
                m_StreamReader = new StreamReader(new NetworkStream(m_TCPClient, false), new CHTTPEncoding());

                StreamWriter writer = new StreamWriter(new NetworkStream(m_TCPClient, false));

                m_state = THttpThreadState.Reading;

                // Kept outside the loop so an error response uses the version of the last parsed
                // request; it stays false if the first request fails before parsing.
                bool httpVersion1_1 = false;

                do
                {
                    m_state = THttpThreadState.Reading;
                    try
                    {
                        ArrayList lines = new ArrayList(32);
                        string s;

                        try
                        {
                            do
                            {
                                s = readHeaderLine();
                                if ((s == null) || (s == ""))
                                {
                                    break;
                                }
                                // Checked before adding, so 100 lines are accepted and the 101st
                                // throws.
                                if (lines.Count >= MaxHeaderLines)
                                {
                                    throw new IOException("Too many HTTP header lines");
                                }
                                lines.Add(s);
                            } while (true);
                        }
                        catch (System.IO.IOException)
                        {
                            //on a persistent connection IOException might be on the
                            //second connection if the firts one was closed.
                            //we ignore this is if the exception ocurs on a non persistent connection
                            break;
                        }

                        // Checked after the blocking read so a stop during the read ends the loop
                        // before anything is processed.
                        if (m_bTerminate)
                            break;

                        // The peer closed without sending a request, the normal end of a
                        // kept-alive connection; a partial request with some lines is still
                        // processed.
                        if ((s == null) && (lines.Count == 0))
                            break;

                        m_state = THttpThreadState.Processing;

                        CHTTPServerHeaderParser CurrentHeader = new CHTTPServerHeaderParser();
                        CurrentHeader.parse((string[])lines.ToArray(typeof(string)));
                        httpVersion1_1 = CurrentHeader.HTTP1_1;

                        CHTTPCommand command;
                        switch (CurrentHeader.HTTPCommand)
                        {
                            case CHTTPUtils.HTTPCommands.GET:
                                command = new CHTTPCommandGet();
                                break;
                            case CHTTPUtils.HTTPCommands.POST:
                                command = new CHTTPCommandPost();
                                break;
                            default:
                                // Any method other than GET and POST is answered with 501 by the
                                // catch below.
                                throw new CHTTPException(CHTTPException.ErrorCodes.NotImplemented501);
                        }

                        command.execute(m_Server, CurrentHeader, m_StreamReader, writer, m_Server.httpAuthentification, m_TCPClient.RemoteEndPoint.ToString());

                        m_state = THttpThreadState.Sending;
                        
                        // Both the writer and its stream are flushed so the whole response is sent
                        // before the loop waits for the next request.
                        writer.Flush();
                        writer.BaseStream.Flush();

                        // HTTP/1.0 requests always close after one response; HTTP/1.1 keeps the
                        // connection unless the request asked to close it.
                        if (CurrentHeader.HTTP1_1 == false)
                            break; //not a HTTP/1.1 conenction we always close

                        if (CurrentHeader.connection == CHTTPUtils.Connection.Close)
                            break;
                    }
                    catch (CHTTPException e)
                    {
                        // Any handled HTTP error ends the connection after its error response is
                        // written.
                        m_state = THttpThreadState.Sending;
                        
                        //write the standard http 1.1 response for it with the given errorcode
                        e.sendYourSelf(httpVersion1_1, writer);

                        writer.Flush();
                        writer.BaseStream.Flush();

                        break; //we will close this on anything that's not handled
                    }

                } while (m_bTerminate == false);

                m_state = THttpThreadState.Closing;
                writer.Close();
            }
            catch (Exception e)
            {
                Trace.WriteLine(e);
            }
            // Runs even when the try above threw, so the reader and socket are closed on every
            // path before the server is told the thread ended.
            if (m_StreamReader != null)
            {
                m_StreamReader.Close();
            }
            m_TCPClient.Close();
            m_state = THttpThreadState.Done;
            m_Server.connectionThreadEnd(this);
            Interlocked.Decrement(ref m_nThreadRunning);
            return 0;
        }

    }
}
