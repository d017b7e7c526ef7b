/*
 * Provides the shared base for HTTP worker threads. It holds the socket, a ReaderWriterLock
 * guarding that reference, a one-slot outbox and a queue of received bodies. Subclasses run the
 * exchange in workerMain. They use readHeader to consume a request or response header line by
 * line, and generateSendData to assemble raw message bytes. sendData and readData form the
 * interface for other threads, so frames pass between the framer and the worker without the framer
 * touching the socket.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Collections;
using IXRIRIO.PureBaseTools;
using IXRIRIO.BaseInterfaces;
using IXRIRIO.HTTPUtils;
using System.Threading;

namespace IXRIRIO.CommunicationTools
{
    abstract class CHTTPThread : CMyBaseWorkerThread
    {
        /// <summary>
        /// Max time the a_ixririoConnection Stream accesses are allowed to block.
        /// </summary>
        protected int m_nTimeout = 0;
        protected IfSc m_ixririoConnection = null;
        /// <summary>
        /// One-slot outbox: sendData fills it only when it is empty, and the worker empties it.
        /// </summary>
        protected byte[] m_dataToSend = null;
        protected Guid m_sessionGuid;
        public Guid sessionGuid
        {
            get
            {
                return m_sessionGuid;
            }
            set
            {
                m_sessionGuid = value;
            }
        }

        /// <summary>
        /// Queue of received bodies, locked on itself because the worker and readData run on
        /// different threads.
        /// </summary>
        protected Queue m_receivedData = new Queue();
        /// <summary>
        /// Reader mode covers use of the socket; writer mode covers replacing the reference.
        /// </summary>
        protected ReaderWriterLock m_ixririoConnectionSync = new ReaderWriterLock();

        public CHTTPThread(IfSc a_ixririoConnection, int a_nTimeout)
        {
            m_nTimeout = a_nTimeout;
            m_ixririoConnection = a_ixririoConnection;
        }

        /// <summary>
        /// Lays out each header line plus CRLF, then a blank CRLF, then the body. Example: the
        /// headers "HTTP/1.1 200 OK" and "Content-Length: 3" with a 3-byte body give 17 + 19 + 2 +
        /// 3 = 41 bytes.
        /// </summary>
        protected byte[] generateSendData(byte[] a_Data, string[] a_strHeader)
        {
            int nAllHeaderLength = 0;
            if (a_Data != null)
            {
                nAllHeaderLength = a_Data.Length;
            }
            foreach (string strHeader in a_strHeader)
            {
                // Sizing and copying both use ASCII, so the counted length matches the bytes
                // written.
                nAllHeaderLength += Encoding.ASCII.GetByteCount(strHeader);
                nAllHeaderLength += 2;
            }
            nAllHeaderLength += 2;
            byte[] data = new byte[nAllHeaderLength];

            int nCurrentPos = 0;
            foreach (string strHeader in a_strHeader)
            {
                byte[] oneHeader = Encoding.ASCII.GetBytes(strHeader + "\r\n");
                oneHeader.CopyTo(data, nCurrentPos);
                nCurrentPos += oneHeader.Length;
            }
            data[nCurrentPos] = (byte)13; nCurrentPos++;
            data[nCurrentPos] = (byte)10; nCurrentPos++;
            if (a_Data != null)
            {
                a_Data.CopyTo(data, nCurrentPos);
            }
            return data;
        }

        /// <summary>
        /// Peeks chunks, first 4 bytes and then up to 100, and scans them character by character
        /// for CRLF. Each fully scanned chunk is consumed before the next peek. Because oneLine
        /// carries over between chunks, a CRLF split across two chunks is still found. Lines are
        /// returned without their CRLF, and the blank line ends the header.
        /// </summary>
        protected string[] readHeader()
        {
            m_ixririoConnectionSync.AcquireReaderLock(-1);
            try
            {
                ArrayList headerArray = new ArrayList();
                StringBuilder oneLine = new StringBuilder();
                bool bEndOfHeader = false;
                int nCurrentLength = 0;

                byte[] lookAhead = m_ixririoConnection.peekBytes(4, true, m_nTimeout, true);
                while (!bEndOfHeader)
                {
                    for (int i = 0; i < lookAhead.Length; i++)
                    {
                        oneLine.Append((char)lookAhead[i]);
                        nCurrentLength++;
                        if (oneLine.Length >= 2 && oneLine[oneLine.Length - 2] == '\r' && oneLine[oneLine.Length - 1] == '\n')
                        {
                            // Strips the CRLF; an empty remainder is the blank line that ends the
                            // header.
                            oneLine.Length -= 2;
                            if (oneLine.Length == 0)
                            {
                                bEndOfHeader = true;
                                break;
                            }
                            else
                            {
                                headerArray.Add(oneLine.ToString());
                                oneLine.Length = 0;
                            }
                        }
                    }
                    if (!bEndOfHeader)
                    {
                        // Every byte of this chunk is now in oneLine or headerArray, so the chunk
                        // is consumed and the counter restarts for the next peek.
                        m_ixririoConnection.readBytes(lookAhead.Length, true, 100);
                        lookAhead = m_ixririoConnection.peekBytes(100, false, m_nTimeout, true);
                        nCurrentLength = 0;
                    }
                }
                // Consumes only the part of the last chunk up to and including the blank line, so
                // the body stays in the stream for a later readBytes of Content-Length bytes.
                m_ixririoConnection.readBytes(nCurrentLength, true, 100);
                return (string[])headerArray.ToArray(typeof(string));
            }
            finally
            {
                m_ixririoConnectionSync.ReleaseReaderLock();
            }
        }

        public void sendData(byte[] a_Data)
        {
            // Waits in 20 ms steps until the worker has taken the previous frame.
            while (m_dataToSend != null)
            {
                System.Threading.Thread.Sleep(20);
            }
            m_dataToSend = a_Data;
        }

        /// <summary>
        /// Non-blocking: returns null when nothing has been received, otherwise the oldest body.
        /// </summary>
        public byte[] readData()
        {
            lock (m_receivedData)
            {
                if (m_receivedData.Count == 0)
                {
                    return null;
                }
                return (byte[])m_receivedData.Dequeue();
            }
        }

    }
}
