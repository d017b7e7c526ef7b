using System;
using System.Collections;
using IXRIRIO.TurboDataSet;

namespace IXRIRIO.SIT
{
	/// <summary>
	/// project-Interface
	/// </summary>
	public class CProjectEx
	{
		public CProjectEx()
		{
		}

		// current language
		protected string m_strLanguage = "eng";

		#region Install Functions

		///<summary>
		/// set the language for this project and return it
		///</summary>
		public virtual string setLanguage(string a_strLanguage)
		{
			m_strLanguage = a_strLanguage;
			return m_strLanguage;
		}

		///<summary>
		/// return the welcome text if this project has his own definition
		///</summary>
		public virtual string getWelcomeText(string a_strWelcomeText)
		{
			return a_strWelcomeText;
		}

		///<summary>
		/// return the long welcome text if this project has his own definitions
		///</summary>
		public virtual string getWelcomeTextLong(string a_strWelcomeText)
		{
			return a_strWelcomeText;
		}

		///<summary>
		/// return if this project has his own definitions
		///</summary>
		public virtual string getWelcomeTextNext(string a_strWelcomeText)
		{
			return a_strWelcomeText;
		}

		///<summary>
		/// can be used to change names, descriptions... of modules
		/// if return value true the selection dialog is called
		///</summary>
		public virtual bool beforeModuleSelectionShow(CModuleDescriptionCollection a_Modules)
		{
			return false;
		}

		///<summary>
		/// can be used to set some modules to true/false
		/// must not necessarily work, it depends on dependencys
		///</summary>
		public virtual void beforeModuleChecked(CModuleDescriptionCollection a_Modules)
		{

		}

		///<summary>
		/// can be used to set some modules to true/false
		/// must not necessarily work, it depends on dependencys
		/// 
		/// Should return a FALSE, if the "Modules.changeChecked" 
		/// calls are not needed.
		/// If you return true, the dlg calls the "Modules.changeChecked" 
		/// a second time
		///</summary>
		public virtual bool afterModuleChecked(CModuleDescriptionCollection a_Modules, int[] a_nChangedIndex)
		{
			return false;
		}

		public virtual bool afterModuleSelectionShow(CModuleDescriptionCollection a_Modules)
		{
			return true;
		}

		///<summary>
		/// change installation path
		///</summary>
		public virtual string getDefaultInstallPath(string a_strDefaultInstallPath)
		{
			return a_strDefaultInstallPath;
		}

		///<summary>
		/// change description of installation, e.g. after user has selected some optional modules
		///</summary>
		public virtual string getInstallDescription(CModuleDescriptionCollection a_Modules, string a_strInstallDescription)
		{
			return a_strInstallDescription;
		}

		///<summary>
		/// possible to add installation steps before the actual installation
		///</summary>
		public virtual void addInstallStepsBeforeInstall(CIUninstallActionCollection a_AddUninstallActions)
		{
		}

		///<summary>
		/// possible to add installation steps after the installation
		///</summary>
		public virtual void addInstallStepsAfterInstall(CIUninstallActionCollection a_AddUninstallActions)
		{
		}


		///<summary>
		/// can be used to change names, descriptions... of modules
		///</summary>
		public virtual void beforeModuleSelectionShowUninstall(CModuleDescriptionCollection a_Modules)
		{
		}

		///<summary>
		/// can be used to set some modules to true/false
		/// must not necessarily work, it depends on dependencys
		///</summary>
		public virtual void beforeModuleCheckedUninstall(CModuleDescriptionCollection a_Modules)
		{
		}

		///<summary>
		/// can be used to set some modules to true/false
		/// must not necessarily work, it depends on dependencys
		///</summary>
		public virtual void afterModuleCheckedUninstall(CModuleDescriptionCollection a_Modules)
		{
		}

		public virtual void afterModuleSelectionShowUninstall(CModuleDescriptionCollection a_Modules)
		{
		}

		///<summary>
		/// possible to add installation steps before the uninstallation
		///</summary>
		public virtual void addUninstallStepsBeforeUninstall()
		{
		}

		///<summary>
		/// possible to add installation steps after the uninstallation
		///</summary>
		public virtual void addUninstallStepsAfterUninstall()
		{
		}

		#endregion

		#region helper functions

		protected static CModuleDescription getModuleDesc(CModuleDescriptionCollection a_Modules, string a_strName)
		{
			return a_Modules.getModuleDesc(a_strName);
		}

