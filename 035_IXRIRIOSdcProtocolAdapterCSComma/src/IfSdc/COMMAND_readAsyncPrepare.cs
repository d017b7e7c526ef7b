/*
 * Sends one item name under command code 0x04; read() is not overridden, so only the base read()
 * handles the reply, and item must be set before the command is sent.
 */
namespace IXRIRIO.SdcProtocolAdapter_CS.Commands.IfSdc
{
    class COMMAND_readAsyncPrepare : CProtocolAdapterCommand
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
                return m_ProtocolAdapter.timeoutNormal;
            }
        }

        protected override byte commandCode
        {
            get
            {
                return 0x04;
            }
        }

        string m_strItem = "";
    }
}
