using System;
using System.IO;
using System.Text;
using System.Threading;
using System.Collections;
using IXRIRIO.TurboDataSet;
using IXRIRIO.CommunicationUtils;
using System.Windows.Forms;
using IXRIRIO.CommunicationUtils.Exceptions;


namespace IXRIRIO.SSPSCM_CS
{
	//Diese Klasse ist die Implementierung des SSP-Protokolls
	internal partial class CSSP
	{
		//Monitor Thread
		private CMonitorThread m_MonitorThread;
		//Der Monitor-Thread
		public CMonitorThread monitorThread
		{
			get
			{
				return m_MonitorThread;
			}
		}
        public static int m_nCount = 0;
        public int timeoutRetries
        {
            get
            {
                return m_nTimeoutRetries;
            }
            set
            {
                m_nTimeoutRetries = value;
            }
        }

        public int busyRetries
        {
            get
            {
                return m_nBusyRetries;
            }
            set
            {
                m_nBusyRetries = value;
            }
        }

        public int busyWait
        {
            get
            {
                return m_nBusyWait;
            }
            set
            {
                m_nBusyWait = value;
            }
        }
       
        public bool reopen
        {
            get
            {
                return m_bReopen;
            }
            set
            {
                m_bReopen = value;
            }
        }
        public ushort deviceType
        {
            get
            {
                return m_nDeviceType;
            }
            set
            {
                if (m_nDeviceType != value)
                {
                    m_bFileChanged = true;
                }
                m_nDeviceType = value;
            }
        }
        public uint serialNr
        {
            get
            {
                return m_nSerialNr;
            }
            set
            {
                m_nSerialNr = value;
            }
        }
        public string deviceFileName
        {
            get
            {
                return m_strDeviceFileName;
            }
            set
            {
                if (m_strDeviceFileName != value)
                {
                    m_bFileChanged = true;
                }
                m_strDeviceFileName = value;
            }
        }
        public int loadedVersion
        {
            get
            {
                return m_nLoadedVersion;
            }
        }
        public int requiredVersion
        {
            get
            {
                return m_nRequiredVersion;
            }
            set
            {
                m_nRequiredVersion = value;
            }
        }
        public bool isConnected
        {
            get
            {
                return m_bConnected;
            }
        }
        public string language
        {
            get
            {
                return m_strLanguage;
            }
            set
            {
                m_strLanguage = value;
            }
        }
        public int isDeviceConnectedRetries
        {
            get
            {
                return m_nIsDeviceConnectedRetries;
            }
            set
            {
                m_nIsDeviceConnectedRetries = value;
            }
        }
        //Konstruktur
		public CSSP( CMonitorThread a_MonitorThread)
		{
			m_MonitorThread = a_MonitorThread;
		}
		//Retries
		private volatile int m_nIsDeviceConnectedRetries = 1;
		private volatile int m_nTimeoutRetries = 2;
		private volatile int m_nBusyRetries = 10;
		private volatile int m_nBusyWait = 200;

		//Die (geladene) Datenbank
		private ArrayList m_pTable = new ArrayList();
		//Der (optimierte) RAM-Data-Cache
		private ArrayList m_pCache = new ArrayList();

        //Die Seriennummer des Gerätes
        private volatile uint m_nSerialNr = 0xffffffff;

		//Soll nach jedem Zugriff auf das Gerät der Port wieder geschlossen werden ?
		private volatile bool m_bReopen = true;

		//Dateiname
		private string m_strDeviceFileName = "";
		//Befehls-Typ des Gerätes (für SSP V3)
		private volatile ushort m_nDeviceType;
		private string m_strLanguage = "eng";
		//Sind wir mit dem Gerät verbunden ?
		private volatile bool m_bConnected;
		//Ist die Gerätedatei verändert worden ?
		private volatile bool m_bFileChanged;

		//Die Version der geladenen Datenbank
		private int m_nLoadedVersion = -1;

		//Mindestversion der Datenbank
		private int m_nRequiredVersion;

        private int m_nIsDeviceConnectedCacheLineIndex = -1;
		
		//Das Objekt unsere SSP-Schicht
		private CSerialSSP m_pSerialSSP = new CSerialSSP();

		//InternalErrorTables
		private CTurboDataTable m_InternalErrorByteTable = null;




        //Nimmt das SerialSSP-Objekt
        public CSerialSSP getSerialSSP()
        {
            return m_pSerialSSP;
        }
		//Über den Com-Port mit dem Termianl verbinden
		public void connectToDevice()
		{
			lock(this)
			{
				if(m_bConnected)
					throw new CAlreadyConnectedException(this);

				//Falls die Einträge in der Tabelle noch nicht geladen wurden oder sich die Geräte-Datei verändert hat, lade die Tabelle
				if(m_pTable==null || m_bFileChanged)
				{
					loadDeviceTable();
					m_bFileChanged = false;
				}
				//öffne den ComPort
				m_pSerialSSP.openConnection();
				m_bConnected = true;
			}
		}
		//Vom Dev Terminal trennen
		public void disconnectFromDevice()
		{
			lock(this)
			{
				if(!m_bConnected)
					throw new CNotConnectedException(this);
				m_bConnected = false;
				m_pSerialSSP.closeConnection();
			}
		}
		//Die Gerätedatei laden
		private void loadDeviceTable()
		{

			int nTestIDLeseberechtigt = -1;
			//Liste und Cache leeren
			m_pTable = new ArrayList();
			m_pCache = new ArrayList();
			//Version auf unbekannt setzen
			m_nLoadedVersion = -1; 
			m_InternalErrorByteTable = null;


			//Ist ein GerätName verwendet worden ?
			if(m_strDeviceFileName.Length<1)
				throw new CDeviceFileLoadErrorException(this);

			//XML-Tabelle laden
			CTurboDataSet pTable = new CTurboDataSet();
			m_InternalErrorByteTable = null;
			try
			{
				pTable.readXml(m_strDeviceFileName+".xml", true);
				//Die gewünschte Tabelle holen
				CTurboDataTable pTable2;
				pTable2 = pTable.getTable(m_strDeviceFileName);
				if (pTable2 == null)
				{
					m_pSerialSSP.getLog().addLogLine("Konnte Tabelle in XML-Datei nicht finden. Pfad:"+System.IO.Path.GetFullPath(m_strDeviceFileName+".xml"),1);
					throw new CDeviceFileLoadErrorException(this);
				}

				for(int n=0;n<pTable2.getRowCount();n++)
				{
					try
					{
						TtableItem pItem = new TtableItem();
						pItem.strRow[2] = "";

						string [] pRow = pTable2.getRow(n);

						//Type-Strings zwischenspeichern, da zur Konvertierung mehr als ein Wert benötigt wird
						string pstrReadType = null;
						string pstrWriteType = null;

						//Einträge der Zeile durchgehen
						for(int p=0;p<pRow.Length;p++)
						{
							string strCurr = pRow[p];
							switch(pTable2.getColumnName(p).ToUpper())
							{
								case "ID":
								{
									pItem.ID = int.Parse(strCurr);
									pItem.strRow[0] = strCurr;
									break;
								}
								case "NAME":
								{
									pItem.name = strCurr;
									pItem.strRow[1] = strCurr;
									break;
								}
								case "LESEN":
								{
									pItem.readCommand = parseByteArray(strCurr);
									pItem.strRow[3] = printByteArray(pItem.readCommand);
									break;
								}
								case "SCHREIBEN":
								{
									pItem.writeCommand = parseByteArray(strCurr);
									pItem.strRow[4] = printByteArray(pItem.writeCommand);
									break;
								}
								case "FUNKT":
								{
									pItem.executeCommand = parseByteArray(strCurr);
									pItem.strRow[5] = printByteArray(pItem.executeCommand);
									break;
								}

								case "TYP_L":
								{
									pstrReadType = strCurr;
									pItem.strRow[6] = strCurr;
									break;
								}

								case "TYP_S":
								{
									pstrWriteType = strCurr;
									pItem.strRow[7] = strCurr;
									break;
								}
								case "POSITION":
								{
									parsePosition(strCurr,ref pItem);
									pItem.strRow[8] = strCurr;
									break;
								}
								case "SEQUENZ":
								case "STRUKTUR":
								{
									pItem.struktur = (strCurr.ToLower() == "true" || strCurr.ToLower() == "1" || strCurr.ToLower() == "ja" || strCurr.ToLower() == "yes" || strCurr.ToLower() == "wahr");
									pItem.strRow[9] = strCurr;
									break;
								}

								case "KEINE ANTWORT":
								{
									pItem.noResponse = (strCurr.ToLower() == "ja" || strCurr.ToLower() == "yes" || strCurr.ToLower() == "true" || strCurr.ToLower() == "1" || strCurr.ToLower() == "wahr");
									break;
								}
							}
						}
						//Den Typ Strings in Ttypes konvertieren
                        if (pstrWriteType != null)
                        {
                            pItem.typeWrite = parseType(pstrWriteType, null, pItem.writeCommand);
                        }
                        if (pstrReadType != null)
                        {
                            pItem.typeRead = parseType(pstrReadType, pItem.readCommand, null);
                        }


                        //Ist der zum Noop-Befehler notwendige Item?
						if(nTestIDLeseberechtigt<0 && pItem.readCommand.Length>0)
						{
							nTestIDLeseberechtigt = pItem.ID;
						}


						//LogiC check
						logicCheck(pItem, ref pItem.strRow[2]);
						//Den Eintrag zur Tabelle hinzufügen
						m_pTable.Add(pItem);
					}
					catch
					{
						m_pSerialSSP.getLog().addLogLine("Fehler in Datenbank, Eintrag ist ungültig ! Zeile Nr:"+n.ToString(),0);
						if(m_MonitorThread!=null)
							MessageBox.Show("Eintrag ist ungültig ! Zeile Nr:"+n.ToString(), "Fehler in Datenbank");
					}
				}

				//Die Liste nach den IDs sortieren
				m_pTable.Sort();
			}
			catch
			{
				m_pSerialSSP.getLog().addLogLine("Konnte XML-Datenbank nicht verarbeiten. XML Datenbank nicht vorhanden oder defekt. Pfad:"+System.IO.Path.GetFullPath(m_strDeviceFileName+".xml"), 1);
				throw new CDeviceFileLoadErrorException(this);
			}

			//Den Cache mithilfe der Tabelle optimieren
			for(int n=0;n<m_pTable.Count;n++)
				insertItemToCache(n);

            int nTestIndex = convertItemToSSPItem(nTestIDLeseberechtigt);
            m_nIsDeviceConnectedCacheLineIndex = (nTestIndex < 0) ? -1 : ((TtableItem)m_pTable[nTestIndex]).cacheLine;

            if (m_MonitorThread != null)
            {
                foreach (TtableItem t in m_pTable)
                {
                    //logic check
                    logicCheck2(t, ref t.strRow[2]);

                    if (t.strRow[2] == "")
                    {
                        t.strRow[2] = "OK";
                    }
                    for (int i = 0; i < t.strRow.Length; i++)
                    {
                        if (t.strRow[i] == null)
                        {
                            t.strRow[i] = "";
                        }
                    }
                    m_MonitorThread.addRow(t.strRow);
                }
            }

            //Hole eventuelle InternalErrorTable
            m_InternalErrorByteTable = pTable.getTable(m_strDeviceFileName + "_ErrorTable");


            //Version lesen
            {
                CTurboDataTable pVersTable = pTable.getTable(m_strDeviceFileName+"_Version");
                if(pVersTable==null)
                    throw new CDeviceFileLoadErrorException(this);
                if(!pVersTable.containsColumn("Version"))
                    throw new CDeviceFileLoadErrorException(this);
                try
                {	
                    m_nLoadedVersion = int.Parse(pVersTable.getItem("Version",0));
                }
                catch(System.Exception)
                {
                    throw new CDeviceFileLoadErrorException(this);
                }
                if(m_nLoadedVersion<m_nRequiredVersion)
                    throw new CDeviceFileVersionMismatch(this);
            }

		}
        private string printByteArray(byte[] a_byteArray)
        {
            if (a_byteArray == null)
                return "";
            if (a_byteArray.Length == 0)
                return "";

            string ret = "";
            foreach (byte b in a_byteArray)
            {
                ret += b.ToString();
                ret += ",";
            }
            //remove the last ","
            return ret.Substring(0, ret.Length - 1);
        }

