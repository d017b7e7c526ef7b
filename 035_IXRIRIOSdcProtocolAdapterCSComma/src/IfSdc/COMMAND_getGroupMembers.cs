/*
 * Asks for the members of one group: set groupName first, because send() writes it after the base
 * part, then read() replaces items with the string array from the reply.
 */
namespace IXRIRIO.SdcProtocolAdapter_CS.Commands.IfSdc
{
    class COMMAND_getGroupMembers : CProtocolAdapterCommand
    {
        protected override byte commandCode
        {
            get
            {
                return 0x21;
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
            m_strItems = m_ProtocolAdapter.sbc.readStringArrayFromInputBuffer("Items");
        }

        internal string groupName
        {
            set
            {
                m_strGroupName = value;
            }
        }

        internal string[] items
        {
            get
            {
                return m_strItems;
            }
        }

        string m_strGroupName = "";
        /// <summary>
        /// Starts as an empty array, so items is non-null if read() has not yet run.
        /// </summary>
        string[] m_strItems = new string[0];
    }
}
