/*
 * Requests a service by sending a class identifier string and a parameter array, then reads back
 * one Int32 handle from the reply.
 */
namespace IXRIRIO.SdcProtocolAdapter_CS.Commands.Ifasr
{
    class COMMAND_requestAdditionalService : CProtocolAdapterCommand
    {
        string m_strCLSID = "";
        string[] m_strParams = new string[0];
        int m_nHandle;

        protected override byte commandCode
        {
            get
            {
                return 0x3C;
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

            // The CLSID is sent as text under the label ServiceCoClass, before the parameters.
            m_ProtocolAdapter.sbc.writeStringToSendBuffer(m_strCLSID, "ServiceCoClass");
            // The array set through remoteParams is stored by reference, so any changes the caller
            // makes to it before this line runs are what gets written.
            m_ProtocolAdapter.sbc.writeStringArrayToSendBuffer(m_strParams, "ServicePamareters");
        }

        protected override void read()
        {
            base.read();

            // handle stays 0 until this read has run.
            m_nHandle = m_ProtocolAdapter.sbc.readInt32FromInputBuffer("Handle");
        }

        internal string clsid
        {
            set
            {
                m_strCLSID = value;
            }
        }
        internal string[] remoteParams
        {
            set
            {
                m_strParams = value;
            }
        }

        internal int handle
        {
            get
            {
                return m_nHandle;
            }
        }
    }
}
