using System;

using IXRIRIO.CommunicationUtils.Exceptions;

// Namespace: IXRIRIO.CommunicationUtils
namespace IXRIRIO.CommunicationUtils
{
	/// <summary>
	/// Basisklasse für alle Kommunikations-Exceptions
	/// </summary>
	public class CGetLastErrorException:System.Exception
	{
		protected CErrorStatus m_errorStatus;
		
		//**************************

		internal CGetLastErrorException(object a_creator, int a_nNr)
		{
            m_errorStatus = new CErrorStatus(a_creator, a_nNr);
		}
		public CGetLastErrorException(object a_creator, string a_strMessage)
		{
            m_errorStatus = new CErrorStatus(a_creator, a_strMessage);
		}
		public CGetLastErrorException(object a_creator, string[] a_strMessages, string[] a_strMessageLanguages)
		{
            m_errorStatus = new CErrorStatus(a_creator, a_strMessages, a_strMessageLanguages);
		}
		
		// Gibt den Error-Container zurück, aus dem die ganzen Meldungen exportiert werden können
		public CErrorStatus getError()
		{
			return m_errorStatus;
		}
		//**************************

		/// <summary>
		/// Formatiert die Errormeldung in mehrzeiligem Format
		/// </summary>
		public override string ToString()
		{
            return m_errorStatus.ToString();
		}

        // Diese Funktion gibt den Fehlertext in einer bestimmten Sprache zurück
        public string ToString(string a_strLanguage)
        {
            return m_errorStatus.ToString(a_strLanguage);
        }

        //**************************
		public override string Message
		{
			get
			{
				return m_errorStatus.ToString();
			}
		}

		//**************************

	}
}
