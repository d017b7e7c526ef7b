/*
 * Reports the device thread's notification parameters. It takes the array from
 * notifyManager.getParams, logs each entry and then the count, and writes the array to the send
 * buffer under the literal key "NotifyParams" rather than a CDataCapsule constant.
 */
using IXRIRIO.Evaluator;
using IXRIRIO.CommunicationUtils.Exceptions;

namespace IXRIRIO.Sdc_Server.SCS_CS.TCPCommands
{
    /// <summary>
    /// gets the Notification method from the deviceThread
    /// </summary>
    public class COMMAND_getNotificationMethod : CTCPCommand
    {
        public override void execute()
        {                                
            string[] resultParams
            = m_TCPThread.deviceThread.notifyManager.getParams();
            // Each parameter is logged at program level, while the summary line below uses normal
            // level.
            for (int i = 0; i < resultParams.Length; i++)
            {
            m_TCPThread.logging.addLogLine(
                "getNotificationMethod() Param :" +
                resultParams[i], "TCPThread",
                CLogging.LOGLEVEL_PROGRAM, 
                m_TCPThread);
            }
            m_TCPThread.logging.addLogLine(
                "getNotificationMethod() ok. Params(length):" + resultParams.Length,
                "TCPThread", CLogging.LOGLEVEL_NORMAL, 
                m_TCPThread);
            m_sbc.writeStringArrayToSendBuffer(resultParams, 
                        "NotifyParams");
        }
    }
}