        private void logicCheck2(TtableItem t, ref String a_strStatus)
        {
            if ( isItemPartOfStructure(translateItemToCacheLine(t.ID)) && (t.struktur == false))
            {
                m_pSerialSSP.getLog().addLogLine("LOGIK FEHLER: Datenpunkt ist Teil einer Struktur ohne dass Struktur angegeben wurde. Fehler bei ID:" + t.ID + " !", 1);
                a_strStatus += "LOGIK FEHLER: Datenpunkt ist Teil einer Struktur ohne dass Struktur angegeben wurde.\r\n";
            }
            if (isItemPartOfStructure(translateItemToCacheLine(t.ID)) && (t.noResponse == true))
            {
                m_pSerialSSP.getLog().addLogLine("LOGIK FEHLER: Datenpunkt ist Teil einer Struktur und deshalb MUSS das Gerät antworten." + t.ID + " !", 1);
                a_strStatus += "LOGIK FEHLER: Datenpunkt ist Teil einer Struktur und deshalb MUSS das Gerät antworten !\r\n";
            }
        }

        private void logicCheck( TtableItem t ,ref string a_strStatus)
		{
			//Lesbarer Datenpunkt muss auch von Gerät zurückgelesen werden können
			//also konnte er nicht nur zum schreiben verwendet werden
			if(t.readCommand.Length!=0 && t.noResponse==true)
			{
				m_pSerialSSP.getLog().addLogLine("LOGIK FEHLER: Lesbarer Datenpunkt muss eine Antwort vom Gerät bekommen (Lesebefehl und KEINE ANTWORT schließen sich aus)."+t.ID+" !", 1);
				a_strStatus+="LOGIK FEHLER: Lesbarer Datenpunkt muss eine Antwort vom Gerät bekommen (Lesebefehl und KEINE ANTWORT schließen sich aus)!\r\n";
			}
			//Ist mit einem Datentyp zum schreiben die Größe 0 angegeben,
			//so kann ein falsches Programm dies falsch interpretieren
			if(t.typeWrite.type == (int) eTypes.eString && t.typeWrite.size == 0)
			{
				m_pSerialSSP.getLog().addLogLine("WARNUNG: TYP 15 zum schreiben OHNE Größenlimitierung bei ID:"+t.ID+"! Client muss auspassen, dass der String nicht zu lang wird !", 1);
				a_strStatus+="WARNUNG: TYP 15(STRING) zum schreiben OHNE Größenlimitierung!\r\n";
			}
			if(t.typeWrite.type == (int) eTypes.eByteArray && t.typeWrite.size == 0)
			{
				m_pSerialSSP.getLog().addLogLine("FEHLER: TYP 16 zum schreiben OHNE Größenlimitierung bei ID:"+t.ID+" !", 1);
				a_strStatus+="WARNUNG: TYP 16 (BYTEARRAY) zum schreiben OHNE Größenlimitierung!\r\n";
			}
			if(t.typeWrite.type == (int) eTypes.ePackedAscII && t.typeWrite.size == 0)
			{
				m_pSerialSSP.getLog().addLogLine("FEHLER: TYP 18 zum schreiben OHNE Größenlimitierung bei ID:"+t.ID+" !", 1);
				a_strStatus+="WARNUNG: TYP 18 (PACKED ACSII) zum schreiben OHNE Größenlimitierung!\r\n";
			}
			//Nur der String kann eine Größe haben
			if(t.typeRead.type!= (int)eTypes.eString  && t.typeRead.type != (int) eTypes.eByteArray && t.typeRead.type != (int) eTypes.ePackedAscII && t.typeRead.size!=0)
			{
				m_pSerialSSP.getLog().addLogLine("WARNUNG: Nur TYP 15,16 und 18 unterstützen Größenangaben bei ID "+t.ID+" !", 1);
				a_strStatus+="WARNUNG: Nur TYP 15,16 und 18 (STRING,BYTEARRAY und PACKED ASCII) unterstützen Größenangaben!\r\n";
			}
			if(t.typeWrite.type!= (int)eTypes.eString  && t.typeWrite.type != (int)eTypes.eByteArray && t.typeWrite.type != (int) eTypes.ePackedAscII && t.typeWrite.size!=0)
			{
				m_pSerialSSP.getLog().addLogLine("WARNUNG: Nur TYP 15,16 und 18 unterstüten Größenangaben bei ID "+t.ID+" !", 1);
				a_strStatus+="WARNUNG: Nur TYP 15,16 und 18 (STRING,BYTEARRAY und PACKED ASCII) unterstützen Größenangaben!\r\n";
			}
			//Der Datentyp zum schreiben muss dem zum lesen gleich sein, wenn auch zum lesen etwas eingetragen wurde
			if(t.typeWrite.size!=t.typeRead.size)
			{
				//Falls ein schreibbarer Wert auch lesbar ist, hat er auch die gleiche SIZE zu haben
				if(t.readCommand.Length!=0)
				{
					if(t.writeCommand.Length!=0 || t.executeCommand.Length!=0)
					{
						m_pSerialSSP.getLog().addLogLine("WARNUNG: Größenangaben bei Lesen und Schreiben unterschiedlich bei ID "+t.ID+" !", 1);
						a_strStatus+="WARNUNG: Größenangaben bei Lesen und Schreiben unterschiedlich!\r\n";
					}
				}
			}

			//Wenn kein Schreibbefehle gesetzt ist, darf auch kein Typ zum Schreiben eingetragen sein
			if(t.writeCommand.Length==0 && t.executeCommand.Length==0 && t.typeWrite.type!=(int)eTypes.eNone)
			{
				m_pSerialSSP.getLog().addLogLine("LOGIK FEHLER: Typ_S gesetzt ohne Schreib- oder Executebefehl bei ID:"+t.ID+" !", 1);
				a_strStatus+="LOGIK FEHLER: Typ_S gesetzt ohne Schreib- oder Executebefehl!\r\n";
			}
			//Wenn kein LeseBefehl gesetzt ist, darf auch kein Typ zum Lesen eingetragen sein
			if(t.readCommand.Length==0 && t.typeRead.type!=(int)eTypes.eNone)
			{
				m_pSerialSSP.getLog().addLogLine("LOGIK FEHLER: Typ_L gesetzt ohne Lesebefehl bei ID:"+t.ID+" !", 1);
				a_strStatus+="LOGIK FEHLER: Typ_L gesetzt ohne Lesebefehl!\r\n";
			}
			//Bei einem Schreibbefehl ist zumindest eine Struktur erforderlich
			if(t.writeCommand.Length!=0 || t.executeCommand.Length!=0)
			{
				if(t.mask!=0xffffffff && t.struktur==false)
				{
					m_pSerialSSP.getLog().addLogLine("LOGIK FEHLER: Struktur ist bei einem Schreibzugriff auf eine Struktur erforderlich bei ID:"+t.ID+" !", 1);
					a_strStatus+="LOGIK FEHLER: Struktur ist bei einem Schreibzugriff auf eine Struktur erforderlich!\r\n";
				}
			}
			//Bei einem Schreibbefehl ist zumindest eine Struktur erforderlich
			if(t.writeCommand.Length!=0 || t.executeCommand.Length!=0)
			{
				if(t.position!=0 && t.struktur==false)
				{
					m_pSerialSSP.getLog().addLogLine("LOGIK FEHLER: Struktur ist bei einem Schreibzugriff auf eine Struktur erforderlich bei ID:"+t.ID+" !", 1);
					a_strStatus+="LOGIK FEHLER: Struktur ist bei einem Schreibzugriff auf eine Struktur erforderlich!\r\n";
				}
			}
			//Die Typen zum Lesen und Schreiben müssen übereinstimmen
			if(t.typeRead.type!=0 && t.typeWrite.type!=0 && t.typeRead.type!=255)
				if(t.typeRead.type != t.typeWrite.type || t.typeRead.size != t.typeWrite.size)
				{
					m_pSerialSSP.getLog().addLogLine("LOGIK FEHLER: Datentypen bei Lesen und Schreiben unterschiedlich bei ID:"+t.ID+" !", 1);
					a_strStatus+="LOGIK FEHLER: Datentypen bei Lesen und Schreiben unterschiedlich!\r\n";
				}
			//Manche Typen dürfen auf keinen Fall eine Maske haben
			if(t.typeRead.type==(byte)eTypes.eFloatIntel
				||t.typeRead.type==(byte)eTypes.eDoubleIntel
				||t.typeRead.type==(byte)eTypes.eFloatMotorola
				||t.typeRead.type==(byte)eTypes.eDoubleMotorola
				||(t.typeRead.type>=(byte)eTypes.eString && t.typeRead.type!=(byte)eTypes.eResponse))
			{
				//In diesem Fall die Maske muss 0xffffffff sein
				if(t.mask != 0xffffffff) 
				{
					m_pSerialSSP.getLog().addLogLine("LOGIK FEHLER: Manche Datentypen können keine MASKE oder BITAUSWAHL haben. bei ID:"+t.ID+" !", 1);
					a_strStatus += "LOGIK FEHLER: Manche Datentypen können keine MASKE oder BITAUSWAHL haben!\r\n";
				}

			}
			//Unbekannte Datentypen sind nicht implementiert
			if(t.typeRead.type>(byte)eTypes.ePackedAscII || t.typeRead.type == (byte)eTypes.eStringArray)
			{
				//Nur wenn es kein Responsetyp ist
				if(t.typeRead.type < (byte)eTypes.eResponse)
				{
					m_pSerialSSP.getLog().addLogLine("LOGIK FEHLER: Unbekannter Datentyp bei ID:"+t.ID+" !", 1);
					a_strStatus+="LOGIK FEHLER: Unbekannter Datentyp!\r\n";
				}
			}
			if(t.typeWrite.type>(byte)eTypes.ePackedAscII || t.typeWrite.type == (byte)eTypes.eStringArray)
			{
				//Nur wenn es kein Responsetyp ist
				if(t.typeWrite.type < (byte)eTypes.eResponse)
				{
					m_pSerialSSP.getLog().addLogLine("LOGIK FEHLER: Unbekannter Datentyp bei ID:"+t.ID+" !", 1);
					a_strStatus+="LOGIK FEHLER: Unbekannter Datentyp!\r\n";
				}
			}

			//Es muß entweder write ode execute eingetragen sein
			if(t.executeCommand.Length!=0 && t.writeCommand.Length!=0)
			{
				m_pSerialSSP.getLog().addLogLine("LOGIK FEHLER: Write und Execute können nicht bei ein und dem selben Datenpunkt vorhanden sein! Fehler bei ID:"+t.ID+" !", 1);
				a_strStatus+="LOGIK FEHLER: Write und Execute können nicht bei ein und dem selben Datenpunkt vorhanden sein!\r\n";
			}
			//Es muß entweder write oder read eingetragen sein
			if(t.executeCommand.Length!=0 && t.readCommand.Length!=0)
			{
				m_pSerialSSP.getLog().addLogLine("LOGIK FEHLER: Read und Execute können nicht bei ein und dem selben Datenpunkt vorhanden sein! Fehler bei ID:"+t.ID+" !", 1);
				a_strStatus+="LOGIK FEHLER: Read und Execute können nicht bei ein und dem selben Datenpunkt vorhanden sein!\r\n";
			}
			//Execute schließt strukur aus
			if(t.executeCommand.Length!=0 && t.struktur==true)
			{
				m_pSerialSSP.getLog().addLogLine("LOGIK FEHLER: Execute und Struktur schließen sich gegenseitig aus. Fehler bei ID:"+t.ID+" !", 1);
				a_strStatus+="LOGIK FEHLER: Execute und Struktur schließen sich gegenseitig aus!\r\n";
			}
			//Bei einer Struktur müssen die Datentypen beim Lesen mit dem Beim Schreiben übereinstimmen (sofern der Datentype nicht antwort ist)
			if(t.struktur==true && t.typeRead.type!=t.typeWrite.type && t.typeRead.type!=(byte)eTypes.eResponse)
			{
				if(t.writeCommand.Length!=0)
				{
					m_pSerialSSP.getLog().addLogLine("LOGIK FEHLER: Datentypen bei Struktur stimmen nicht überein. Fehler bei ID:"+t.ID+" !", 1);
					a_strStatus+="LOGIK FEHLER: Datentypen bei Struktur stimmen nicht überein!\r\n";
				}
			}
			//Bei einer Struktur muss die Größe der Datentypen beim Lesen mit dem beim Schreiben übereinstimmen (sofern der Datentype nicht antwort ist)
			if(t.struktur==true && t.typeRead.size!=t.typeWrite.size && t.typeRead.type!=(byte)eTypes.eResponse)
			{
				if(t.writeCommand.Length!=0)
				{
					m_pSerialSSP.getLog().addLogLine("LOGIK FEHLER: Datentypen bei Struktur stimmen nicht überein. Fehler bei ID:"+t.ID+" !", 1);
					a_strStatus+="LOGIK FEHLER: Datentypen bei Struktur stimmen nicht überein!\r\n";
				}
			}



		}

