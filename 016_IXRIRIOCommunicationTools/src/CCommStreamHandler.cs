/*
 * Binds one fixed stream number to an exchangeable IfSbc object, and runs a client loop that
 * exchanges data over a connection as a series of HTTP requests and responses. Every CSbcWrapper
 * member locks the wrapper and forwards to the IfSbc object with its stream number; while that
 * object is null, writes do nothing and reads return 0, false or empty values. CHTTPClientThread
 * alternates between sending a request and reading its response. It sends a GET as a poll when
 * idle and a POST when m_dataToSend is set, then queues each non-empty response body in
 * m_receivedData.
 */
using System;
using IXRIRIO.CommunicationUtils.Exceptions;
using IXRIRIO.BaseInterfaces;
using System.Diagnostics;
using System.Threading;
using IXRIRIO.HTTPUtils;
using System.Runtime.InteropServices;
using IXRIRIO.sbcTcp;
using System.Net.Sockets;

namespace IXRIRIO.CommunicationTools
{
    /// <summary>
    /// Every forwarding call locks on the wrapper itself, so calls on one wrapper are serialized.
    /// Reads and writes issued from different threads therefore never interleave inside the IfSbc
    /// object for this stream.
    /// </summary>
    public class CSbcWrapper
    {
        /// <summary>
        /// Stream number passed as the first argument of every IfSbc call. It is fixed by the
        /// constructor, and -1 is only the field's initial value.
        /// </summary>
        int m_nStream = -1;
        IfSbc m_pIfSbc;

        public CSbcWrapper(int a_nStream)
        {
            m_nStream = a_nStream;
        }

        /// <summary>
        /// The getter reads without locking. The setter takes the same lock as the forwarding
        /// calls, so a swap never happens in the middle of a read or write on this wrapper.
        /// </summary>
        public IfSbc sbc
        {
            get
            {
                return m_pIfSbc;
            }
            set
            {
                lock (this)
                {
                    m_pIfSbc = value;
                }
            }
        }

        public virtual void writeBYTEToSendBuffer(byte a_nByte, string a_strDes)
        {
            lock (this)
            {
                if (m_pIfSbc != null)
                    m_pIfSbc.writeBYTEToOutputBuffer(m_nStream, a_nByte, a_strDes);
            }
        }

        /// <summary>
        /// Booleans go over the stream as one byte, 1 for true and 0 for false, which matches
        /// readBOOLFromInputBuffer.
        /// </summary>
        public virtual void writeBOOLToSendBuffer(bool a_bBool, string a_strDes)
        {
            lock (this)
            {
                if (m_pIfSbc != null)
                {
                    if (a_bBool)
                        m_pIfSbc.writeBYTEToOutputBuffer(m_nStream, 1, a_strDes);
                    else
                        m_pIfSbc.writeBYTEToOutputBuffer(m_nStream, 0, a_strDes);
                }
            }
        }

        public virtual void writeInt16ToSendBuffer(Int16 a_nInt16, string a_strDes)
        {
            lock (this)
            {
                if (m_pIfSbc != null)
                    m_pIfSbc.writeInt16ToOutputBuffer(m_nStream, a_nInt16, a_strDes);
            }
        }

        public virtual void writeInt32ToSendBuffer(Int32 a_nInt32, string a_strDes)
        {
            lock (this)
            {
                if (m_pIfSbc != null)
                    m_pIfSbc.writeInt32ToOutputBuffer(m_nStream, a_nInt32, a_strDes);
            }
        }

        public virtual void writeStringToSendBuffer(string a_str, string a_strDes)
        {
            lock (this)
            {
                if (m_pIfSbc != null)
                    m_pIfSbc.writeStringToOutputBuffer(m_nStream, a_str, a_strDes);
            }
        }

        public virtual void writeBYTEArrayToSendBuffer(byte[] a_pArray, string a_strDes)
        {
            lock (this)
            {
                if (m_pIfSbc != null)
                    m_pIfSbc.writeBYTEArrayToOutputBuffer(m_nStream, a_pArray, a_strDes);
            }
        }

