/*
 * Fetches the communication settings as a string array. The request is the command code alone. The
 * reply array is exposed as communicationParams, which starts empty so callers never get null
 * before a successful execute.
 */
using IXRIRIO.CommunicationTools;

namespace IXRIRIO.SdcProtocolAdapter_CS.Commands.IfSNameService {
  /*
  CLASS GET COMMUNICATION PARAMS
   */
  class COMMAND_getCommunicationParams:CProtocolAdapterCommand {
    // Fields
    private string[] m_strParms=new string[0];

    // external accessors
    internal string[] communicationParams {
      get { return m_strParms; }
    }

    // internal methods for sending and reading
    protected override void read() {
      base.read();
      m_strParms = m_ProtocolAdapter.sbc.readStringArrayFromInputBuffer("CommunicationParams");
    }

    // command structure
    protected override int readTimeout {
      get { return m_ProtocolAdapter.timeoutNormal ; }
    }
    protected override byte commandCode {
      get { return 0X26 ; }
    }
  }
}