		//Versucht, einen vorhandenen gleichen Item zu finden und diesem zuzuordnen
		private void insertItemToCache(int a_nPos)
		{
			bool bFound = false;
			//Nur wenn wir nicht der allererste sind
			if(a_nPos>0)
			{
				//Der aktuelle Item
				TtableItem p = (TtableItem)m_pTable[a_nPos];
				//Der letzt Item
				TtableItem pPrevious = (TtableItem )m_pTable[a_nPos-1];


				//Vergleiche nun die Leseeinträge, ausser, wenn sie 0-LÄNGE haben
				//ausserdem vergleiche die Schreibeinträge und die Executeeinträge
				//nur wenn alle drei gleich sind, sind die Einträge eine logische Einheit und können zusammengefasst werden
				bool bReadEqual = isArrayEqual(ref p.readCommand,ref pPrevious.readCommand);
				bool bWriteEqual = isArrayEqual(ref p.writeCommand,ref pPrevious.writeCommand);
				bool bExecuteEqual = isArrayEqual(ref p.executeCommand,ref pPrevious.executeCommand);
				if(bReadEqual  && bWriteEqual && bExecuteEqual)
				{
					int nPos = pPrevious.cacheLine;
					p.cacheLine = nPos;
					((TCacheLine)m_pCache[nPos]).items.Add(a_nPos);
					bFound = true;

				}
				else
				{
					//Falls der Lesebefehl gleich ist und ein Schreibbefehl und KEIN ExecuteBefehl gleichen Ergenisses vorhanden ist (gleiche Struktur mit Lesen/Schreiben)
					if(p.readCommand.Length>0)
					{
						//Dem Anwender sollte hier klar sein, dass eine Struktur er haben will, um zu lesen/schreiben
						//Eigentlich ist dies ein Fall, welcher gute Erfahrung verbietet. Für DEBUGZWECKE sollte dieser Fall zwar vorkommen, ansonsten ...
						if(bReadEqual && bWriteEqual==false)
						{
							m_pSerialSSP.getLog().addLogLine("Warnung: Struktur ist nicht beim lesen und schreiben identisch!", 1);
							p.strRow[2] += "Warnung: Struktur ist nicht beim lesen und schreiben identisch!\r\n";
						}

					}
					
				}

			}
			//Falls wir nicht in einem vorhandenen Element reinzufügen konnten, lege ein Neues Element an
			if(bFound==false)
			{
				//Neues Element
				TCacheLine pl = new TCacheLine();
				pl.items.Add(a_nPos);
				pl.bKnownSize = false;
				((TtableItem)m_pTable[a_nPos]).cacheLine = m_pCache.Count; 
				m_pCache.Add(pl);
			}

		}
		
		//Ist ein Array1 gleich mit Array2 ?
		private bool isArrayEqual(ref byte[] a_Array1, ref byte[] a_Array2)
		{
			if(a_Array1.Length != a_Array2.Length)
				return false;
			for(int n=0;n < a_Array1.Length;n++)
				if(a_Array1[n]!=a_Array2[n])
					return false;
			return true;
		}

		//Parst die Position und die Maske
		private void parsePosition(string a_strData, ref TtableItem a_TableItem)
		{
			a_strData = a_strData.Trim();
			if(a_strData=="")
			{
				a_TableItem.position = 0;
				a_TableItem.mask     = 0xffffffff;
				a_TableItem.move     = 0;
				return;
			}

			//Position
			int nPos = 0;
			for(int n=0;n < a_strData.Length;n++)
				if(a_strData[n]==':')
				{
					nPos = n;
					break;
				}

			if(nPos!=0)
			{
				a_TableItem.position = Convert.ToByte(a_strData.Substring(0,nPos));
				string strMask = a_strData.Substring(nPos+1);
				strMask = strMask.Trim();
				strMask = strMask.ToLower();
				//Manuell
				if(strMask.Length>1 && strMask[1]=='x')
				{
					a_TableItem.mask = Convert.ToUInt32(strMask.Substring(2),16);
					a_TableItem.move = 0;
					return;
				}
				//Falls es eine Zahl ist
				a_TableItem.mask = ((uint)1)<<Convert.ToInt32(strMask);
				a_TableItem.move = Convert.ToByte(strMask);
			}
			else
			{
				a_TableItem.mask = 0xffffffff;
				a_TableItem.position = Convert.ToByte(a_strData);
				a_TableItem.move = 0;
			}
		}
        //Analysiert einen Datentyp und setzt auch eventuell die Größe
        private Ttype parseType(string a_strData, byte[] a_readCommand, byte[] a_writeCommand)
        {
            Ttype ttRet = new Ttype();

            if (a_strData == "")
                return ttRet;

            //Alles in Großbuchstaben umwandeln und nach Leerzeichen checken
            a_strData = a_strData.Trim().ToUpper();

            //Manche in einer etwas anderen Schreibweise
            a_strData = a_strData.Replace("BIGENDIAN", "MOTOROLA");
            a_strData = a_strData.Replace("BIG ENDIAN", "MOTOROLA");
            a_strData = a_strData.Replace("BIG-ENDIAN", "MOTOROLA");

            a_strData = a_strData.Replace("LITTLE ENDIAN", "INTEL");
            a_strData = a_strData.Replace("LITTLE-ENDIAN", "INTEL");
            a_strData = a_strData.Replace("LITTLEENDIAN", "INTEL");

            a_strData = a_strData.Replace("SHORTINTEGER", "INT16");
            a_strData = a_strData.Replace("SHORTINT", "INT16");
            a_strData = a_strData.Replace("SHORT", "INT16");
            a_strData = a_strData.Replace("INTEGER16", "INT16");

            a_strData = a_strData.Replace("INTEGER32", "INT32");

            a_strData = a_strData.Replace("REAL", "FLOAT");
            a_strData = a_strData.Replace("SINGLE", "FLOAT");
            a_strData = a_strData.Replace("FLOAT32", "FLOAT");

            a_strData = a_strData.Replace("LONG FLOAT", "DOUBLE");
            a_strData = a_strData.Replace("LONGFLOAT", "DOUBLE");
            a_strData = a_strData.Replace("FLOAT64", "DOUBLE");

            a_strData = a_strData.Replace("USHORT", "WORD");
            a_strData = a_strData.Replace("UINT16", "WORD");
            a_strData = a_strData.Replace("UINT32", "DWORD");

            //Für die Kompabilität mit den SSP-Headerdateien
            a_strData = a_strData.Replace("STRING", "15");

            //Ist im Typ auch eine Größe angegeben ?
            int nPos = a_strData.IndexOf(":");
            //Flag, ob an den Client bei Stringwerten der letzte Buchstabe als 0 Übergeben werden muss, sofern die Maximale Länge erreicht ist
            //Bei der 0-Übergabe wird dann ein String mit einem Zeichen weniger vom client übergeben, damit die 0 Übertragen werden kann.
            bool bMustWriteZero = false;
            string strLastType = null; //Der Letzte Werte nach der Typ Auswahl
            if(nPos > 0)
            {
                strLastType = a_strData.Substring(nPos + 1);
                a_strData = a_strData.Substring(0, nPos);
                //Ist der neue Zusatz-String nicht nur eine Zahl, sondern auch zusätzlich der Parameter für das verhalten von NEW-Strings
                if (strLastType.IndexOf(":") >= 0)
                {
                    bMustWriteZero = true;
                    strLastType = strLastType.Substring(0, strLastType.IndexOf(":"));
                }
                
            }

            //Jetzt die Typen vergleichen und eintragen
            switch (a_strData)
            {
                case "1":
                case "BYTE":
                    ttRet.type = (byte) eTypes.eByte;
                    break;

                case "2":
                case "INT16 INTEL":
                    ttRet.type = (byte)eTypes.eInt16Intel;
                    break;

                case "3":
                case "INT32 INTEL":
                    ttRet.type = (byte)eTypes.eInt32Intel;
                    break;

                case "4":
                case "FLOAT INTEL":
                    ttRet.type = (byte)eTypes.eFloatIntel;
                    break;

                case "5":
                case "DOUBLE INTEL":
                    ttRet.type = (byte)eTypes.eDoubleIntel;
                    break;

                case "6":
                case "INT16 MOTOROLA":
                    ttRet.type = (byte)eTypes.eInt16Motorola;
                    break;

                case "7":
                case "INT32 MOTOROLA":
                    ttRet.type = (byte)eTypes.eInt32Motorola;
                    break;

                case "8":
                case "FLOAT MOTOROLA":
                    ttRet.type = (byte)eTypes.eFloatMotorola;
                    break;

                case "9":
                case "DOUBLE MOTOROLA":
                    ttRet.type = (byte)eTypes.eDoubleMotorola;
                    break;

                case "10":
                case "WORD INTEL":
                    ttRet.type = (byte)eTypes.eWordIntel;
                    break;

                case "11":
                case "DWORD INTEL":
                    ttRet.type = (byte)eTypes.eDWordIntel;
                    break;

                case "12":
                case "WORD MOTOROLA":
                    ttRet.type = (byte)eTypes.eWordMotorola;
                    break;

                case "13":
                case "DWORD MOTOROLA":
                    ttRet.type = (byte)eTypes.eDWordMotorola;
                    break;

                case "14":
                case "SBYTE":
                    ttRet.type = (byte)eTypes.eSByte;
                    break;

                case "15":
                case "STRING":
                    ttRet.type = (byte)eTypes.eString;
                    ttRet.bMustWriteZero = bMustWriteZero;
                    break;

                case "16":
                case "BYTEARRAY":
                    ttRet.type = (byte)eTypes.eByteArray;
                    break;

                case "18":
                case "PACKED ASCII":
                    ttRet.type = (byte)eTypes.ePackedAscII;
                    break;

                case "A":
                case "ANTWORT":
                    ttRet.type = (byte)eTypes.eResponse;
                    break;

                default:
                    throw new Exception("Unbekannter Datentyp!");
            }
            //Die Größe auf undefiniert stellen
            ttRet.size = 0;
            //Ist ein SchreibInfo verwendet worden, welche die Länge angibt ?
            //Arrayinfo schreiben bzw. String schreiben (Gerätebefehl 0xCC)
            if(a_writeCommand != null && a_writeCommand.Length >= 6 && a_writeCommand[0] == 0xCC && ttRet.type >= (byte) eTypes.eString)
                ttRet.size = a_writeCommand[1];

            //Arrayinfo lesen bzw. String lesen (Gerätebefehl 0xCE)
            if(a_readCommand != null && a_readCommand.Length >= 6 && a_readCommand[0] == 0xCE && ttRet.type >= (byte) eTypes.eString)
                ttRet.size = a_readCommand[1];

            //Evt. hat auch der Datentyp eine Längenangebe ?
            if(strLastType!=null)
                ttRet.size = byte.Parse(strLastType);

            return ttRet;

        }
        //Analysiert einen "," getrennten Byte-Integerstring und erzeugt ein ByteArray
        private byte[] parseByteArray(string a_strData)
        {
            if (a_strData.Length == 0)
                return new byte[0];

            byte[] ret;

            //Ist nur ein Wert vorhanden
            int nPos = 0;
            int nCount = 0;
            int[] Indizee = new int[256];
            for(;nPos<a_strData.Length;nPos++)
            {
                if( a_strData[nPos] == ',')
                {
                    Indizee[nCount] = nPos;
                    nCount++;
                }
            }
            int nStrEnd = nPos-1;
            //Byte-Array erzeugen
            ret = new byte[nCount+1];
            //Erste Position enthält 0
            nPos = 0;
            if (nCount > 0)
            {
                for (int n = 0; n < ret.Length; n++)
                {
                    int nLen = Indizee[0];
                    //Substringlängen ermitteln
                    if (n > 0)
                        nLen = Indizee[n] - Indizee[n - 1] - 1;
                    //Letzen Wert ok ?
                    if (n == ret.Length - 1)
                        nLen = nStrEnd-Indizee[n-1];

                    string strCur = a_strData.Substring(nPos, nLen);
                    nPos += nLen + 1;
                    strCur = strCur.Trim();
                    strCur = strCur.ToLower();
                    //Falls in hex eingegeben wird
                    if (strCur.Length > 1 && strCur[1] == 'x')
                        ret[n] = Convert.ToByte(strCur.Substring(2), 16);
                    else //ansonsten
                        ret[n] = Convert.ToByte(strCur);
                }
            }
            else
            {
                a_strData = a_strData.Trim();
                a_strData = a_strData.ToLower();
                if (a_strData.Length > 1 && a_strData[1] == 'x')
                    ret[0] = Convert.ToByte(a_strData.Substring(2), 16);
                else
                    ret[0] = Convert.ToByte(a_strData);
            }
            return ret;

        }

