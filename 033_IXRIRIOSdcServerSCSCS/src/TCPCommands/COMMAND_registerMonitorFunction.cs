/*
 * Registers a monitor function for a client. It reads the name, function text, status message,
 * item list and flags, logs them, hands them to the device thread and writes back the handle that
 * call returns.
 */
using System;
using IXRIRIO.Sdc_Server.SCS_CS;
using IXRIRIO.Evaluator;
using IXRIRIO.Evaluator.Exceptions;
using IXRIRIO.CommunicationUtils.Exceptions;
using IXRIRIO.BaseResourceManager;
using IXRIRIO.BaseTools;

namespace IXRIRIO.Sdc_Server.SCS_CS.TCPCommands
{
	public class COMMAND_registerMonitorFunction : CTCPCommand	
	{
		public override void execute()
		{
			// Read data.
			string functionName = m_sbc.readStringFromInputBuffer("FunctionName");
			string function = m_sbc.readStringFromInputBuffer("Function");		
			// Read in the same order as the input buffer; the field labelled ErrorMessage is
			// passed on as statusMessage.
			string statusMessage = m_sbc.readStringFromInputBuffer("ErrorMessage");	
			CItem[] items = readItemsFromInputBuffer();
			// Flags comes after the item list and is passed through unchanged.
			int flags = m_sbc.readInt32FromInputBuffer("Flags");	

			// Log.
			m_TCPThread.logging.addLogLine ("registerMonitorFunction() Name:" + functionName,
				"TCPThread", 0, m_TCPThread);
			m_TCPThread.logging.addLogLine ("registerMonitorFunction() Function:" + function,
				"TCPThread", 1, m_TCPThread);

			foreach (CItem item in items)
				m_TCPThread.logging.addLogLine ("registerMonitorFunction() Item:" + item.ToString(),
					"TCPThread", 1, m_TCPThread);
			
			// Execute command.
			int nHandle = m_TCPThread.deviceThread.registerMonitorFunction(functionName, function, 
				statusMessage, items, flags);

			// Write handle.
			m_sbc.writeInt32ToSendBuffer(nHandle, "Handle");

			// Log.
			m_TCPThread.logging.addLogLine ("registerMonitorFunction() ok. Handle:" + nHandle, 
				"TCPThread", 1, m_TCPThread);
		}
	}
}