        public virtual void writeInt16ArrayToSendBuffer(Int16[] a_pArray, string a_strDes)
        {
            lock (this)
            {
                if (m_pIfSbc != null)
                    m_pIfSbc.writeInt16ArrayToOutputBuffer(m_nStream, a_pArray, a_strDes);
            }
        }

        public virtual void writeInt32ArrayToSendBuffer(Int32[] a_pArray, string a_strDes)
        {
            lock (this)
            {
                if (m_pIfSbc != null)
                    m_pIfSbc.writeInt32ArrayToOutputBuffer(m_nStream, a_pArray, a_strDes);
            }
        }

        public virtual void writeStringArrayToSendBuffer(string[] a_pArray, string a_strDes)
        {
            lock (this)
            {
                if (m_pIfSbc != null)
                    m_pIfSbc.writeStringArrayToOutputBuffer(m_nStream, a_pArray, a_strDes);
            }
        }

        public virtual void writeBuffer()
        {
            lock (this)
            {
                if (m_pIfSbc != null)
                    m_pIfSbc.writeBuffer(m_nStream);
            }
        }

        public virtual bool isDataAvailable(int a_nWaitTime)
        {
			lock(this) 
			{
				if (m_pIfSbc != null)
					return m_pIfSbc.isDataAvailable(m_nStream, a_nWaitTime);
				else
					return false;
			}
        }

        public virtual byte readBYTEFromInputBuffer(string a_strDes)
        {
            lock (this)
            {
                if (m_pIfSbc != null)
                    return m_pIfSbc.readBYTEFromInputBuffer(m_nStream, a_strDes);
                else
                    return 0;
            }
        }

        public virtual bool readBOOLFromInputBuffer(string a_strDes)
        {
            lock (this)
            {
                if (m_pIfSbc != null)
                {
                    byte b = m_pIfSbc.readBYTEFromInputBuffer(m_nStream, a_strDes);
                    // Any non-zero byte counts as true, not only the 1 that writeBOOLToSendBuffer
                    // sends.
                    return b != 0;
                }
                else
                    return false;
            }
        }

        public virtual Int16 readInt16FromInputBuffer(string a_strDes)
        {
            lock (this)
            {
                if (m_pIfSbc != null)
                    return m_pIfSbc.readInt16FromInputBuffer(m_nStream, a_strDes);
                else
                    return 0;
            }
        }

        public virtual Int32 readInt32FromInputBuffer(string a_strDes)
        {
            lock (this)
            {
                if (m_pIfSbc != null)
                    return m_pIfSbc.readInt32FromInputBuffer(m_nStream, a_strDes);
                else
                    return 0;
            }
        }

        public virtual string readStringFromInputBuffer(string a_strDes)
        {
            lock (this)
            {
                // With no IfSbc object this returns an empty string rather than null. The array
                // readers below likewise return zero-length arrays, so callers can iterate the
                // result without a null check.
                if (m_pIfSbc != null)
                    return m_pIfSbc.readStringFromInputBuffer(m_nStream, a_strDes);
                else
                    return "";
            }
        }

        public virtual byte[] readBYTEArrayFromInputBuffer(string a_strDes)
        {
            lock (this)
            {
                if (m_pIfSbc != null)
                    return m_pIfSbc.readBYTEArrayFromInputBuffer(m_nStream, a_strDes);
                else
                    return new byte[0];
            }
        }

        public virtual Int16[] readInt16ArrayFromInputBuffer(string a_strDes)
        {
            lock (this)
            {
                if (m_pIfSbc != null)
                    return m_pIfSbc.readInt16ArrayFromInputBuffer(m_nStream, a_strDes);
                else
                    return new Int16[0];
            }
        }

        public virtual Int32[] readInt32ArrayFromInputBuffer(string a_strDes)
        {
            lock (this)
            {
                if (m_pIfSbc != null)
                    return m_pIfSbc.readInt32ArrayFromInputBuffer(m_nStream, a_strDes);
                else
                    return new Int32[0];
            }
        }

