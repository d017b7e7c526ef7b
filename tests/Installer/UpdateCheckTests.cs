using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using IXRIRIO.SIT;
using Microsoft.Win32;
using UpdateServer;
using IXRIRIO.Tests.Client;
using Xunit;

namespace IXRIRIO.Tests.Installer
{
  // The online update check: version table from the update server (URL from the SIT registry) against the installed versions.
  public class UpdateCheckTests : IDisposable
  {
    private readonly string m_strProject = "SITUpdateTest_" + Guid.NewGuid().ToString("N");
    private readonly string m_strFile = Path.Combine(Path.GetTempPath(), "SITVersions_" + Guid.NewGuid().ToString("N") + ".xml");
    private readonly CUpdateServer m_server;

    public UpdateCheckTests()
    {
      m_server = new CUpdateServer(m_strFile);
      RegistryKey key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\IXRIRIO AG\SIT\" + m_strProject);
      key.SetValue("UpdateURL", m_server.url);
      key.SetValue("DisplayName", "Test Suite");
      key.CreateSubKey("Modules").SetValue("Core", 100);
      key.CreateSubKey("Modules").SetValue("App", 200);
      key.Close();
    }

    public void Dispose()
    {
      m_server.Dispose();
      File.Delete(m_strFile);
      Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\IXRIRIO AG\SIT\" + m_strProject, false);
      Registry.CurrentUser.DeleteSubKeyTree(@"Software\IXRIRIO AG\SIT\" + m_strProject, false);
    }

    private void writeVersions(int a_nAppVersion)
    {
      File.WriteAllText(m_strFile, "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<Versions>\n"
        + "<_VERSIONS><ModuleName>Core</ModuleName><ModuleVersion>100</ModuleVersion></_VERSIONS>\n"
        + "<_VERSIONS><ModuleName>App</ModuleName><ModuleVersion>" + a_nAppVersion + "</ModuleVersion></_VERSIONS>\n</Versions>\n");
    }

    // starts the check as the installed program does (no waiting days) and returns its thread
    private Thread check()
    {
      COnlineUpdateManager manager = new COnlineUpdateManager();
      manager.checkForUpdates(m_strProject, "eng", 0, true);
      return (Thread)typeof(COnlineUpdateManager).GetField("m_thread", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(manager);
    }

    [Fact]
    public void NewerVersionIsOfferedAndNeverCheckAgainIsRemembered()
    {
      writeVersions(201);
      Thread thread = check();

      CUpdateAvailableDialog dialog = null;
      for (int i = 0; i < 300 && dialog == null; ++i)
      {
        Thread.Sleep(100);
        dialog = PluginCall.open().OfType<CUpdateAvailableDialog>().FirstOrDefault(d => d.IsHandleCreated);
      }
      Assert.NotNull(dialog);
      Assert.Equal(1, m_server.requests);
      dialog.Invoke((MethodInvoker)delegate
      {
        ((CheckBox)dialog.Controls.Find("m_checkBoxNeverAgain", false)[0]).Checked = true;
        ((Button)dialog.AcceptButton).PerformClick();
      });
      Assert.True(thread.Join(10000));
      RegistryKey key = Registry.CurrentUser.OpenSubKey(@"Software\IXRIRIO AG\SIT\" + m_strProject);
      Assert.Equal(1, key.GetValue("NeverCheckAgainUpdate"));
      key.Close();

      Assert.True(check().Join(10000));
      Assert.Equal(1, m_server.requests);
    }

    [Fact]
    public void SameVersionsAreNotOffered()
    {
      writeVersions(200);
      Assert.True(check().Join(10000));
      Assert.Equal(1, m_server.requests);
    }
  }
}
