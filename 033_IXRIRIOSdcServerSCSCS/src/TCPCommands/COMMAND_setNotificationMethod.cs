/*
 * Passes the notification parameters from the request to the device thread's notify manager and
 * then sets the manager's language to the client's.
 */
using System;
using System.Runtime.CompilerServices;
using IXRIRIO.CommunicationUtils.Exceptions;
namespace IXRIRIO.Sdc_Server.SCS_CS.TCPCommands
{
    public class COMMAND_setNotificationMethod : CTCPCommand
    {
        public override void execute()
        {
            string[] items = m_sbc.readStringArrayFromInputBuffer("NotifyParams");
            foreach (string item in items)
            {
                m_TCPThread.logging.addLogLine("setNotificationMethod() Param :" + item, "TCPThread", 1, m_TCPThread);
            }
            try
            {
                m_TCPThread.deviceThread.notifyManager.setParams(items);
            }
            catch (System.Exception)
            {
                // Any failure in setParams, whatever its type, is reported as this one exception;
                // the language below is then not set.
                throw new CWrongNotificationParamsException(this);
            }
            m_TCPThread.deviceThread.notifyManager.language = m_TCPThread.language;
            m_TCPThread.logging.addLogLine("setNotificationMethod() ok. Params(length):" + items.Length, "TCPThread", 0, m_TCPThread);
        }
    }
}
