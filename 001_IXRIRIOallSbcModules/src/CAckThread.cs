/*
 * Worker loop for CAckManager: every 100 ms it asks needSendAck and, if that is true, calls pong
 * on the interface; it exits on terminate or once the interface reports it is disconnected.
 */
using IXRIRIO.BaseInterfaces;
using System.Threading;

namespace IXRIRIO.allSbcModules {
    class CAckThread : PureBaseTools.CMyBaseWorkerThread {
        private IfSbc m_IfSbc;
        private CAckManager m_ackManager;

        internal IfSbc ifsbc {
            set { m_IfSbc = value; }
        }

        internal CAckManager ackManager {
            set { m_ackManager = value; }
        }

        protected override int workerMain() {
            while (!m_bTerminate) {
                Thread.Sleep(100);
                if (m_ackManager.needSendAck()) {
                    m_IfSbc.pong();
                }
                if (!m_IfSbc.isConnected) {
                    break;
                }
            }
            return 0;
        }
    }
}
