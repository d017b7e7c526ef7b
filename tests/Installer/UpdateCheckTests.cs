/*
 * Runs the installer's online update check against a local update server and checks what it asks
 * and what it remembers. Each call to update returns a thread that the tests join, and the server
 * counts its requests. The settings the check writes under the project's registry keys decide
 * whether a later check contacts the server at all.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using IXRIRIO.SIT;
using Microsoft.Win32;
using UpdateServer;
using IXRIRIO.Tests.Client;
using IXRIRIO.Tests.Server;
using Xunit;

namespace IXRIRIO.Tests.Installer
{
  // The online update check as the installer example runs it: version table from the update server
  // (out/UpdateVersions.xml: Core 100, App 201; URL from the SIT registry) against the installed versions.
  public class UpdateCheckTests : IDisposable
  {
    /// <summary>
    /// A fresh project name per test instance keeps each test's registry keys apart, since xUnit
    /// builds a new instance for each test.
    /// </summary>
    private readonly string m_strProject = "SITUpdateTest_" + Guid.NewGuid().ToString("N");
    private readonly CUpdateServer m_server = new CUpdateServer(Path.Combine(ServerProcess.OutDir, "UpdateVersions.xml"));

    public void Dispose()
    {
      m_server.Dispose();
      // Passing false as the second argument means a key the test never created is no error.
      Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\IXRIRIO AG\SIT\" + m_strProject, false);
      Registry.CurrentUser.DeleteSubKeyTree(@"Software\IXRIRIO AG\SIT\" + m_strProject, false);
    }

    private Thread check(int a_nAppVersion)
    {
      return SITInstaller.Program.update(m_strProject, m_server.url, new[] { "Core=100", "App=" + a_nAppVersion }, "eng");
    }

    [Fact]
    public void NewerVersionIsOfferedAndNeverCheckAgainIsRemembered()
    {
      Thread thread = check(200);

      CUpdateAvailableDialog dialog = null;
      // Polls up to 300 times at 100 ms, about 30 s, for a dialog whose window exists, since
      // Invoke needs its handle.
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

      // The remembered choice keeps the second check off the server, so the request count stays at
      // 1.
      Assert.True(check(200).Join(10000));
      Assert.Equal(1, m_server.requests);
    }

    [Fact]
    public void SameVersionsAreNotOffered()
    {
      Assert.True(check(201).Join(10000));
      Assert.Equal(1, m_server.requests);
    }

    [Fact]
    public void AnUnreadableLastCheckDateDoesNotStopTheCheck()
    {
      RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\IXRIRIO AG\SIT\" + m_strProject);
      // An unparseable last-check date must not block the check: the server still sees one
      // request.
      key.SetValue("LastUpdateCheckDate_New", "31.31.2020");
      key.Close();
      Assert.True(check(201).Join(10000));
      Assert.Equal(1, m_server.requests);
    }
  }
}
