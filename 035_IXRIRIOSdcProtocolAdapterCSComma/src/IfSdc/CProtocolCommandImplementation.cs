/*
 * Concrete commands for the device service. Each one fixes a command code and a read timeout.
 * Where needed, it appends arguments in send and parses reply fields in read. Callers set the
 * write-only inputs, pass the command to execute, then read the output properties. The order of
 * the write and read calls in each class is the layout of that request and reply, so reordering
 * them breaks the exchange. Some commands wait with Int32.MaxValue as the read timeout. The others
 * use the adapter's timeoutNormal.
 */
using System;
using IXRIRIO.CommunicationTools;

namespace IXRIRIO.SdcProtocolAdapter_CS.Commands.IfSdc {
  /*
  CLASS READ ITEM
   */
  class COMMAND_readItem:CProtocolAdapterCommand {
    // Fields
    private string m_strItem="";
    private string m_strData="";
    private byte m_nResult=0;

    // external accessors
    internal string item {
      // Write-only input. If it is never set, an empty string is sent as the item name.
      set { m_strItem = value; }
    }
    internal string data {
      get { return m_strData; }
    }
    internal byte result {
      get { return m_nResult; }
    }

    // internal methods for sending and reading
    protected override void send() {
      base.send();
      m_ProtocolAdapter.sbc.writeStringToSendBuffer(m_strItem, "Item");
    }
    protected override void read() {
      base.read();
      // Data is read before Status to follow the reply order. result is this status byte, which is
      // separate from the return byte that the base class checks.
      m_strData = m_ProtocolAdapter.sbc.readStringFromInputBuffer("Data");
      m_nResult = m_ProtocolAdapter.sbc.readBYTEFromInputBuffer("Status");
    }

    // command structure
    protected override int readTimeout {
      // Int32.MaxValue is the largest int, so this read waits far longer than the commands that
      // use timeoutNormal.
      get { return Int32.MaxValue ; }
    }
    protected override byte commandCode {
      get { return 0X02 ; }
    }
  }
}
namespace IXRIRIO.SdcProtocolAdapter_CS.Commands.IfSdc {
  /*
  CLASS READ GROUP CHANGED CYCLIC
   */
  class COMMAND_readGroupCyclicChanged:CProtocolAdapterCommand {
    // Fields
    private string m_strGroupName="";
    /// <summary>
    /// The arrays start empty rather than null, so reading items, data or stati before a successful
    /// execute gives zero-length results.
    /// </summary>
    private string[] m_strItems=new string[0];
    private string[] m_strData=new string[0];
    private byte[] m_nStati=new byte[0];

    // external accessors
    internal string groupName {
      set { m_strGroupName = value; }
    }
    internal string[] items {
      get { return m_strItems; }
    }
    internal string[] data {
      get { return m_strData; }
    }
    internal byte[] stati {
      get { return m_nStati; }
    }

    // internal methods for sending and reading
    protected override void send() {
      base.send();
      m_ProtocolAdapter.sbc.writeStringToSendBuffer(m_strGroupName, "GroupName");
    }
    protected override void read() {
      base.read();
      // The reply carries three separate arrays in this fixed order. Their lengths come from the
      // reply as sent and are not compared here.
      m_strItems = m_ProtocolAdapter.sbc.readStringArrayFromInputBuffer("Items");
      m_strData = m_ProtocolAdapter.sbc.readStringArrayFromInputBuffer("Data");
      m_nStati = m_ProtocolAdapter.sbc.readBYTEArrayFromInputBuffer("Stati");
    }

    // command structure
    protected override int readTimeout {
      get { return m_ProtocolAdapter.timeoutNormal ; }
    }
    protected override byte commandCode {
      get { return 0X0A ; }
    }
  }
}
namespace IXRIRIO.SdcProtocolAdapter_CS.Commands.IfSdc {
  /*
  CLASS READ GROUP ASYNC PREPARE
   */
  class COMMAND_readGroupAsyncPrepare:CProtocolAdapterCommand {
    // Fields
    private string m_strGroupName="";

    // external accessors
    internal string groupName {
      set { m_strGroupName = value; }
    }

    // internal methods for sending and reading
    protected override void send() {
      // There is no read override. Success is shown only by the base class's return-byte check,
      // and nothing follows it in the reply.
      base.send();
      m_ProtocolAdapter.sbc.writeStringToSendBuffer(m_strGroupName, "GroupName");
    }

    // command structure
    protected override int readTimeout {
      get { return m_ProtocolAdapter.timeoutNormal ; }
    }
    protected override byte commandCode {
      get { return 0X0E ; }
    }
  }
}
namespace IXRIRIO.SdcProtocolAdapter_CS.Commands.IfSdOMon {
  /*
  CLASS GET MONITOR FUNCTIONS
   */
  class COMMAND_getMonitorFunctions:CProtocolAdapterCommand {
    // Fields
    private int[] m_nHandles=new int[0];