        public virtual string[] readStringArrayFromInputBuffer(string a_strDes)
        {
            lock (this)
            {
                if (m_pIfSbc != null)
                    return m_pIfSbc.readStringArrayFromInputBuffer(m_nStream, a_strDes);
                else
                    return new string[0];
            }
        }

        public virtual void openStream(bool a_bSendAck, int a_nAckBufferSize, int a_nPriority)
        {
            lock (this)
            {
                if (m_pIfSbc != null)
                    m_pIfSbc.openStream(m_nStream, a_bSendAck, a_nAckBufferSize, a_nPriority);
            }
        }

        public virtual void closeStream()
        {
            lock (this)
            {
                if (m_pIfSbc != null)
                    m_pIfSbc.closeStream(m_nStream);
            }
        }

        public virtual void clearWriteBuffer()
        {
            lock (this)
            {
                if (m_pIfSbc != null)
                    m_pIfSbc.clearWriteBuffer(m_nStream);
            }
        }

        /// <summary>
        /// Waits until input data is available or a_nTimeout milliseconds have passed. It returns
        /// normally only when data arrived and otherwise always throws.
        /// </summary>
        public virtual void readBuffer(int a_nTimeout)
        {
            DateTime s = DateTime.Now;
            bool bDataAvail = false;
            // Each pass can block for up to 250 ms in isDataAvailable, so the real wait can
            // overrun a_nTimeout by up to about one poll. For example, a_nTimeout of 1000 gives
            // roughly four polls.
            while ((!bDataAvail) && (a_nTimeout > (DateTime.Now - s).TotalMilliseconds))
            {
                bDataAvail = isDataAvailable(250);
                if (!bDataAvail)
                {
                    // Stops waiting early once the IfSbc object reports it is disconnected,
                    // instead of polling out the rest of the timeout. A null object does not break
                    // the loop; it just returns false on every poll until the time runs out.
                    lock (this)
                    {
                        if ((m_pIfSbc != null) && (!m_pIfSbc.isConnected))
                            break;
                    }
                }
            }
            if (!bDataAvail)
            {
                lock (this)
                {
                    // A link that is still connected but silent counts as a timeout, and all of it
                    // is closed before CTimeoutException is thrown. A missing or disconnected
                    // object falls through to CConnectionLostException.
                    if ((m_pIfSbc != null) && (m_pIfSbc.isConnected))
                    {
                        m_pIfSbc.closeAll();
                        throw new CTimeoutException(this);
                    }
                }
                throw new CConnectionLostException(this);
            }
        }

        public virtual void dropCurrentBlock()
        {
            lock (this)
            {
                if (m_pIfSbc != null)
                    m_pIfSbc.dropCurrentBlockInInputBuffer(m_nStream);
            }
        }

        /// <summary>
        /// The unlocked null test is a fast path. The test is repeated under the lock because
        /// closeAll can null the field in between.
        /// </summary>
        public virtual bool stillConnected()
        {
            if (m_pIfSbc == null)
                return false;
            lock (this)
            {
                if (m_pIfSbc == null)
                    return false;
                else
                    return m_pIfSbc.isConnected;
            }
        }

        /// <summary>
        /// Setting the field to null after closing turns every later call on this wrapper into the
        /// no-op or default-value path. A new object must be assigned through sbc before the
        /// wrapper is used again.
        /// </summary>
        public virtual void closeAll()
        {
            if (m_pIfSbc != null)
            {
                lock (this)
                {
                    if (m_pIfSbc != null)
                    {
                        m_pIfSbc.closeAll();
                        m_pIfSbc = null;
                    }
                }
            }
        }
    }

