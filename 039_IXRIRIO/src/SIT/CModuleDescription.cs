using System;

namespace IXRIRIO.SIT
{
	/// <summary>
	/// a module of the project as the module selection shows it
	/// </summary>
	public class CModuleDescription
	{
		private string			m_strName;
		private int				m_nVersion;
		private bool			m_bSelected;
		private CModulInfo[]	m_aDependentModules;

		public CModuleDescription(string a_strName, int a_nVersion, CModulInfo[] a_aDependentModules)
		{
			m_strName = a_strName;
			m_nVersion = a_nVersion;
			m_aDependentModules = a_aDependentModules;
		}

		public string name
		{
			get { return m_strName; }
		}

		public int version
		{
			get { return m_nVersion; }
		}

		public bool selected
		{
			get { return m_bSelected; }
			set { m_bSelected = value; }
		}

		// modules this module needs
		public CModulInfo[] dependentModules
		{
			get { return m_aDependentModules; }
		}
	}
}
