/*
 * Receive loop for a framer that reads frames one at a time and dispatches on each frame's stream
 * type. Every frame counts as communication for the ping thread and hands its acks to the ack
 * manager. Open, OpenAck, Close and CloseAck frames clear buffers, notify the framer and update
 * the stream's status under a lock on stati. Ping is answered with pong, and Pong frames need
 * nothing further. Any other type is a stream number: its data goes into that stream's input
 * buffer, after an MD5 check when the stream has a shared secret. An exception or lost connection
 * closes everything asynchronously and ends the loop.
 */
using System;
using System.Text;

namespace IXRIRIO.allSbcModules
{
    public class CFramerReadThread : PureBaseTools.CMyBaseWorkerThread
    {
        private CFramer m_Framer;
        private string m_strConnectionName;
        /// <summary>
        /// One hasher instance is reused for every frame of this thread; Initialize resets it
        /// before each computation.
        /// </summary>
        private System.Security.Cryptography.MD5 m_md5Hash = System.Security.Cryptography.MD5.Create();

        internal CFramerReadThread(CFramer a_Framer, string a_strConnectionName)
        {
            m_strConnectionName = a_strConnectionName;
            m_Framer = a_Framer;
        }

        protected override int workerMain()
        {
            int nStream;
            string[] asTmp;
            int nData;
            bool bTerminateWrite;
            int nFramesSendFirst;
            int nFramesSendSecond;
            int nStreamClose;
            string strHash;
            CDataNodeCollection DataCollection;
            CDataNode HashNode;
            CByteArray buf;
            Byte[] pHash;
            Byte[] pHashFrame;
            bool bEqual;
            int i;


            try
            {
                while (!m_bTerminate)
                {
                    if (m_Framer.readNextFrame())
                    {
                        m_Framer.pingThread.communicationNow();
                        CFormatter formatter = m_Framer.readFormatter;
                        // Acks ride on any frame, so they are applied before the stream type is
                        // examined.
                        foreach (CAck sack in formatter.ack)
                        {
                            m_Framer.ackManager.ackRecv(sack.stream, sack.unsendCount);
                        }
                        if (formatter.streamType.StartsWith("Open"))
                        {
                            // OpenAck is tested inside the Open branch because both share the Open
                            // prefix.
                            if (formatter.streamType.StartsWith("OpenAck"))
                            {
                                // The stream number follows the seven-character prefix; for
                                // example, OpenAck2 gives 2.
                                nStream = System.Int32.Parse(formatter.streamType.Substring(7));
                                m_Framer.inputBuffer[nStream].clear();
                                m_Framer.openAckReceived(nStream);
                                lock (m_Framer.stati)
                                {
                                    // Adds the ack flag to the existing status bits rather than
                                    // replacing them.
                                    m_Framer.stati[nStream] |= CFramer.TStatus.ack;
                                }
                            }
                            else
                            {
                                // A plain open is semicolon separated: field 1 is the stream,
                                // field 2 the terminate-write flag, and fields 3 and 4 the two
                                // frame counts. For example, Open;1;true;5;5 opens stream 1.
                                asTmp = formatter.streamType.Split(';');
                                nStream = System.Int32.Parse(asTmp[1]);
                                bTerminateWrite = System.Boolean.Parse(asTmp[2]);
                                nFramesSendFirst = System.Int32.Parse(asTmp[3]);
                                nFramesSendSecond = System.Int32.Parse(asTmp[4]);
                                m_Framer.inputBuffer[nStream].clear();
                                m_Framer.openReceived(nStream, bTerminateWrite, nFramesSendFirst, nFramesSendSecond);
                                lock (m_Framer.stati)
                                {
                                    m_Framer.stati[nStream] |= CFramer.TStatus.ack;
                                }
                            }
                        }
                        else if (formatter.streamType.StartsWith("Close"))
                        {
                            if (formatter.streamType.StartsWith("CloseAck"))
                            {
                                // CloseAck is eight characters and Close is five, so the stream
                                // number follows each prefix directly.
                                nStreamClose = System.Int32.Parse(formatter.streamType.Substring(8));
                                m_Framer.closeAckReceived(nStreamClose);
                                lock (m_Framer.stati)
                                {
                                    // Replaces the whole status with closed, which makes later
                                    // data frames for this stream be dropped below.
                                    m_Framer.stati[nStreamClose] = CFramer.TStatus.closed;
                                }
                            }
                            else
                            {
                                nStreamClose = System.Int32.Parse(formatter.streamType.Substring(5));
                                m_Framer.closeReceived(nStreamClose);
                                lock (m_Framer.stati)
                                {
                                    m_Framer.stati[nStreamClose] = CFramer.TStatus.closed;
                                }
                            }
                        }
                        else if (formatter.streamType.StartsWith("Ping"))
                        {
                            m_Framer.pong();
                        }
                        else if (!formatter.streamType.StartsWith("Pong"))
                        {
                            // A data frame's type is just the stream number; a non-numeric type
                            // throws and ends the loop through the outer catch.
                            nData = System.Int32.Parse(formatter.streamType);
                            strHash = m_Framer.getSharedSecrect(nData);
                            DataCollection = formatter.data;
                            // The last node is the candidate hash carrier; an empty collection
                            // throws here.
                            HashNode = DataCollection[DataCollection.Count - 1];

                            // With a secret, only frames ending in an MD5 node are accepted;
                            // without one, only frames that do not end in one.
                            if (strHash != "")
                            {
                                if (HashNode.name == "MD5")
                                {
                                    // The hash node is removed before hashing, so it is also
                                    // absent from the collection that is queued later.
                                    DataCollection.RemoveAt(DataCollection.Count - 1);

                                    // The digest input is the remaining nodes' bytes followed by
                                    // the UTF-8 bytes of the secret.
                                    buf = DataCollection.getByteArray();
                                    buf.add(System.Text.Encoding.UTF8.GetBytes(strHash));
                                    m_md5Hash.Initialize();
                                    pHash = m_md5Hash.ComputeHash(buf.getData());
                                    pHashFrame = HashNode.objectByteArray;
                                    if (pHash.Length == pHashFrame.Length)
                                    {
                                        bEqual = true;
                                        // Compares every byte without an early exit; a length
                                        // mismatch drops the frame without a trace message.
                                        for (i = 0; i < pHash.Length; i++)
                                        {
                                            if (pHash[i] != pHashFrame[i])
                                            {
                                                bEqual = false;
                                            }
                                        }
                                        if (!bEqual)
                                        {
                                            System.Diagnostics.Trace.WriteLine("Hashwerte simmten nicht!");
                                        }
                                        else
                                        {
                                            // Frames for a stream already marked closed are
                                            // discarded even when the hash matches.
                                            if ((int)m_Framer.stati[nData] != (int)CFramer.TStatus.closed)
                                            {
                                                m_Framer.inputBuffer[nData].addCollection(formatter.data);
                                            }
                                        }
                                    }

                                }
                            }
                            else
                            {
                                if (HashNode.name != "MD5")
                                {
                                    if ((int)m_Framer.stati[nData] != (int)CFramer.TStatus.closed)
                                    {
                                        m_Framer.inputBuffer[nData].addCollection(formatter.data);
                                    }
                                }
                                else
                                {
                                    System.Diagnostics.Trace.WriteLine("Es wurde ein Paket mit Hashwert empfangen!");
                                }
                            }

                        }
                    }
                    else
                    {
                        // A failed read on a live connection just retries; a disconnect ends the
                        // thread.
                        if (!m_Framer.isConnected)
                        {
                            m_Framer.closeAllAsync();
                            return 0;
                        }

                    }
                }
            }
            catch (Exception e)
            {
                System.Diagnostics.Trace.WriteLine("CFramerReadThread:" + e.ToString() + " verlassen.");
                m_Framer.closeAllAsync();
            }
            return 0;
        }

    }

}
