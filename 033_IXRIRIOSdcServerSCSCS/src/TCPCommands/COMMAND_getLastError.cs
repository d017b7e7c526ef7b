/*
 * Returns the most recent error text to the client in the TCP thread's language. An error stored
 * on the TCP thread takes precedence over the device thread's last error. If neither source yields
 * text, CNoErrorException is thrown and nothing is written to the send buffer.
 */
using IXRIRIO.Evaluator;
using IXRIRIO.CommunicationUtils.Exceptions;

namespace IXRIRIO.Sdc_Server.SCS_CS.TCPCommands
{
    /// <summary>
    /// gets the last error from the error stack.
    /// </summary>
    public class COMMAND_getLastError : CTCPCommand
    {
        public override void execute()
        {
            m_TCPThread.logging.addLogLine("getLastError()", "TCPThread", 
                CLogging.LOGLEVEL_NORMAL, 
                m_TCPThread);            
            string resultError = "";
            if (m_TCPThread.lastError == null)
            {
                // The device thread's getLastError is called twice, once to test for null and
                // again to take the value, both with the same language.
                if (m_TCPThread.deviceThread.getLastError(
                    m_TCPThread.language) == null)
                {
                   throw new CNoErrorException(this);                
               }
               else
               {
                   resultError = m_TCPThread.deviceThread.getLastError(
                       m_TCPThread.language);
               }
            }
            else
            {
                resultError = m_TCPThread.lastError.ToString(m_TCPThread.language);
            }

            // An empty string from either source is treated like no error at all.
            if (resultError == "")
            { 
                throw new CNoErrorException(this);                
            }
            m_sbc.writeStringToSendBuffer(resultError, CDataCapsule.KEY_ERROR);
            m_TCPThread.logging.addLogLine(
                "getLastError() ok. Errorstring:" + 
                resultError, "TCPThread", CLogging.LOGLEVEL_PROGRAM, 
                m_TCPThread);            
        }
    }
}
