using System;
using System.Net;
using System.Net.Sockets;
using System.Diagnostics;
using System.Threading;

using IXRIRIO.PureBaseTools;

namespace IXRIRIO.sbcTcp
{
    /// <summary>
    /// Thread zum Aufbau der Clientverbindung.
    /// 
    /// Dieser Thread versucht wiederholt, per Connect eine Verbindung zum TCP-Server
    /// herzustellen, und setzt bei Erfolg den Status des Hauptobjekts auf connected.
    /// Schlägt ein Versuch fehl, wird ein neuer Socket angelegt und erneut verbunden.
    /// </summary>
    class CTCPClientThread : CMyBaseWorkerThread
    {
        // vom Main-Thread gesetzte Parameter
        /// <summary>
        /// Ip-Addresse TCP-Server (siehe MS SDK)
        /// </summary>
        internal IPEndPoint address { set { m_Address = value; } }

        private IPEndPoint m_Address;

        /// <summary>
        /// Zuordnung des IfSc-Objektes
        /// </summary>
        private CScTCP m_main;
        internal CScTCP main { set { m_main = value; } }
        
        protected override int workerMain()
        {
            // uendliche Schleife
            while (!m_bTerminate)
            {
                try
                {
                    // Socket blockierend schalten
                    m_main.clientSocket.Blocking = true;

                    // Aufbau der Verbindung
                    m_main.clientSocket.Connect(m_Address);

                    // Verbindung erreicht -> state connected
                    m_main.status = CScTCP.TStatus.connected;
                }
                catch(Exception e)
                {
                    Trace.WriteLine(e.Message);
                    if (m_bTerminate)
                    {
                        return 0;
                    }

                    m_main.clientSocket.Close();
                    m_main.clientSocket = new Socket(AddressFamily.InterNetwork,SocketType.Stream,ProtocolType.Tcp);
                    m_main.clientSocket.Blocking = true;
                    if (m_bTerminate)
                    {
                        m_main.clientSocket.Close();
                        return 0;
                    }

                    // ansonsten, Verbindung hat nicht funktioniert, kleiner Moment Pause,
                    // sonst blockiert das mehrmalige Connecten die CPU
                    Thread.Sleep(100);
                    continue;
                }

                break;
            }

            return 0;
        }

        public override void stopThread()
        {
            base.stopThread();
            m_main.clientSocket.Close();
        }
    }
}
