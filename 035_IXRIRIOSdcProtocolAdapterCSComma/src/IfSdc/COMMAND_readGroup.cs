/*
 * Reads a whole group: send() writes the group name set through groupName, and read() fills a
 * string array of Data and then a byte array of Stati from the reply, in that order.
 */
using System.Windows.Forms;

namespace IXRIRIO.SdcProtocolAdapter_CS.Commands.IfSdc
{
    class COMMAND_readGroup : CProtocolAdapterCommand
    {
        string m_strGroupName = "";
        string[] m_strData = new string[0];
        /// <summary>
        /// Empty until read(); data and stati return the arrays as stored, so a caller that changes
        /// an element changes the command's own array.
        /// </summary>
        byte[] m_nStati = new byte[0];

        protected override byte commandCode
        {
            get
            {
                return 0x08;
            }
        }
        /// <summary>
        /// Uses int.MaxValue rather than timeoutNormal, like readCyclicRegister.
        /// </summary>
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
            m_nStati = m_ProtocolAdapter.sbc.readBYTEArrayFromInputBuffer("Stati");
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