    class CHTTPClientThread : CHTTPThread
    {
        /// <summary>
        /// canSend means no request is outstanding. waitingForResponse is entered after each
        /// request is written and left once a response has been fully read.
        /// </summary>
        private enum TClientStatus
        {
            canSend, waitingForResponse
        }
        /// <summary>
        /// Milliseconds without activity after which an empty GET is sent as a poll, so the peer
        /// gets a chance to return data even when nothing is queued.
        /// </summary>
        private const int MAX_IDLE_TIME = 250;
        private CHTTPClientRequestBuilder m_HTTPClientRequestBuilder;
        /// <summary>
        /// Request counter appended to the URL. It starts at a random value below 2^24 and is
        /// incremented once per request.
        /// </summary>
        private long m_nPackedNr;
        private TClientStatus m_Status;
        /// <summary>
        /// Initialized at construction, so the first idle poll goes out about 250 ms after the
        /// thread starts.
        /// </summary>
        private DateTime m_lastActionTime = DateTime.Now;
        private string m_strServerAddress;

        public CHTTPClientThread(Guid a_sessionGuid, string a_strMimeType, string a_strServerAddress, IfSc a_ixririoConnection, int a_nTimeout)
            : base(a_ixririoConnection, a_nTimeout)
        {
            m_sessionGuid = a_sessionGuid;
            m_HTTPClientRequestBuilder = new CHTTPClientRequestBuilder();
            m_HTTPClientRequestBuilder.HTTP1_1 = true;
            m_HTTPClientRequestBuilder.host = a_strServerAddress;
            m_HTTPClientRequestBuilder.connection = CHTTPUtils.Connection.Keep_Alive;
            m_HTTPClientRequestBuilder.acceptedMimeTypes = new string[] { "text/xml", "application/octet-stream" };
            m_HTTPClientRequestBuilder.mimeType = a_strMimeType;
            m_strServerAddress = a_strServerAddress;
            Random r = new Random();
            m_nPackedNr = r.Next(1 << 24);
        }

        /// <summary>
        /// Runs until m_bTerminate is set. Any exception thrown by sending or receiving is written
        /// to the trace and ends the loop, and the method returns 0 either way.
        /// </summary>
        protected override int workerMain()
        {
            try
            {
                while (!m_bTerminate)
                {
                    switch (m_Status)
                    {
                        case TClientStatus.canSend:
                            if (m_dataToSend == null)
                            {
                                // With nothing to send, it waits in 20 ms sleeps until more than
                                // MAX_IDLE_TIME has passed since the last send or receive, then
                                // polls with a GET.
                                if ((DateTime.Now - m_lastActionTime).TotalMilliseconds > MAX_IDLE_TIME)
                                    sendRequest(null);
                                else
                                    Thread.Sleep(20);
                            }
                            else
                            {
                                sendRequest(m_dataToSend);
                                // m_dataToSend is cleared only after sendRequest returns, so data
                                // whose write threw is not silently dropped before the loop ends.
                                m_dataToSend = null;
                            }
                            break;

                        case TClientStatus.waitingForResponse:
                            // A null result means no response has started yet, or the connection
                            // was lost while peeking. The status stays waitingForResponse, so the
                            // next pass tries again.
                            byte[] receivedData = receiveResponse();
                            if (receivedData != null)
                                lock (m_receivedData)
                                {
                                    m_receivedData.Enqueue(receivedData);
                                }
                            break;
                    }
                }
            }
            catch (Exception e)
            {
                Trace.WriteLine(e.ToString());
            }
            return 0;
        }

