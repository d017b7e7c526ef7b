/*
 * Serves one HTTP session as a state machine on a worker thread. The thread waits for a request,
 * parses its header and reads its body, and queues a non-empty body for readData. It then answers
 * with the pending outgoing frame, or with 204 No Content if none is ready in time. Every answer
 * is sent with Connection: Close and the socket is closed, so the next request arrives on a new
 * socket through setNewConnection. The shared connection lock is held in reader mode for stream
 * use and in writer mode only when the socket is replaced.
 */
using System;
using IXRIRIO.HTTPUtils;
using IXRIRIO.BaseInterfaces;
using System.Threading;
using IXRIRIO.CommunicationUtils.Exceptions;

namespace IXRIRIO.CommunicationTools
{
    class CHTTPServerThread : CHTTPThread
    {

        /// <summary>
        /// After a request with a body, the answer may wait briefly for outgoing data. After a
        /// request without a body, it is sent at once. waitingForRequest polls for the next
        /// request.
        /// </summary>
        private enum TServerStatus { canSendAfterDataReceived, canSendAfterNODataReceived, waitingForRequest };

        private TServerStatus m_Status = TServerStatus.waitingForRequest;
        /// <summary>
        /// Milliseconds that an answer to a request with a body is held while waiting for outgoing
        /// data.
        /// </summary>
        private const int MAX_WAIT_TIME = 100;
        private DateTime m_LastReceivedDateTime;
        /// <summary>
        /// Taken from the last request so the answer uses the same HTTP version.
        /// </summary>
        private bool m_bHTTP1_1;
        CHTTPServerAnswerBuilder m_HTTPServerAnswerBuilder = null;

        public CHTTPServerThread(string a_strMimeType, IfSc a_ixririoConnection, int a_nTimeout)
            : base(a_ixririoConnection, a_nTimeout)
        {
            m_HTTPServerAnswerBuilder = new CHTTPServerAnswerBuilder();
            m_HTTPServerAnswerBuilder.dontCache = true;
            m_HTTPServerAnswerBuilder.mineType = a_strMimeType;
        }

