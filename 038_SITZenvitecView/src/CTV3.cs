/*
 * Installer module for the View3 program that supplies gdiplus.dll where needed and gives the
 * program executable its common name. The constructor decides once whether gdiplus.dll counts as
 * present, and that flag drives both the extra system-folder size reported and whether install
 * copies the DLL from the runtime directory. After install the platform-specific executable is
 * renamed to VIEW3.exe; before uninstall that rename is undone, but only for installed setup
 * versions in a fixed range.
 */
using IXRIRIO.SIT;
using System.Runtime.InteropServices;
using System.IO;

namespace SIT_ZenvitecView
{
	public class CTV3 : CModuleEx
	{
		/// <summary>
		/// True when no copy of gdiplus.dll is needed; set only in the constructor.
		/// </summary>
		private bool m_bExists = false;

		public CTV3()
		{
            string strSystemDir = System.Environment.GetFolderPath(System.Environment.SpecialFolder.System);
			if (File.Exists(strSystemDir + "\\gdiplus.dll"))
			{
				m_bExists = true;
			}
            if (System.Environment.OSVersion.Platform == System.PlatformID.Win32NT)
            {
                // NT 5.1 and later count as present regardless of the file; NT 5.0 and earlier
                // rely on the file check above.
                if (System.Environment.OSVersion.Version.Major > 5)
                    m_bExists = true;
                if (System.Environment.OSVersion.Version.Major == 5)
                {
                    if (System.Environment.OSVersion.Version.Minor >= 1)
                        m_bExists = true;
                }
            }
            // under Mono GDI+ is its libgdiplus
            if (System.Environment.OSVersion.Platform == System.PlatformID.Unix)
                m_bExists = true;
		}

        public override long getModuleSystemPathSize(long a_nSize)
		{
			if (m_bExists)
				return a_nSize;

            string strWinDir = RuntimeEnvironment.GetRuntimeDirectory();
            FileStream file = File.OpenRead(strWinDir + "\\gdiplus.dll");
            // Rounds up to whole 4096-byte blocks, always adding one: 10000 bytes gives (2+1)*4096
            // = 12288, and exactly 8192 also gives 12288.
            a_nSize += (file.Length/4096+1) * 4096;
            file.Close();
            return a_nSize;
		}


		public override void addInstallStepsAfterInstall()
		{
			CInstallLog.writeLogLine("CTV3::addInstallStepsAfterInstall begin.");

			if (!m_bExists)
			{
				// copy GDI plus DLL
				CInstallLog.writeLogLine("CTV3::copy GDI plus DLL");
                // With overwrite set to false this throws if the target file already exists.
                File.Copy(RuntimeEnvironment.GetRuntimeDirectory() + "\\gdiplus.dll", System.Environment.GetFolderPath(System.Environment.SpecialFolder.System) + "\\gdiplus.dll", false);
            }

			string strExeName = "VIEW_9x.exe";
			if (System.Environment.OSVersion.Platform == System.PlatformID.Win32NT)
			{
				strExeName = "VIEW_2K.exe";
			}

            // Skipping when VIEW3.exe already exists keeps a repeated install from failing on the
            // move.
            if (!File.Exists(m_strInstallPath + "\\View3\\VIEW3.exe"))
			{
				CInstallLog.writeLogLine("renaming " + m_strInstallPath + "\\View3\\" + strExeName + " to " + m_strInstallPath + "\\View3\\VIEW3.exe");
                File.Move(m_strInstallPath + "\\View3\\" + strExeName, m_strInstallPath + "\\View3\\VIEW3.exe");
			}
			CInstallLog.writeLogLine("CTV3::addInstallStepsAfterInstall end.");
			
		}



		public override void addUninstallStepsBeforeUninstall()
		{
			CInstallLog.writeLogLine("CTV3::addUninstallStepsBeforeUninstall begin.");

			int nSetupVersion = CSITRegistry.getInstalledVersion("ZENVITEC-VIEW 3", "ZENVITEC-VIEW 3");
			if ((nSetupVersion >= 320158) && (nSetupVersion <= 340011))
			{
				string strExeName = "VIEW_9x.exe";
				if (System.Environment.OSVersion.Platform == System.PlatformID.Win32NT)
				{
					strExeName = "VIEW_2K.exe";
				}

                if (File.Exists(m_strInstallPath + "\\View3\\VIEW3.exe"))
				{
					CInstallLog.writeLogLine("renaming " + m_strInstallPath + "\\View3\\VIEW3.exe to " + m_strInstallPath + "\\View3\\" + strExeName);
                    File.Move(m_strInstallPath + "\\View3\\VIEW3.exe", m_strInstallPath + "\\View3\\" + strExeName);
				}
			}

			CInstallLog.writeLogLine("CTV3::addUninstallStepsBeforeUninstall end.");
		}
	}
}