    // external accessors
    internal int[] handles {
      // The request is the command code alone, because there is no send override. The handles are
      // filled from the reply's Int32 array.
      get { return m_nHandles; }
    }

    // internal methods for sending and reading
    protected override void read() {
      base.read();
      m_nHandles = m_ProtocolAdapter.sbc.readInt32ArrayFromInputBuffer("Handles");
    }

    // command structure
    protected override int readTimeout {
      get { return m_ProtocolAdapter.timeoutNormal ; }
    }
    protected override byte commandCode {
      get { return 0X4c ; }
    }
  }
}
namespace IXRIRIO.SdcProtocolAdapter_CS.Commands.IfSdc {
  /*
  CLASS GET ASYNC GROUP STATE
   */
  class COMMAND_getAsyncGroupState:CProtocolAdapterCommand {
    // Fields
    private string m_strGroupName="";
    private byte m_nStatus=0;
    private byte m_nProgress=0;

    // external accessors
    internal string groupName {
      set { m_strGroupName = value; }
    }
    internal byte status {
      get { return m_nStatus; }
    }
    internal byte progress {
      get { return m_nProgress; }
    }

    // internal methods for sending and reading
    protected override void send() {
      base.send();
      m_ProtocolAdapter.sbc.writeStringToSendBuffer(m_strGroupName, "GroupName");
    }
    protected override void read() {
      base.read();
      // Status is read before Progress, following the reply order. Both stay 0 if the server's
      // return byte is 0.
      m_nStatus = m_ProtocolAdapter.sbc.readBYTEFromInputBuffer("Status");
      m_nProgress = m_ProtocolAdapter.sbc.readBYTEFromInputBuffer("Progress");
    }

    // command structure
    protected override int readTimeout {
      get { return m_ProtocolAdapter.timeoutNormal ; }
    }
    protected override byte commandCode {
      get { return 0X1b ; }
    }
  }
}
namespace IXRIRIO.SdcProtocolAdapter_CS.Commands.IfSdc {
  /*
  CLASS READ GROUP CYCLIC REGISTER
   */
  class COMMAND_readGroupCyclicRegister:CProtocolAdapterCommand {
    // Fields
    private string m_strGroupName="";

    // external accessors
    internal string groupName {
      set { m_strGroupName = value; }
    }

    // internal methods for sending and reading
    protected override void send() {
      base.send();
      m_ProtocolAdapter.sbc.writeStringToSendBuffer(m_strGroupName, "GroupName");
    }

    // command structure
    protected override int readTimeout {
      // Registration waits with Int32.MaxValue, while the other group queries here use
      // timeoutNormal.
      get { return Int32.MaxValue ; }
    }
    protected override byte commandCode {
      get { return 0X0F ; }
    }
  }
}
namespace IXRIRIO.SdcProtocolAdapter_CS.Commands.IfSdc {
  /*
  CLASS GET GROUP COUNT
   */
  class COMMAND_getGroupCount:CProtocolAdapterCommand {
    // Fields
    private string m_strGroupName="";
    private int m_nCount=0;

    // external accessors
    internal string groupName {
      set { m_strGroupName = value; }
    }
    internal int count {
      get { return m_nCount; }
    }

    // internal methods for sending and reading
    protected override void send() {
      base.send();
      m_ProtocolAdapter.sbc.writeStringToSendBuffer(m_strGroupName, "GroupName");
    }
    protected override void read() {
      base.read();
      // The reply field is labelled GroupCount and is read as a 32-bit int.
      m_nCount = m_ProtocolAdapter.sbc.readInt32FromInputBuffer("GroupCount");
    }

    // command structure
    protected override int readTimeout {
      get { return m_ProtocolAdapter.timeoutNormal ; }
    }
    protected override byte commandCode {
      get { return 0X20 ; }
    }
  }
}
namespace IXRIRIO.SdcProtocolAdapter_CS.Commands.IfSdc {
  /*
  CLASS DISCONNECT FROM DEVICE
   */
  class COMMAND_disconnectFromDevice:CProtocolAdapterCommand {
    // command structure
    protected override int readTimeout {
      // There are no send or read overrides. The request is just the code, and the outcome is only
      // the return-byte check.
      get { return Int32.MaxValue ; }
    }
    protected override byte commandCode {
      get { return 0X01 ; }
    }
  }
}
namespace IXRIRIO.SdcProtocolAdapter_CS.Commands.IfSdc {
  /*
  CLASS CONNECT TO DEVICE
   */
  class COMMAND_connectToDevice:CProtocolAdapterCommand {
    // command structure
    protected override int readTimeout {
      // Like disconnect, this sends only the code and waits with Int32.MaxValue.
      get { return Int32.MaxValue ; }
    }
    protected override byte commandCode {
      get { return 0X00 ; }
    }
  }
}
