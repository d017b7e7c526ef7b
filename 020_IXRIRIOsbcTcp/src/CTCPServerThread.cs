using System;
using System.Net;
using System.Net.Sockets;
using System.Diagnostics;
using System.Threading;
using System.Runtime.InteropServices;
using Microsoft.Win32;

using IXRIRIO.PureBaseTools;

namespace IXRIRIO.sbcTcp
{
    /// <summary>
    /// Thread zum Aufbau der Serververbindung.
    /// 
    /// Entsprechend der Arbeit mit der neuen Sockel-Implementierung aus der .NET-FW 2.0 SP1
    /// liefert der Thread die sog. Socketverbindung für das Hauptobjekt CScTCP.
    /// </summary>
    class CTCPServerThread : CMyBaseWorkerThread
    {
        // vom Main-Objekt gesetzte Parameter
        /// <summary>
        /// In diesem Property einzutragen ist der Port für die Serververbindung.
        /// </summary>
        internal ushort port { set { m_nPort = value; } }
        ushort m_nPort;

        /// <summary>
        /// In diesem Property einzutragen ist die IP-Adresse, an die der Socket bindet
        /// </summary>
        public IPAddress bindAddress { set { m_BindAddress = value; } }
        private IPAddress m_BindAddress = IPAddress.Any;

        /// <summary>
        /// Diese Klassenvariable dient zum Rückgabewert des Threads, die Socketverbindung
        /// wird also dem Hauptobjekt direkt zugewiesen und nicht erst über einen get-Befehl
        /// "angefragt".
        /// </summary>
        private CScTCP m_main;
        internal CScTCP main { set { m_main = value; } }

        protected override int workerMain()
        {
            try
            {
                // wird aus dem Thread heraus auf einen Client gewartet, ist
                // der Socket blockierend einzutragen
                m_main.serverSocket.Blocking = true;

                // Der Endpunkt ist die IP-Adresse mit 0 (also irgend-
                // ein IP-Adresse) und dem entsprechendem Port
                IPEndPoint ep = new IPEndPoint(m_BindAddress, m_nPort);

                // der Server-Socket "bindet" an die Endpunktadresse
                // und startet den Listen-Vorgang
                m_main.serverSocket.Bind(ep);
                m_main.serverSocket.Listen(10);

                while (!m_bTerminate)
                {
                    // im Falle von Status-Wechsel (z.B. von serverWaiting auf
                    // close) kommt der serverWaiting-Thread von der Blockade des
                    // Accept-Befehls los.
                    if (m_main.status != CScTCP.TStatus.serverWaiting)
                    {
                        Thread.Sleep(20);
                        continue;
                    }

                    
                    // ab hier blockiert der Thread, bis er von aussen entblockiert wird
                    m_main.clientSocket = m_main.serverSocket.Accept();

                    m_main.clientSocket.Blocking = true;
                    
                    // bereitstellen neuer Socket, um auf einen neuen Verbindungsaufbau 
                    // warten zu können
                    m_main.status = CScTCP.TStatus.serverAccepted;
                }
            }
            catch (Exception e)
            {
                Trace.WriteLine(e.Message);
                if (m_bTerminate)
                {
                    return 0;
                }

                m_main.serverSocket.Close();
                m_main.serverSocket = null;
            }

            return 0;
        }

        public override void stopThread()
        {
            base.stopThread();
            if (m_main.serverSocket != null)
                m_main.serverSocket.Close();
        }
    }

}
