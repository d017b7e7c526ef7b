/*
 * Writes one value to a named item and waits for the server's answer. send appends the item name
 * and then the data string. read takes back the status byte, which is exposed as result.
 */
using System;
using IXRIRIO.CommunicationTools;

namespace IXRIRIO.SdcProtocolAdapter_CS.Commands.IfSdc {
  /*
  CLASS WRITE ITEM SYNC
   */
  class COMMAND_writeSync:CProtocolAdapterCommand {
    // Fields
    private string m_strItem="";
    private string m_strData="";
    private byte m_nResult=0;

    // external accessors
    internal string item {
      set { m_strItem = value; }
    }
    internal string data {
      set { m_strData = value; }
    }
    internal byte result {
      get { return m_nResult; }
    }

    // internal methods for sending and reading
    protected override void send() {
      base.send();
      m_ProtocolAdapter.sbc.writeStringToSendBuffer(m_strItem, "Item");
      // The item must come before the data. Swapping these two lines would send the value as the
      // item name.
      m_ProtocolAdapter.sbc.writeStringToSendBuffer(m_strData, "Data");
    }
    protected override void read() {
      base.read();
      m_nResult = m_ProtocolAdapter.sbc.readBYTEFromInputBuffer("Status");
    }

    // command structure
    protected override int readTimeout {
      // Waits with Int32.MaxValue instead of timeoutNormal. result stays 0 if the server's return
      // byte is 0.
      get { return Int32.MaxValue ; }
    }
    protected override byte commandCode {
      get { return 0X12 ; }
    }
  }
}
