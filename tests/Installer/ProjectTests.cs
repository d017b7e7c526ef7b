/*
 * Drives a project hook that selects, where it can, each named module whose tick changed. The
 * tests check the selection against installed versions kept in the registry and against
 * dependencies listed with their required versions. They also check that a dependency result from
 * one module list is not reused for another.
 */
using IXRIRIO.SIT;
using Microsoft.Win32;
using Xunit;

namespace IXRIRIO.Tests.Installer
{
  public class ProjectTests
  {
    private const string PROJECT = "SITTestProject";

    // a project's hook as a project plug-in writes it: the ticked modules get selected with all they need
    private class CTestProject : CProjectEx
    {
      /// <summary>
      /// Returns true whatever it selects, so the caller learns the outcome from each module's
      /// selected flag.
      /// </summary>
      public override bool afterModuleChecked(CModuleDescriptionCollection a_Modules, int[] a_nChangedIndex)
      {
        foreach (string strName in new[] { "App", "Plugin", "Report", "Extra" })
        {
          if (hasModuleCheckChanged(strName, a_Modules, a_nChangedIndex))
            setModuleIfPossible(a_Modules, getModuleDesc(a_Modules, strName), true, PROJECT);
        }
        return true;
      }
    }

    [Fact]
    public void TickedModulesAreSelectedWithTheirDependencies()
    {
      // Driver version 2 is recorded as installed, so App's need for Driver 2 is met even though
      // the list offers only Driver 1.
      RegistryKey key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\IXRIRIO AG\SIT\" + PROJECT + @"\Modules");
      key.SetValue("Driver", 2);
      key.Close();
      try
      {
        CModuleDescriptionCollection modules = new CModuleDescriptionCollection();
        modules.Add(new CModuleDescription("App", 5, new[] { new CModulInfo("Core", 3), new CModulInfo("Driver", 2) }));
        modules.Add(new CModuleDescription("Core", 3, new[] { new CModulInfo("Base", 1) }));
        modules.Add(new CModuleDescription("Base", 1, new CModulInfo[0]));
        modules.Add(new CModuleDescription("Driver", 1, new CModulInfo[0]));        // version 2 is installed
        modules.Add(new CModuleDescription("Plugin", 1, new[] { new CModulInfo("Core", 4) })); // needs a newer Core
        modules.Add(new CModuleDescription("Report", 1, new[] { new CModulInfo("Missing", 1) }));
        modules.Add(new CModuleDescription("Extra", 1, new CModulInfo[0]));           // not ticked

        // The changed indexes cover App, Plugin and Report but not Extra.
        Assert.True(new CTestProject().afterModuleChecked(modules, new[] { 0, -1, 4, 5 }));

        bool[] selected = new bool[modules.Count];
        for (int i = 0; i < modules.Count; ++i)
          selected[i] = modules[i].selected;
        // App is selected together with Core, Base and Driver. Plugin is not, because it needs
        // Core 4 and only Core 3 is listed. Report is not, because Missing is absent. Extra's tick
        // did not change.
        Assert.Equal(new[] { true, true, true, true, false, false, false }, selected);
      }
      finally
      {
        // Removes the project key even when an assertion fails.
        Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\IXRIRIO AG\SIT\" + PROJECT);
      }
    }

    [Fact]
    public void ADependencyCheckIsNotTakenFromAnEarlierModuleList()
    {
      CModuleDescriptionCollection first = new CModuleDescriptionCollection();
      first.Add(new CModuleDescription("App", 1, new[] { new CModulInfo("Core", 1) }));
      first.Add(new CModuleDescription("Core", 1, new CModulInfo[0]));
      new CTestProject().afterModuleChecked(first, new[] { 0 });
      Assert.True(first[0].selected);

      CModuleDescriptionCollection second = new CModuleDescriptionCollection();
      second.Add(new CModuleDescription("App", 1, new[] { new CModulInfo("Core", 2) })); // needs a Core the list lacks
      second.Add(new CModuleDescription("Core", 1, new CModulInfo[0]));
      new CTestProject().afterModuleChecked(second, new[] { 0 });
      // App needs Core 2 while the second list holds Core 1, so App stays unselected even though
      // the same check passed for the first list.
      Assert.False(second[0].selected);
    }
  }
}
