using System;

namespace IXRIRIO.SIT
{
	/// <summary>
	/// module-Interface: base of the module plug-ins, the installer calls the hooks
	/// </summary>
	public class CModuleEx
	{
		protected string m_strName;
		protected string m_strInstallPath;
		protected string m_strLanguage = "eng";

		public CModuleEx()
		{
		}

		///<summary>
		/// set by the installer before any hook is called
		///</summary>
		public void init(string a_strName, string a_strInstallPath, string a_strLanguage)
		{
			m_strName = a_strName;
			m_strInstallPath = a_strInstallPath;
			m_strLanguage = a_strLanguage;
		}

		///<summary>
		/// add the space this module needs in the system folder
		///</summary>
		public virtual long getModuleSystemPathSize(long a_nSize)
		{
			return a_nSize;
		}

		///<summary>
		/// possible to add installation steps after the installation of the module
		///</summary>
		public virtual void addInstallStepsAfterInstall()
		{
		}

		///<summary>
		/// possible to add steps before the uninstallation of the module
		///</summary>
		public virtual void addUninstallStepsBeforeUninstall()
		{
		}

		///<summary>
		/// possible to add steps after the uninstallation of the module
		///</summary>
		public virtual void addUninstallStepsAfterUninstall()
		{
		}
	}
}
