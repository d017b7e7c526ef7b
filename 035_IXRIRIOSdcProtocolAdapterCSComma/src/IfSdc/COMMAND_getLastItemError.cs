/*
 * Asks the server for the last error text recorded for one item. The item name is the only
 * argument, and the reply's ItemError string is exposed as error.
 */
using IXRIRIO.CommunicationTools;

namespace IXRIRIO.SdcProtocolAdapter_CS.Commands.IfSdc {
  /*
  CLASS GET LAST ITEM ERROR
   */
  class COMMAND_getLastItemError:CProtocolAdapterCommand {
    // Fields
    private string m_strError="";
    private string m_strItem="";

    // external accessors
    internal string error {
      get { return m_strError; }
    }
    internal string item {
      set { m_strItem = value; }
    }

    // internal methods for sending and reading
    protected override void send() {
      base.send();
      m_ProtocolAdapter.sbc.writeStringToSendBuffer(m_strItem, "Item");
    }
    protected override void read() {
      base.read();
      // If this command itself fails, the base class throws before this line and error stays an
      // empty string.
      m_strError = m_ProtocolAdapter.sbc.readStringFromInputBuffer("ItemError");
    }

    // command structure
    protected override int readTimeout {
      get { return m_ProtocolAdapter.timeoutNormal ; }
    }
    protected override byte commandCode {
      get { return 0X4E ; }
    }
  }
}