        //Übersetzt einen einzelnen Item zu einer Cachezeile
        public int translateItemToCacheLine(int a_nItem)
        {
            int n = convertItemToSSPItem(a_nItem);
            if(n<0)
                return -1;
            return ((TtableItem)m_pTable[n]).cacheLine;
        }
        //Übersetzt den Inhalt einer Cachezeile in Items
        public int[] translateCacheLineToItems(int a_nCacheLine)
        {
            ArrayList pRet = new ArrayList();
            foreach(TtableItem p in m_pTable)
                if(p.cacheLine==a_nCacheLine)
                    pRet.Add(p.ID);
            return (int[])pRet.ToArray(typeof(int));

        }

        //Konvertiert eine Item-ID in eine SSP-Item-ID
        internal int convertItemToSSPItem(int a_nItem)
        {
            int nSSPItem = -1;
            for(int n=0;n<m_pTable.Count;n++)
            {
                if(((TtableItem)m_pTable[n]).ID == a_nItem)
                {
                    nSSPItem = n;
                    break;
                }
            }
            return nSSPItem;
        }

        //Nimmt die Cache-Zeilen größe in Byte
        public int getCacheLineSize(int a_nLine)
        {
            if(a_nLine >= m_pCache.Count)
                return -1;

            if(!((TCacheLine)m_pCache[a_nLine]).bKnownSize)
                return -1;
            return ((TCacheLine)m_pCache[a_nLine]).cache.Length;
        }

        //Konfiguriert ob ein Datenpunkt als Teil einer Struktur angegeben ist oder nicht
        public bool isItemPartOfStructure(int a_nLine)
        {
            bool bRet = false;

            bRet = ((TCacheLine)m_pCache[a_nLine]).items.Count > 1;
            if (bRet)
                return true;
            int nItemIndex = (int)((TCacheLine)m_pCache[a_nLine]).items[0];
            if (((TtableItem)m_pTable[nItemIndex]).struktur)
                return true;
            return false;
        }

        //Liest eine Cache-Zeile in den RAMCache
        public void readFromDeviceToCache(int a_nLine, out byte a_nResult)
		{
			a_nResult = 0;

			//Ist der Index korrekt ?
			if(a_nLine<0)
				throw new CUnknownItemException(this);

			if(a_nLine>=m_pCache.Count)
				throw new CUnknownItemException(this);
			//Die erste Index auswählen
			int nItemIndex = (int)((TCacheLine)m_pCache[a_nLine]).items[0];
			//Ist diesem Index auch ein Lesebefehl zugeordnet
			if(((TtableItem)m_pTable[nItemIndex]).readCommand.Length==0)
				throw new CIllegalActionForItemException(this);

			//Die Länge des Lesebefehles
			byte nLen = (byte)((TtableItem)m_pTable[nItemIndex]).readCommand.Length;

			//Puffer=Typ+SerNr+Len Byte+Command+CRC
			byte[] pSendBuf = new byte[7+1+2+nLen];

			//Gerätetyp
			pSendBuf[0] = (byte)((m_nDeviceType & 0xff00) >> 8);
			pSendBuf[1] = (byte)((m_nDeviceType & 0x00ff) >> 0);
			//Serien-Nr.
			pSendBuf[2] = (byte)((m_nSerialNr & 0xff000000) >> 24);
			pSendBuf[3] = (byte)((m_nSerialNr & 0x00ff0000) >> 16);
			pSendBuf[4] = (byte)((m_nSerialNr & 0x0000ff00) >>  8);
			pSendBuf[5] = (byte)((m_nSerialNr & 0x000000ff) >>  0);
			//Länge der Nutzdaten (Command+CRC)
			//Der readBefehl hat eine feste Größe (bekannt bei DB)
			//Wenn beim Lesebefehl auch eine Größe angegeben wird, so ist er bekannt
			//und wird vom Server bei Strings und Arrays als extra-Datum übergeben
			pSendBuf[6] = (byte)(nLen+1+2);

			//Command
			pSendBuf[7] = (byte) eCommands.QUERY_DATA;

			//Kopiere den ReadBefehl
			int nPos;
			for(nPos = 0;nPos<nLen;nPos++)
				pSendBuf[nPos+8] = ((TtableItem)m_pTable[nItemIndex]).readCommand[nPos];
			
			//Die CRC addieren
			ushort nCrc2 = makeCrc(pSendBuf);
			pSendBuf[8+nLen] = (byte)((nCrc2 & 0x00ff) >> 0);
			pSendBuf[9+nLen] = (byte)((nCrc2 & 0xff00) >> 8);

			//Das Kommando ausführen
			bool nResult = m_pSerialSSP.executeCommand(ref pSendBuf,false);

			//Ist bei der Ausführung ein Fehler aufgetreten ?
			if(!nResult)
			{
				CStatusRead pErrorStatusRead;
				pErrorStatusRead = new CStatusRead();
				pErrorStatusRead.Value = 0;
				pErrorStatusRead.error = true;
				if(m_bConnected == true)
				{
					pErrorStatusRead.timeout = true;
				}
				else
				{
					pErrorStatusRead.notConnected = true;
				}
				a_nResult = pErrorStatusRead.Value;
				//Falls wir "reopen" eingestellt haben den Port neu öffnen
				if(m_bReopen)
				{
					lock(this)
					{
						if(m_bConnected)
						{
							m_pSerialSSP.closeConnection();
							m_pSerialSSP.openConnection();
						}
					}
				}
				return;
			}

			//CRC checken ob der Empfangene Befehl OK ist
			if(checkCRC(pSendBuf)==false)
			{
				CStatusRead pErrorStatusRead;
				pErrorStatusRead = new CStatusRead();
				pErrorStatusRead.Value = 0;
				pErrorStatusRead.error = true;
				a_nResult = pErrorStatusRead.Value;

				throw new CIllegalAnswerFromDeviceException(this);
			}

			//Ist es tatsächlich ein ReadStatus-Paket, oder ein Errorpaket ?
			if(pSendBuf[7]!=(byte)eCommands.STATUS_READ)
			{
				//Ein Errorpaket:
				//Wir parsen nun den Error	
				byte nError = pSendBuf[8];
				CStatusRead pErrorStatusRead;
				pErrorStatusRead = new CStatusRead();
				pErrorStatusRead.Value = 0;
				pErrorStatusRead.error = true;

				//Fehlermeldung vorbereiten
				Exception e = new CUnknownErrorException(this);
				if((nError & (byte)eCommands.INTERNAL_FAIL)==(byte)eCommands.INTERNAL_FAIL)
				{
					//Wir was tun, falls wir eine Paket bekommen haben, welche den Fehlerstatus eines internen Fehlers
					//innerhalb des SPM/DLD-Systems wiederspiegelt
					//Der Fehlerstatus liegt dann im nächsten Byte
					e = processInternalErrorByte(pSendBuf);
				}
				if((nError & (byte)eCommands.NO_SUCH_ITEM)==(byte)eCommands.NO_SUCH_ITEM)
					e = new CIllegalActionForItemException(this);
				if((nError & (byte)eCommands.ILLEGAL_COMMAND)==(byte)eCommands.ILLEGAL_COMMAND)
					e = new CIllegalActionForItemException(this);
				if((nError & (byte)eCommands.DEVICE_FAULT)==(byte)eCommands.DEVICE_FAULT)
					e = new CIllegalAnswerFromDeviceException(this);
				if((nError & (byte)eCommands.DEVICE_BUSY)==(byte)eCommands.DEVICE_BUSY)
				{
					pErrorStatusRead.Value |= 0x20;
					e = null;
				}
				//Entsprechendes Flag setzen
				a_nResult = pErrorStatusRead.Value;
				if(e!=null)
					throw e;
			}
			//Tatsächlich Use-Bytes lesen
			nLen = (byte)(pSendBuf[6]-1-1-2);

			//Bei einem Fehlerstatus (z.B. Gerät beschäftigt) den Cache nicht verändern
			if(a_nResult != 0)
				return;

			//Wir konnten ohne Fehler lesen, d.h. Zahl im Puffer ok, Zahl kopieren
			
			//Falls der Cache keine vordefinierte Länge hat, dann setze ihn einfach
			//Es muss vorher im Puffer-Daten aber auch wirklich Inhalt sein (sonst Fehler zurückgeben)
			//Legal sind allerdings MultiItem-Werte, welche eine wechselnde CacheLength angeben, diese
			//werden jedoch nur bei DIP-Switches, etc. verwendet, die in Strukturen via Mask gelesen werden
			//Da, wie im Kommentar geschrieben, Multitem dynamische Längen haben, wechselt eine solche Länge auch sehr oft
			//bei den verschiedenen Use-Abfragen, hier also bei jedem Charakter den DIPSchalters, welcher dann in einer struktur
			//gelesen wird.
			//Allerdings dürfen keine Datentypen gelesen werden, welcher eine Maske als Lesezugriff haben (diese haben immer dynamisch
			//wechselnde Größen, welcher vor jedem Lesen die Größe ermitteln. Bei MultiItems JEDOCH wird die Größenermittlung einmalig vor
			//dem ersten Lesen (Use) vorgenommen, wobei vorausgesetzt wird, dass die Items einer Struktur alle die gleiche Größe, bzw. 
			//die gleiche verwendete Größe für MultiItems haben. Werte aus MultiItems, welche größer sind, als die ermittelt Größe sind
			//zwar im Device vorhanden, werden aber von dem wegfallenen Read wegen einer anderen Struktur nicht mehr geholt.
			// Wir müssen also Größenunterschiede (substraktiv) einfach ignorieren und unsere Größe beibehalten
			if(((TCacheLine)m_pCache[a_nLine]).bKnownSize && ((TCacheLine)m_pCache[a_nLine]).cache.Length != nLen)
			{
				if(isItemPartOfStructure(a_nLine))
					throw new COptimizeErrorException(this);
				else
				{
					((TCacheLine)m_pCache[a_nLine]).bKnownSize = false;
				}
			}
			//Legal ist es allerdings, wenn der Cache keine Größe hat. Dies kommt bei einer Struktur vor, welche keinen Lesezugriff, sondern nur
			//einen Schreibzugriff zuläßt. Die Items in dieser Struktur können also keine Größe ermitteln, da die Items, welche die Größe bestimmen
			//auf WriteOnly geschaltet sind. Diese Größenangeben werden von tW-SCM ermittelt. Deshalb muss die Cache-Zeile beim 1.Schreibzugriff in eine
			//Datei reinbelegt werden
			if(!((TCacheLine)m_pCache[a_nLine]).bKnownSize)
			{
				((TCacheLine)m_pCache[a_nLine]).bKnownSize = true;
				((TCacheLine)m_pCache[a_nLine]).cache = new byte[nLen];
			}
			//Daten kopieren
			for(int n=0;n<nLen;n++)
			{
				((TCacheLine)m_pCache[a_nLine]).cache[n] = pSendBuf[n+9];
			}

		}

