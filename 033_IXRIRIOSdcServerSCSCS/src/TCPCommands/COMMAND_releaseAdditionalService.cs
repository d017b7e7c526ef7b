using IXRIRIO.Evaluator;

namespace IXRIRIO.Sdc_Server.SCS_CS.TCPCommands
{
    /// <summary>
    /// releases the additional services if not needed anymore;
    /// receives a HANDLE from the inputBuffer and releases the objects those the
    /// HANDLE points to.
    /// </summary>
    public class COMMAND_releaseAdditionalService : CTCPCommand
    {        
        public override void execute()
        {
            m_TCPThread.logging.addLogLine("releaseAdditionalService()", "TCPThread", 
                CLogging.LOGLEVEL_NORMAL, 
                m_TCPThread);

            int handle = m_sbc.readInt32FromInputBuffer(CDataCapsule.KEY_HANDLE);


            m_TCPThread.logging.addLogLine("releaseAdditionalService() Handle:" + handle, 
                "TCPThread", CLogging.LOGLEVEL_PROGRAM, 
                m_TCPThread);

            m_TCPThread.releaseAdditionalService(handle);

            m_TCPThread.logging.addLogLine("releaseAdditionalService() ok.", "TCPThread", 
                CLogging.LOGLEVEL_PROGRAM, 
                m_TCPThread);

        }
    }
}
