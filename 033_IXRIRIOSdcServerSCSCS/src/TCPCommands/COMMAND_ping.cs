/*
 * Answers a ping. It reads how many bytes the client sends and how many it wants back, consumes
 * the dummy data only when the first count is positive, and returns random bytes.
 */
using System;
using System.Net.Sockets;
using IXRIRIO.CommunicationTools;

namespace IXRIRIO.Sdc_Server.SCS_CS.TCPCommands
{
	public class COMMAND_ping : CTCPCommand
	{
    // the most a client's ping gets back: the length comes from the client
    private const int MAX_BYTES_TO_RECEIVE = 1024 * 1024;

    public override void execute()
    {
      m_TCPThread.logging.addLogLine("ping()", "TCPThread", 0, m_TCPThread);
      int nBytesToSend = m_sbc.readInt32FromInputBuffer("BytesToSend");
      int nBytesToReceive = m_sbc.readInt32FromInputBuffer("BytesToReceive");

      if(nBytesToSend > 0)
        m_sbc.readBYTEArrayFromInputBuffer("DummyData");
      if(nBytesToReceive > 0)
      {
        // Requests above the cap are cut, so asking for 5,000,000 bytes returns 1,048,576. A zero
        // or negative count sends nothing.
        byte[] arr = new byte[Math.Min(nBytesToReceive, MAX_BYTES_TO_RECEIVE)];
        Random rand = new Random();
        rand.NextBytes(arr);
        m_sbc.writeBYTEArrayToSendBuffer(arr, "DummyData");
      }
    }
	}
}
