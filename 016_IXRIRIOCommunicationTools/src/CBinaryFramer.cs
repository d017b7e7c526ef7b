/*
 * Sends and receives frames over a byte stream. On send, the serialized formatter payload is
 * prefixed with its length as four little-endian bytes; on receive, that prefix is read first and
 * then exactly that many payload bytes. Both directions hold the base class's connection lock in
 * reader mode around the stream call, so a send and a receive can overlap, while a writer-mode
 * holder of that lock excludes both.
 */
using System;
using IXRIRIO.CommunicationUtils.Exceptions;
using IXRIRIO.allSbcModules;
using IXRIRIO.BaseInterfaces;

namespace IXRIRIO.CommunicationTools
{
    public class CBinaryFramer : CFramer
    {
        public CBinaryFramer(CFormatter a_Formatter, IfSc a_IfSc, string a_strConnectionName)
            : base(a_Formatter, a_IfSc, a_strConnectionName)
        {
        }

        /// <summary>
        /// Sends a self-formatted frame.
        /// with 4 byte length at beginning
        /// </summary>
        public override void sendFrame()
        {
            byte[] serialized = writeFormatter.write();
            byte[] dataToSend = new byte[serialized.Length + 4];
            Array.Copy(serialized, 0, dataToSend, 4, serialized.Length);
            int len = serialized.Length;
            // Little-endian prefix: a 300-byte payload (0x12C) gives the bytes 2C 01 00 00 ahead
            // of the payload.
            dataToSend[0] = (byte)((len >> 0) & 0xFF);
            dataToSend[1] = (byte)((len >> 8) & 0xFF);
            dataToSend[2] = (byte)((len >> 16) & 0xFF);
            dataToSend[3] = (byte)((len >> 24) & 0xFF);
            m_ixririoConnectionSync.AcquireReaderLock(-1);
            try
            {
                m_ixririoConnection.writeBytes(dataToSend);
            }
            finally
            {
                m_ixririoConnectionSync.ReleaseReaderLock();
            }
        }

        /// <summary>
        /// Receives a self-formatted frame.
        /// 
        /// with 4 byte length prepended.
        /// </summary>
        /// <returns>false on inactive stream.</returns>
        public override bool readNextFrame()
        {
            m_ixririoConnectionSync.AcquireReaderLock(-1);
            try
            {
                // Read the length prefix from TCP
                byte[] data = m_ixririoConnection.readBytes(4, true, 100);
                // A missing prefix after the 100 ms wait means no frame is waiting, so it is
                // reported as false rather than as a lost connection.
                if (data == null)
                {
                    return false;
                }
                // Rebuilds the value from the top byte down: 2C 01 00 00 yields 0, then 0, then 1,
                // then 300. A top byte of 0x80 or more makes len negative, which is treated as a
                // broken stream.
                int len = data[3];
                len = (len << 8) + data[2];
                len = (len << 8) + data[1];
                len = (len << 8) + data[0];
                if (len < 0)
                {
                    throw new CConnectionLostException(this);
                }
                // Once a prefix has arrived, the payload must follow within the framer's timeout,
                // so a null here means the connection is lost, not idle.
                byte[] receivedData = m_ixririoConnection.readBytes(len, true, timeout);
                if (receivedData == null)
                {
                    throw new CConnectionLostException(this);
                }
                readFormatter.read(receivedData);
                return true;
            }
            finally
            {
                m_ixririoConnectionSync.ReleaseReaderLock();
            }
        }

        public override int getProtocolNumber()
        {
            return 0;
        }
    }
}
