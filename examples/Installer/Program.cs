// Example host of the installer's module plug-ins (037, 038); the installer program itself is not in the project.
// It does the installer's part for the modules: creates each one, sets its name, install path and language,
// and calls its install or uninstall hooks. With update it writes what the installer writes for an installed project
// and runs the online update check (039) as the installed product does at its start.
//   SITInstaller.exe install|uninstall <install path> [language]
//   SITInstaller.exe update <project> <update URL> <module>=<version>... [language]
using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using IXRIRIO.SIT;
using Microsoft.Win32;
using SIT_DTM;
using SIT_ZenvitecView;

namespace SITInstaller
{
  public static class Program
  {
    // writes the project's key as the installer does (HKLM\SOFTWARE\IXRIRIO AG\SIT\<project>: UpdateURL, DisplayName,
    // each module's version under Modules) and starts the update check without waiting days since the last one;
    // returns the check's thread, which ends when the check has (after the update dialog, when it shows one)
    public static Thread update(string a_strProject, string a_strUrl, string[] a_strModules, string a_strLanguage)
    {
      RegistryKey key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\IXRIRIO AG\SIT\" + a_strProject);
      key.SetValue("UpdateURL", a_strUrl);
      key.SetValue("DisplayName", a_strProject);
      RegistryKey modules = key.CreateSubKey("Modules");
      foreach (string strModule in a_strModules)
        modules.SetValue(strModule.Split('=')[0], int.Parse(strModule.Split('=')[1]));
      modules.Close();
      key.Close();
      COnlineUpdateManager manager = new COnlineUpdateManager();
      manager.checkForUpdates(a_strProject, a_strLanguage, 0, true);
      return (Thread)typeof(COnlineUpdateManager).GetField("m_thread", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(manager);
    }

    static int Main(string[] args)
    {
      if (args.Length > 2 && args[0] == "update")
      {
        string strLanguage = args.Length > 3 && !args[args.Length - 1].Contains("=") ? args[args.Length - 1] : "eng";
        update(args[1], args[2], args.Skip(3).Where(a => a.Contains("=")).ToArray(), strLanguage).Join();
        Console.WriteLine(args[1] + ": update check done");
        return 0;
      }
      if (args.Length < 2)
      {
        Console.WriteLine("usage: SITInstaller install|uninstall <install path> [language]");
        Console.WriteLine("       SITInstaller update <project> <update URL> <module>=<version>... [language]");
        return 1;
      }
      CModuleEx[] modules = { new CDTM(), new CTV3Module(), new CSCSModule(), new CTV3(), new C5006(), new CShellEx() };
      foreach (CModuleEx module in modules)
      {
        string strName = module.GetType().Name;
        module.init(strName, args[1], args.Length > 2 ? args[2] : "eng");
        try
        {
          if (args[0] == "install")
          {
            Console.WriteLine(strName + ": system folder space " + module.getModuleSystemPathSize(0));
            module.addInstallStepsAfterInstall();
          }
          else
          {
            module.addUninstallStepsBeforeUninstall();
            module.addUninstallStepsAfterUninstall();
          }
          Console.WriteLine(strName + ": " + args[0] + " hooks done");
        }
        catch (Exception e)
        {
          Console.WriteLine(strName + ": " + e.Message);
        }
      }
      if (CMoveFileEx.restartNeeded)
        Console.WriteLine("A restart is needed.");
      return 0;
    }
  }
}
