/*
 * Applies the device parameters a client asks for, read as a string array under KEY_DEVICE_PARAMS.
 * If fittingParams accepts them against this connection's communication and connection parameters,
 * the device thread simply takes them. If not, a device thread serving only this connection is
 * changed in place; otherwise the TCP thread keeps the parameters and calls changeDeviceThread.
 * Nothing is written to the send buffer.
 */
using System.Collections.Generic;
using IXRIRIO.Evaluator;
using IXRIRIO.CommunicationUtils.Exceptions;

namespace IXRIRIO.Sdc_Server.SCS_CS.TCPCommands
{
    /// <summary>
    /// sets the Params of the whole communication.
    /// Receives an List of Strings from the inputBuffer
    /// for setting Params
    /// </summary>
    public class COMMAND_setDeviceParams : CTCPCommand
    {
        public override void execute()
        {
            string[] wantedParams = 
                m_sbc.readStringArrayFromInputBuffer(CDataCapsule.KEY_DEVICE_PARAMS);
            
            for (int i = 0; i < wantedParams.Length; i++)
            {
            m_TCPThread.logging.addLogLine("setDeviceParams() Param:" + i + ":" + wantedParams[i], 
                "TCPThread", CLogging.LOGLEVEL_NORMAL, 
                m_TCPThread);
            }

            bool paramsOK
                = m_TCPThread.deviceThread.fittingParams(
                        m_TCPThread.communicationParams, 
                        wantedParams, m_TCPThread.connectionParam);
            // Rejected parameters may only overwrite a device thread that this connection alone
            // uses. When other TCP threads share it, its parameters stay untouched and this
            // connection moves away through changeDeviceThread.
            if (paramsOK == false)
            {
                //changing thread?
                if (m_TCPThread.deviceThread.getTCPThreadCount() == 1)
                {                    
                    m_TCPThread.deviceThread.deviceParams = wantedParams;
                }
                else
                {
                    m_TCPThread.deviceParams = wantedParams;                    
                    m_TCPThread.changeDeviceThread();
                }
            }
            else
            {                
                m_TCPThread.deviceThread.deviceParams = wantedParams;                
            }
            
            // Logs the TCP thread's own deviceParams, which only the changeDeviceThread branch
            // assigns in this method.
            for (int i = 0; i < m_TCPThread.deviceParams.Length; i++)
            {
            m_TCPThread.logging.addLogLine("setDeviceParams() Param:" + i + ":" + 
                m_TCPThread.deviceParams[i], 
                "TCPThread", CLogging.LOGLEVEL_NORMAL, 
                m_TCPThread);
            }

            m_TCPThread.logging.addLogLine("setDeviceParams() ok. Params:", 
                "TCPThread", CLogging.LOGLEVEL_NORMAL, 
                m_TCPThread);
        }        
    }
}
