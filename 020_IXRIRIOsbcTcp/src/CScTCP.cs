using System;
using System.Net.Sockets;
using System.Net;
using System.Text;
using System.IO;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Threading;
using Microsoft.Win32;

using IXRIRIO.BaseInterfaces;
using IXRIRIO.PureBaseTools;
using IXRIRIO.CommunicationUtils.Exceptions;

namespace IXRIRIO.sbcTcp
{
    /// <summary>
    /// TCP-Verbindung per .NET-Sockets
    /// </summary>
    public class CScTCP : IfSc
    {        
        /// <summary>
        /// Status der Verbindung
        /// </summary>
        internal enum TStatus
        {
            /// <summary>keine Verbindung</summary>
            nothing,
            /// <summary>wartende Serververbindung</summary>
            serverWaiting,
            /// <summary>wartende Clientverbindung</summary>
            clientWaiting,
            /// <summary>aufgebaute Verbindung</summary>
            connected,
            /// <summary>verbundener Server, der auf den Sockel zugreifen darf/muss</summary>
            serverAccepted
        };

        private string m_strLogPath = "";
        private StreamWriter m_LogStreamWriter;
        private bool m_bConnectionLost = false;
        private string m_strConnection = "";

        /// <summary>
        /// Socket für den Clientzugriff
        /// </summary>
        private Socket m_clientSocket;
        internal Socket clientSocket
        {
            get 
            { 
                // Lock auf m_ReconnectSync, so dass ein entsprechender Reconnect-Versuch
                // nicht im laufenden Betrieb durchgeführt wird, erst wenn kein einziger
                // anderer Thread noch irgendwie auf den Socket zugreift ist der Reconnect
                // möglich (der m_ReconnectSync-Lock darf nur mittels Range-Lock genutzt werden,
                // es ist nicht abzuschätzen, wie lange der Socket dann noch genutzt wird,
                // vor allem spielt die Performance bei der Socket-Anfrage eine Rolle)
                m_ReconnectSync.AcquireReaderLock(-1);

                try
                {
                    return m_clientSocket;
                }
                finally
                {
                    m_ReconnectSync.ReleaseReaderLock();
                }
            }
            set { m_clientSocket = value; }
        }

        /// <summary>
        /// Eigentlicher Serversocket, der auf Verbindungen wartet.
        /// </summary>
        private Socket m_serverSocket;
        internal Socket serverSocket
        {
            get { return m_serverSocket; }
            set { m_serverSocket = value; }
        }

        private CTCPClientThread m_clientThread = new CTCPClientThread();              // warten auf einen Server im Clientbetrieb
        private CTCPServerThread m_serverThread = new CTCPServerThread();              // warten auf einen Client im Serverbetrieb

        /// <summary>
        /// Variable zum Speichern den Status
        /// </summary>
        private volatile TStatus m_Status;

        /// <summary>
        /// Eingangsruffer
        /// </summary>
        private CInputQueue Inputbuffer = new CInputQueue();