        private void sendRequest(byte[] a_Data)
        {
            // --- Build header ---
            byte[] httpHeader = null;
            string[] paramset = null;
            // The URL is the server address, the session GUID as 32 hex digits without hyphens,
            // and the counter. For example, a counter of 12345 with text/xml gives
            // ".../<guid>12345.xml", and the next request uses 12346.
            m_HTTPClientRequestBuilder.URI = "HTTP://" + m_strServerAddress + "/" + m_sessionGuid.ToString("N") + m_nPackedNr.ToString();
            if (m_HTTPClientRequestBuilder.mimeType == "text/xml")
                m_HTTPClientRequestBuilder.URI += ".xml";
            m_nPackedNr++; // next request will have a different URL
            // No body means a GET with Content-Length 0; otherwise a POST whose Content-Length is
            // the byte count of the data.
            if (a_Data == null)
            {
                m_HTTPClientRequestBuilder.HTTPCommand = CHTTPUtils.HTTPCommands.GET;
                m_HTTPClientRequestBuilder.contentLength = 0;
            }
            else
            {
                m_HTTPClientRequestBuilder.HTTPCommand = CHTTPUtils.HTTPCommands.POST;
                m_HTTPClientRequestBuilder.contentLength = a_Data.Length;
            }
            paramset = m_HTTPClientRequestBuilder.generate();
            // The generated header lines and the body are combined into one buffer, so both go out
            // in a single write.
            httpHeader = generateSendData(a_Data, paramset);

            // --- Send everything ---
            m_ixririoConnectionSync.AcquireReaderLock(-1);
            try
            {
                m_ixririoConnection.writeBytes(httpHeader);
            }
            finally
            {
                // The reader lock is released even when writeBytes throws. In that case the status
                // is never switched, and the exception propagates to workerMain.
                m_ixririoConnectionSync.ReleaseReaderLock();
            }
            m_lastActionTime = DateTime.Now;

            // The status only switches after a successful write, so the loop never waits for a
            // response to a request that was not sent.
            m_Status = TClientStatus.waitingForResponse;
        }

        /// <summary>
        /// Returns the response body, or null when no response is waiting yet or the body is empty.
        /// The status goes back to canSend only after a full response has been read.
        /// </summary>
        private byte[] receiveResponse()
        {
            // --- Wait for the data to appear ---
            m_ixririoConnectionSync.AcquireReaderLock(-1);
            try
            {
                byte[] existsData;
                try
                {
                    // Checks, without blocking for long, that at least the first bytes of a
                    // response have arrived before committing to a full header read.
                    existsData = m_ixririoConnection.peekBytes(4, true, 100, false);
                    if (existsData == null)
                        return null; // no data
                }
                catch (CConnectionLostException)
                {
                    return null;
                }
            }
            finally
            {
                m_ixririoConnectionSync.ReleaseReaderLock();
            }

            // --- Read the response, the status line must already be available ---
            int contentLength = 0;
            bool closeConnection = false;
            CHTTPClientResponseParser clientResponseParser = new CHTTPClientResponseParser();
            clientResponseParser.parse(readHeader());
            contentLength = clientResponseParser.contentLength;
            // Integer division selects the class of the status code. For example, 200 and 204 give
            // 2 and pass, while 302 gives 3 and 404 gives 4, which close the connection and throw.
            if (clientResponseParser.code / 100 != 2)
            {
                m_ixririoConnection.close();
                throw new CConnectionLostException(this);
            }
            // HTTP/1.1 keeps the connection unless the response says Close. HTTP/1.0 closes it
            // unless the response says Keep-Alive.
            if (clientResponseParser.HTTP1_1)
                closeConnection = clientResponseParser.connection == CHTTPUtils.Connection.Close;
            else
                closeConnection = clientResponseParser.connection != CHTTPUtils.Connection.Keep_Alive; // by default 1.0 closes the connection               

            // --- Read the data ---
            byte[] data = null;
            // With no Content-Length or a value of 0 no body is read, and null is returned.
            // workerMain then enqueues nothing for this response.
            if (contentLength > 0)
            {
                m_ixririoConnectionSync.AcquireReaderLock(-1);
                try
                {
                    // Reads exactly contentLength bytes and waits at most m_nTimeout for them.
                    data = m_ixririoConnection.readBytes(contentLength, true, m_nTimeout);
                }
                finally
                {
                    m_ixririoConnectionSync.ReleaseReaderLock();
                }
            }

            // --- Close the connection if requested (not so nice) ---
            if (closeConnection)
                ((CScTCP)(object)m_ixririoConnection).reconnect();

            // Reading a response also resets the idle timer, so the next poll goes out
            // MAX_IDLE_TIME after the response rather than after the request.
            m_lastActionTime = DateTime.Now;
            m_Status = TClientStatus.canSend;
            return data;
        }
    }
}
