/*
 * Sends a group name under command code 0x17 and reads back a byte array of Stati, the only reply
 * field beyond the base read().
 */
namespace IXRIRIO.SdcProtocolAdapter_CS.Commands.IfSdc
{
    class COMMAND_writeGroupAsyncResults : CProtocolAdapterCommand
    {
        protected override byte commandCode
        {
            get
            {
                return 0x17;
            }
        }
        protected override int readTimeout
        {
            get
            {
                return m_ProtocolAdapter.timeoutNormal;
            }
        }

        protected override void send()
        {
            base.send();
            // Writes an empty string if groupName was never set.
            m_ProtocolAdapter.sbc.writeStringToSendBuffer(m_strGroupName, "GroupName");
        }

        protected override void read()
        {
            base.read();

            // Replaces the empty default array; until this runs, stati returns a zero-length array
            // rather than null.
            m_nStati = m_ProtocolAdapter.sbc.readBYTEArrayFromInputBuffer("Stati");
        }

        internal string groupName
        {
            set
            {
                m_strGroupName = value;
            }
        }
        internal byte[] stati
        {
            get
            {
                return m_nStati;
            }
        }

        string m_strGroupName = "";
        byte[] m_nStati = new byte[0];
    }
}
