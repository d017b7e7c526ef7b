/*
 * Fetches the details of one monitor function, chosen by an integer handle. send writes the handle
 * as an Int32. read takes back, in this fixed order, the function name, the function text, an
 * error message, the item list and an Int32 flags value. All outputs start empty or zero and keep
 * those values if the server's return byte is 0. The command waits with the adapter's
 * timeoutNormal.
 */
using System;
using IXRIRIO.CommunicationTools;

namespace IXRIRIO.SdcProtocolAdapter_CS.Commands.IfSdOMon {
  /*
  CLASS GET MONITOR FUNCTION
   */
  class COMMAND_getMonitorFunction:CProtocolAdapterCommand {
    // Fields
    private int m_nHandle=0;
    private string m_strFunctionName="";
    private string m_strFunction="";
    private string m_strErrorMessage="";
    private string[] m_strItems=new string[0];
    private int m_nFlags=0;

    // external accessors
    internal int handle {
      // Write-only input. If it is not set before execute, handle 0 is sent.
      set { m_nHandle = value; }
    }
    internal string functionName {
      get { return m_strFunctionName; }
    }
    internal string function {
      get { return m_strFunction; }
    }
    internal string errorMessage {
      get { return m_strErrorMessage; }
    }
    internal string[] items {
      get { return m_strItems; }
    }
    internal int flags {
      get { return m_nFlags; }
    }

    // internal methods for sending and reading
    protected override void send() {
      base.send();
      m_ProtocolAdapter.sbc.writeInt32ToSendBuffer(m_nHandle, "Handle");
    }
    protected override void read() {
      base.read();
      // The fields are read strictly in sequence from the input buffer, so adding or moving a line
      // here must match the reply layout exactly.
      m_strFunctionName = m_ProtocolAdapter.sbc.readStringFromInputBuffer("FunctionName");
      m_strFunction = m_ProtocolAdapter.sbc.readStringFromInputBuffer("Function");
      m_strErrorMessage = m_ProtocolAdapter.sbc.readStringFromInputBuffer("ErrorMessage");
      m_strItems = m_ProtocolAdapter.sbc.readStringArrayFromInputBuffer("Items");
      m_nFlags = m_ProtocolAdapter.sbc.readInt32FromInputBuffer("Flags");
    }

    // command structure
    protected override byte commandCode {
      get { return 0X4a ; }
    }
    protected override int readTimeout {
      get { return m_ProtocolAdapter.timeoutNormal ; }
    }
  }
}