        protected override int workerMain()
        {
            try
            {
                while (!m_bTerminate)
                {
                    switch (m_Status)
                    {
                        case TServerStatus.canSendAfterNODataReceived:
                            // Interlocked.Exchange takes and clears the outbox in one step, which
                            // releases sendData's wait loop. A null slot is answered with 204.
                            sendResponse(Interlocked.Exchange(ref m_dataToSend, null));
                            break;
                        case TServerStatus.canSendAfterDataReceived:
                            if (m_dataToSend != null)
                            {
                                sendResponse(Interlocked.Exchange(ref m_dataToSend, null));
                            }
                            else
                            {
                                // Example: a body arrives at t=0. If sendData stores a frame at 50
                                // ms, it is sent with 200; if nothing comes by 100 ms, a 204 is
                                // sent.
                                if ((DateTime.Now - m_LastReceivedDateTime).TotalMilliseconds > MAX_WAIT_TIME)
                                {
                                    sendResponse(null);
                                }
                                else
                                {
                                    System.Threading.Thread.Sleep(20);
                                }
                            }
                            break;
                        case TServerStatus.waitingForRequest:
                            // Null means no request is pending yet, or the request carried no
                            // body; only bodies are queued.
                            byte[] receivedData = receiveRequest();
                            if (receivedData != null)
                            {
                                lock (m_receivedData)
                                {
                                    m_receivedData.Enqueue(receivedData);
                                }
                            }
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception ends the thread after tracing it.
                System.Diagnostics.Trace.WriteLine(ex.ToString());
            }
            return 0;
        }

        private void sendResponse(byte[] a_Data)
        {
            byte[] answerData = null;

            m_HTTPServerAnswerBuilder.lastModified = DateTime.Now;

            if (a_Data != null)
            {
                m_HTTPServerAnswerBuilder.code = 200;
                m_HTTPServerAnswerBuilder.codeReason = "OK";
                m_HTTPServerAnswerBuilder.contentLength = a_Data.Length;
            }
            else
            {
                m_HTTPServerAnswerBuilder.code = 204;
                m_HTTPServerAnswerBuilder.codeReason = "NO CONTENT";
                m_HTTPServerAnswerBuilder.contentLength = 0;
            }
            // Every answer closes the connection, so one request maps to exactly one answer on one
            // TCP connection.
            m_HTTPServerAnswerBuilder.connection = CHTTPUtils.Connection.Close;
            m_HTTPServerAnswerBuilder.HTTP1_1 = m_bHTTP1_1;

            string[] header = m_HTTPServerAnswerBuilder.generate();
            answerData = generateSendData(a_Data, header);
            // The reader lock spans both write and close, so setNewConnection cannot swap the
            // socket between them.
            m_ixririoConnectionSync.AcquireReaderLock(-1);
            try
            {
                m_ixririoConnection.writeBytes(answerData);
                m_ixririoConnection.close();
            }
            finally
            {
                m_ixririoConnectionSync.ReleaseReaderLock();
            }

            // Only after an answer does the thread look for the next request.
            m_Status = TServerStatus.waitingForRequest;
        }

        private byte[] receiveRequest()
        {
            m_ixririoConnectionSync.AcquireReaderLock(-1);
            byte[] pureRequestData;
            try
            {
                try
                {
                    // Between requests the old socket is closed, so the thread idles until a new
                    // socket is attached.
                    if (!m_ixririoConnection.isConnected)
                    {
                        System.Threading.Thread.Sleep(20);
                        return null;
                    }
                    // A 4-byte peek with a 20 ms wait only tests whether a request has started;
                    // nothing is consumed.
                    pureRequestData = m_ixririoConnection.peekBytes(4, true, 20, false);
                    if (pureRequestData == null)
                    {
                        return null;
                    }
                }
                catch (CConnectionLostException)
                {
                    return null;
                }
            }
            finally
            {
                // The lock is released here because readHeader takes it again for itself.
                m_ixririoConnectionSync.ReleaseReaderLock();
            }

            int contentLength = 0;
            CHTTPServerHeaderParser headerParser = new CHTTPServerHeaderParser();
            headerParser.parse(readHeader());
            contentLength = headerParser.contentLength;
            m_bHTTP1_1 = headerParser.HTTP1_1;

            {
                // http://127.0.0.1/97d88fa2a20645968f43dd8d0738db4e
                int sessionGuidStart = headerParser.URI.LastIndexOf('/');
                try
                {
                    m_sessionGuid = new Guid(headerParser.URI.Substring(sessionGuidStart + 1, 32));
                }
                catch (Exception ex)
                {
                    System.Diagnostics.Trace.WriteLine(ex.ToString());
                    m_ixririoConnectionSync.AcquireReaderLock(-1);
                    try
                    {
                        m_ixririoConnection.close();
                    }
                    finally
                    {
                        m_ixririoConnectionSync.ReleaseReaderLock();
                    }
                    return null;
                }
            }

            pureRequestData = null;
            // A zero or missing Content-Length leaves the data null, which selects the
            // immediate-answer state below.
            if (contentLength > 0)
            {
                m_ixririoConnectionSync.AcquireReaderLock(-1);
                try
                {
                    pureRequestData = m_ixririoConnection.readBytes(contentLength, true, m_nTimeout);
                }
                finally
                {
                    m_ixririoConnectionSync.ReleaseReaderLock();
                }
            }
            // This timestamp is the start point of the MAX_WAIT_TIME window.
            m_LastReceivedDateTime = DateTime.Now;
            if (pureRequestData == null)
            {
                m_Status = TServerStatus.canSendAfterNODataReceived;
            }
            else
            {
                m_Status = TServerStatus.canSendAfterDataReceived;
            }

            return pureRequestData;
        }

        public void setNewConnection(IfSc a_newConnection)
        {
            // The writer lock waits for the current reader-mode stream operations to finish before
            // the socket is replaced.
            m_ixririoConnectionSync.AcquireWriterLock(-1);
            m_ixririoConnection = a_newConnection;
            m_ixririoConnectionSync.ReleaseWriterLock();
        }
    }
}
