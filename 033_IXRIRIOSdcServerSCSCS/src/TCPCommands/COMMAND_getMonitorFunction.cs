/*
 * Returns the definition of the monitor function identified by a handle read from the request. The
 * device thread fills in the name, function text, error message, item list and flags through out
 * parameters. Each item is logged, and all values are written to the reply.
 */
using System;
using System.Runtime.CompilerServices;

namespace IXRIRIO.Sdc_Server.SCS_CS.TCPCommands
{
    public class COMMAND_getMonitorFunction : CTCPCommand
    {
        public override void execute()
        {
            int handle = m_sbc.readInt32FromInputBuffer("Handle");
            m_TCPThread.logging.addLogLine("getMonitorFunction() Handle:" + handle, "TCPThread", 0, m_TCPThread);
            string functionName;
            string function;
            string errorMessage;
            CItem[] items;
            int flags;
            m_TCPThread.deviceThread.getMonitorFunction(
                handle,
                out functionName,
                out function,
                out errorMessage,
                out items,
                out flags);
            foreach (CItem item in items)
            {
                m_TCPThread.logging.addLogLine("getMonitorFunction() Item:" + item.ToString(), "TCPThread", 1, m_TCPThread);
            }
            // Fields go into the send buffer one after another, so the order of these writes is
            // the reply layout.
            m_sbc.writeStringToSendBuffer(functionName, "FunctionName");
            m_sbc.writeStringToSendBuffer(function, "Function");
            m_sbc.writeStringToSendBuffer(errorMessage, "ErrorMessage");
            writeItemsToSendBuffer(items);
            m_sbc.writeInt32ToSendBuffer(flags, "Flags");
            m_TCPThread.logging.addLogLine("getMonitorFunction() ok. Name:" + functionName + " : " + function, "TCPThread", 1, m_TCPThread);
        }
    }
}
