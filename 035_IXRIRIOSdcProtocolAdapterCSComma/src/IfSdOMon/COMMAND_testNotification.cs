/*
 * Command with no arguments and no reply fields. The exchange sends only the code, waits with
 * Int32.MaxValue and checks the base class's return byte.
 */
using System;
using IXRIRIO.CommunicationTools;

namespace IXRIRIO.SdcProtocolAdapter_CS.Commands.IfSdOMon {
  /*
  CLASS TEST NOTIFICATION
   */
  class COMMAND_testNotification:CProtocolAdapterCommand {
    // command structure
    protected override byte commandCode {
      get { return 0X49 ; }
    }
    protected override int readTimeout {
      get { return Int32.MaxValue ; }
    }
  }
}
