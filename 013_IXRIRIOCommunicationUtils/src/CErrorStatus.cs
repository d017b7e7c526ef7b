using System;
using System.Collections;
using System.IO;
using System.Diagnostics;
using System.Reflection;

using IXRIRIO.TurboDataSet;

// Namespace: IXRIRIO.CommunicationUtils
namespace IXRIRIO.CommunicationUtils
{
	public class CErrorStatus
	{
		private static CTurboDataTable m_errorTable;
		static CErrorStatus()
		{
			// die (statische) Tabelle aus der Exception.xml initialisieren (Messages)
			Assembly thisExe;
			thisExe = Assembly.GetExecutingAssembly();
			Stream file=thisExe.GetManifestResourceStream("CommunicationUtils.Exceptions.xml");
			CTurboDataSet readSet= new CTurboDataSet();
			readSet.readXml(file);
			file.Close();
			m_errorTable=readSet.getTable("Messages");
			// jetzt nach der Spalte Nr sortieren, damit wird ein schnelles suchen möglich
			m_errorTable.sort(m_errorTable.indexOfColumn("ID"));
		}

		//**************************

		// Fehlernummer
        private int m_nLastError = -1;
        // entstanden in welchem Objekt?
        private object m_creator;
        // Stack trace
		private StackTrace m_stackTrace;

        // Zusätzliche Fehlermeldung
        private string m_strErrorMessage;
        private string[] m_strErrorMessages;
        private string[] m_strErrorMessageLanguages;

        // in welcher Sprache sollen die Fehler ausgegeben werden
        private string m_strLanguage = "eng";

        public CErrorStatus(object a_creator, int a_nNr)
        {
            m_nLastError = a_nNr;
            m_strErrorMessage = null;
            m_strErrorMessages = null;
            m_strErrorMessageLanguages = null;
            m_creator = a_creator;
            m_stackTrace = new StackTrace();
        }
        public CErrorStatus(object a_creator, string a_strMessage)
        {
            m_strErrorMessage = a_strMessage;
            m_strErrorMessages = null;
            m_strErrorMessageLanguages = null;
            m_nLastError = -1;
            m_creator = a_creator;
            m_stackTrace = new StackTrace();
        }
        public CErrorStatus(object a_creator, string[] a_strMessages, string[] a_strMessageLanguages)
        {
            m_strErrorMessage = null;
            m_strErrorMessages = a_strMessages;
            m_strErrorMessageLanguages = a_strMessageLanguages;
            if (m_strErrorMessages.Length != m_strErrorMessageLanguages.Length)
            {
                throw (new ArgumentException("Längen bei Exceptions stimmen nicht überein."));
            }

            m_nLastError = -1;
            m_creator = a_creator;
            m_stackTrace = new StackTrace();
        }

		/// <summary>
		/// Formatiert die Errormeldung in mehrzeiligem Format
		/// </summary>
		public override string ToString()
		{

			string strResult="";

            if (m_nLastError < 0)
            {
                // kein Fehler aus dem System, dann sollte eine direkte Fehlermeldung im Error-Objekt sein
                if (m_strErrorMessage == null)
                {
                    // string-Array mit multilangualen Fehlern vorhanden?
                    if (m_strErrorMessages == null)
                    {
                        return "Unknown Error";
                    }
                    if (m_strErrorMessageLanguages == null)
                    {
                        return "Unknown Error";
                    }

                    // nach der gesetzten Sprache im Error-Container suchen
                    int iSearchLanguage = -1;
                    for (int i = 0; i < m_strErrorMessageLanguages.Length; i++)
                    {
                        if (m_strErrorMessageLanguages[i] == m_strLanguage)
                        {
                            iSearchLanguage = i;
                            break;
                        }
                    }
                    if (iSearchLanguage < 0)
                    {
                        // angeforderte Sprache nicht in message-Array vorhanden -> englischen suchen
                        for (int i = 0; i < m_strErrorMessageLanguages.Length; i++)
                        {
                            if (m_strErrorMessageLanguages[i] == "eng")
                            {
                                iSearchLanguage = i;
                                break;
                            }
                        }
                        if (iSearchLanguage < 0)
                        {
                            // englisch ist nicht enthalten --> erste Sprache nehmen
                            iSearchLanguage = 0;
                        }
                    }

                    strResult = m_strErrorMessages[iSearchLanguage];
                }
                else
                {
                    strResult = m_strErrorMessage;
                }
            }
            else
            {
                // Fehlernummer, spezielle Fehlermeldung muss aus der Liste gesucht werden
                string[] rows = m_errorTable.findRow("ID", m_nLastError.ToString());
                if (rows == null)
                {
                    strResult = "Unknown error (not in embedded XML database). ID=" + m_nLastError.ToString();
                }
                else
                {
                    // welche Spalte ist die richtige
                    int iIndexOfCorrectColumn;
                    if (m_errorTable.containsColumn(m_strLanguage))
                    {
                        iIndexOfCorrectColumn = m_errorTable.indexOfColumn(m_strLanguage);
                    }
                    else
                    {
                        if (m_errorTable.containsColumn("eng"))
                        {
                            iIndexOfCorrectColumn = m_errorTable.indexOfColumn("eng");
                        }
                        else
                        {
                            iIndexOfCorrectColumn = 1;
                        }
                    }

                    // text
                    strResult = rows[iIndexOfCorrectColumn];


                    // Stack nicht bei Userexceptions anhängen
                    if (rows[m_errorTable.indexOfColumn("UserVisible")] != "True")
                    {
                        strResult += "\r\n" + m_stackTrace.ToString();
                    }
                }
            }

			return strResult;
		}


		//**************************

        // Diese Funktion gibt den Fehlertext in einer bestimmten Sprache zurück
        public string ToString(string a_strLanguage)
        {

            string strPref = m_strLanguage;
            m_strLanguage = a_strLanguage;
            string strReturn = ToString();
            m_strLanguage = strPref;
            return strReturn;
        }

        // Gibt das Erzeugerobjekt der Exception zurück
        public object creator
        {
            get
            {
                return m_creator;
            }
        }
        // Gibt den Stack trace zurück
        public StackTrace stackTrace
        {
            get
            {
                return m_stackTrace;
            }
        }
        // setzt die Sprache, die für die Fehlermeldungen genommen werden soll
        public string language
        {
            set
            {
                m_strLanguage = value;
            }
            get
            {
                return m_strLanguage;
            }
        }
        //**************************
		
	}
}
