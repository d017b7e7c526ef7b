/*
 * Reads, without writing, what the installer stored under HKLM for a project. Each lookup goes
 * through getValue, which opens the key read-only and returns null when either the key or the
 * value is missing. The public methods turn that null into a fallback value.
 */
using System;
using Microsoft.Win32;

namespace IXRIRIO.SIT
{
	/// <summary>
	/// what the installer wrote for an installed project:
	/// HKLM\SOFTWARE\IXRIRIO AG\SIT\&lt;project&gt; with DisplayName, UpdateURL, UpdateWebPage(_&lt;language&gt;)
	/// and a subkey Modules with the version of each installed module under its name
	/// </summary>
	public class CSITRegistry
	{
		private const string SIT_KEY = @"SOFTWARE\IXRIRIO AG\SIT\";

		private static string getValue(string a_strSubKey, string a_strValueName)
		{
			RegistryKey key = Registry.LocalMachine.OpenSubKey(SIT_KEY + a_strSubKey);
			if (key == null)
				return null;
			Object oValue = key.GetValue(a_strValueName);
			key.Close();
			return (oValue == null) ? null : oValue.ToString();
		}

		public static string getUpdateUrl(string a_strProjectName)
		{
			return getValue(a_strProjectName, "UpdateURL");
		}

		public static string getUpdateWebPage(string a_strLanguage, string a_strProjectName)
		{
			// The language-specific page is tried first, so "UpdateWebPage_eng" is preferred when
			// it exists, and the general value is used otherwise.
			string strWebPage = getValue(a_strProjectName, "UpdateWebPage_" + a_strLanguage);
			if (strWebPage == null)
				strWebPage = getValue(a_strProjectName, "UpdateWebPage");
			return strWebPage;
		}

		public static string getProjectDisplayName(string a_strProjectName)
		{
			string strDisplayName = getValue(a_strProjectName, "DisplayName");
			// When no display name is stored, the project name itself is returned.
			return (strDisplayName == null) ? a_strProjectName : strDisplayName;
		}

		public static string[] getInstalledModules(string a_strProjectName)
		{
			RegistryKey key = Registry.LocalMachine.OpenSubKey(SIT_KEY + a_strProjectName + @"\Modules");
			if (key == null)
				return new string[0];
			// These are the value names under Modules, one per installed module, not subkeys.
			string[] strModuleNames = key.GetValueNames();
			key.Close();
			return strModuleNames;
		}

		public static bool isModuleInstalled(string a_strProjectName, string a_strModuleName)
		{
			return getValue(a_strProjectName + @"\Modules", a_strModuleName) != null;
		}

		// 0 if not installed
		public static int getInstalledVersion(string a_strProjectName, string a_strModuleName)
		{
			string strVersion = getValue(a_strProjectName + @"\Modules", a_strModuleName);
			// int.Parse throws a FormatException when the stored text is not a decimal integer. A
			// missing value gives 0.
			return (strVersion == null) ? 0 : int.Parse(strVersion);
		}
	}
}