		//Generiert eine CRC
		private ushort makeCrc(byte[] a_Command)
		{
			return makeCrc(a_Command,2);
		}
		private ushort makeCrc(byte[] a_Command, int a_nEnd)
		{
			ushort crc = 0xffff;
			const ushort POLY = 0xA001;

			for(ushort i = 0; i < a_Command.Length-a_nEnd; i++)
			{
				crc = (ushort)(a_Command[i] ^ crc);
				for(ushort j = 0; j < 8; j++)
				{
					ushort lsb = crc;
					crc = (ushort) (crc >> 1);
					lsb = (ushort)(lsb & 1);
					if(lsb==1)
						crc = (ushort)(crc ^ POLY);
				}

			}
			return crc;

		}

		//War die Übertragung war erfolgreich, d.h. sind die CRC-Bits ok
		//a_nCommand enthält den Commandstring incl. CRC16 als letztes
		//Sind die CRC ok, so wird TRUE zurückgegeben, falls nicht, dann FALSE
		internal bool checkCRC(byte[] a_command)
		{
			//CRC ausrechnen
			//Der Empfangene Puffer muss dazu länge ausser den 2 letzten CRC-Bits
			//ist nun 2 Byte kürzer !
			ushort crc  = makeCrc(a_command,2);

			//Empfangen wurde das Lo-Byte dann das Hi-Byte des CRC
			//Der letzte Byte des Puffers (also das eigentliche Hi-Byte),
			//wird als den 16Bittigen Int gelesen und mit  256 multipliziert
			ushort crc2 = a_command[a_command.Length-1];
			crc2*=256;
			//Darauf das 16-Bittige Lo-Byte addieren
			crc2+=a_command[a_command.Length-2];
			//Beide müssen übereinstimmen
			return (crc==crc2);
		}
		//Bekommt eine Item-ID und sucht den Eintrag in der Datenbank und gibt dann den entsprechenden Wert heraus
		public string readCacheData(int a_nItem)
		{
			int n = convertItemToSSPItem(a_nItem);
			if(n<0)
				throw new CUnknownItemException(this);
			return convertResultType(n);
		}
			
		//Wandelt einen Typ eines Items in einen String
		private string convertResultType(int a_nSSPItem)
		{
			string strRet = "";
			try
			{
				TtableItem pItem = (TtableItem)m_pTable[a_nSSPItem];
				int nLine = pItem.cacheLine;
				byte[] pBuffer = ((TCacheLine)m_pCache[nLine]).cache;
				strRet = convertResultTypeInternal(a_nSSPItem,pBuffer, pItem.typeRead);
			}
			catch(CGetLastErrorException ex)
			{
				throw ex;
			}
			catch(System.Exception)
			{
				throw new CIllegalActionForItemException(this);
			}
			return strRet;
		}

		//convertResultType()  backend. Dekodiert einen Response-Buffer as einen String und benutzt dabei den angegebenen StringTyp
		internal string convertResultTypeInternal(int a_nSSPItem, byte[] a_pBuffer, Ttype a_TType)
		{
			string strRet = "";
			try
			{
				//Der Typ des aktuellen Items
				TtableItem pItem = (TtableItem)m_pTable[a_nSSPItem];
				//Die Größe für String, bzw. Arrayls
				int nTypeSize = a_TType.size;
				//Der Typ des Cetl-Items
				int nTypeItem = a_TType.type;
				//Der Rückgabepuffer
				byte[] pBuffer = a_pBuffer;
				int nBufLen = pBuffer.Length;
				//Falls wir einen Antwort-Typ haben, kopieren wir den komplett Puffer auf nach [1], da an 0 nur die Antwort steht
				if(nTypeItem==(int)eTypes.eResponse)
				{
					nTypeItem = pBuffer[0];
					nBufLen--;
					byte[] pNewBuffer = new byte[nBufLen];
					Array.Copy(pBuffer,1,pNewBuffer,0,nBufLen);
					pBuffer = pNewBuffer;
				}
				//Position im Cache-Puffer
				int nPos = pItem.position;
				//Die Maske des Umfrageitems ist natürlich korrekt
				uint nMask = pItem.mask;
				//Umrechnung
				int nMove = pItem.move;

				switch(nTypeItem)
				{
					case (int)eTypes.eByte:
					{
						strRet = ((byte)((pBuffer[nPos] & nMask)>>nMove)).ToString();
						break;
					}
					case (int)eTypes.eInt16Intel:
					{
						int nRetValue = pBuffer[nPos+1];
						nRetValue = nRetValue <<8;
						nRetValue = nRetValue + pBuffer[nPos];
						strRet = ((Int16)((nRetValue & nMask)>>nMove)).ToString();
						break;
					}
					case (int)eTypes.eInt32Intel:
					{
						int nRetValue = pBuffer[nPos+3];
						nRetValue = nRetValue <<8;
						nRetValue = nRetValue + pBuffer[nPos+2];
						nRetValue = nRetValue <<8;
						nRetValue = nRetValue + pBuffer[nPos+1];
						nRetValue = nRetValue <<8;
						nRetValue = nRetValue + pBuffer[nPos];
						strRet = ((int)((nRetValue & nMask)>>nMove)).ToString();
						break;
					}
					case (int)eTypes.eFloatIntel:
					{
						MemoryStream memStream;
						memStream = new MemoryStream();
						BinaryWriter bw = new BinaryWriter(memStream);
						//Bei INTEL werden die Bytes in der gegebenen Reihenfolge kopiert
						for(int nInd = 0;nInd<4;nInd++)
						{
							bw.Write(pBuffer[nPos+nInd]);
						}
						bw.Flush();
						bw.Close();

						MemoryStream mr = new MemoryStream(memStream.ToArray());
						BinaryReader br = new BinaryReader(mr);
						float nValue = br.ReadSingle();
            
						br.Close();

						if(nValue == float.NegativeInfinity)
							nValue = float.MinValue;
						if(nValue == float.PositiveInfinity)
							nValue = float.MaxValue;
						if(float.IsNaN(nValue))
							throw new CIllegalAnswerFromDeviceException(this);

						strRet = nValue.ToString("R").Replace(",",".");
						break;
					}
					case (int)eTypes.eDoubleIntel:
					{
						MemoryStream memStream;
						memStream = new MemoryStream();
						BinaryWriter bw = new BinaryWriter(memStream);
						for(int nInd = 0;nInd<8;nInd++)
						{
							bw.Write(pBuffer[nPos+nInd]);
						}
						bw.Flush();
						bw.Close();
					
						MemoryStream mr = new MemoryStream(memStream.ToArray());
						BinaryReader br = new BinaryReader(mr);
						double nValue = br.ReadDouble();
						br.Close();
					
						if(nValue == double.NegativeInfinity)
							nValue = double.MinValue;
						if(nValue == double.PositiveInfinity)
							nValue = double.MaxValue;
						if(double.IsNaN(nValue))
							throw new CIllegalAnswerFromDeviceException(this);

						strRet = nValue.ToString("R").Replace(",",".");
						break;
					}
					case (int)eTypes.eInt16Motorola:
					{
						int nRetValue = pBuffer[nPos];
						nRetValue = nRetValue <<8;
						nRetValue = nRetValue + pBuffer[nPos+1];
						strRet = ((Int16)((nRetValue & nMask)>>nMove)).ToString();
						break;
					}
					case (int)eTypes.eInt32Motorola:
					{
						int nRetValue = pBuffer[nPos];
						nRetValue = nRetValue <<8;
						nRetValue = nRetValue + pBuffer[nPos+1];
						nRetValue = nRetValue <<8;
						nRetValue = nRetValue + pBuffer[nPos+2];
						nRetValue = nRetValue <<8;
						nRetValue = nRetValue + pBuffer[nPos+3];
						strRet = ((int)((nRetValue & nMask)>>nMove)).ToString();
						break;
					}
					case (int)eTypes.eFloatMotorola:
					{
						MemoryStream memStream;
						memStream = new MemoryStream();
						//Die Bytes in korrekter Reihenfolge in einen Stream schreiben
						BinaryWriter bw = new BinaryWriter(memStream);

						for(int nInd = 0;nInd<4;nInd++)
						{
							bw.Write(pBuffer[nPos+(3-nInd)]);	
						}
						bw.Flush();
						bw.Close();
					
						//Und den Stream wieder auslesen
						MemoryStream mr = new MemoryStream(memStream.ToArray());
						BinaryReader br = new BinaryReader(mr);
						float nValue = br.ReadSingle();
						br.Close();

						//Special Stuff
						if(nValue == float.NegativeInfinity)
							nValue = float.MinValue;
						if(nValue == float.PositiveInfinity)
							nValue = float.MaxValue;
						if(float.IsNaN(nValue))
							throw new CIllegalAnswerFromDeviceException(this);

						strRet = nValue.ToString("R").Replace(",",".");
						break;
					}
					case (int)eTypes.eDoubleMotorola:
					{
						MemoryStream memStream = new MemoryStream();
						//Die Bytes in korrekter Reihenfolge in einen Stream schreiben
						BinaryWriter bw = new BinaryWriter(memStream);
						
						for(int nInd = 0;nInd<8;nInd++)
						{
							bw.Write(pBuffer[nPos+(7-nInd)]);	
						}
						bw.Flush();
						bw.Close();
					
						//Und den Stream wieder auslesen
						MemoryStream mr = new MemoryStream(memStream.ToArray());
						BinaryReader br = new BinaryReader(mr);
						double nValue = br.ReadDouble();
						br.Close();
					
						//Special Stuff
						if(nValue == double.NegativeInfinity)
							nValue = double.MinValue;
						if(nValue == double.PositiveInfinity)
							nValue = double.MaxValue;
						if(double.IsNaN(nValue))
							throw new CIllegalAnswerFromDeviceException(this);

						strRet = nValue.ToString("R").Replace(",",".");
						break;
					}
					case (int)eTypes.eWordIntel:
					{
						int nRetValue = pBuffer[nPos+1];
						nRetValue = nRetValue <<8;
						nRetValue = nRetValue +  pBuffer[nPos];
						strRet = ((UInt16)((nRetValue & nMask)>>nMove)).ToString();
						break;
					}
					case (int)eTypes.eDWordIntel:
					{
						UInt32 nRetValue = pBuffer[nPos+3];
						nRetValue = nRetValue <<8;
						nRetValue = nRetValue + pBuffer[nPos+2];
						nRetValue = nRetValue <<8;
						nRetValue = nRetValue + pBuffer[nPos+1];
						nRetValue = nRetValue <<8;
						nRetValue = nRetValue + pBuffer[nPos];
						strRet = ((nRetValue & nMask)>>nMove).ToString();
						break;
					}
					case (int)eTypes.eWordMotorola:
					{
						int nRetValue = pBuffer[nPos];
						nRetValue = nRetValue<<8;
						nRetValue = nRetValue + pBuffer[nPos+1];
						strRet = ((UInt16)((nRetValue & nMask)>>nMove)).ToString();
						break;
					}
					case (int)eTypes.eDWordMotorola:
					{
						UInt32 nRetValue = pBuffer[nPos];
						nRetValue = nRetValue <<8;
						nRetValue = nRetValue + pBuffer[nPos+1];
						nRetValue = nRetValue <<8;
						nRetValue = nRetValue + pBuffer[nPos+2];
						nRetValue = nRetValue <<8;
						nRetValue = nRetValue + pBuffer[nPos+3];
						strRet = ((nRetValue & nMask)>>nMove).ToString();
						break;
					}
					case (int)eTypes.eSByte:
					{
						int nRetValue = ((sbyte)((pBuffer[nPos] & nMask)>>nMove));
						strRet = nRetValue.ToString();
						break;
					}
					case (int)eTypes.eString:
					{
						StringBuilder strBldr = new StringBuilder();
						int nStrLen = nTypeSize;
						//Ist die 0-Terminated Länge nicht gegeben, so übernehme die größe des Puffers
						if (nStrLen == 0)
							nStrLen = nBufLen - nPos;

						//Verhindert, dass die übergebene pBuffer-Länge nicht größer ausfallen wird wie der Feldparameter, bzw.
						//konvertiert nur die tatsächlich übergebene Länge
						if(nStrLen+nPos>nBufLen)
							nStrLen = nBufLen - nPos;
						for (int nIndex = 0; nIndex < nStrLen; nIndex++)
						{
							if (pBuffer[nPos + nIndex] == '\0')
								break;
							strBldr.Append((char)pBuffer[nPos + nIndex]);
						}
						strRet = strBldr.ToString();
						break;
					}
					case (int) eTypes.eByteArray:
					{
						char[] Charsets = {'0', '1', '2', '3', '4', '5', '6', '7','8', '9', 'A','B', 'C', 'D', 'E', 'F'};
						int nArrLen = nTypeSize;
						//Ist die Länge nicht gegeben, so übernehme die größe des Puffers
						if(nArrLen==0)
							nArrLen = nBufLen - nPos;
						//Verhindert, dass die übergebene pBuffer-Länge nicht größer ausfallen wird wie der Feldparameter, bzw.
						//konvertiert nur die tatsächlich übergebene Länge
						if(nArrLen+nPos>nBufLen)
							nArrLen = nBufLen - nPos;

						StringBuilder strBldr = new StringBuilder();	
						for(int nIndex=0;nIndex<nArrLen;nIndex++)
						{
							strBldr.Append(Charsets[pBuffer[nIndex + nPos] >> 4]);
							strBldr.Append(Charsets[pBuffer[nIndex + nPos] & 0x0f]);
						}
						strRet = strBldr.ToString();
						break;
					}

					case (int) eTypes.ePackedAscII:
					{
						//Den Eingangspuffer  in einen Byte-Puffer kopieren
						byte[] _pByteBuffer = new byte[nBufLen - nPos];

						Array.Copy(pBuffer, nPos, _pByteBuffer, 0, nBufLen - nPos);
		
						// Packed ASCII to ASCII
						string strRetRes;
						strRetRes = pickPackedASCII(_pByteBuffer, _pByteBuffer.Length);
		
						int maxlen = (nTypeSize / 3) * 4;
						if (maxlen == 0)
							maxlen = strRetRes.Length;
		
						if (maxlen > strRetRes.Length)
							maxlen = strRetRes.Length;
		
						StringBuilder strBldr = new StringBuilder();
						for(int nIndex=0;nIndex<maxlen;nIndex++)
						{
							strBldr.Append(strRetRes[nIndex]);
						}
						strRet = strBldr.ToString();
						break;
					}
					default:
					//Konnte nicht konvertiert werden - da es wohl ein nicht vorhandener Type ist
						throw new CIllegalActionForItemException(this);
				}//of switch()
			}
			catch(CGetLastErrorException ex)
			{
				throw ex;
			}
			catch(System.Exception)
			{
				throw new CIllegalAnswerFromDeviceException(this);
			}
			return strRet;
		}

