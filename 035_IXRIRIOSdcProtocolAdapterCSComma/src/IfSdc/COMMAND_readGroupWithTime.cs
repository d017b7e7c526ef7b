/*
 * Works like a group read that also returns times: after the base part of each step, send() writes
 * the group name, and read() takes Data, then Timestamps as Int32 values, then Stati.
 */
using System.Windows.Forms;

namespace IXRIRIO.SdcProtocolAdapter_CS.Commands.IfSdc
{
    class COMMAND_readGroupWithTime : CProtocolAdapterCommand
    {
        /// <summary>
        /// All three arrays start empty, so the getters never return null before read(); after
        /// read() they hold whatever the buffer reader returned.
        /// </summary>
        int[] m_nTimestamps = new int[0];
        string m_strGroupName = "";
        string[] m_strData = new string[0];
        byte[] m_nStati = new byte[0];

        protected override byte commandCode
        {
            get
            {
                return 0x09;
            }
        }
        protected override int readTimeout
        {
            get
            {
                return int.MaxValue;
            }
        }

        protected override void send()
        {
            base.send();
            m_ProtocolAdapter.sbc.writeStringToSendBuffer(m_strGroupName, "GroupName");
        }

        protected override void read()
        {
            base.read();
            m_strData = m_ProtocolAdapter.sbc.readStringArrayFromInputBuffer("Data");
            // Timestamps sits between Data and Stati in the reply, unlike the field order above,
            // so these reads must stay in this sequence.
            m_nTimestamps = m_ProtocolAdapter.sbc.readInt32ArrayFromInputBuffer("Timestamps");
            m_nStati = m_ProtocolAdapter.sbc.readBYTEArrayFromInputBuffer("Stati");
        }

        internal int[] timestamps
        {
            get
            {
                return m_nTimestamps;
            }
        }

        internal string groupName
        {
            set
            {
                m_strGroupName = value;
            }
        }
        internal string[] data
        {
            get
            {
                return m_strData;
            }
        }
        internal byte[] stati
        {
            get
            {
                return m_nStati;
            }
        }
    }
}
