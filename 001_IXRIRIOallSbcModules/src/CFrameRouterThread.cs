/*
 * Forwards data from one framer to another for a single stream. Each pass polls the source with
 * isDataAvailable and a timeout of 20. For every object in the next frame, it copies the value by
 * runtime type name and field name into the target's output buffer, then flushes the target with
 * writeBuffer. One source frame therefore becomes one target frame. When the source disconnects or
 * the flush throws, the target's streams are closed asynchronously and the thread ends.
 */
using System;

namespace IXRIRIO.allSbcModules
{
    public class CFrameRouterThread : PureBaseTools.CMyBaseWorkerThread
    {
        private CFramer m_FramerOther;
        private CFramer m_FramerThis;
        private int m_nStream;


        /// <summary>
        /// Other is the source that is read from and This the destination written to; both use the
        /// same stream number.
        /// </summary>
        public CFrameRouterThread(CFramer a_FramerOther, CFramer a_FramerThis, int a_nStream)
        {
            m_nStream = a_nStream;
            m_FramerOther = a_FramerOther;
            m_FramerThis = a_FramerThis;
        }

        protected override int workerMain()
        {
            int nCount;
            Type type;
            string strName;

            while (!m_bTerminate)
            {
                if (!m_FramerOther.isConnected)
                {
                    m_FramerThis.closeAllAsync();
                    break;
                }
                if (m_FramerOther.isDataAvailable(m_nStream, 20))
                {
                    // Fixes how many objects to copy for this frame before any of them are read.
                    nCount = m_FramerOther.getObjectCountInFrame(m_nStream);
                    for (int i = 0; i < nCount; i++)
                    {
                        type = m_FramerOther.getNextType(m_nStream);
                        // The name is read before the value and passed to both the read and the
                        // write, so each field keeps its name across the route.
                        strName = m_FramerOther.getNextName(m_nStream);
                        // Dispatch is on Type.Name, so only these eight scalar and array types
                        // pass; any other type throws out of workerMain, outside the try around
                        // writeBuffer.
                        switch (type.Name)
                        {
                            case "Byte":
                                m_FramerThis.writeBYTEToOutputBuffer(m_nStream, m_FramerOther.readBYTEFromInputBuffer(m_nStream, strName), strName);
                                break;
                            case "Int16":
                                m_FramerThis.writeInt16ToOutputBuffer(m_nStream, m_FramerOther.readInt16FromInputBuffer(m_nStream, strName), strName);
                                break;
                            case "Int32":
                                m_FramerThis.writeInt32ToOutputBuffer(m_nStream, m_FramerOther.readInt32FromInputBuffer(m_nStream, strName), strName);
                                break;
                            case "String":
                                m_FramerThis.writeStringToOutputBuffer(m_nStream, m_FramerOther.readStringFromInputBuffer(m_nStream, strName), strName);
                                break;
                            case "Byte[]":
                                m_FramerThis.writeBYTEArrayToOutputBuffer(m_nStream, m_FramerOther.readBYTEArrayFromInputBuffer(m_nStream, strName), strName);
                                break;
                            case "Int16[]":
                                m_FramerThis.writeInt16ArrayToOutputBuffer(m_nStream, m_FramerOther.readInt16ArrayFromInputBuffer(m_nStream, strName), strName);
                                break;
                            case "Int32[]":
                                m_FramerThis.writeInt32ArrayToOutputBuffer(m_nStream, m_FramerOther.readInt32ArrayFromInputBuffer(m_nStream, strName), strName);
                                break;
                            case "String[]":
                                m_FramerThis.writeStringArrayToOutputBuffer(m_nStream, m_FramerOther.readStringArrayFromInputBuffer(m_nStream, strName), strName);
                                break;
                            default:
                                throw new Exception("Unbekannter Datentyp empfangen:" + type.Name);
                        }
                    }
                    try
                    {
                        // Sends everything written above as one frame; a failure here is logged
                        // and the target connection is torn down.
                        m_FramerThis.writeBuffer(m_nStream);
                    }
                    catch (Exception e)
                    {
                        System.Diagnostics.Trace.WriteLine(e.ToString());
                        m_FramerThis.closeAllAsync();
                        return 0;
                    }


                }
            }
            return 0;
        }

    }

}