        //Gibt die Cache-Zeile zurück, mit welcher geprüft wird, ob das Gerät verbunden ist
        public int getAReadCacheLine()
        {
            return m_nIsDeviceConnectedCacheLineIndex;
        }

        //Parsing von Packed ASCII
        private string pickPackedASCII(byte[] a_pBuffer, int a_nLength)
		{
			StringBuilder strDest = new StringBuilder();
			a_nLength -= (a_nLength % 3);

			for(int i = 0; i < a_nLength - 2; i += 3)
			{
				byte c;
                c = (byte)(a_pBuffer[i]>>2 & 63);
                if(c<32)
                    c+= 64;
                strDest.Append((char)c);

                c = (byte)((a_pBuffer[i] << 4) & 63 | (a_pBuffer[i+1] >> 4) & 63);
                if(c<32)
                    c+=64;
                strDest.Append((char)c);

                c = (byte)((a_pBuffer[i+1] << 2) & 63 | (a_pBuffer[i+2] >> 6) & 63);
                if(c<32)
                    c+=64;
                strDest.Append((char)c);

                c = (byte)(a_pBuffer[i+2] & 63);
                if(c<32)
                    c+=64;
                strDest.Append((char)c);
			}
			return strDest.ToString();

		}

		//Schreibt einen String als Packed ASCII in den Puffer
		private void putPackedASCII(string a_strSrc, byte[] a_pBuffer, int a_nOffset,int a_nSize)
		{
			//Reset Buffer
			for(int n=0;n<a_nSize;n++)
				switch(n % 3)
			{
				case 0 : a_pBuffer[a_nOffset+n] = 0x82;	break;
				case 1 : a_pBuffer[a_nOffset+n] = 0x08;	break;
				case 2 : a_pBuffer[a_nOffset+n] = 0x20;	break;
			}

			a_strSrc = a_strSrc.ToUpper();
			int nSrcLen = a_strSrc.Length;
			int nDstOffset=a_nOffset;
			int nSrcPos = 0;
			for(int n = 0; n + 2 < a_nSize; n += 3)
			{
				if(nSrcLen==0)
					break;
				a_pBuffer[nDstOffset] &= 3;
				a_pBuffer[nDstOffset] |= (byte)((a_strSrc[nSrcPos] & 0x3F) << 2);
				nSrcLen--;
				if(nSrcLen==0)
					break;
				a_pBuffer[nDstOffset] &= 0xFC;
				a_pBuffer[nDstOffset] |= (byte)((a_strSrc[nSrcPos+1] & 0x30) >> 4);
				a_pBuffer[nDstOffset+1] &= 0x0f;
				a_pBuffer[nDstOffset+1] |= (byte)((a_strSrc[nSrcPos+1] & 0x0f) << 4);
				nSrcLen--;
				if(nSrcLen==0)
					break;
				a_pBuffer[nDstOffset+1] &= 0xF0;
				a_pBuffer[nDstOffset+1] |= (byte)((a_strSrc[nSrcPos+2] & 0x3c) >> 2);
				a_pBuffer[nDstOffset+2] &= 0x3F;
				a_pBuffer[nDstOffset+2] |= (byte)(a_strSrc[nSrcPos+2] << 6);
				nSrcLen--;
				if(nSrcLen>0)
				{
					a_pBuffer[nDstOffset+2] &= 0xC0;
					a_pBuffer[nDstOffset+2] |= (byte)(a_strSrc[nSrcPos+3] & 0x3f);
					nSrcLen--;
				}
				nDstOffset+=3;
				nSrcPos +=4;

			}


		}

