// Example host of the installer's module plug-ins (037, 038); the installer program itself is not in the project.
// It does the installer's part for the modules: creates each one, sets its name, install path and language,
// and calls its install or uninstall hooks.
//   SITInstaller.exe install|uninstall <install path> [language]
using System;
using IXRIRIO.SIT;
using SIT_DTM;
using SIT_ZenvitecView;

namespace SITInstaller
{
  static class Program
  {
    static int Main(string[] args)
    {
      if (args.Length < 2)
      {
        Console.WriteLine("usage: SITInstaller install|uninstall <install path> [language]");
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
