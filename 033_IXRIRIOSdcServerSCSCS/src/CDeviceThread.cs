using System;
using System.Reflection;
using System.Threading;
using System.Collections;
using System.Windows.Forms;

using IXRIRIO.CommunicationUtils;
using IXRIRIO.CommunicationUtils.Exceptions;
using IXRIRIO.BaseTools;
using IXRIRIO.GenericSCM;
using IXRIRIO.PureBaseTools;

namespace IXRIRIO.Sdc_Server.SCS_CS
{
    /// <summary>
    /// Die Klasse besitzt einen Thread zu einem Device.
    /// </summary>
    public class CDeviceThread : CMyWorkerThread
    {
        /// <summary>
        /// Wenn <see cref="m_nCommandForDeviceThread"/> auf diesem Wert steht, fragt der Thread bei der nächsten Gelegenheit nach,
        /// ob das Device angeschlossen ist.
        /// </summary>
        private const int COMMAND_IS_DEVICE_CONNECTED = 1;

        /// <summary>
        /// Die Schnittstelle, die der Device-Thread benutzt, um mit dem Device zu kommunizieren.
        /// </summary>
        private IfSdcSmall m_IfSdcSmall;
        /// <summary>
        /// Die Schnittstelle, die der Device-Thread benutzt, um Commons vom Device zu erfragen.
        /// </summary>
        private IfSdcS m_IfSdcS;
        /// <summary>
        /// Die erweiterte Schnittstelle, die der Device-Thread benutzt, um mit dem Device zu kommunizieren.
        /// Kann null sein, wenn das Device Modul diese Schnittstelle nicht implementiert.
        /// </summary>
        private IfSdcSmallEx m_IfSdcSmallEx;
        /// <summary>
        /// Die erweiterte Schnittstelle, die der Device-Thread benutzt, um mit dem Device zu kommunizieren.
        /// Kann null sein, wenn das Device Modul diese Schnittstelle nicht implementiert.
        /// </summary>
        private IfSdcSmallExCyclic m_IfSdcSmallExCyclic;
        /// <summary>
        /// Die Logging-Schnittstelle, die der Device-Thread benutzt, um interne Logging-Informationen
        /// vom Device-Modul abzuholen.
        /// Kann null sein, wenn das Device-Modul diese Schnittstelle nicht implementiert.
        /// </summary>
        private IfSdcLogging m_IfSdcLogging;
        /// <summary>
        /// Das <see cref="IDisposable"/> Interface des verwendeten Device-Moduls.
        /// Null, wenn das Device Modul das Interface nicht implementiert.
        /// </summary>
        private IDisposable m_IDisposable;
        /// <summary>
        /// Zuständig für das Loggen, bekommt die Werte vom Basisprogramm (Benutzereinstellung).
        /// </summary>
        private CLogging m_Logging;
        /// <summary>
        /// Die CLSID des vom Symbolic-Server geladenen Device-Moduls.
        /// </summary>
        private volatile string m_strTargetCLSID;
        /// <summary>
        /// Position in der <see cref="m_MonitorFunctions"/> auf die als nächstes zugegriffen wird.
        /// </summary>
        private volatile int m_nMonitorFunctionsPos;
        /// <summary>
        /// Speichert ob das Device derzeit angeschlossen ist.
        /// </summary>
        private volatile bool m_bIsDeviceConnected;
        /// <summary>
        /// Speichert ob das Logging vom Benutzer angeschaltet wurde.
        /// </summary>
        private volatile bool m_bEnableLogging;
        /// <summary>
        /// Wird jedesmal true wenn der Thread asynchrone Aktionen im Device durchführt.
        /// </summary>
        private volatile bool m_bAsyncGroupAction;
        /// <summary>
        /// Sobald der ConnectionString angegeben wird (nicht wenn sich DeviceModul ändert),
        /// holen wir uns die Devices für die Verbindung.
        /// Wenn dann noch ein Client angemeldet ist, lassen wir das DeviceModul verbinden.
        /// </summary>
        private bool m_bConnected;
        /// <summary>
        /// Für logging-Zwecke und Zwischenspeicherung.
        /// </summary>
        private string m_strConnection;

        /// <summary>
        /// Wird geladen sobald der ConnectionString angegeben wird.
        /// </summary>
        private CScheduler m_Scheduler;
        /// <summary>
        /// Wird auf true gesetzt wenn der Thread intern beschlossen hat das die Threadloop verlassen wird (wegen zu wenig clients usw...).
        /// </summary>
        private bool m_bSelfTerminateInProgess;

        /// <summary>
        /// Die Kommunikationsparameter die zur internen Speicherung verwendet werden.
        /// </summary>
        private string[] m_strCommunicationParams = new string[0];
        /// <summary>
        /// Die Device-Parameter die zur internen Speicherung verwendet werden.
        /// </summary>
        private string[] m_strDeviceParams = new string[0];

        /// <summary>
        /// Hierin stehen die Items die bereits vom Device-Thread angelegt wurden.
        /// </summary>
        private Hashtable m_Items = new Hashtable(512);
        /// <summary>
        /// Über diese Variable wird eine Kommando zum ausführen an den Thread übergeben:
        /// -1: Kein Kommando ansteht.
        /// 1:  Der Thread soll überprüfen ob das Device angeschlossen ist und das Resultat in <see cref="m_bIsDeviceConnected"/> hinterlegen.
        /// </summary>
        private volatile int m_nCommandForDeviceThread = -1;
        /// <summary>
        /// Die zyklische Leseschleife.
        /// </summary>
        private CCyclicQueue m_CyclicQueue = new CCyclicQueue();
        /// <summary>
        /// Die FiFo für blockierende Lesevorgänge.
        /// </summary>
        private CFiFo m_ReadQueue = new CFiFo();
        /// <summary>
        /// Die FiFo für blockierende Schreibvorgänge.
        /// </summary>
        private CFiFo m_WriteQueue = new CFiFo();
        /// <summary>
        /// Zeitpunkt der letzten Aktion mit dem Device.
        /// </summary>
        private DateTime m_LastAction = DateTime.MinValue;
        /// <summary>
        /// Liste der registrierten Monitorfunktionen.
        /// </summary>
        private ArrayList m_MonitorFunctions = new ArrayList();
        /// <summary>
        /// Die angemeldeten TCP-Threads.
        /// </summary>
        private ArrayList m_TCPThreads = new ArrayList();
        /// <summary>
        /// Der Notification Manager, der IfSCNotifier und InterCom erlaubt.
        /// </summary>
        private CNotifyManager m_NotifyManager = new CNotifyManager();
        /// <summary>
        /// Hash Tabelle mit allen fehlermeldungen der Items. 
        /// Es wird bei jedem fehlerhaftem wiederlesen/-schreiben eine neue Meldung gespeichert.
        /// Diese kann zu einem Item mit <see cref="IfSdcSmallEx"/> erfragt werden.
        /// </summary>
        private Hashtable m_ItemErrorHashTable = new Hashtable();
        /// <summary>
        /// Auf diesem Event-Locker wird gewartet bis die Leseanfrage die zuerst an das Device geschickt
        /// wurde endlich von ihm bearbeitet wird, so werden die Sync-Lesefunktionen blockiert.
        /// </summary>
        private AutoResetEvent m_resultEvent = new AutoResetEvent(false);

		/// <summary>
		/// Der Konstruktor.
		/// </summary>
        /// <param name="a_Form">Das Hauptfenster der Anwendung.</param>
		public CDeviceThread(Form a_Form) : base((CWinFormsInvokeWrapper)a_Form)
		{
		}

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="a_thread">The calling thread.</param>
        public CDeviceThread(CMyWorkerThread a_thread) : base(a_thread)
        {
        }

        /// <summary>
        /// Merkt sich einen Fehler passend zum übergebenen Item.
        /// Alte Fehler werden gelöscht.
        /// </summary>
        /// <param name="item">Das Item.</param>
        /// <param name="a_strError">Der Fehler.</param>
        private void setItemError(CItem item, string a_strError)
        {
            if (m_ItemErrorHashTable.ContainsKey(item.ToString()))
            {
                m_ItemErrorHashTable.Remove(item.ToString());
            }
            m_ItemErrorHashTable.Add(item.ToString(), a_strError);
        }