		//Schreibt eine Cache-Line aus dem RAMCache zum Gerät. Dabei wird für den Cache ein snychronisationsflag benutzt, welches
		//erst gesetzt wird, wenn der Schreibbefehl erfolgreich beendet wurde
		public void writeFromCacheToDevice(int a_nLine, out byte a_nResult)
		{
			a_nResult = 1;
			//Ist der Index korrekt ?
			if(a_nLine<0)
				throw new CUnknownItemException(this);
			if(a_nLine>=m_pCache.Count)
				throw new CUnknownItemException(this);

			//Die erste Index auswählen
			int nItemIndex = (int)((TCacheLine)m_pCache[a_nLine]).items[0];

			//Ist diesem Index auch ein Schreib- oder Ausführenbefehl zugeordnet
			bool bExecute = false;
			if(((TtableItem)m_pTable[nItemIndex]).executeCommand.Length>0)
				bExecute = true;
			//Else
			if(!bExecute && ((TtableItem)m_pTable[nItemIndex]).writeCommand.Length==0)
				throw new CIllegalActionForItemException(this);
			
			bool bNoResponse = ((TtableItem)m_pTable[nItemIndex]).noResponse;
			//Die Länge des Schreibbefehles
			byte nLen = (byte)((TtableItem)m_pTable[nItemIndex]).writeCommand.Length;

			//Falls es ein Execute Befehl ist
			//Die Länge des Executebefehls des Items
			if(bExecute)
				nLen = (byte)((TtableItem)m_pTable[nItemIndex]).executeCommand.Length;

			//Die Länge der Cache-Line
			byte nCacheLen = (byte)((TCacheLine)m_pCache[a_nLine]).cache.Length;

			//Puffer=Typ+SerNr+Len Byte+Command+Cache-Zeile+CRC
			byte[] pSendBuf = new byte[7+1+nCacheLen+2+nLen];

			//Gerätetyp
			pSendBuf[0] = (byte)((m_nDeviceType & 0xff00) >> 8);
			pSendBuf[1] = (byte)((m_nDeviceType & 0x00ff) >> 0);
			//Serien-Nr.
			pSendBuf[2] = (byte)((m_nSerialNr & 0xff000000) >> 24);
			pSendBuf[3] = (byte)((m_nSerialNr & 0x00ff0000) >> 16);
			pSendBuf[4] = (byte)((m_nSerialNr & 0x0000ff00) >>  8);
			pSendBuf[5] = (byte)((m_nSerialNr & 0x000000ff) >>  0);
			//Länge der Nutzdaten (Command+Cache-Zeile+CRC)
			//Der writeBefehl hat nun eine feste Größe (bekannt bei DP)
			pSendBuf[6] = (byte)(nLen + 1 + nCacheLen+2);

			//Kommando kopieren
			if(bExecute)
			{
				//Command
				pSendBuf[7] = (byte)eCommands.RUN_ITEM;

				//Kopiere den ExecuteBefehl
				int nPos;
				for(nPos = 0;nPos<nLen;nPos++)
					pSendBuf[nPos+8] = ((TtableItem)m_pTable[nItemIndex]).executeCommand[nPos];
				
			}
			else //Ansonsten normaler Write
			{
				//Command
				pSendBuf[7] = (byte)eCommands.VAR_WRITE;

				//Kopiere den WriteBefehl
				int nPos;
				for(nPos = 0;nPos<nLen;nPos++)
					pSendBuf[nPos+8] = ((TtableItem)m_pTable[nItemIndex]).writeCommand[nPos];
			}

			//Kopiere die Cache-Inhalte
			int nCPos;
			for(nCPos = 0;nCPos<nCacheLen;nCPos++)
				pSendBuf[nCPos+nLen+8] = ((TCacheLine)m_pCache[a_nLine]).cache[nCPos];
			
			
			//Die CRC addieren
			ushort nCrc = makeCrc(pSendBuf);
			pSendBuf[pSendBuf.Length-2] = (byte)((nCrc & 0x00ff) >> 0);
			pSendBuf[pSendBuf.Length-1] = (byte)((nCrc & 0xff00) >> 8);

            //Falls die Seriennummer auf -2 steht, falls sie NoResponse sein soll
            if (m_nSerialNr == 0xfffffffE)
                bNoResponse = true;

			//Das Kommando ausführen
			bool nResult = m_pSerialSSP.executeCommand(ref pSendBuf,bNoResponse);

			//Ist bei der Ausführung ein Fehler aufgetreten ?
			if(!nResult)
			{
				CStatusWrite pErrorStatusWrite;
				pErrorStatusWrite = new CStatusWrite();
				pErrorStatusWrite.Value = 0;
				pErrorStatusWrite.error = true;
				if(m_bConnected == true)
				{
					pErrorStatusWrite.timeout = true;
				}
				else
				{
					pErrorStatusWrite.notConnected = true;
				}
				a_nResult = pErrorStatusWrite.Value;
				return;
			}

			//Bei NoResponse sind wir bereits hier fertig
			if(bNoResponse)
			{
				a_nResult = 0;
				return;
			}

			//CRC checken ob der Empfangene Befehl OK ist
			if(checkCRC(pSendBuf)==false)
			{
				CStatusWrite pErrorStatusWrite;
				pErrorStatusWrite = new CStatusWrite();
				pErrorStatusWrite.Value=0;
				pErrorStatusWrite.error = true;
				a_nResult = pErrorStatusWrite.Value;
				throw new CIllegalAnswerFromDeviceException(this);
			}

			//Ist es tatsächlich ein WriteAnswer-Paket, oder ein Errorpaket ?
			if(pSendBuf[7]==(byte)eCommands.ACKNOWLEDGE)
			{
				//Ein Errorpaket:
				//Wir parsen nun den Error	
				byte nError = pSendBuf[8];
				CStatusWrite pErrorStatusWrite;
				pErrorStatusWrite = new CStatusWrite();
				pErrorStatusWrite.Value = 0;
				pErrorStatusWrite.error = true;
				//Fehlermeldung vorbereiten
				System.Exception e = new CUnknownErrorException(this);
				if((nError & (byte)eCommands.INTERNAL_FAIL)==(byte)eCommands.INTERNAL_FAIL)
				{
					//Wir was tun, falls wir eine Paket bekommen haben, welche den Fehlerstatus eines internen Fehlers
					//innerhalb des SPM/DLD-Systems wiederspiegelt
					//Der Fehlerstatus liegt dann im nächsten Byte
					e = processInternalErrorByte(pSendBuf);
				}
				if((nError & (byte)eCommands.NO_SUCH_ITEM)==(byte)eCommands.NO_SUCH_ITEM)
					e = new CIllegalActionForItemException(this);
				if((nError & (byte)eCommands.ILLEGAL_COMMAND)==(byte)eCommands.ILLEGAL_COMMAND)
					e = new CIllegalActionForItemException(this);
				if((nError & (byte)eCommands.WRITE_PROTECTED)==(byte)eCommands.WRITE_PROTECTED)
				{
					pErrorStatusWrite.writeProtected = true;
					e = null;
				}
				if((nError & (byte)eCommands.DEVICE_BUSY)==(byte)eCommands.DEVICE_BUSY)
				{
					pErrorStatusWrite.busy = true;
					e = null;
				}

				//Entsprechendes Flag setzen
				a_nResult = pErrorStatusWrite.Value;
				if(e!=null)
					throw e;
				return;
			}
			
			//Wir konnten ohne Fehler schreiben
			a_nResult = 0;
		}

		//Wandelt einen ASCII-Char in sein Nibble 'A' --> 10
		private byte charToNibbel(char a_nChar)
		{
			if(a_nChar>='0' && a_nChar<='9')
				return (byte)(a_nChar-48);

			if(a_nChar>='a')
				return (byte)((a_nChar-97)+10);
			else	
				return (byte)((a_nChar-65)+10);
		}

		//Konvertiert einen selbst erzeugten Cache mit einem gegebenen String
		private void convertWriteType(int a_nSSPItem,string a_strData)
		{
			try
			{
				TtableItem pItem = (TtableItem)m_pTable[a_nSSPItem];

				int nTypeItem = pItem.typeWrite.type;
				int nTypeSize = pItem.typeWrite.size;
				bool bMustWriteZero = pItem.typeWrite.bMustWriteZero;
				int nPos = pItem.position;
				uint nMask = pItem.mask;
				int nMove = pItem.move;
				
				int nCacheIndex = pItem.cacheLine;
				//Wir schreiben nun in den ausgewählten nPos im Schreibpuffer den umgewandelten Integer mit Maskierung Move usw.

				//Cache ggf. realokieren
				if(!isItemPartOfStructure(nCacheIndex))
					((TCacheLine)m_pCache[nCacheIndex]).cache = new byte[writeDataTypeSize(a_nSSPItem,a_strData)];


				//Der angesprochene Cache
				byte[] pCache = ((TCacheLine)m_pCache[nCacheIndex]).cache;
				switch(nTypeItem)
				{
					case (int)eTypes.eByte:
					{
						makeIntString(ref a_strData);
						uint nCache = Convert.ToUInt32(a_strData)<<nMove;
						uint nCacheMask = pCache[nPos];
						nCache = (nCache & nMask);
						nCacheMask = (nCacheMask & (~nMask));
						nCache = (nCache | nCacheMask);
						pCache[nPos] = (byte)((nCache) & 0xff);
						break;
					}
					case (int)eTypes.eInt16Intel:
					{
						makeIntString(ref a_strData);
                        Int16 nCache =  (Int16)(Convert.ToInt16(a_strData)<<nMove);
                        Int16 nCacheMask = (Int16)(pCache[nPos+1]);
                        nCacheMask = (Int16)((nCacheMask<<8) + (Int16)pCache[nPos]);
						nCache = (Int16)(nCache & nMask);
                        nCacheMask = (Int16)(nCacheMask & (~nMask));
						nCache = (Int16)(nCache | nCacheMask);
						pCache[nPos]   = (byte) ((nCache)  &0xff);
						pCache[nPos+1] = (byte) ((nCache>>8)  &0xff);
						break;
					}
					case (int)eTypes.eInt32Intel:
					{
						makeIntString(ref a_strData);
						Int32 nCache = Convert.ToInt32(a_strData)<<nMove;
                        Int32 nCacheMask = (Int32)(pCache[nPos+3]);
                        nCacheMask = (nCacheMask <<8) + (Int32)pCache[nPos+2];
						nCacheMask = (nCacheMask<<8) + (Int32)pCache[nPos+1];
						nCacheMask = (nCacheMask<<8) + (Int32)pCache[nPos];
						nCache = (Int32)(nCache & nMask);
						nCacheMask = (Int32)(nCacheMask & (~nMask));
						nCache = nCache | nCacheMask;
						pCache[nPos]   = (byte) ((nCache)  &0xff);
						pCache[nPos+1] = (byte) ((nCache>>8)  &0xff);
						pCache[nPos+2] = (byte) ((nCache>>16) &0xff);
						pCache[nPos+3] = (byte) ((nCache>>24) &0xff);
						break;
					}
					case (int)eTypes.eFloatIntel:
					{
						MemoryStream memStream;
						memStream = new MemoryStream();
						a_strData = a_strData.Replace(',',Convert.ToChar(System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator));
						a_strData = a_strData.Replace('.',Convert.ToChar(System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator));
						BinaryWriter bw = new BinaryWriter(memStream);
						bw.Write(Convert.ToSingle(a_strData));
						bw.Flush();
						bw.Close();

						MemoryStream mr = new MemoryStream(memStream.ToArray());
						BinaryReader br = new BinaryReader(mr);
            
						for(int nInd = 0;nInd<4;nInd++)
						{
							pCache[nPos+nInd] = br.ReadByte();
						}
						br.Close();
						break;
					}
					case (int)eTypes.eDoubleIntel:
					{
						MemoryStream memStream;
						memStream = new MemoryStream();
						a_strData = a_strData.Replace(',',Convert.ToChar(System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator));
						a_strData = a_strData.Replace('.',Convert.ToChar(System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator));
						BinaryWriter bw = new BinaryWriter(memStream);
						bw.Write(Convert.ToDouble(a_strData));
						bw.Flush();
						bw.Close();
					
						MemoryStream mr = new MemoryStream(memStream.ToArray());
						BinaryReader br = new BinaryReader(mr);
					
						for(int nInd = 0;nInd<8;nInd++)
						{
							pCache[nPos+nInd] = br.ReadByte();
						}
						br.Close();
						break;
					}
					case (int)eTypes.eInt16Motorola:
					{
						makeIntString(ref a_strData);
						Int16 nCache = (Int16)(Convert.ToInt16(a_strData)<<nMove);
						Int16 nCacheMask = (Int16)pCache[nPos];
						nCacheMask = (Int16)((nCacheMask<<8) +(Int16)pCache[nPos+1]);
						nCache = (Int16)(nCache & nMask);
						nCacheMask = (Int16)(nCacheMask & (~nMask));
						nCache = (Int16)(nCache | nCacheMask);
						pCache[nPos+1] = (byte) ((nCache)  &0xff);
						pCache[nPos] = (byte) ((nCache>>8)  &0xff);
						break;
					}
					case (int)eTypes.eInt32Motorola:
					{
						makeIntString(ref a_strData);
						Int32 nCache = Convert.ToInt32(a_strData)<<nMove;
						Int32 nCacheMask = (Int32)pCache[nPos];
						nCacheMask = (nCacheMask<<8) +(Int32)pCache[nPos+1];
						nCacheMask = (nCacheMask<<8) +(Int32)pCache[nPos+2];
						nCacheMask = (nCacheMask<<8) +(Int32)pCache[nPos+3];
						nCache = (Int32)(nCache & nMask);
						nCacheMask = (Int32)(nCacheMask & (~nMask));
						nCache = nCache | nCacheMask;
						pCache[nPos+3] = (byte) ((nCache)      &0xff);
						pCache[nPos+2] = (byte) ((nCache>>8)  &0xff);
						pCache[nPos+1] = (byte) ((nCache>>16) &0xff);
						pCache[nPos]   = (byte) ((nCache>>24) &0xff);
						break;
					}
					case (int)eTypes.eFloatMotorola:
					{
						MemoryStream memStream;
						memStream = new MemoryStream();
						a_strData = a_strData.Replace(',',Convert.ToChar(System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator));
						a_strData = a_strData.Replace('.',Convert.ToChar(System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator));
						BinaryWriter bw = new BinaryWriter(memStream);
						bw.Write(Convert.ToSingle(a_strData));
						bw.Flush();
						bw.Close();

						MemoryStream mr = new MemoryStream(memStream.ToArray());
						BinaryReader br = new BinaryReader(mr);
            
						for(int nInd = 0;nInd<4;nInd++)
						{
							pCache[nPos+(3-nInd)] = br.ReadByte();
						}
						br.Close();
						break;
					}
					case (int)eTypes.eDoubleMotorola:
					{
						MemoryStream memStream;
						memStream = new MemoryStream();
						a_strData = a_strData.Replace(',',Convert.ToChar(System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator));
						a_strData = a_strData.Replace('.',Convert.ToChar(System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator));
						BinaryWriter bw = new BinaryWriter(memStream);
						bw.Write(Convert.ToDouble(a_strData));
						bw.Flush();
						bw.Close();
					
						MemoryStream mr = new MemoryStream(memStream.ToArray());
						BinaryReader br = new BinaryReader(mr);
					
						for(int nInd = 0;nInd<8;nInd++)
						{
							pCache[nPos+(7-nInd)] = br.ReadByte();
						}
						br.Close();
						break;
					}
					case (int)eTypes.eWordIntel:
					{
						makeIntString(ref a_strData);
                        UInt16 nCache = (UInt16)(Convert.ToUInt16(a_strData)<<nMove);
                        UInt16 nCacheMask = (UInt16)(pCache[nPos+1]);
                        nCacheMask = (UInt16)((nCacheMask<<8) +(UInt16)pCache[nPos]);
						nCache = (UInt16)(nCache & nMask);
						nCacheMask = (UInt16)(nCacheMask & (~nMask));
						nCache = (UInt16)(nCache | nCacheMask);
						pCache[nPos] = (byte) ((nCache)      &0xff);
						pCache[nPos+1] = (byte) ((nCache>>8)  &0xff);
						break;
					}
					case (int)eTypes.eDWordIntel:
					{
						makeIntString(ref a_strData);
                        UInt32 nCache = Convert.ToUInt32(a_strData)<<nMove;
                        UInt32 nCacheMask = (UInt32) pCache[nPos+3];
						nCacheMask = (nCacheMask<<8) +(UInt32)pCache[nPos+2];
						nCacheMask = (nCacheMask<<8) +(UInt32)pCache[nPos+1];
						nCacheMask = (nCacheMask<<8) +(UInt32)pCache[nPos];
						nCache = nCache & nMask;
						nCacheMask = nCacheMask & (~nMask);
						nCache = nCache | nCacheMask;
						pCache[nPos] = (byte) ((nCache)      &0xff);
						pCache[nPos+1] = (byte) ((nCache>>8)  &0xff);
						pCache[nPos+2] = (byte) ((nCache>>16) &0xff);
						pCache[nPos+3] = (byte) ((nCache>>24) &0xff);
						break;
					}
					
					case (int)eTypes.eWordMotorola:
					{
						makeIntString(ref a_strData);
                        UInt16 nCache = (UInt16)(Convert.ToUInt16(a_strData)<<nMove);
                        UInt16 nCacheMask = (UInt16)pCache[nPos];
                        nCacheMask = (UInt16)((nCacheMask<<8) +(UInt16)pCache[nPos+1]);
						nCache = (UInt16)(nCache & nMask);
						nCacheMask = (UInt16)(nCacheMask & (~nMask));
						nCache = (UInt16)(nCache | nCacheMask);
						pCache[nPos+1] = (byte) ((nCache)      &0xff);
						pCache[nPos] = (byte) ((nCache>>8)  &0xff);
						break;
					}
					case (int)eTypes.eDWordMotorola:
					{
						makeIntString(ref a_strData);
						UInt32 nCache = Convert.ToUInt32(a_strData)<<nMove;
                        UInt32 nCacheMask = (UInt32)pCache[nPos];
						nCacheMask = (nCacheMask<<8) +(UInt32)pCache[nPos+1];
						nCacheMask = (nCacheMask<<8) +(UInt32)pCache[nPos+2];
						nCacheMask = (nCacheMask<<8) +(UInt32)pCache[nPos+3];
						nCache = nCache & nMask;
						nCacheMask = nCacheMask & (~nMask);
						nCache = nCache | nCacheMask;
						pCache[nPos+3] = (byte) ((nCache)      &0xff);
						pCache[nPos+2] = (byte) ((nCache>>8)  &0xff);
						pCache[nPos+1] = (byte) ((nCache>>16) &0xff);
						pCache[nPos] = (byte) ((nCache>>24) &0xff);
						break;
					}
					case (int)eTypes.eSByte:
					{
						makeIntString(ref a_strData);
						Int32 nCache = Convert.ToSByte(a_strData)<<nMove;
						Int32 nCacheMask = (Int32)pCache[nPos];
						nCache = (Int32)(nCache & nMask);
						nCacheMask = (Int32)(nCacheMask & (~nMask));
						nCache = nCache | nCacheMask;
						pCache[nPos]   = (byte) ((nCache)  &0xff);
						break;
					}
					case (int)eTypes.eString:
					{
						//Strings
						int nCacheLenPos = nTypeSize;
						if(nCacheLenPos == 0)
							nCacheLenPos = a_strData.Length+1; //Inklusive 0-Byte
						int n;
						for(n=0;n<nCacheLenPos;n++)
						{
							pCache[n+nPos] = 0;
						}

						//Wieviele Bytes dürfen wir maximal kopieren (inklusive 0-Byte) ?
						int nMaxString = a_strData.Length+1;
						//Ist der gegebene String größer als der Puffer, so wird auf die Puffergröße begrenzt
						if(nMaxString > nCacheLenPos)
							nMaxString = nCacheLenPos;

						//Füllt der String den Puffer ganz aus, so muss ein Zeichen weniger geschrieben werden, damit die 0 Platz hat
						if(bMustWriteZero && nMaxString == nCacheLenPos)
							nMaxString--;

						//Die gewünschten Bytes kopieren, wenn das Stringende erreicht ist, am String-Ende noch 0-Byte anhängen
						for(n=0;n<nMaxString;n++)
						{
							byte c = 0;
							if(n<a_strData.Length)
								c = (byte)a_strData[n];
							pCache[n+nPos] = c;
						}
						break;
					}
					case (int)eTypes.eByteArray:
					{
						//Byte-Arrays
						int nBytes =a_strData.Length/2;
						if(nTypeSize<nBytes && nTypeSize!=0)
							nBytes = nTypeSize;

						//Je zwei Hex-Zeichen in ein Byte umwandeln
						for(int n = 0;n<nBytes;n++)
						{
							pCache[n+nPos] = (byte)((charToNibbel(a_strData[n*2])<<4) + (charToNibbel(a_strData[(n*2)+1])));
						}
						break;
					}

					case (int)eTypes.ePackedAscII:
					{
						int nBytes = nTypeSize;
						if(nBytes==0)
						{
							nBytes = a_strData.Length;
							//Kein ganzzahliges Vielfaches von 4
							if((nBytes%4)!=0)
							{
								nBytes+=4-(nBytes%4);
							}
							nBytes/=4;
							nBytes*=3;
						}
					
						putPackedASCII(a_strData,pCache,nPos,nBytes);
						break;
					}
					default:
					//Konnte nicht konvertiert werden - da es wohl ein nicht vorhandener Type ist
						throw new CIllegalActionForItemException(this);
				}//of switch()
			}
			catch(System.Exception)
			{
				throw new CIllegalActionForItemException(this);
			}
		}
		//Wandelt einen String mit floatwert, der u.U. auch Punkte hat in einen Int-Wert um
		private void makeIntString(ref string a_strString)
		{
            string strString = a_strString;
			int nPos = strString.IndexOfAny(new char[2]{'.',','});
			if(nPos>=0)
				a_strString = a_strString.Substring(0,nPos);
		}




