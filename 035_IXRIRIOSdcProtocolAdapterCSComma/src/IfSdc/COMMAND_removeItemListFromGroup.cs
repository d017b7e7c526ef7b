/*
 * Removes a list of items from a named group. send writes the group name and then the whole item
 * array. read takes back the Int32 labelled Deleted, which is exposed as count.
 */
using System;
using IXRIRIO.CommunicationTools;

namespace IXRIRIO.SdcProtocolAdapter_CS.Commands.IfSdc {
  /*
  CLASS REMOVE ITEM LIST FROM GROUP
   */
  class COMMAND_removeItemListFromGroup:CProtocolAdapterCommand {
    // Fields
    private string m_strGroupName="";
    private string[] m_strItems=new string[0];
    private int m_nCount=0;

    // external accessors
    internal string groupName {
      set { m_strGroupName = value; }
    }
    internal string[] itemList {
      // If itemList is never set, the empty initial array is sent.
      set { m_strItems = value; }
    }
    internal int count {
      get { return m_nCount; }
    }

    // internal methods for sending and reading
    protected override void send() {
      base.send();
      m_ProtocolAdapter.sbc.writeStringToSendBuffer(m_strGroupName, "GroupName");
      m_ProtocolAdapter.sbc.writeStringArrayToSendBuffer(m_strItems, "Items");
    }
    protected override void read() {
      base.read();
      // count is taken from the server's reply as given and is not compared here with the number
      // of items sent.
      m_nCount = m_ProtocolAdapter.sbc.readInt32FromInputBuffer("Deleted");
    }

    // command structure
    protected override int readTimeout {
      get { return Int32.MaxValue ; }
    }
    protected override byte commandCode {
      get { return 0X1D ; }
    }
  }
}