        /// <summary>
        /// Liefert den letzten aufgetretenen Fehler als Fehler-String in der Sprache <c>a_strLanguage</c>.
        /// Wenn kein Fehler aufgetreten ist, wird ein leerer String geliefert.
        /// </summary>
        /// <param name="a_strLanguage">Die Sprache.</param>
        /// <returns>Liefert den letzten aufgetretenen Fehler als Fehler-String.</returns>
        public string getLastError(string a_strLanguage)
        {
            lock (this)
            {
                m_IfSdcSmall.setLanguage(a_strLanguage);
                return m_IfSdcSmall.getLastError();
            }
        }

        /// <summary>
        /// Liefert den letzten asynchronen Fehler eines Items als Fehler-String in der Sprache <c>a_strLanguage</c>.
        /// Wenn kein Fehler aufgetreten ist, wird ein leerer String geliefert.
        /// </summary>
        /// <param name="a_strItem">Das Item.</param>
        /// <param name="a_strLanguage">Die Sprache.</param>
        /// <returns></returns>
        public string getLastItemError(string a_strItem, string a_strLanguage)
        {
            lock (this)
            {
                string strError = null;
                m_IfSdcSmall.setLanguage(a_strLanguage);

                // Bei IfSdcExS bei asynchronen Fehlern IfSdcExS.getLastItemError aufrufen.
                if (m_IfSdcSmallEx != null)
                {
                    strError = m_IfSdcSmallEx.getLastItemError(a_strItem);
                }
                // Bei IfSdcS Fehlermessage aus selbst gemanagter Hashtable beziehen!
                else
                {
                    strError = (string)m_ItemErrorHashTable[a_strItem];
                }
                
                if (strError != null)
                {
                    return strError;
                }
                else
                {
                    return "";
                }
            }
        }

        /// <summary>
        /// Der Name des Thread, verwendet für den String-overload.
        /// </summary>
        /// <returns>Der Name des Thread, verwendet für den String-overload.</returns>
        public override string ToString()
        {
            if (m_strDeviceParams != null && m_strDeviceParams.Length > 0)
            {
                return "DeviceThread " + m_strDeviceParams[0];
            }
            else
            {
                return "DeviceThread uninit";
            }
        }

        /// <summary>
        /// Prüft ob die Parameter für diesen Thread passen, wenn ja kann <see cref="CTCPThread"/> auf ihn zugreifen.
        /// </summary>
        /// <param name="a_strCommunicationParams">Die Kommunikationsparameter.</param>
        /// <param name="a_strDeviceParams">Die Device-Parameter.</param>
        /// <param name="a_strConnection">Der Device-Connectionstring.</param>
        /// <returns>Passen die Parameter so liefert die Funktion true.</returns>
        public bool fittingParams(string[] a_strCommunicationParams, string[] a_strDeviceParams, string a_strConnection)
        {
            if (a_strConnection != m_strConnection)
            {
                return false;
            }
            return m_IfSdcS.isParamsetCompatible(a_strCommunicationParams, a_strDeviceParams);
        }

        /// <summary>
        /// Gibt an ob im Device Thread eingenverantwortlich beschlossen wurde das der
        /// Thread beendet wird (wegen zu wenig Clients usw...).
        /// </summary>
        public bool selfTerminateInProgress
        {
            get
            {
                return m_bSelfTerminateInProgess;
            }
        }

        /// <summary>
        /// Gibt die Anzahl angemeldeter TCP Threads an.
        /// </summary>
        /// <returns>Anzahl angemeldeter TCP Threads.</returns>
        public int getTCPThreadCount()
        {
            return m_TCPThreads.Count;
        }

        /// <summary>
        /// Gibt den Notification Manager zurück, der für InterCom oder IfSCNotifer benötigt wird.
        /// </summary>
        public CNotifyManager notifyManager
        {
            get
            {
                return m_NotifyManager;
            }
        }

        /// <summary>
        /// Gibt <see cref="m_IfSdcSmall"/> zurück.
        /// </summary>
        public IfSdcSmall IfSdcSmall
        {
            get
            {
                return m_IfSdcSmall;
            }
        }

        /// <summary>
        /// Gibt <see cref="m_ReadQueue"/> zurück.
        /// </summary>
        public CFiFo readQueue
        {
            get
            {
                return m_ReadQueue;
            }
        }

        /// <summary>
        /// Gibt <see cref="m_WriteQueue"/> zurück.
        /// </summary>
        public CFiFo writeQueue
        {
            get
            {
                return m_WriteQueue;
            }
        }