		//Nimmt von einem Nummeriertem Item die maximale Schreibbytearraygröße
		public int writeDataTypeSize(int a_nSSPItem, string a_strData)
		{
            int nPos = ((TtableItem)m_pTable[a_nSSPItem]).position;
			//Die verschiedenen Typen abarbeiten
			switch(((TtableItem)m_pTable[a_nSSPItem]).typeWrite.type)
			{
				case (int)eTypes.eByte://BYTE und SBYTE
				case (int)eTypes.eSByte:
					nPos+=1;
					break;
													
				case (int)eTypes.eInt16Intel:
				case (int)eTypes.eInt16Motorola:
				case (int)eTypes.eWordIntel:
				case (int)eTypes.eWordMotorola:
					nPos+=2;
					break;
												
				case (int)eTypes.eInt32Intel:
				case (int)eTypes.eFloatIntel:
				case (int)eTypes.eInt32Motorola:
				case (int)eTypes.eFloatMotorola:
				case (int)eTypes.eDWordIntel:
				case (int)eTypes.eDWordMotorola:
					nPos+=4;
					break;
				
				case (int)eTypes.eDoubleIntel:
				case (int)eTypes.eDoubleMotorola:
					nPos+=8;
					break;
				
				case (int)eTypes.eString:
				{
					//Die Länge holen
					int nLen = ((TtableItem)m_pTable[a_nSSPItem]).typeWrite.size;
					if(nLen==0)
						nLen = a_strData.Length+(1);//Zusätzlich das Nullbyte addieren
					nPos+=nLen;
					break;
				}
				case (int)eTypes.eByteArray:
				{	
					//Die Länge holen
					int nLen = ((TtableItem)m_pTable[a_nSSPItem]).typeWrite.size;
					if(nLen==0)
						nLen = a_strData.Length/2;
					nPos+=nLen;
					break;
				}
				case (int)eTypes.ePackedAscII:
				{
					//Die Länge holen
					int nLen = ((TtableItem)m_pTable[a_nSSPItem]).typeWrite.size;
					if(nLen==0)
					{
						nLen = a_strData.Length;
						if((nLen % 4)!=0)
						{
							nLen+=4-(nLen % 4);
						}
						nLen/=4;
						nLen*=3;
					}
				
					nPos+=nLen;
					break;
				}	
			}
			return nPos;
		}



		//Die notwendige Puffergröße im Cache kalkulieren
		public void structureUsage(int a_nItem, int a_nLine, ref bool[] a_pUsageArray)
		{
            int n = convertItemToSSPItem(a_nItem);
            if(n<0)
                throw new CUnknownItemException(this);

            //Nur wenn der Index gleich ist
            if(((TtableItem)m_pTable[n]).cacheLine!=a_nLine)
                return;

            //PArametersize
            int nParasize = writeDataTypeSize(n,"");
            //Und die richtige Position
            int nPos = ((TtableItem)m_pTable[n]).position;

            //Belege die Arrayelemente auf true
            for(;nPos<nParasize;nPos++)
                a_pUsageArray[nPos] = true;
        }
        //bekommt eine Item-ID und sucht den Eintrag in der Datenbank und schreibt den konvertierten Wert in den Cache
        public void writeCacheData(int a_nItem, string a_strData)
        {
            int n = convertItemToSSPItem(a_nItem);
            if (n < 0)
                throw new CUnknownItemException(this);
            convertWriteType(n, a_strData);

        }

        //Sucht nach der passenden TCacheLine
        public TCacheLine findMatchingCacheLine(byte[] a_nCommand)
        {
            byte nTarget = a_nCommand[7];

            foreach (TCacheLine pCache in m_pCache)
            {
                byte[] pTarget = null;
                TtableItem pItem = (TtableItem)m_pTable[(int)pCache.items[0]];
                switch (nTarget)
                {
                    case 0x01:
                        pTarget = pItem.readCommand;
                        break;
                    case 0x02:
                        pTarget = pItem.writeCommand;
                        break;
                    case 0x03:
                        pTarget = pItem.executeCommand;
                        break;
                    default:
                        throw new Exception();
                }

                //Cache-Length ok
                if ((pTarget.Length != 0) && (a_nCommand.Length - 10) >= pTarget.Length)
                {
                    byte[] pWorkBuf = new byte[pTarget.Length];
                    Array.Copy(a_nCommand, 8, pWorkBuf, 0, pWorkBuf.Length);
                    if (isArrayEqual(ref pTarget, ref pWorkBuf))
                        return pCache;
                }
            }
            return null;
        }

        //Gibt einen Tabellenzeiger zurück
        public TtableItem getTableItem(int a_nItem)
        {
            return (TtableItem)m_pTable[a_nItem];
        }

    }//of class
}//of namespace
