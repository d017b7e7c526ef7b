/*
 * Carries the data for loading a service through an event: the coClass string, its parameters, an
 * IfSbc interface and a language. It also holds a handle that starts at 0 and can be filled in
 * later.
 */
using System;

namespace IXRIRIO.Sdc_Server.SCS_CS
{
	public class CLoadServiceArgs : EventArgs
	{
		public CLoadServiceArgs(string a_strCoClass, string[] a_strParams, IXRIRIO.BaseInterfaces.IfSbc a_IfSbc, string a_strLanguage)
		{
			m_IfSbc = a_IfSbc;
			m_strCoClass = a_strCoClass;
			m_strLanguage = a_strLanguage;
			m_strParams = a_strParams;
		}

		public IXRIRIO.BaseInterfaces.IfSbc IfSbc{
			get { return m_IfSbc; }
		}
		
		public int handle
		{
			get { return m_nHandle; }
			set 
			{
				m_nHandle = value;
			}
		}
		
		public string coClass
		{
			get { return m_strCoClass; }
			set 
			{
				m_strCoClass = value;
			}
		}

		public string[] Params
		{
			get { return m_strParams; }
			set 
			{
				m_strParams = value;
			}
		}

		public string language
		{
			get { return m_strLanguage; }
			set 
			{
				m_strLanguage = value;
			}
		}

		private string m_strCoClass;
		private string[] m_strParams;
		private int m_nHandle;
		/// <summary>
		/// The constructor runs after this initializer and always overwrites it with a_strLanguage.
		/// </summary>
		private string m_strLanguage = "eng";
		private IXRIRIO.BaseInterfaces.IfSbc m_IfSbc;
	}
}