        /// <summary>
        /// Übergang zu Threadbetrieb
        /// </summary>
        internal TStatus status
        {
            get { return m_Status; }
            set
            {
                // Synchronisierung beim Statuswechsel
                lock (this)
                {
                    // Statuswechsel
                    m_Status = value;

                    if (m_Status == TStatus.connected)
                    {
                        m_strLogPath = "";
                        RegistryKey rk = Registry.CurrentUser.OpenSubKey("Software\\IXRIRIO AG\\sbcTcp");
                        if (rk != null)
                        {
                            object objLogPath = rk.GetValue("Monitor");
                            if (objLogPath != null)
                            {
                                if (objLogPath is string)
                                {
                                    m_strLogPath = objLogPath.ToString();
                                    if (!m_strLogPath.EndsWith(@"\"))
                                    {
                                        m_strLogPath += @"\";
                                    }
                                }
                            }

                            object objDelay = rk.GetValue("Delay");
                            if (objDelay != null)
                            {
                                if (objDelay is int)
                                {
                                    m_nDelay = (int)objDelay;
                                }
                            }

                            object objSpeedLimit = rk.GetValue("SpeedLimit");
                            if (objSpeedLimit != null)
                            {
                                if (objSpeedLimit is int)
                                {
                                    m_nSpeedLimit = (int)objSpeedLimit;
                                }
                            }
                            rk.Close();
                        }

                        if (m_strLogPath != "")
                        {
                            if (m_LogStreamWriter != null)
                            {
                                m_LogStreamWriter.Close();
                                m_LogStreamWriter = null;
                            }
                            m_LogStreamWriter = new StreamWriter(
                                m_strLogPath + m_clientSocket.LocalEndPoint.ToString().Replace(":", "_") + "_at_" + CPerformanceCounter.getAbsoluteMS().ToString() + ".log"
                                , false, Encoding.ASCII);
                        }

                        m_strConnection = m_clientSocket.LocalEndPoint.ToString() + "  <->  " + m_clientSocket.RemoteEndPoint.ToString();
                        if (m_LogStreamWriter != null)
                        {
                            m_LogStreamWriter.WriteLine(m_strConnection);
                        }
                    }

                    if (m_Status == TStatus.clientWaiting)
                    {
                        m_strConnection = "client waiting for server";
                    }

                    if (m_Status == TStatus.serverWaiting)
                    {
                        m_strConnection = "server waiting for client";
                    }

                    if (m_Status == TStatus.serverAccepted)
                    {
                        m_strConnection = "server connected with client";
                    }

                    if (m_Status == TStatus.nothing)
                    {
                        if (m_LogStreamWriter != null)
                        {
                            m_LogStreamWriter.Close();
                            m_LogStreamWriter = null;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Destruktor
        /// </summary>
        ~CScTCP()
        {        
            close();

            if (m_serverThread.isRunning) 
            {
                m_serverThread.stopThread();
                m_serverThread.waitForTerminate();
            }
        }

        /// <summary>
        /// Schaltet den Server ein.
        /// </summary>
        public void server(string a_strAddress)
        {
            if (a_strAddress == null)
            {
                throw new NullReferenceException("a_strAddress darf nicht null sein");
            }

            lock (this)
            {
                // Server läuft schon
                if (status != TStatus.nothing)
                {
                    throw new CAlreadyInUseException(this);
                }

                // Schnittstellennummer auswerten <IP-Addresse>:<Port>
                try
                {
                    // Doppelpunkt oder Punkt in der Adresse? Wenn nicht, ist der Port direkt übergeben
                    int nPi = a_strAddress.IndexOf(":");
                    if (nPi <= 0)
                    {
                        m_serverThread.port = Convert.ToUInt16(a_strAddress);
                        m_serverThread.bindAddress = IPAddress.Any;
                    }
                    else
                    {
                        m_serverThread.port = Convert.ToUInt16(a_strAddress.Substring(nPi+1));
                        m_serverThread.bindAddress = IPAddress.Parse(a_strAddress.Substring(0, nPi));
                    }
                }
                catch
                {
                    throw new CIllegalPortException(this);
                }

                // Status "warten_Server"
                status = TStatus.serverWaiting;
                m_bConnectionLost = false;

                // Neuer Socket
                m_serverSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);

                m_serverThread.main = this;

                m_serverThread.startThread();

                m_strAddress = a_strAddress;
                m_bServer = true;
            }
        }

        /// <summary>
        /// Schaltet den Client ein
        /// </summary>
        /// <param name="a_strAddress"></param>
        public void client(string a_strAddress)
        {
            lock (this)
            {
                // Parsen des Strings, um hostname und Port zu erkennen
                if (a_strAddress.IndexOf(':') < 0)
                {
                    throw new CIllegalPortException(this);
                }

                int port = 0;
                try
                {
                    port = Convert.ToUInt16(a_strAddress.Substring(a_strAddress.IndexOf(':') + 1));
                }
                catch
                {
                    throw new CIllegalPortException(this);
                }
                string host = a_strAddress.Substring(0, a_strAddress.IndexOf(':'));

                IPAddress ip = null;
                try
                {
                    ip = IPAddress.Parse(host);
                    m_clientThread.address = new IPEndPoint(ip, port);
                }
                catch (FormatException)
                {
                    try
                    {
                        IPHostEntry hostEntry = Dns.GetHostEntry(host);
                        IPAddress hostIp = hostEntry.AddressList[0];
                        foreach (IPAddress a in hostEntry.AddressList)
                        {
                            if (a.AddressFamily == AddressFamily.InterNetwork)
                            {
                                hostIp = a;
                                break;
                            }
                        }
                        m_clientThread.address = new IPEndPoint(hostIp, port);
                    }
                    catch (Exception)
                    {
                        throw new CNoAnswerException(this);
                    }
                }

                // Verbindung läuft schon
                if (status != TStatus.nothing)
                {
                    throw new CAlreadyInUseException(this);
                }

                m_bConnectionLost = false;

                // neuen Socket aktivieren
                m_clientSocket = new Socket(AddressFamily.InterNetwork,SocketType.Stream,ProtocolType.Tcp);

                // die Klassenvariablen für den Thread
                m_clientThread.main             = this;

                // Start des Threads zum Aufbau der Clientverbindung
                status = TStatus.clientWaiting;

                // Verbindungsthread starten
                m_clientThread.startThread();

                m_strAddress = a_strAddress;
                m_bServer = false;
            }
        }

        /// <summary>
        /// Liefert den Namen der Schnittstelle zurück.
        /// </summary>
        public string address
        {
            get
            {
                return m_strAddress;
            }
        }
        private string m_strAddress;

        /// <summary>
        /// Schliesst die serielle Verbindung und sorgt gleichzeitig dafür, dass die laufenden Threads
        /// terminieren.
        /// </summary>
        public void close()
        {
            // Wenn gerade ein Reconnect-Versuch läuft, muss dieser auf das Ende
            // der Close-Operation warten, da der Socket in dieser Operation recht unvorhersehbar
            // verändert wird
            m_ReconnectSync.AcquireReaderLock(-1);
            m_strConnection += " closed";

            try
            {
                // Socket und Thread back to nothing
                switch (status)
                {
                    case TStatus.nothing: break;

                    case TStatus.connected:
                        if (m_clientSocket.Connected)
                        {
                            lock (this)
                            {
                                m_clientSocket.Shutdown(SocketShutdown.Both);
                                m_clientSocket.Close();
                            }
                        }
                        else
                        {
                            lock (this)
                            {
                                m_clientSocket.Close();
                            }
                        }
                        break;

                    case TStatus.serverWaiting:
                        lock (this)
                        {
                            m_serverThread.stopThread();
                            m_serverThread.waitForTerminate();
                        }
                        break;

                    case TStatus.serverAccepted:
                        lock (this)
                        {
                            m_serverThread.stopThread();
                            m_serverThread.waitForTerminate();
                            m_clientSocket.Close();
                        }
                        break;

                    case TStatus.clientWaiting:
                        lock (this)
                        {
                            m_clientThread.stopThread();
                            m_clientThread.waitForTerminate();
                        }
                        break;
                }
            }
            catch { }
            finally
            {
                // Globale Klassenvariablen zurücksetzen
                lock (this)
                {
                    m_clientSocket = null;
                    m_serverSocket = null;
                    status = TStatus.nothing;
                }

                // der Reconnect-Zugriff ist wieder aktiv
                m_ReconnectSync.ReleaseReaderLock();
            }
        }

        /// <summary>
        /// Fragt ab, ob noch eine Verbindung besteht.
        /// </summary>
        public bool isConnectedEx(bool a_bDefaultValue)
        {
            m_ReconnectSync.AcquireReaderLock(-1);

            try
            {
                if (m_clientSocket == null)
                {
                    return false;
                }

                if (status != TStatus.connected)
                {
                    return false;
                }

                // wir kommen nicht in die Verbindung, wenn die Verbindung genutzt wird
                // und davon ausgehen, dass sie in Ordnung ist
                if (!Monitor.TryEnter(this))
                {
                    return a_bDefaultValue;
                }

                if (m_clientSocket == null)
                {
                    Monitor.Exit(this);
                    return false;
                }

                try
                {
                    // der Test ob die Verbindung steht, benötigt manchmal einige Zeit,
                    // deswegen auch in einen Try-Block einbinden
                    try
                    {                        
                        if (m_clientSocket.Poll(1, SelectMode.SelectRead))
                        {
                            if (m_clientSocket.Available == 0)
                            {
                                m_bConnectionLost = true;
                                return false;
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        Trace.WriteLine(e.Message);
                    }

                    // für eine manchmal auftretende, nicht vorhersagbare Exception
                    if (m_clientSocket == null)
                    {
                        m_bConnectionLost = true;
                        close();
                        return false;
                    }
                    if (!m_clientSocket.Connected)
                    {
                        m_bConnectionLost = true;
                        close();
                        return false;
                    }
                    return true;
                }
                finally
                {
                    Monitor.Exit(this);
                }
            }
            catch
            {                
                return false;
            }
            finally
            {
                m_ReconnectSync.ReleaseReaderLock();
            }
        }
        public bool isConnected
        {
            get
            {
                return isConnectedEx(true);
            }
        }

        /// <summary>
        /// Fragt ab, ob ein Server läuft.
        /// </summary>
        public bool isServer
        {
            get 
            {
                return m_bServer;
            }
        }

        private bool m_bServer;

        /// <summary>
        /// Liest die angegebene Anzahl von Zeichen. Die Bytes werden wieder auf den Eingangspuffer
        /// zurück geschrieben.
        /// </summary>
        /// <param name="a_nCount"> Anzahl der zu lesenden Bytes </param>
        /// <param name="a_bMustHaveSize"> 
        /// Egal ob es die Funktion in der verlangten Zeit schafft alle Daten einzulesen,
        /// trotzdem versucht die Anzahl der vom Methodenaufruf zurückgelieferten Daten
        /// (bei Fehler im Extremfall gar keine -> NullReference) auf die angegebene Größe
        /// zu bringen.
        /// </param>
        /// <param name="a_nTimeout"> Dauer in ms, in der die Antwort komplett erfolgt sein muss </param>
        /// <param name="a_bThrowExceptions"> Werden sollen/müssen Exceptions geworfen werden? </param>
        /// <returns> Daten </returns>
        public byte[] peekBytes(int a_nCount, bool a_bMustHaveSize, int a_nTimeout, bool a_bThrowExceptions)
        {
            byte[] buffer = readBytes(a_nCount, a_bMustHaveSize, a_nTimeout, a_bThrowExceptions);
            if (buffer != null)
            {
                for (int i = buffer.Length - 1; i >= 0; i--)
                {
                    Inputbuffer.enqueueAtExit(buffer[i]);
                }
            }
            return buffer;
        }

        public byte[] readBytes(int a_nCount, bool a_bMustHaveSize, int a_nTimeout)
        {
            return readBytes(a_nCount, a_bMustHaveSize, a_nTimeout, true);
        }
        
        // die Synchronisierung geschieht manuell
        #pragma warning disable 420
        
        /// <summary>
        /// Liest die angebene Anzahl Bytes. Dieser Versuch blockiert, bis die Zeichen im 
        /// angebenen Zeitintervall eingetroffen sind oder das Zeitintervall abgelaufen
        /// ist. Es wird jedoch keine Exception geworfen, wenn nicht alle
        /// Daten gelesen wurden, diese werden dann in den internen Buffer geschrieben.
        /// Alternativ werden ebenfalls keine Daten zurückgeliefert falls nicht alle vorhanden
        /// sind.
        /// </summary>
        /// <param name="a_nCount"> Anzahl der Bytes </param>
        /// <param name="a_bMustHaveSize"> 
        /// Wenn nicht alle verlangten Daten gelesen werden können,
        /// werden die Daten, welche trotzdem eingelesen werden können
        /// wieder in den Buffer geschrieben und ein null-Pointer zurückgegeben
        /// (Alternativ falls uninteressant, kann der Aufrufer der Methode anhand 
        /// der Größe des zurückgegebenen Arrays) erkennen, ob er alle verlangten
        /// Daten zurückbekommen hat
        /// </param>
        /// <param name="a_nTimeout"> Dauer in ms, in der die Antwort komplett erfolgen muss </param>
        /// <param name="a_bThrowExceptions"> Werden Exceptions geworfen? </param>
        /// <returns> Daten</returns>
        public byte[] readBytes(int a_nCount, bool a_bMustHaveSize, int a_nTimeout, bool a_bThrowExceptions)
        {
            if (a_nCount <= 0)
            {
                throw new ArgumentException("Der Parameter darf nicht kleiner oder gleich 0 sein","a_nCount");
            }
            if (a_nTimeout <= 0)
            {
                throw new ArgumentException("Der Parameter darf nicht kleiner oder gleich 0 sein", "a_nTimeout");
            }

            lock (this)
            {
                if (status != TStatus.connected)
                {
                    if (!a_bThrowExceptions) return null;

                    if (m_bConnectionLost)
                    {
                        throw new CConnectionLostException(this);
                    }
                    else
                    {
                        throw new CNotConnectedException(this);
                    }
                }

                // Wenn gerade ein Reconnect versucht wird, muss darauf gewartet werden
                m_ReconnectSync.AcquireReaderLock(-1);

                try
                {
                    // bei Verbindungsverlust kann die Methode Pecting ein false liefern
                    // die Abfrage nach dem Zustand des Sockets wird speziell innerhalb des
                    // Try-Blockes ausgeführt. Im Falle eines Fehlers wird versucht, den Socket
                    // neu einzurichten
                    if (!m_clientSocket.Connected)
                    {
                        throw new SocketException();
                    }

                    // einzulegendes Array
                    byte[] retVal = new byte[a_nCount];
                    int nCountToGo = a_nCount;                   // Leseumfang

                    // zunächst den Inputbuffer ausleeren
                    if (Inputbuffer.count > 0)
                    {
                        int nMax = Math.Min(Inputbuffer.count,a_nCount);
                        for (int i = 0; i < nMax; i++)
                        {
                            retVal[i] = Inputbuffer.dequeue();
                        }
                        nCountToGo -= nMax;
                        if (nCountToGo == 0)
                        {
                            return retVal;
                        }
                    }

                    DateTime start = DateTime.Now;
                    do
                    {
                        // Einlesen mit Blockierung, trotzdem muss die zeitliche Dauer
                        // im Auge behalten werden, da nicht ausreichend explizit nach
                        // Zeichen geforscht wird (siehe Netframework-Doku)
                        if (m_clientSocket.Poll(a_nTimeout * 1000, SelectMode.SelectRead))
                        {
                            // liegen noch Bytes vor?
                            if (m_clientSocket.Available > 0)
                            {
                                int nReceiveOffset = a_nCount - nCountToGo;
                                int nBytesIncrement = m_clientSocket.Receive(retVal, a_nCount - nCountToGo, nCountToGo, SocketFlags.None);

                                if (m_LogStreamWriter != null)
                                {
                                    StringBuilder sb = new StringBuilder();
                                    sb.Append("Received (" + CPerformanceCounter.getAbsoluteMS() + "): ");
                                    for (int iii = 0; iii < nBytesIncrement; iii++)
                                    {
                                        string str = retVal[nReceiveOffset + iii].ToString("X");
                                        if (str.Length < 2)
                                        {
                                            str = "0" + str;
                                        }
                                        sb.Append(str);
                                        sb.Append(" ");
                                    }
                                    m_LogStreamWriter.WriteLine(sb.ToString());
                                    m_LogStreamWriter.Flush();
                                }

                                nCountToGo -= nBytesIncrement;
                            }
                            else
                            {
                                close();
                                m_bConnectionLost = true;
                                if (!a_bThrowExceptions) return null;
                                throw new CConnectionLostException(this);
                            }
                        }

                        if ((nCountToGo == 0) || (!a_bMustHaveSize)) break;
                    } while (a_nTimeout > (DateTime.Now - start).TotalMilliseconds);

                    // haben wir ein bischen was gefunden?
                    if ((a_bMustHaveSize) && (nCountToGo > 0))
                    {
                        // prima, aber wir legen die Zeichen wieder auf den Buffer zurück
                        for (int i = 0; i < a_nCount - nCountToGo; i++)
                        {
                            Inputbuffer.enqueue(retVal[i]);
                        }

                        return null;
                    }

                    if (nCountToGo == a_nCount)
                    {
                        return null;
                    }

                    if (nCountToGo > 0)
                    {
                        byte[] rv = new byte[a_nCount - nCountToGo];
                        for (int i = 0; i < a_nCount - nCountToGo; i++)
                        {
                            rv[i] = retVal[i];
                        }
                        retVal = rv;
                    }

                    return retVal;
                }
                catch (Exception e)
                {
                    Trace.WriteLine(e.Message);

                    close();
                    m_bConnectionLost = true;
                    if (!a_bThrowExceptions) return null;
                    throw new CConnectionLostException(this);
                }
                finally
                {
                    // der Reconnect-Zugriff ist wieder aktiv
                    m_ReconnectSync.ReleaseReaderLock();
                }
            }
        }

        /// <summary>
        /// Schreibt ein Array an Bytes.
        /// </summary>
        /// <param name="a_Buffer">Parameter</param>
        public void writeBytes(byte[] a_Buffer)
        {
            if (a_Buffer == null)
            {
                throw new NullReferenceException("a_Buffer darf nicht null sein");
            }

            // Wenn gerade ein Reconnect versucht wird, muss darauf gewartet werden
            m_ReconnectSync.AcquireReaderLock(-1);

            try
            {
                if (status != TStatus.connected)
                {
                    if (m_bConnectionLost)
                    {
                        throw new CConnectionLostException(this);
                    }
                    else
                    {
                        throw new CNotConnectedException(this);

                    }
                }

                // Senden
                // bei Verbindungsverlust kann die Methode Send eine Exception mit der 
                // Meldung "existing connection was forcibly closed by the remote" ausgeben,
                // ein Socket-Exception wird geworfen, worauf versucht wird, den Socket
                // neu einzurichten
                try
                {
                    if (!m_clientSocket.Connected)
                    {
                        throw new SocketException();
                    }

                    // Begrenzung der Übertragungsrate
                    int nDelay = m_nDelay + a_Buffer.Length * 1000 / m_nSpeedLimit;
                    if (nDelay > 20)
                    {
                        System.Threading.Thread.Sleep(nDelay);
                    }

                    m_clientSocket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.SendTimeout, 15000 + a_Buffer.Length);
                    
                    m_clientSocket.Send(a_Buffer);

                    if (m_LogStreamWriter != null)
                    lock (this)
                    {
                        if (m_LogStreamWriter != null)
                        {
                            StringBuilder sb = new StringBuilder();
                            sb.Append("Send    (" + CPerformanceCounter.getAbsoluteMS() + "): ");
                            foreach(byte b in a_Buffer)
                            {
                                string str = b.ToString("X");
                                if (str.Length < 2)
                                {
                                    str = "0" + str;
                                }
                                sb.Append(str);
                                sb.Append(" ");
                            }
                            m_LogStreamWriter.WriteLine(sb.ToString());
                            m_LogStreamWriter.Flush();
                        }
                    }
                }
                catch
                {
                    close();

                    throw new CConnectionLostException(this);
                }
            }
            finally
            {
                // der Reconnect-Zugriff ist wieder aktiv
                m_ReconnectSync.ReleaseReaderLock();
            }
        }
        #pragma warning restore 420

        /// <summary>
        /// Liefert im Serverbetrieb eine Verbindung zu einem verbundenen Client.
        /// </summary>
        /// <returns> Referenz auf die neue Verbindung, null im Fehlerfalle.</returns>
        public IfSc getServerConnection()
        {
            lock (this)
            {
                if (status != TStatus.serverAccepted)
                {
                    return null;
                }
                CScTCP newSc = new CScTCP();
                newSc.clientSocket = clientSocket;
                newSc.status = TStatus.connected;
                newSc.m_bServer = true;
                status = TStatus.serverWaiting;
                return newSc;
            }
        }

        /// <summary>
        /// Reconnect auf eine bestehende Verbindung
        /// </summary>
        public void reconnect()
        {
            m_ReconnectSync.AcquireWriterLock(-1);

            // eine laufende Transmit-, Receive- oder Close-Operation soll auf das
            // Ende dieser Methode warten bis sie fortfährt
            try
            {
                // eine mögliche Exception beim Zugriff auf den alten Socket löst den
                // Fallback auf das close() aus -> so wie in allen anderen Exceptionfällen
                EndPoint oldEP = m_clientSocket.RemoteEndPoint;
                m_clientSocket.Close();
                m_clientSocket = new Socket(AddressFamily.InterNetwork,SocketType.Stream,ProtocolType.Tcp);
                m_clientSocket.Blocking = true;

                m_clientSocket.Connect(oldEP);

                // die Connect-Methode wird bei fehlgeschlagener Verbindung nicht mit einer Exception beantwortet,
                // so dass zur Sicherheit eine zusätzliche isConnected-Abfrage durchzuführen ist.
                // Offenbar kann das Connection-Flag nur an der Originalverbindung detektiert werden,
                // ein erneuter Verbindungsaufbau z.B. direkt nach dem Ziehen des Kabels führt nicht zum Fehler
                if (!m_clientSocket.Connected)
                {
                    throw new Exception();
                }
            }
            catch (Exception)
            {
                close();
                throw new CConnectionLostException(this);
            }
            finally
            {
                // der Reconnect-Zugriff ist wieder aktiv
                m_ReconnectSync.ReleaseWriterLock();
            }
        }

        private int m_nDelay;
        private int m_nSpeedLimit                       = int.MaxValue;

        /// <summary>
        /// Sperrt einen parallen Reconnect-Versuch
        /// </summary>
        private ReaderWriterLock m_ReconnectSync = new ReaderWriterLock();

        /// <summary>
        /// Liefert den *echten* TCPClient-Socket, so dass z.B. direkt die AddressFamily oder das
        /// neudeklarieren der Connections möglich wird
        /// </summary>
        /// <returns>Client-Socket</returns>
        public System.Net.Sockets.Socket getClientSocket()
        {
            return m_clientSocket;
        }
    }
}