        /// <summary>
        /// Gibt <see cref="m_CyclicQueue"/> zurück.
        /// </summary>
        public CCyclicQueue cyclicQueue
        {
            get
            {
                return m_CyclicQueue;
            }
        }
        /// <summary>
        /// Setzt das Flag, welches Loggen anschaltet.
        /// </summary>
        public bool enableLogging
        {
            set
            {
                m_bEnableLogging = value;
                try
                {
                    // Unterstütz das Device-Modul des Device-Threads Logging?
                    if (m_IfSdcLogging != null)
                    {
                        if(m_bEnableLogging)
                        {
                            m_IfSdcLogging.startLogging();
                        }
                        else
                        {
                            m_IfSdcLogging.stopLogging();
                        }
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Attribut Logging.
        /// </summary>
        public CLogging logging
        {
            get
            {
                return m_Logging;
            }
            set
            {
                m_Logging = value;
            }
        }

        /// <summary>
        /// Prüft und ließt interne Logging Informationen vom Device-Modul des Device-Thread aus
        /// und fügt diese zum Server-Logging hinzu.
        /// </summary>
        public void integrateDeivceModuleLog()
        {
            // Hat das Device-Modul des Device-Threads das Logging-Interface implementiert?
            if (m_IfSdcLogging != null)
            {
                // Logging vom Benutzer eingeschaltet?
                if (m_bEnableLogging)
                {
                    try
                    {
                        // Lese das interne Logging vom Device-Modul des Threads aus.
                        string[] strTime;
                        string[] strModuleName;
                        int[] nPriority;
                        long[] nThreadIDs;
                        m_IfSdcLogging.getLog(out strTime, out strModuleName, out nPriority, out nThreadIDs);
                        // Füge alle internen Logeinträgee vom Device-Modul dem Server-Logging hinzu.
                        for (int i = 0; i < strTime.Length; i++)
                        {
                            m_Logging.addLogLine(strModuleName[i], strTime[i], nPriority[i], this, nThreadIDs[i]);
                        }
                    }
                    catch
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Setzt den ConnectionString beim Device-Modul.
        /// </summary>
        public string connectionParam
        {
            get
            {
                return m_IfSdcS.getConnection() ?? m_strConnection;
            }
            set
            {
                if(m_IfSdcS != null)
                {
                    m_IfSdcS.setConnection(value);
                }
                m_strConnection = value;

                // TCP Threads über die Änderung Informieren.
                for (int i = 0; i < m_TCPThreads.Count; i++)
                {
                    if (m_TCPThreads[i] != null)
                    {
                        CTCPCommunicationThread thread = (CTCPCommunicationThread)m_TCPThreads[i];
                        thread.connectionParam = m_strConnection;
                    }
                }

                CScheduler scheduler = ((CSCSDlg)(Control)(CWinFormsInvokeWrapper)m_IInvokeObject).getScheduler(m_strConnection);
                if(scheduler != m_Scheduler)
                {
                    // Ist Device (schon) verbunden?
                    if(m_bConnected)
                    {
                        m_Scheduler.removeDeviceThread(this);
                        scheduler.addDeviceThread(this);
                    }

                    m_Scheduler = scheduler;
                }
            }
        }

        /// <summary>
        /// Setzt die Kommunikationsparameter beim Device-Modul.
        /// </summary>
        public string[] communicationParams
        {
            get
            {
                m_strCommunicationParams = m_IfSdcS.getCommunicationParams() ?? m_strCommunicationParams;
                return m_strCommunicationParams;
            }
            set
            {
                if(m_IfSdcS != null)
                {
                    m_IfSdcS.setCommunicationParams(value);
                }
                m_strCommunicationParams = value;

                // TCP Threads über die Änderung Informieren.
                for (int i = 0; i < m_TCPThreads.Count; i++)
                {
                    if (m_TCPThreads[i] != null)
                    {
                        CTCPCommunicationThread thread = (CTCPCommunicationThread)m_TCPThreads[i];
                        thread.communicationParams = m_strCommunicationParams;
                    }
                }
            }
        }

        /// <summary>
        /// Der Name des Moduls.
        /// </summary>
        public string moduleName
        {
            get
            {
                return m_IfSdcSmall.getModuleName();
            }
        }

        /// <summary>
        /// Setzt die Device-Parameter beim Device-Modul.
        /// </summary>
        public string[] deviceParams
        {
            get
            {
                m_strDeviceParams = m_IfSdcS.getDeviceParams() ?? m_strDeviceParams;
                return m_strDeviceParams;
            }
            set
            {
                if(m_IfSdcS != null)
                {
                    m_IfSdcS.setDeviceParams(value);
                }
                m_strDeviceParams = value;

                // TCP Threads über die Änderung Informieren.
                for (int i = 0; i < m_TCPThreads.Count; i++)
                {
                    if (m_TCPThreads[i] != null)
                    {
                        CTCPCommunicationThread thread = (CTCPCommunicationThread)m_TCPThreads[i];
                        thread.deviceParams = m_strDeviceParams;
                    }
                }
            }
        }

        /// <summary>
        /// Lädt das Device-Modul vom Symbolic Server.
        /// </summary>
        /// <param name="a_strTargetCLSID">Die CLSID die geladen weden soll.</param>
        public void loadDeviceModule(string a_strTargetCLSID)
        {
            m_strTargetCLSID = a_strTargetCLSID;

            // Lade das Device-Modul per .NET.
            try
            {
                Assembly assembly = Assembly.Load(a_strTargetCLSID);

                Type[] types = assembly.GetTypes();
                foreach (Type t in types)
                {
                    // Prüfe ob Klasse das Interface IfSdcSmall implementiert.
                    // Das Vorhandensein des Interface im Device-Modul wird bereits vom
                    // Symbolic Server überprüft.
                    if (t.IsClass && (t.GetInterface("IfSdcSmall") != null))
                    {
                        // Device-Modul Instanzieren.
                        m_IfSdcSmall = (IfSdcSmall)Activator.CreateInstance(t);
                        break;
                    }
                }

                m_IfSdcS = (IfSdcS)m_IfSdcSmall;
            }
            catch (System.Exception)
            {
                throw new CModuleNotLoadException(this);
            }

            // Interfaces des Device-Threads und Devie-Modul auf verschiedene optionale Interfaces prüfen.
            m_Logging.addLogLine("Device module implements the following interfaces:",
                "DeviceThread", 1, this);
            m_Logging.addLogLine("IfSdcS (required)", "DeviceThread", 1, this);
            m_Logging.addLogLine("IfSdcError (required)", "DeviceThread", 1, this);
            m_Logging.addLogLine("IfSdcSmall (required)", "DeviceThread", 1, this);

            // Wird Device-Thread unterstützen das Device-Modul das OPTIONALE IfSdcSmallEx Interface?
            if (m_IfSdcS is IfSdcSmallEx)
            {
                m_IfSdcSmallEx = (IfSdcSmallEx)m_IfSdcS;
                m_Logging.addLogLine("IfSdcSmallEx (optional)", "DeviceThread", 1, this);
            }
            else
            {
                m_IfSdcSmallEx = null;
            }

            // Wird Device-Thread unterstützen das Device-Modul das OPTIONALE IfSdcSmallExCyclic Interface?
            if (m_IfSdcS is IfSdcSmallExCyclic)
            {
                m_IfSdcSmallExCyclic = (IfSdcSmallExCyclic)m_IfSdcS;
                m_Logging.addLogLine("IfSdcSmallExCyclic (optional)", "DeviceThread", 1, this);
            }
            else
            {
                m_IfSdcSmallExCyclic = null;
            }
            

            // Unterstuetzt das Device-Modul des Device-Threads Logging?
            if (m_IfSdcS is IfSdcLogging)
            {
                m_IfSdcLogging = (IfSdcLogging)m_IfSdcS;
                m_Logging.addLogLine("IfSdcLogging (optional)", "DeviceThread", 1, this);
                // Wenn Logging bereits vom Benutzer gewünscht wurde, dann das Logging-Interface im Device-Modul anschalten.
                if (m_bEnableLogging)
                {
                    m_IfSdcLogging.startLogging();
                }
            }
            else
            {
                m_IfSdcLogging = null;
            }

            // Wenn das Device-Modul das IDisposable interface unterstützt holen wir uns dieses hier.
            if (m_IfSdcS is IDisposable)
            {
                m_IDisposable = (IDisposable)m_IfSdcS;
                m_Logging.addLogLine("IDisposable (optional)", "DeviceThread", 1, this);
            }
            else
            {
                m_IDisposable = null;
            }

            m_IfSdcS.setConnection(m_strConnection);
            m_IfSdcS.setCommunicationParams(m_strCommunicationParams);
            m_IfSdcS.setDeviceParams(m_strDeviceParams);
        }

        /// <summary>
        /// Verbindet das Device-Modul des Thread mit dem Device.
        /// </summary>
        public void connectToDevice()
        {
            lock (this)
            {
                bool bNewConnectState = false;  
                bool bOldValue = m_bConnected;

                try
                {
                    foreach (CTCPCommunicationThread thread in m_TCPThreads)
                    {
                        if(thread.connectedToDevice)
                        {
                            bNewConnectState = true;
                            break;
                        }
                    }

                    if (stillMonitoring() == true)
                    {
                        bNewConnectState = true;
                    }

                    if (!bOldValue)
                    {
                        if (bNewConnectState)
                        {
                            m_Scheduler.addDeviceThread(this);
                        }
                    }

                    m_Scheduler.checkConnect(this);
                }
                finally
                {
                    m_bConnected = bNewConnectState;
                }
            }
        }

        /// <summary>
        /// Schaltet das Flag am Device-Thread, welches anzeigt ob das Device vom Symbolic-Server aus verbunden ist.
        /// </summary>
        public void disconnectFromDevice()
        {
            lock (this)
            {
                // Prüfen ob DeviceThread mit einem Device wirklich verbunden ist!
                m_bConnected = false;
                foreach (CTCPCommunicationThread thread in m_TCPThreads)
                {
                    if (thread.connectedToDevice == true)
                    {
                        m_bConnected = true;
                        break;
                    }
                }

                if (stillMonitoring() == true)
                {
                    m_bConnected = true;
                }

                if (!m_bConnected && m_Scheduler != null)
                {
                    m_Scheduler.removeDeviceThread(this);

                    // Queues zur sicherheit leeren.
                    m_ReadQueue.Clear();
                    m_WriteQueue.Clear();
                    lock (m_CyclicQueue)
                    {
                        // Bei IfSCExSCyclic wird im Device Thread nun der Quene clear gemacht.
                        if (m_IfSdcSmallExCyclic != null)
                        {
                            m_IfSdcSmallExCyclic.setCyclicQueue(null);
                        }

                        // Setzt die interne Queue im Device auf changed.
                        m_CyclicQueue.setChanged();
                    }
                }
            }
        }

        /// <summary>
        /// Gibt an ob das Device vom Symbolic-Server aus am Thread verbunden ist.
        /// </summary>
        /// <returns>True wenn Device verbunden ist, sonst false.</returns>
        public bool isDeviceConnected()
        {
            // ** Fall Asynchrone Mode keine Status wenn thread ausserhalb ist, es sei denn der thread macht momentan eine Geräteanfrage (Bit wird gesetzt!).
            // ** Fall Asynchrone Mode mit <= 1000ms status wird nicht abgefragt.

            // Asynchron, die Geräteanfrage bisher erfolglos, die Anfrage dauert ein betimmte Zeit bis das ergeniss Fehler- bzw. Erfolglos verlassen wir den Block.
            if (m_bAsyncGroupAction)
            {
                return m_bIsDeviceConnected;
            }

            // Synchron sind wir nur wärend des synchonen lesen vom threadloop bei Device verbindungs test.
            if ((m_CyclicQueue.size != 0) && (m_bConnected == true))
            {
                return m_bIsDeviceConnected;
            }
            else
            {
                // Anfrage nur wenn sie auch benötigt wird.
                if ((DateTime.Now - m_LastAction).TotalMilliseconds > 1000)
                {
                    m_bIsDeviceConnected = false;

                    // Nochmaliges warten überflüssig da Abfage schon gesetzt ist.
                    while (m_nCommandForDeviceThread != -1 && m_bConnected)
                    {
                        Thread.Sleep(20);
                    }

                    m_nCommandForDeviceThread = COMMAND_IS_DEVICE_CONNECTED;

                    // Bis das Kommando erledigt wird warten.
                    while (m_nCommandForDeviceThread != -1 && !m_bTerminate && m_bConnected)
                    {
                        Thread.Sleep(20);
                    }
                }

                return m_bIsDeviceConnected;
            }
        }

        /// <summary>
        /// Gibt momentan vorhandene <see cref="CItem"/> Objekte mit dem übergebenen Namen am Thread zurück.
        /// Sind Objekte noch nicht vorhanden werden sie neu angelegt.
        /// <seealso cref="Item"/>
        /// </summary>
        /// <param name="a_strItemName">Name des Items.</param>
        /// <returns>Momentan vorhandene <see cref="CItem"/> Objekte</returns>
        public CItem getItem(string a_strItemName)
        {
            lock (m_Items)
            {
                if(m_Items.ContainsKey(a_strItemName))
                {
                    return (CItem)m_Items[a_strItemName];
                }
                else
                {
                    CItem item = new CItem(a_strItemName);
                    m_Items.Add(item.ToString(), item);
                    return item;
                }
            }
        }

        /// <summary>
        /// Gibt momentan vorhandene <see cref="CItem"/> Objekte mit dem übergebenen Namen am Thread zurück.
        /// Sind Objekte noch nicht vorhanden werden sie neu angelegt.
        /// <seealso cref="Item"/>
        /// </summary>
        /// <param name="a_strItemNames">Namen der Items.</param>
        /// <returns>Momentan vorhandene <see cref="CItem"/> Objekte</returns>
        public CItem[] getItems(string[] a_strItemNames)
        {
            lock (m_Items)
            {
                CItem[] items = new CItem[a_strItemNames.Length];
                for (int i = 0; i < a_strItemNames.Length; i++)
                {
                    if (m_Items.ContainsKey(a_strItemNames[i]))
                    {
                        items[i] = (CItem)m_Items[a_strItemNames[i]];
                    }
                    else
                    {
                        items[i] = new CItem(a_strItemNames[i]);
                        m_Items.Add(items[i].ToString(), items[i]);
                    }
                }

                return items;
            }
        }

        /// <summary>
        /// Die Worker-Funktion des Threads.
        /// Darf nur von Thread<code>-Run</code> aufgerufen werden.
        /// </summary>
        /// <returns>Wird zurückgegeben wenn der Thread beendet wird.</returns>
        protected override int workerMain()
        {
            int nNoControl = -1;
            int nControl = nNoControl;
            long nControlTime = 0;

            // Warten bis mindestens ein TCP Thread angemeldet ist.
            while (m_bTerminate == false && m_TCPThreads.Count == 0)
            {
                Thread.Sleep(20);
            }

            // Handelt es sich um ein SCM das IfSdcExCyclic Interface unterstützt,
            // so benutzen wir dieses.
            bool bUseCyclicExInterface = false;

            while (!m_bTerminate)
            {
                // Hat Thread Monitor-Funktionen? Sind noch TCP Threads angemeldet?
                // Wenn nicht, alles aufräumen und Thread beenden.

                if ( (stillMonitoring() == false) && (getTCPThreadCount() == 0))
                {
                    // Selbstbeendigung vorbereiten.
                    m_bSelfTerminateInProgess = true;

                    // Abmelden vom Thread am Scheduler.
                    m_Scheduler.releaseControl(this);

                    // Verbindung zum Device auftrennen.
                    try
                    {
                        m_IfSdcSmall.disconnectFromDevice();
                    }
                    catch
                    {
                    }
                    if(m_IDisposable != null)
                    {
                        m_IDisposable.Dispose();
                        m_IDisposable = null;
                    }

                    return 0;
                }

                // Falls nicht verbunden und keinen Scheduler haben...
                if (m_bConnected == false || m_Scheduler == null)
                {
                    Thread.Sleep(20);
                }
                else
                {

                    // Darf Thread Steuerung übernehmen?
                    if (nControl == nNoControl)
                    {
                        nControl = nNoControl;
                        try
                        {
                            nControl = m_Scheduler.getControl(this);
                        }
                        catch (CGetLastErrorException)
                        { }

                        // Zyklische Transferzeit kleiner 1 Sekunde?
                        if (nControl == 100)
                        {
                            // Blocke zyklische Leseschleife, und bestücke sie, falls bisher noch nicht gebeschehen.
                            // Ist nötig falls z.B. IfSdcExSCyclic Interface im Device implementiert ist,
                            // und wenn either addDeviceThread schon vorher durchgeführt wurde als die m_IfSdcSmallExCyclic Klasse
                            // über loadDeviceModule überhaupt erst vorhanden war oder wenn eine zyklische Liste im Device Thread
                            // vorhanden ist und dieser sich an den Scheduler anmeldete...
                            if (m_IfSdcSmallExCyclic != null)
                            {
                                if (bUseCyclicExInterface == false)
                                {
                                    CItem[] contents;
                                    m_CyclicQueue.getAllItems(out contents);
                                    string[] strQueue = new string[contents.Length];
                                    for (int n = 0; n < strQueue.Length; n++)
                                    {
                                        strQueue[n] = contents[n].ToString();
                                    }
                                    if (strQueue.Length > 0)
                                    {
                                        m_IfSdcSmallExCyclic.setCyclicQueue(strQueue);
                                    }
                                    else
                                    {
                                        m_IfSdcSmallExCyclic.setCyclicQueue(null);
                                    }
                                }

                                bUseCyclicExInterface = true;
                            }

                        }
                        else
                        {
                            // Wenn zyklische Liste verwendwet wird und eben noch Thread die Kontrolle hatte,
                            // lassen wir die zyklische Leseschleife im Device neu holen.
                            if (bUseCyclicExInterface == true)
                            {
                                m_IfSdcSmallExCyclic.setCyclicQueue(null);

                                // Damit die evntl Änderung der Liste nicht verpasst wird!
                                bUseCyclicExInterface = false;
                            }
                        }

                        // Eben wurde zyklische Lise neu verwendet, dann gerade falls eben Kontrolle übergeben wurde
                        // noch zyklische Leseschleife neu holen. 
                        if (bUseCyclicExInterface == true)
                        {
                            updatedCyclicQueue();
                        }

                        // Dauer der Kontrolle berechnen und Startzeit merken.
                        if (nControl > 0)
                        {
                            nControl = (nControl * 10) + 100;
                        }
                        nControlTime = CPerformanceCounter.getAbsoluteMS();
                    }
                    else if (nControlTime + nControl < CPerformanceCounter.getAbsoluteMS())
                    {
                        m_Scheduler.releaseControl(this);
                        nControl = nNoControl;
                    }

                    // Falls die Verbindung abgebaut wurde, alles mit dem Scheduler aufhören...
                    if ((m_bConnected == false) || (m_Scheduler == null) || (nControl == nNoControl))
                    {
                        Thread.Sleep(20);
                    }
                    else
                    {
                        // Ausserhalb der Statusanfrage, kann eine Frage aufkommen. Zuerst diese behandeln.
                        if (m_nCommandForDeviceThread != -1)
                        {
                            int nCommand = m_nCommandForDeviceThread;          

                            switch (nCommand)
                            {
                                case COMMAND_IS_DEVICE_CONNECTED:
                                    m_bIsDeviceConnected = m_IfSdcSmall.isDeviceConnected();

                                    m_LastAction = DateTime.Now;
                                    break;
                            }

                            m_nCommandForDeviceThread = nNoControl;
                        }

                        // Hole asynchrone Daten.
                        if (thread_ExecuteWriteQueue() == false)
                        {
                            if (thread_ExecuteReadQueue() == false)
                            {

                                // Unabhängig von den anderen Threadjobs noch die MonitorFunctions bearbeiten.
                                CMonitorFunction monitorFunction = null;
                                int nElementCount = m_MonitorFunctions.Count;
                                lock (this)
                                {
                                    for (; monitorFunction == null && nElementCount > 0; nElementCount--)
                                    {
                                        monitorFunction = (CMonitorFunction)m_MonitorFunctions[m_nMonitorFunctionsPos];
                                        m_nMonitorFunctionsPos++;
                                        m_nMonitorFunctionsPos = m_nMonitorFunctionsPos % m_MonitorFunctions.Count;
                                    }
                                }
                                if (monitorFunction != null)
                                {
                                    monitorFunction.test();
                                }

                                // Unabhängig von den anderen Jobs immer die zyklische Schleife im Device-Modul überprüfen.
                                thread_ExecuteCyclicQueue(bUseCyclicExInterface);
                            }
                        }

                        // Vor/zwischen dem rufen von IfSCQueue.getResult und IfSCQueue.setResult
                        // mit einem Wait_For_Single_Object darauf warten dass das Resultevent im Device-SCM
                        // gesetzt wird um so auf die Ergebnisse zu warten.
                        // Die Überprüfung des zyklischen Leseinterfaces (=einer Schleife) hier NICHT blockieren!!!
                        if (m_IfSdcSmallEx != null)
                        {
                            WaitHandle[] events = new WaitHandle[2];
                            events[0] = m_IfSdcSmallEx.resultEvent;
                            events[1] = CFiFo.fifoEvent;
                            WaitHandle.WaitAny(events, 200, false);
                        }
                        else
                        {
                            // Wenn keine Lese- oder Schreibaufträge anliegen, auf das FiFo-Event warten.
                            if (m_ReadQueue.getSize() == 0 && m_WriteQueue.getSize() == 0)
                            {
                                CFiFo.fifoEvent.WaitOne(200, false);
                            }
                        }
                    }
                }
            }

            // Den Device-Thread als letztes noch als nicht mehr überwacht markieren.
            lock(this)
            {
                // Nun all die MonitorFunktionen ausklinken.
                foreach (CMonitorFunction monitorFunction in m_MonitorFunctions)
                {
                    if (monitorFunction != null)
                    {
                        monitorFunction.onUnregister();
                    }
                }
            }

            // Anmelden am SCM rückgängig machen.
            m_Scheduler.releaseControl(this);

            if (m_IDisposable != null)
            {
                m_IDisposable.Dispose();
                m_IDisposable = null;
            }

            m_Logging.addLogLine("DeviceThread end.",
                "DeviceThread", 1, this);

            m_bSelfTerminateInProgess = true;

            return 0;
        }


        /// <summary>
        /// Der Name des Thread, verwendet für debug- und logging-Zwecke.
        /// </summary>
        /// <returns>Der Threadname</returns>
        public override string getThreadName()
        {
            return "CDeviceThread";
        }

        /// <summary>
        /// Fügt einen TCP Thread hinzu.
        /// </summary>
        /// <param name="a_TCPThread"> Thread der hinzugefügt wird.</param>
        public void addTCPThread(CTCPCommunicationThread a_TCPThread)
        {
            communicationParams = a_TCPThread.communicationParams;
            deviceParams = a_TCPThread.deviceParams;
            connectionParam = a_TCPThread.connectionParam;

            m_TCPThreads.Add(a_TCPThread);
        }

        /// <summary>
        /// Entfernt einen TCP Thread.
        /// </summary>
        /// <param name="a_TCPThread"> Thread der entfernt wird.</param>
        public void removeTCPThread(CTCPCommunicationThread a_TCPThread)
        {
            m_TCPThreads.Remove(a_TCPThread);
        }

        /// <summary>
        /// Prüft ob a_TCPThread mit diesen CDeviceThread verbunden ist.
        /// </summary>
        /// <param name="a_TCPThread">Der zu überprüfende TCP-Thread.</param>
        /// <returns>True wenn a_TCPThread mit diesem CDeviceThread verbunden ist, sonst false.</returns>
        public bool isTCPThreadConnectedWithThisDeviceThread(CTCPCommunicationThread a_TCPThread)
        {
            return m_TCPThreads.IndexOf(a_TCPThread) > -1;
        }

        /// <summary>
        /// Prüft ob noch mindestens eine Überwachungsfunktion angemeldet ist.
        /// </summary>
        /// <returns>True wenn eine Funtkion noch angemeldet ist, sonst false.</returns>
        public bool stillMonitoring()
        {
            if (m_MonitorFunctions.Count == 0)
            {
                return false;
            }
            for (int i = 0; i < m_MonitorFunctions.Count; i++)
            {
                if (m_MonitorFunctions[i] != null)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Versorgt einen Device Thread mit der aktuellen zyklischen Leseschleife.
        /// </summary>
        public void updatedCyclicQueue()
        {
            if (m_IfSdcSmallExCyclic != null)
            {
                bool bChanged = m_CyclicQueue.isChanged;
                if (bChanged == true)
                {
                    lock (m_CyclicQueue)
                    {
                        CItem[] items = null;
                        bChanged = m_CyclicQueue.getAllItems(out items);
                        try
                        {
                            if (bChanged == true)
                            {
                                string[] strQueue = new string[items.Length];
                                for (int n = 0; n < strQueue.Length; n++)
                                {
                                    strQueue[n] = items[n].ToString();
                                }
                                if (strQueue.Length > 0)
                                {
                                    m_IfSdcSmallExCyclic.setCyclicQueue(strQueue);
                                }
                                else
                                {
                                    m_IfSdcSmallExCyclic.setCyclicQueue(null);
                                }
                            }
                        }
                        catch (System.Exception)
                        {
                        }
                    }
                }
            }
        }

        private void thread_ExecuteCyclicQueue(bool a_bUseCyclicExInterface)
        {
            // Verwendete Verfahren:
            // 1) IfSCSmall Verwendung über Threadloop
            // 2) IfSCSmallExCyclic Verwendung über Threadloop

            if (a_bUseCyclicExInterface == false)
            {
                CItem item = m_CyclicQueue.getNextItem();
                if (item == null)
                {
                    return;
                }

                // Gerätewert lesen, Wert, Timestamp und Status sind immer im Leseerfolgsfall synchron!
                string strValue = "";
                int nTime = (int)CPerformanceCounter.getAbsoluteMS();
                byte nResult = 0;
                try
                {
                    m_IfSdcSmall.readItemWithTime(item.ToString(), out strValue, out nTime, out nResult);
                }
                catch (Exception)
                {
                    // Wie beim asynchronen Lesen: allgemeinen Fehler (VALUE_STATE_ERROR) zurückliefern.
                    nResult |= 1;
                }

                // Condition-Variables auswerten.
                bool bOldError = item.statusRead.error;

                // Status zuweisen.
                item.statusRead.Value = nResult;
                item.statusRead.newRead = true;

                // newValue wenn a) Wert ungleich, b) ein Fehler vorliegt (falling edge als auch rising edge!)
                item.statusRead.newValue = ((strValue != item.readData) || item.statusRead.error || bOldError);

                // Daten hinterlegen.
                if (item.statusRead.error == false)
                {
                    item.readData = strValue;
                }
                else
                {
                    item.readData = "";
                }
                item.time = nTime;

				// Der CItemStatusRead muss in allen Gruppen bei gleichen Items synchron sein.
                setStatusForAllGroupItems(item);

                m_LastAction = DateTime.Now;

                m_bIsDeviceConnected = !item.statusRead.error;

				// Merken wenn Fehler... (beim nächsten mal wenn das Item wieder aufkommt anzeigen im messenger).
                if(item.statusRead.error == false)
                {
                    setItemError(item, "");
                }
                else
                {
                    setItemError(item, m_IfSdcSmall.getLastError());
                }

                // Info an den Sync Lese-Function des TCP Threads.
                m_resultEvent.Set();
            }
            else
            {
                lock (m_CyclicQueue)
                {
                    // Liste auf spätere Änderungen überprüfen.
                    CItem[] items = null;
                    bool bChanged = m_CyclicQueue.getAllItems(out items);
                    try
                    {
                        if (bChanged == true)
                        {
                            string[] strQueue = new string[items.Length];
                            for (int n = 0; n < strQueue.Length; n++)
                            {
                                strQueue[n] = items[n].ToString();
                            }
                            if (strQueue.Length > 0)
                            {
                                m_IfSdcSmallExCyclic.setCyclicQueue(strQueue);
                            }
                            else
                            {
                                m_IfSdcSmallExCyclic.setCyclicQueue(null);
                            }
                        }

                        // Leer? Dann generiert GetResult sonst ne Exception!
                        if (items.Length == 0)
                        {
                            return;
                        }

                        // Ergebnisse holen, Anforderungen senden etc...
                        string[] strValue;
                        byte[] nResult;
                        int[] nTime;
                        m_IfSdcSmallExCyclic.fillCyclicQueue(out strValue, out nTime, out nResult);

                        // Überprüfung der Synkronität der zurückgelieferten Werte.
                        if (strValue.Length != nTime.Length)
                        {
                            throw new System.Exception("Fehler vom SCM Modul: strData und nTimes haben nicht die selbe größe!");
                        }
                        if (strValue.Length != nResult.Length)
                        {
                            throw new System.Exception("Fehler vom SCM Modul: strData und nResult haben nicht die selbe größe!");
                        }
                        if (items.Length != nResult.Length)
                        {
                            throw new System.Exception("Fehler vom SCM Modul: Es wurden mehr Items angemeldet als geliefert wurden (" + items.Length + " zu " + nResult.Length + ")");
                        }

                        // Daten hinterlegen. Condition-Variables auswerten.
                        // newValue wenn a) Wert ungleich, b) ein Fehler vorliegt (falling edge als auch rising edge!).
                        for (int i = 0; i < nResult.Length; i++)
                        {
                            CItemStatusRead statusRead = new CItemStatusRead();
                            statusRead.Value = nResult[i];

                            // Hat sich an diesem kopierten Wert statsRead.newRead geändert?
                            if (statusRead.newRead == true)
                            {
                                // Hat sich der Zeitwert dieses kopierten Wert drauf geändert?
                                int nTimeDiff = nTime[i] - items[i].time;
                                if (nTimeDiff != 0)
                                {
                                    // Daten kopieren und Conditional-Variables behandeln.
                                    statusRead.newValue = ((strValue[i] != items[i].readData) || statusRead.error || items[i].statusRead.error);

                                    if (statusRead.error == false)
                                    {
                                        items[i].readData = strValue[i];
                                    }
                                    else
                                    {
                                        items[i].readData = "";
                                    }
                                    items[i].time = nTime[i];

                                    items[i].statusRead.Value = statusRead.Value;
                                 
                                    // Der CItemStatusRead muss in allen Gruppen bei gleichen Items synchron sein.
                                    setStatusForAllGroupItems(items[i]);

                                    m_LastAction = DateTime.Now;

                                    m_bIsDeviceConnected = !items[i].statusRead.error;
                                }
                            }
                        }
                    }
                    catch (CGetLastErrorException)
                    {
                        // Fehler beim wiederholten Lesen alle Items auf fehlerhaft setzen.
                        CItemStatusRead statusRead = new CItemStatusRead();
                        statusRead.Value = 0;
                        statusRead.error = true;
                        statusRead.newRead = true;
                        statusRead.newValue = true;

                        for (int i = 0; i < items.Length; i++)
                        {
                            items[i].statusRead.Value = statusRead.Value;
                            
                            // Der CItemStatusRead muss in allen Gruppen bei gleichen Items synchron sein.
                            setStatusForAllGroupItems(items[i]);                            
                        }

                        m_CyclicQueue.setChanged();
                    }
                }
            }
        }

        /// <summary>
        /// Ausführen eines FiFo-Items, wenn vorhanden (Lesen Blockierend).
        /// </summary>
        /// <returns>Liefert true wenns was zu tun gab, ansonsten false.</returns>
        private bool thread_ExecuteReadQueue()
        {
            bool bHandled = false;

            if (m_IfSdcSmallEx == null)
            {
                CItem item = m_ReadQueue.getNextItem();
                if (item != null)
                {
                    bHandled = true;

                    string strValue = "";
                    int nTime = (int)CPerformanceCounter.getAbsoluteMS();
                    byte nResult = 0;
                    m_bAsyncGroupAction = true;
                    try
                    {
                        // Immer (auch bei nicht verbunden) versuchen.
                        m_IfSdcSmall.readItemWithTime(item.ToString(), out strValue, out nTime, out nResult);
                    }
                    catch (Exception)
                    {
                        // Wenn asynchrone Funktion Exception hat allgemeinen Fehler zurückliefern!
                        // VALUE_STATE_ERROR
                        nResult |= 1;
                    }

                    // Condition-Variables auswerten.
                    // newValue wenn a) Wert ungleich, b) ein Fehler vorliegt (falling edge als auch rising edge!)
                    bool bOldError = item.statusRead.error;

                    item.statusRead.Value = nResult;
                    item.statusRead.newRead = true;
                    item.statusRead.newValue = ((strValue != item.readData) || item.statusRead.error || bOldError);

                    if (nResult == 0)
                    {
                        item.readData = strValue;
                    }
                    else
                    {
                        item.readData = "";
                    }

                    // Daten hinterlegen.
                    item.time = nTime;

                    // Der CItemStatusRead muss in allen Gruppen bei gleichen Items synchron sein.
                    setStatusForAllGroupItems(item);

                    m_LastAction = DateTime.Now;

                    // Wenn nur OK (also keine Fehlerbits bzw. CItemStatusError::NonCyclicBits) hinterlegt sind,
                    // ist das Device aktiv.
                    m_bIsDeviceConnected = !item.statusRead.error;

                    if (item.statusRead.nonCyclicBits != 1)
                    {
                        setItemError(item, "");
                    }
                    else
                    {
                        // Für die Fehlermeldung die Sprache des ersten TCP-Threads verwenden.
                        if(m_TCPThreads.Count > 0)
                        {
                            m_IfSdcSmall.setLanguage(((CTCPCommunicationThread)m_TCPThreads[0]).language);
                        }
                        setItemError(item, m_IfSdcSmall.getLastError());
                    }

                    // Info an den Leseaufruf.
                    m_resultEvent.Set();
                    m_bAsyncGroupAction = false;
                }
            }
            else
            {
                // Besteht im Server eine Leseanfrage, alle Items der Queue asynchron lesen.
                CItem[] items = m_ReadQueue.getElements();
                if ( (items != null) && (items.Length != 0) )
                {
                    m_bAsyncGroupAction = true;
                    bHandled = true;

                    string[] strItems = new string[items.Length];
                    for (int i = 0; i < strItems.Length; i++)
                    {
                        strItems[i] = items[i].ToString();
                    }
                    string[] strValues = null;
                    byte[] nResults = null;
                    int[] nTimes = null;
                    try
                    {
                        // Immer versuchen egal ob verbunden.
                        m_IfSdcSmallEx.readItemListWithTimeAsync(strItems);

                        int n_finishedItems = 0;
                        int n_lastTimeoutCount = 0;
                        int n_lastSuccessCount = 0;
                        while (n_finishedItems < strItems.Length)
                        {
                            // In C/C++ ist strValues wirklich Byte für Byte fortlaufend angelegt,
                            // nachdem aber hier auch zur laufzeit Änderungen im Device Modul gemacht
                            // werden können oder etwas noch progress indicatet, muessen wir eben hinterher
                            // kopieren...
                            n_finishedItems = 0;
                            int n_timeoutCount = 0;
                            int n_successCount = 0;

                            m_IfSdcSmallEx.readResult(out strValues, out nTimes, out nResults);
                            for (int i = 0; i < strItems.Length; i++)
                            {
                                // Statusstatus kopieren.
                                CItemStatusRead itemstatus = new CItemStatusRead();
                                itemstatus.Value = nResults[i];

                                // Timeout?
                                if (itemstatus.timeout == true)
                                {
                                    n_timeoutCount++;
                                }

                                // Anfrage abgearbeitet?
                                if (itemstatus.asyncNotReady == false)
                                {
                                    // Erfolgswert, Anzahl der noch nicht abgearbeiteten Requests ermitteln...
                                    n_finishedItems++;

                                    if (itemstatus.timeout == false)
                                    {
                                        n_successCount++;
                                    }

                                    bool bChanged = items[i].readData != strValues[i];

                                    // Wert beziehen.
                                    items[i].readData = strValues[i];

                                    // Zeit beziehen.
                                    items[i].time = nTimes[i];

                                    // Status beziehen.
                                    items[i].statusRead.Value = nResults[i];
                                    items[i].statusRead.newRead = true;
                                    if (bChanged && (items[i].statusRead.error == false))
                                    {
                                        items[i].statusRead.newValue = true;
                                    }

                                    // Der CItemStatusRead muss in allen Gruppen bei gleichen Items synchron sein.
                                    setStatusForAllGroupItems(items[i]);
                                }
                            }

                            // Hat bei der Größeren der Gruppen Success mehr bzgl. Timeout,
                            // dann True auf False, andersrum false auf true...
                            if (n_timeoutCount > n_lastTimeoutCount)
                            {
                                if (n_successCount > n_lastSuccessCount)
                                {
                                    m_bIsDeviceConnected = !m_bIsDeviceConnected;
                                    m_LastAction = DateTime.Now;
                                }
                                else
                                {
                                    m_bIsDeviceConnected = false;
                                    m_LastAction = DateTime.Now;
                                }
                            }
                            else if (n_successCount > n_lastSuccessCount)
                            {
                                m_bIsDeviceConnected = true;
                                m_LastAction = DateTime.Now;
                            }
                            n_lastSuccessCount = n_successCount;
                            n_lastTimeoutCount = n_timeoutCount;

                            // Noch nicht alle asynchronen Result Anfragen, sollte wieder ein ergenis da sein
                            // für die weitern noch folgenden - warten...
                            if (n_finishedItems < strItems.Length)
                            {
                                m_IfSdcSmallEx.resultEvent.WaitOne(500, false);
                                m_resultEvent.Set();
                            }
                        }

                        // Alle verbleibenden Werte kopieren.
                        for (int i = 0; i < strItems.Length; i++)
                        {
                            items[i].readData = strValues[i];
                            items[i].time = nTimes[i];

                            items[i].statusRead.Value = nResults[i];
                            items[i].statusRead.newRead = true;
                            if ((items[i].readData != strValues[i]) && (items[i].statusRead.error == false))
                            {
                                items[i].statusRead.newValue = true;
                            }

                            // Der CItemStatusRead muss in allen Gruppen bei gleichen Items synchron sein.
                            setStatusForAllGroupItems(items[i]); 
                        }
                        
                        // Info an den Leseaufruf.
                        m_resultEvent.Set();                   
                    }
                    catch (CGetLastErrorException)
                    {
                        // Fehler!
                        for (int i = 0; i < items.Length; i++)
                        {
                            // Wenn asynchrone Funktion Exception hat allgemeinen Fehler zurückliefern!
                            items[i].readData = "";
                            items[i].statusRead.Value = 0;
                            items[i].statusRead.error = true;
                            items[i].statusRead.newRead = true;
                            items[i].time = (int)CPerformanceCounter.getAbsoluteMS();

                            // Der CItemStatusRead muss in allen Gruppen bei gleichen Items synchron sein.
                            setStatusForAllGroupItems(items[i]); 

                            // Info an den Leseaufruf.
                            m_resultEvent.Set();
                        }
                    }
                    m_bAsyncGroupAction = false;
                }
            }

            return bHandled;
        }

        /// <summary>
        /// Schreibe eine FiFo-Items, wenn vorhanden (Schreiben Blockierend).
        /// </summary>
        /// <returns>Liefert true wenns was zu tun gab, ansonsten false.</returns>
        private bool thread_ExecuteWriteQueue()
        {
            bool bHandled = false;
            if (m_IfSdcSmallEx == null)
            {
                CItem item = m_WriteQueue.getNextItem();
                if (item != null)
                {
                    m_bAsyncGroupAction = true;
                    bHandled = true;

                    byte nResult = 0;
                    try
                    {
                        // Immer (auch bei fehlender Verbindung) versuchen.
                        nResult = m_IfSdcSmall.writeSync(item.ToString(), item.writeData);
                    }
                    catch (Exception)
                    {
                        // Wenn synchrone Funktion Exception hat allgemeinen Fehler zurückliefern!
                        // VALUE_STATE_ERROR
                        nResult |= 1;
                    }
                    item.statusWrite.Value = nResult;

                    // Wenn nur OK hinterlegt ist, ist das Device aktiv
                    m_LastAction = DateTime.Now;
                    m_bIsDeviceConnected = !item.statusWrite.error;

                    // Wenn Write erfolgreich, einfach den geschriebenen Wert als Readwert setzen.
                    if(item.statusWrite.error == false)
                    {
                        item.readData = item.writeData;

                        item.time = (int)CPerformanceCounter.getAbsoluteMS();

                        setItemError(item, "");
                    }
                    else
                    {
                        // Nichterfolg, Fehlerfall merken.
                        setItemError(item, m_IfSdcSmall.getLastError());
                    }

                    // Info an den Schreibaufruf.
                    m_resultEvent.Set();

                    m_bAsyncGroupAction = false;
                }
            }
            else
            {
                // Besteht im Server eine Schreibanfrage, alle Items der Queue asynchron schreiben.
                CItem[] items = m_WriteQueue.getElements();
                if ((items != null) && (items.Length != 0))
                {
                    m_bAsyncGroupAction = true;
                    bHandled = true;

                    string[] strItems = new string[items.Length];
                    string[] strValues = new string[items.Length];
                    for (int i = 0; i < strItems.Length; i++)
                    {
                        strItems[i] = items[i].ToString();
                        strValues[i] = items[i].writeData;
                    }
                    byte[] nResults = null;
                    try
                    {
                        // Immer versuchen egal ob verbunden.
                        m_Logging.addLogLine("Schreibdaten werden an SCM überbegen...", "DeviceThread", 1, this);
                        m_IfSdcSmallEx.writeItemListAsync(strItems, strValues);

                        int n_finishedItems = 0;
                        int n_lastTimeoutCount = 0;
                        int n_lastSuccessCount = 0;
                        while (n_finishedItems < strItems.Length)
                        {
                            n_finishedItems = 0;
                            int n_timeoutCount = 0;
                            int n_successCount = 0;

                            nResults = m_IfSdcSmallEx.writeResult();
                            for (int i = 0; i < strItems.Length; i++)
                            {
                                // Statusstatus kopieren.
                                CItemStatusWrite itemstatus = new CItemStatusWrite();
                                itemstatus.Value = nResults[i];

                                // Timeout?
                                if (itemstatus.timeout == true)
                                {
                                    n_timeoutCount++;
                                }

                                // Anfrage abgearbeitet?
                                if (itemstatus.asyncNotReady == false)
                                {
                                    // Erfolgswert, Anzahl der noch nicht abgearbeiteten Requests ermitteln...
                                    n_finishedItems++;

                                    if (itemstatus.timeout == false)
                                    {
                                        n_successCount++;
                                    }

                                    // Status beziehen.
                                    items[i].statusWrite.Value = nResults[i];
                                }
                            }

                            // Hat bei der Größeren der Gruppen Success mehr bzgl. Timeout,
                            // dann True auf False, andersrum false auf true...
                            if (n_timeoutCount > n_lastTimeoutCount)
                            {
                                if (n_successCount > n_lastSuccessCount)
                                {
                                    m_bIsDeviceConnected = !m_bIsDeviceConnected;
                                    m_LastAction = DateTime.Now;
                                }
                                else
                                {
                                    m_bIsDeviceConnected = false;
                                    m_LastAction = DateTime.Now;
                                }
                            }
                            else if (n_successCount > n_lastSuccessCount)
                            {
                                m_bIsDeviceConnected = true;
                                m_LastAction = DateTime.Now;
                            }
                            n_lastSuccessCount = n_successCount;
                            n_lastTimeoutCount = n_timeoutCount;

                            // Noch nicht alle asynchronen Result Anfragen, sollte wieder ein ergenis da sein
                            // für die weitern noch folgenden - warten...
                            if (n_finishedItems < strItems.Length)
                            {
                                // Warten falls Queue im Device Modul voll ist.
                                m_IfSdcSmallEx.resultEvent.WaitOne(500, false);
                            }
                        }
                        m_Logging.addLogLine("Schreiben im SCM abgeschlossen...", "DeviceThread", 1, this);

                        // Alle verbleibenden Werte kopieren.
                        for (int i = 0; i < strItems.Length; i++)
                        {
                            items[i].statusWrite.Value = nResults[i];

                            // Wenn Write erfolgreich, einfach den geschriebenen Wert als Readwert setzen.
                            if ((nResults[i] & 1) == 0)
                            {
                                items[i].readData = items[i].writeData;
                                items[i].statusRead.Value = 0;
                                items[i].statusRead.newRead = true;
                                items[i].statusRead.newValue = true;

                                // Der CItemStatusRead muss in allen Gruppen bei gleichen Items synchron sein.
                                items[i].time = (int)CPerformanceCounter.getAbsoluteMS();
                                setStatusForAllGroupItems(items[i]);
                            }
                        }

                        // Info an den Schreibaufruf.
                        m_resultEvent.Set();                   
                    }
                    catch (CGetLastErrorException)
                    {
                        // Fehler!
                        for (int i = 0; i < items.Length; i++)
                        {
                            // Wenn asynchrone Funktion Exception hat allgemeinen Fehler zurückliefern!
                            items[i].statusWrite.Value = 1;
                        }
                        // Info an den Schreibaufruf.
                        m_resultEvent.Set();
                    }
                    m_bAsyncGroupAction = false;
                }
            }
            return bHandled;
        }

        /// <summary>
        /// Überträgt den Lesestatus des Items auf die Items aller Gruppen aller TCP-Threads.
        /// </summary>
        /// <param name="a_item">Das Item.</param>
        private void setStatusForAllGroupItems(CItem a_item)
        {
            for (int j = 0; j < m_TCPThreads.Count; j++)
            {
                CTCPCommunicationThread thread = (CTCPCommunicationThread)m_TCPThreads[j];
                foreach (CGroup group in thread.getAllGroups())
                {
                    CItemStatusRead status = group.getItemStatus(a_item);
                    if (status != null)
                    {
                        lock (status)
                        {
                            status.newRead |= a_item.statusRead.newRead;
                            status.newValue |= a_item.statusRead.newValue;
                            status.nonCyclicBits = a_item.statusRead.nonCyclicBits;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fügt eine Monitor-Funtkion an den ThreadLoop durch Informationsdatenübergabe an <see cref="CMonitorFunction"/> hinzu.
        /// </summary>
        /// <param name="a_strFunctionName">Name der Funktion, sie wird uach in den Fehlermeldungen des ServerMessenger verwendet.</param>
        /// <param name="a_strFunction">String der ausgewertet wird. Siehe Evaluator.
        /// Variablen die für diese stringauswertung verwendet werden und die in den übergebenen Items vorkommen müssen,
        /// sind mit "item" + nItemNo + "_value" und "item" + nItemNo + "_connectionStatus" und "item" + nItemNo + "_writestatus" und "item" + nItemNo + "_connectiontime" hinterlegt. 
        /// </param>
        /// <param name="a_strErrorMessage">Fehlernachricht.</param>
        /// <param name="a_items">Ein Array mit Items.</param>
        /// <param name="a_nFlags">Nachricht soll nur einmal gesendet werden Flags setzen <code>ONE_TIME_MSG</code>,
        /// Ergebnis soll invertiert werden Flag setzen <code>NEGATION</code>.</param>
        /// <returns>Der Handle der Funktion.</returns>
        public int registerMonitorFunction(string a_strFunctionName, string a_strFunction, string a_strErrorMessage,
            CItem[] a_items, int a_nFlags)
        {
            // Bevor ueberwachungsfunktionen angemeldet werden koennen muss der NotifyManager
            // erst vollstaendig eingerichtet sein.
            if ( m_NotifyManager.isReadyForNotify() == false )
            {
                throw new CNotifyNotSetupException(this);
            }

            // Frei gewordenen Eintrag im Array verwenden oder ans Ende haengen.
            int monitorFunctionHandle = 0;
            lock (this)
            {
                CMonitorFunction monitorFunction = new CMonitorFunction(a_strFunctionName, a_strFunction,
                    a_strErrorMessage, a_items, a_nFlags, m_IfSdcSmall, m_IfSdcSmallEx, m_NotifyManager);
                if (m_MonitorFunctions.Contains(monitorFunction) == true)
                {
                    throw new CMonitorFunctionAlreadyExistsException(this);
                }

                monitorFunctionHandle = m_MonitorFunctions.Count;
                for (int i = 0; i < m_MonitorFunctions.Count; i++)
                {
                    if (m_MonitorFunctions[i] == null)
                    {
                        monitorFunctionHandle = i;
                        break;
                    }
                }

                if (monitorFunctionHandle == m_MonitorFunctions.Count)
                {
                    m_MonitorFunctions.Add(monitorFunction);
                }
                else
                {
                    m_MonitorFunctions[monitorFunctionHandle] = monitorFunction;
                }
            }

            // Verbindung zum Device aufbauen.
            connectToDevice();

            // Handle der Monitorfunktion zurueckgeben.
            return monitorFunctionHandle;
        }

        /// <summary>
        /// Entfernt eine Monitorfunktion am Thread.
        /// </summary>
        /// <param name="a_nHandle">Das Handle der Funktion.</param>
        public void unregisterMonitorFunction(int a_nHandle)
        {
            lock (this)
            {
                if (a_nHandle >= m_MonitorFunctions.Count)
                {
                    throw new CInvalidHandleException(this);
                }
                if (m_MonitorFunctions[a_nHandle] == null)
                {
                    throw new CInvalidHandleException(this);
                }

                ((CMonitorFunction)m_MonitorFunctions[a_nHandle]).onUnregister();
                m_MonitorFunctions[a_nHandle] = null;
            }
        }

        /// <summary>
        /// Gibt Informationsdatenübergabe an <see cref="CMonitorFunction"/> zur Monitorfunktion
        /// mit dem an den Thread übergebene Handle zurück.
        /// </summary>
        /// <param name="a_nHandle">Das Handle.</param>
        /// <param name="a_strFunctionName">Der Funktionsname.</param>
        /// <param name="a_strFunction">Der Funktionsrumpf. </param>
        /// <param name="a_strErrorMessage">Die Fehlernachricht.</param>
        /// <param name="a_items">Alle Items der Monitorfunktion.</param>
        /// <param name="a_nFlags">Flags.</param>
        public void getMonitorFunction(int a_nHandle, out string a_strFunctionName, out string a_strFunction, out string a_strErrorMessage, out CItem[] a_items, out int a_nFlags)
        {
            lock (this)
            {
                if (a_nHandle >= m_MonitorFunctions.Count)
                {
                    throw new CInvalidHandleException(this);
                }
                if (m_MonitorFunctions[a_nHandle] == null)
                {
                    throw new CInvalidHandleException(this);
                }

                CMonitorFunction monitorFunction = (CMonitorFunction)m_MonitorFunctions[a_nHandle];
                a_strFunctionName = monitorFunction.functionName;
                a_strFunction = monitorFunction.function;
                a_items = monitorFunction.items;
                a_nFlags = monitorFunction.flags;
                a_strErrorMessage = monitorFunction.errorMessage;
            }
        }

        /// <summary>
        /// Die Anzahl der angemeldeten Überwachungsfunktionen.
        /// </summary>
        public int monitorFunctionCount
        {
            get
            {
                lock (this)
                {
                    int nRetVal = 0;
                    for (int i = 0; i < m_MonitorFunctions.Count; i++)
                    {
                        if (m_MonitorFunctions[i] != null)
                        {
                            nRetVal++;
                        }
                    }
                    return nRetVal;
                }
            }
        }

        /// <summary>
        /// Die Handles der angemeldeten Überwachungsfunktionen.
        /// </summary>
        public int[] monitorFunctionHandles
        {
            get
            {
                lock (this)
                {
                    int nCurrentMonitorFunctionsLength = 0;
                    for (int i = 0; i < m_MonitorFunctions.Count; i++)
                    {
                        if (m_MonitorFunctions[i] != null)
                        {
                            nCurrentMonitorFunctionsLength++;
                        }
                    }
                    int[] nHandles = new int[nCurrentMonitorFunctionsLength];
                    int k = 0;
                    for (int i = 0; i < m_MonitorFunctions.Count; i++)
                    {
                        if (m_MonitorFunctions[i] != null)
                        {
                            nHandles[k] = i;
                            k++;
                        }
                    }
                    return nHandles;
                }
            }
        }

        /// <summary>
        /// Event, welches feuert wenn ein Read-Request abgearbeitet wurde.
        /// </summary>
        public AutoResetEvent resultEvent
        {
            get
            {
                return m_resultEvent;
            }
        }
    }
}