		protected static bool hasModuleCheckChanged(string strModuleName, CModuleDescriptionCollection a_Modules, int[] a_nChangedIndex)
		{
			// module exists?
			CModuleDescription module = a_Modules.getModuleDesc(strModuleName);
			if (module == null)
				return false;

			// modulelist empty
			if (a_nChangedIndex == null)
				return false;

			// is module in changed modules?
			for (int i=0; i < a_nChangedIndex.Length; ++i)
			{
				int nIndex = a_nChangedIndex[i];
				if (nIndex<0)
					continue;
				// is module in array of modules (e.g. changed modules)?
				if (module.Equals(a_Modules[nIndex]))
					return true;
			}
            
			return false;
		}

		protected static bool canResolveDepedencys(CModuleDescriptionCollection a_Modules, CModuleDescription a_Module, string a_strProjectName)
		{
			if (!Object.ReferenceEquals(m_canResolveDepModules, a_Modules) || m_canResolveDepProject != a_strProjectName)
			{
				m_canResolveDepHash.Clear();
				m_canResolveDepModules = a_Modules;
				m_canResolveDepProject = a_strProjectName;
			}

			if (m_canResolveDepHash.ContainsKey(a_Module.name))
				return (bool)m_canResolveDepHash[a_Module.name];

			bool bState = canResolveDepedencysInternal(a_Modules, a_Module, a_strProjectName);
			m_canResolveDepHash.Add(a_Module.name, bState);
			return bState;
		}

		private static Hashtable m_canResolveDepHash		= new Hashtable();
		private static CModuleDescriptionCollection m_canResolveDepModules	= null;
		private static string m_canResolveDepProject		= null;
		
		private static bool canResolveDepedencysInternal(CModuleDescriptionCollection a_Modules, CModuleDescription a_Module, string a_strProjectName)
		{
			bool bOk = true;

			// modules depending on module
			CModulInfo[] aDependentModules = a_Module.dependentModules;
			foreach (CModulInfo dependentModule in aDependentModules)
			{
				// is already installed?
				if (CSITRegistry.isModuleInstalled(a_strProjectName, dependentModule.strModuleName))
				{
					// is the installed version newer or equal
					if (CSITRegistry.getInstalledVersion(a_strProjectName, dependentModule.strModuleName) >= dependentModule.nVersion)
					{
						continue;
					}
				}
		
				CModuleDescription module = getModuleDesc(a_Modules, dependentModule.strModuleName);
				if (module == null)
				{
					bOk = false;
					break;
				}

				// found but wrong version?
				if (module.version < dependentModule.nVersion)
				{
					bOk = false;
					break;
				}
			}

			if (!bOk)
			{
				// do not select wrong modules
				return false;
			}

			// modules of module for dependen modules
			aDependentModules = a_Module.dependentModules;
			foreach (CModulInfo dependentModule in aDependentModules)
			{
				CModuleDescription module = getModuleDesc(a_Modules, dependentModule.strModuleName);
				if (module != null)
				{	
					bool bState = canResolveDepedencysInternal(a_Modules, module, a_strProjectName);
					if (!bState)
						return false;
				}
			}

			return true;
		}


		protected static void setModuleIfPossible(CModuleDescriptionCollection a_Modules, CModuleDescription a_module, bool a_bSelect, string a_strProjectName)
		{
			if (a_module == null)
				return;

			if (a_bSelect)
			{
				bool bState = canResolveDepedencys(a_Modules, a_module, a_strProjectName);
				if (bState)
				{
					a_module.selected = true;
					setAllDependencys(a_Modules, a_module);
				}
			}
			else
			{
				a_module.selected = false;
			}
		}

		private static void setAllDependencys(CModuleDescriptionCollection a_Modules, CModuleDescription a_module)
		{
			// select all dependent modules
			CModulInfo[] aDependentModules = a_module.dependentModules;
			foreach (CModulInfo dependentModule in aDependentModules)
			{
				// select all module to be installed
				CModuleDescription dependentModuleDesc = getModuleDesc(a_Modules, dependentModule.strModuleName);
				if (dependentModuleDesc != null)
				{
					dependentModuleDesc.selected = true;
					setAllDependencys(a_Modules, dependentModuleDesc);
				}
			}
		}

		#endregion
	}
}
