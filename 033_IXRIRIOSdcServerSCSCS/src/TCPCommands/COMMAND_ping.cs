using System;
using System.Net.Sockets;
using IXRIRIO.CommunicationTools;

namespace IXRIRIO.Sdc_Server.SCS_CS.TCPCommands
{
	public class COMMAND_ping : CTCPCommand
	{
    public override void execute()
    {
      m_TCPThread.logging.addLogLine("ping()", "TCPThread", 0, m_TCPThread);
      int nBytesToSend = m_sbc.readInt32FromInputBuffer("BytesToSend");
      int nBytesToReceive = m_sbc.readInt32FromInputBuffer("BytesToReceive");

      if(nBytesToSend > 0)
        m_sbc.readBYTEArrayFromInputBuffer("DummyData");
      if(nBytesToReceive > 0)
      {
        byte[] arr = new byte[nBytesToReceive];
        Random rand = new Random();
        rand.NextBytes(arr);
        m_sbc.writeBYTEArrayToSendBuffer(arr, "DummyData");
      }
    }
	}
}
