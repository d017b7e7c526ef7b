/*
 * Loads an additional service for the client. It reads the coclass string and parameter array and
 * logs each, asks the TCP thread to load the service, and writes the returned handle as an Int32.
 */
using IXRIRIO.CommunicationUtils.Exceptions;
using IXRIRIO.BaseTools;
using IXRIRIO.BaseInterfaces;
using IXRIRIO.Evaluator;
using IXRIRIO.BaseResourceManager;
using System.Runtime.InteropServices;

namespace IXRIRIO.Sdc_Server.SCS_CS.TCPCommands
{
	public class COMMAND_requestAdditionalService : CTCPCommand	
	{
		public override void execute()
		{	
			// Log.
			m_TCPThread.logging.addLogLine ("requestAdditionalService()",
				"TCPThread", 0,	m_TCPThread);


			// Read and log CoClass.
			string strCLSID = m_sbc.readStringFromInputBuffer ("ServiceCoClass");

			m_TCPThread.logging.addLogLine ("requestAdditionalService() CLSID:" + strCLSID,
				"TCPThread", 1, m_TCPThread);

			// Read and log Params.
			string[] strParams = m_sbc.readStringArrayFromInputBuffer ("ServicePamareters");

			// Each parameter is logged on its own line before the service is loaded, so the log
			// shows the request even if loading throws.
			foreach (string strParam in strParams)
				m_TCPThread.logging.addLogLine ("requestAdditionalService() Param:" + strParam,
					"TCPThread", 1, m_TCPThread);

			//Load service.
			int nHandle = m_TCPThread.loadAdditionalService (strCLSID, strParams);

			// Write service handle.
			m_sbc.writeInt32ToSendBuffer (nHandle, "Handle");


			// Log.
			m_TCPThread.logging.addLogLine ("requestAdditionalService() ok. Handle:" + nHandle,
				"TCPThread", 1, m_TCPThread);
		}
	}
}
