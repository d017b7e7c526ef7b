/*
 * Sends one item name under command code 0x05, with no reply fields of its own.
 */
namespace IXRIRIO.SdcProtocolAdapter_CS.Commands.IfSdc
{
    class COMMAND_readCyclicRegister : CProtocolAdapterCommand
    {
        internal string item
        {
            set
            {
                m_strItem = value;
            }
        }

        protected override void send()
        {
            base.send();

            m_ProtocolAdapter.sbc.writeStringToSendBuffer(m_strItem, "Item");
        }

        protected override int readTimeout
        {
            get
            {
                // Returns int.MaxValue, the largest int, where getGroupMembers and
                // readAsyncPrepare return timeoutNormal.
                return int.MaxValue;
            }
        }

        protected override byte commandCode
        {
            get
            {
                return 0x05;
            }
        }

        string m_strItem = "";
    }
}
