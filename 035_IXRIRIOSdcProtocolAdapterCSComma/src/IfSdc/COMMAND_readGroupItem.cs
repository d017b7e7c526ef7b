/*
 * Reads one item's value within a named group. send writes the group name and then the item name.
 * read takes back the data string and a status byte, which are available after execute returns.
 */
using System;
using IXRIRIO.CommunicationTools;

namespace IXRIRIO.SdcProtocolAdapter_CS.Commands.IfSdc {
  /*
  CLASS READ GROUP ITEM
   */
  class COMMAND_readGroupItem:CProtocolAdapterCommand {
    // Fields
    private string m_strData="";
    private string m_strGroupName="";
    private string m_strItem="";
    private byte m_nStatus=0;

    // external accessors
    internal string data {
      get { return m_strData; }
    }
    internal string groupName {
      set { m_strGroupName = value; }
    }
    internal string item {
      set { m_strItem = value; }
    }
    internal byte status {
      get { return m_nStatus; }
    }

    // internal methods for sending and reading
    protected override void send() {
      base.send();
      // The group name goes before the item name, because this order is the request layout.
      m_ProtocolAdapter.sbc.writeStringToSendBuffer(m_strGroupName, "GroupName");
      m_ProtocolAdapter.sbc.writeStringToSendBuffer(m_strItem, "Item");
    }
    protected override void read() {
      base.read();
      // data and status stay empty and 0 if the server's return byte is 0, since the base class
      // throws before read runs.
      m_strData = m_ProtocolAdapter.sbc.readStringFromInputBuffer("Data");
      m_nStatus = m_ProtocolAdapter.sbc.readBYTEFromInputBuffer("Status");
    }

    // command structure
    protected override int readTimeout {
      get { return Int32.MaxValue ; }
    }
    protected override byte commandCode {
      get { return 0X0C ; }
    }
  }
}
