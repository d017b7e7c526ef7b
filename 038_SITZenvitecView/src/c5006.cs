/*
 * Pseudo-module that installs the MDAC package bundled in the install folder on systems judged to
 * need it. isMDACSystem makes that decision from the OS version and service pack, and both the
 * reported system-folder size and the install step call it. Install runs the package hidden, shows
 * a localized waiting form until the process exits, then flags a restart. The package file is
 * deleted from the install folder whether or not it was run.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using IXRIRIO.SIT;
using System.IO;

namespace SIT_ZenvitecView
{
    /// <summary>
    /// Not really a dll, just false module to correct MDAC installation for Win2K and XP
    /// </summary>
    public class C5006 : CTV3Module
    {
        public override long getModuleSystemPathSize(long a_nSize)
        {
            if (isMDACSystem())
            {
                // Reserves 10 MiB, that is 10485760 bytes, for the package when it will be
                // installed.
                a_nSize += (10 * 1024 * 1024);
            }
            CInstallLog.writeLogLine("C5006::getModuleSystemPathSize <-" + a_nSize);
            return a_nSize;
        }

        private bool isMDACSystem()
        {
            // Defaults to true, so non-NT platforms, NT 4 and older, NT 5.0, NT 5.1 below service
            // pack 2 and NT 5.2 all need the install.
            bool bOK = true;
            if((Environment.OSVersion.Platform == PlatformID.Win32NT))
            {
                if (Environment.OSVersion.Version.Major == 5)
                {
                    if (Environment.OSVersion.Version.Minor == 1)
                    {
                        CNative.OSVERSIONINFOEX info = new CNative.OSVERSIONINFOEX();
                        CNative.GetVersionEx(info);
	                    if (info.wServicePackMajor >= 2)
	                    {
		                    bOK = false;
	                    }
                    }
                    if (Environment.OSVersion.Version.Minor > 2)
                    {
                        bOK = false;
                    }
                }
                if (Environment.OSVersion.Version.Major > 5)
                {
                    bOK = false;
                }
            }
            CInstallLog.writeLogLine("C5006::isMDACSystem <-" + bOK);
            return bOK;
        }


        public override void addInstallStepsAfterInstall()
        {
            CInstallLog.writeLogLine("C5006::addInstallStepsAfterInstall begin.");

            bool bMDACInstallNeeded = isMDACSystem();
            if (bMDACInstallNeeded)
            {
                CInstallLog.writeLogLine("C5006::addInstallStepsAfterInstall starting MDAC install");
                ProcessStartInfo startInfo = new ProcessStartInfo(m_strInstallPath + "\\MDAC_TYP_2_8.EXE");
                startInfo.Arguments = "/q:a /c:\"dasetup.exe /q /n\"";
                startInfo.UseShellExecute = false;
                startInfo.WindowStyle = ProcessWindowStyle.Hidden;
                startInfo.CreateNoWindow = true;
                Process proc = Process.Start(startInfo);

                string strWaitingMessage = "Installing database driver.\r\nPlease wait...";
                // Any language code other than deu or fra keeps the English text.
                if (m_strLanguage == "deu")
                {
                    strWaitingMessage = "Datenbanktreiber wird installiert.\r\nBitte warten...";
                }
                if (m_strLanguage == "fra")
                {
                    strWaitingMessage = "Installation des drivers pour banque de données.\r\nVeuillez patienter...";
                }
                CWaitingForm form = new CWaitingForm(strWaitingMessage);
                form.Show();
                // Polls every 20 ms and pumps window messages so the waiting form repaints while
                // this thread waits on the installer.
                while (!proc.HasExited)
                {
                    System.Threading.Thread.Sleep(20);
                    Application.DoEvents();
                }
                form.Close();
                CInstallLog.writeLogLine("C5006::addInstallStepsAfterInstall MDAC Install end.");
                CMoveFileEx.setRestartNeeded();
            }

            // Runs even when MDAC was not installed; only an IOException is swallowed, other
            // failures propagate.
            try
            {
                File.Delete(m_strInstallPath + "\\MDAC_TYP_2_8.EXE");
            }
            catch (IOException)
            {
            }
            CInstallLog.writeLogLine("C5006::addInstallStepsAfterInstall end.");
        }
    }
}
