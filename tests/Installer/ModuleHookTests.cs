/*
 * Calls installer module hooks directly, in the order an install or uninstall would, against a
 * temporary folder for each test and the local machine registry. The constructor creates the
 * folder and clears the static restart flag through reflection. Dispose deletes the folder and the
 * product key that the rename test writes. The DTM test removes its catalog key itself.
 */
using System;
using System.IO;
using System.Reflection;
using IXRIRIO.SIT;
using Microsoft.Win32;
using SIT_DTM;
using SIT_ZenvitecView;
using Xunit;

namespace IXRIRIO.Tests.Installer
{
  // The module hooks as the installer calls them: registry writes land in Mono's registry, files in a test folder.
  public class ModuleHookTests : IDisposable
  {
    /// <summary>
    /// A GUID without dashes makes the folder unique to each test instance, so runs do not collide
    /// over files.
    /// </summary>
    private readonly string m_strDir = Path.Combine(Path.GetTempPath(), "SITModules_" + Guid.NewGuid().ToString("N"));

    public ModuleHookTests()
    {
      Directory.CreateDirectory(m_strDir);
      // The flag is static and private, so reflection resets it. Without this, a restart set by an
      // earlier test would let the restart assertions pass on their own.
      typeof(CMoveFileEx).GetField("m_bRestartNeeded", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
    }

    public void Dispose()
    {
      Directory.Delete(m_strDir, true);
      Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\IXRIRIO AG\SIT\ZENVITEC-VIEW 3", false);
    }

    [Fact]
    public void DTMFlagsCatalogUpdateOnInstallAndUninstall()
    {
      CDTM module = new CDTM();
      module.init("DTM 5006", m_strDir, "eng");

      module.addInstallStepsAfterInstall();
      RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\FDT\DTMCatalogUpdates");
      Assert.Equal("Install:DTM 5006", key.GetValue("ModificationComment"));
      string strFlag = (string)key.GetValue("ModificationFlag");
      // ParseExact throws unless the flag is a GUID in braces, which fails the test.
      Guid.ParseExact(strFlag, "B");
      key.Close();

      module.addUninstallStepsAfterUninstall();
      key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\FDT\DTMCatalogUpdates");
      Assert.Equal("Uninstall:DTM 5006", key.GetValue("ModificationComment"));
      // Uninstall writes a new GUID, so the flag differs from the one written at install.
      Assert.NotEqual(strFlag, key.GetValue("ModificationFlag"));
      key.Close();
      // Dispose deletes only the product's key, so this test removes the catalog key itself.
      Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\FDT");
    }

    // install renames the View3 exe to VIEW3.exe; uninstall renames it back only for setup versions 320158-340011
    [Theory]
    [InlineData(320158, true)]
    [InlineData(340012, false)]
    public void TV3RenamesViewExe(int a_nSetupVersion, bool a_bRenamedBack)
    {
      string strView3 = Path.Combine(m_strDir, "View3");
      Directory.CreateDirectory(strView3);
      File.WriteAllText(Path.Combine(strView3, "VIEW_9x.exe"), "view");
      CTV3 module = new CTV3();
      module.init("ZENVITEC-VIEW 3", m_strDir, "eng");

      Assert.Equal(4096, module.getModuleSystemPathSize(4096));
      module.addInstallStepsAfterInstall();
      Assert.Equal(new[] { "VIEW3.exe" }, Array.ConvertAll(Directory.GetFiles(strView3), Path.GetFileName));

      RegistryKey key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\IXRIRIO AG\SIT\ZENVITEC-VIEW 3\Modules");
      // The recorded setup version decides the uninstall rename. 320158 is the lower end of the
      // range and renames back, while 340012 lies just above the upper end and leaves VIEW3.exe.
      key.SetValue("ZENVITEC-VIEW 3", a_nSetupVersion);
      key.Close();
      module.addUninstallStepsBeforeUninstall();
      Assert.Equal(new[] { a_bRenamedBack ? "VIEW_9x.exe" : "VIEW3.exe" }, Array.ConvertAll(Directory.GetFiles(strView3), Path.GetFileName));
    }

    // off Windows NT the module counts as an MDAC system: it runs the MDAC setup, waits for it, deletes it
    [Fact]
    public void Module5006RunsAndDeletesMDACSetup()
    {
      string strSetup = Path.Combine(m_strDir, "MDAC_TYP_2_8.EXE");
      // A shell script under the setup's name writes its arguments to mdac.args beside it, so the
      // test can check how the module started it. chmod makes the script runnable.
      File.WriteAllText(strSetup, "#!/bin/sh\necho \"$@\" > \"$(dirname \"$0\")/mdac.args\"\n");
      System.Diagnostics.Process.Start("chmod", "+x \"" + strSetup + "\"").WaitForExit();
      C5006 module = new C5006();
      module.init("5006", m_strDir, "deu");

      // With 0 passed, the module reports 10 MiB.
      Assert.Equal(10 * 1024 * 1024, module.getModuleSystemPathSize(0));
      module.addInstallStepsAfterInstall();

      Assert.Equal("/q:a /c:dasetup.exe /q /n", File.ReadAllText(Path.Combine(m_strDir, "mdac.args")).Trim());
      Assert.False(File.Exists(strSetup));
      // The restart flag, which the constructor cleared, must be set after the install step.
      Assert.True(CMoveFileEx.restartNeeded);
    }

    [Fact]
    public void ShellExAsksForRestart()
    {
      CShellEx module = new CShellEx();
      module.init("ShellEx", m_strDir, "eng");

      module.addInstallStepsAfterInstall();
      Assert.True(CMoveFileEx.restartNeeded);
      module.addUninstallStepsAfterUninstall();
      Assert.True(CShellEx.uninstalled);
    }
  }
}
