/*
 * Handles the client's property exchange. It reads and checks the client's structure and stores
 * the remote computer and user names on the TCP thread. It then writes this server's fixed
 * properties back.
 */
using System;
using IXRIRIO.CommunicationUtils.Exceptions;
using IXRIRIO.BaseResourceManager;
using IXRIRIO.BaseTools;

namespace IXRIRIO.Sdc_Server.SCS_CS.TCPCommands
{
	public class COMMAND_receiveServerProperties : CTCPCommand
	{
		public override void execute()
		{
			// Log.
			m_TCPThread.logging.addLogLine("receiveServerProperties()", "TCPThread", 0, m_TCPThread);
	
			//Read and check structure sizes.
			short size = m_sbc.readInt16FromInputBuffer("Size");
			
			// A size other than 12 here, or other than 41 for the second block, throws before
			// anything is written to the send buffer.
			if (size != 12)
				throw new CWrongStructureSizeException(this);
			
			m_TCPThread.remoteComputerName = m_sbc.readStringFromInputBuffer("ComputerName");
			m_TCPThread.remoteUserName = m_sbc.readStringFromInputBuffer("UserName");
			
			short size2 = m_sbc.readInt16FromInputBuffer("Size");
			
			if (size2 != 41)
				throw new CWrongStructureSizeException(this);
			
			// Write Server properties to Send-buffer.
			m_sbc.writeBOOLToSendBuffer(true, "Multithreaded");
			
			// Fields are written in this fixed order, which forms the reply layout; reordering or
			// dropping one shifts every later field.
			m_sbc.writeInt32ToSendBuffer(0, "SyncTimeout");
			m_sbc.writeInt32ToSendBuffer(500, "ServerCommandDelay");
			m_sbc.writeBOOLToSendBuffer(true, "AdditionalServices");
			m_sbc.writeBOOLToSendBuffer(true, "WebServer");
			m_sbc.writeBOOLToSendBuffer(true, "MultiSCM");
			
			m_sbc.writeInt32ToSendBuffer(int.MaxValue, "MaxGroups");
			m_sbc.writeInt32ToSendBuffer(int.MaxValue, "MaxItems");
			m_sbc.writeStringToSendBuffer("IXRIRIO COMMUNICATION SERVER for .NET", "Server");
			m_sbc.writeStringToSendBuffer(System.Environment.MachineName, "ComputerName");
			m_sbc.writeStringToSendBuffer(System.Environment.UserName, "UserName");
			
			// The only value in the reply that comes from this connection's TCP thread.
			m_sbc.writeBOOLToSendBuffer(m_TCPThread.readOnly, "ReadOnly");
		}
	}
}
