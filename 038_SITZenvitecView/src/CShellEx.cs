/*
 * Installer module hooks that log their call and flag a restart after install and after uninstall;
 * the uninstall hook also sets a process-wide static flag, read back through uninstalled.
 */
using IXRIRIO.SIT;

namespace SIT_ZenvitecView
{
    public class CShellEx : CModuleEx
    {
        private static bool m_bUninstalled = false;

        public static bool uninstalled
        {
            get
            {
                return m_bUninstalled;
            }
        }

        public override void addInstallStepsAfterInstall()
        {
            CInstallLog.writeLogLine("CShellEx::addInstallStepsAfterInstall");
            CMoveFileEx.setRestartNeeded();
        }

        public override void addUninstallStepsAfterUninstall()
        {
            CInstallLog.writeLogLine("CShellEx::addUninstallStepsAfterUninstall");
            CMoveFileEx.setRestartNeeded();
            // Static, so the flag holds for every instance once any one has uninstalled.
            m_bUninstalled = true;
        }
    }
}
