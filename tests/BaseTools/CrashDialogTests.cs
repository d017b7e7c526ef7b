/*
 * Tests the crash dialog CUnhandeldExceptionForm with a real two-level exception chain from
 * thrown(). The first test checks the report in its text box for the chain, a module list and a
 * process list. It also checks that exactly one new Crash_*.txt file in the Personal folder holds
 * that report. The second test presses the e-mail button, uses a timer to press send on the modal
 * e-mail form, and then reads the message box raised by the mail thread. Both tests list the
 * existing crash files first and delete only new ones.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using IXRIRIO.BaseTools;
using IXRIRIO.Tests.Client;
using Xunit;

namespace IXRIRIO.Tests.BaseTools
{
  public class CrashDialogTests
  {
    /// <summary>
    /// Throws and catches for real, so the result is an InvalidOperationException whose
    /// InnerException is the ArgumentException. The report then has both a top section and an Inner
    /// Exception section.
    /// </summary>
    static Exception thrown()
    {
      try
      {
        try
        {
          throw new ArgumentException("item 7 unknown");
        }
        catch (Exception inner)
        {
          throw new InvalidOperationException("device lost", inner);
        }
      }
      catch (Exception e)
      {
        return e;
      }
    }

    // allowContinue: closing the dialog leaves the process running (the hosts' form ends it)
    [Fact]
    public void CrashDialogReportsExceptionChainModulesAndProcessesAndSavesIt()
    {
      string home = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
      // Files left from earlier runs go into this snapshot, so the Except below counts and deletes
      // only what this test creates.
      string[] before = Directory.GetFiles(home, "Crash_*.txt");
      // A 60-second sleep process gives the process list a known name to look for.
      Process sleeper = Process.Start("sleep", "60");
      try
      {
        // Polls /proc for up to 5000 ms until the child's name reads sleep, before the form builds
        // its process list.
        Assert.True(WinFormsPump.until(() => File.ReadAllText("/proc/" + sleeper.Id + "/comm").Trim() == "sleep", 5000));
        using (CUnhandeldExceptionForm form = new CUnhandeldExceptionForm(thrown(), true))
        {
          form.Show();
          string report = form.Controls["m_ctrlExceptionTextBox"].Text;
          Assert.Contains("Exception: System.InvalidOperationException\r\n\r\nMessage: device lost", report);
          Assert.Contains("Inner Exception:\r\nException: System.ArgumentException\r\n\r\nMessage: item 7 unknown", report);
          // Searches only after the Modules heading, so only the module section can match; a
          // missing heading makes IndexOf give -1 and Substring throw.
          Assert.Contains("IXRIRIO.BaseTools", report.Substring(report.IndexOf("\r\nModules:")));
          // The line breaks on both sides mean only a line holding exactly sleep will match.
          Assert.Contains("\r\nsleep\r\n", report.Substring(report.IndexOf("\r\nProcesses:")));

          string[] saved = Directory.GetFiles(home, "Crash_*.txt").Except(before).ToArray();
          Assert.Single(saved);
          // The saved file must equal the text box content plus one trailing newline.
          Assert.Equal(report + Environment.NewLine, File.ReadAllText(saved[0]));
          File.Delete(saved[0]);
          form.Close();
        }
      }
      finally
      {
        // Kills the child even when an assertion fails, so it does not outlive the test.
        sleeper.Kill();
      }
    }

    [Fact]
    public void EmailButtonReportsThatNoMailClientIsInstalled()
    {
      string home = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
      string[] before = Directory.GetFiles(home, "Crash_*.txt");
      using (CUnhandeldExceptionForm form = new CUnhandeldExceptionForm(thrown(), true))
      using (Timer sendTimer = new Timer())
      {
        form.Show();
        // the e-mail form opens modally: send it from a timer
        sendTimer.Interval = 50;
        // Polls every 50 ms until a visible CEmailForm exists, then stops first so send is clicked
        // only once.
        sendTimer.Tick += delegate
        {
          CEmailForm emailForm = Application.OpenForms.OfType<CEmailForm>().FirstOrDefault(f => f.Visible);
          if (emailForm == null)
            return;
          sendTimer.Stop();
          PluginCall.click(emailForm, (Button)emailForm.Controls["m_ctrlSendButton"]);
        };
        sendTimer.Start();
        ((Button)form.Controls["m_ctrlEMailButton"]).PerformClick();

        // the mail thread shows the MAPI error in a message box
        Form box = null;
        // Waits up to 10 s for a form whose type name is MessageBoxForm; the lambda stores it in
        // box.
        Assert.True(WinFormsPump.until(() => (box = PluginCall.open().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm")) != null, 10000));
        string text = ProductAuthorization.CDialogScript.messageText(box);
        // The text is read before closing, and BeginInvoke runs Close on the thread that owns the
        // box.
        box.BeginInvoke((MethodInvoker)box.Close);
        Assert.Equal("No e-mail client is installed [0x80004005]", text);
        // Waits for the box to go before closing the crash form; the result is not asserted.
        WinFormsPump.until(() => !PluginCall.open().Contains(box), 5000);
        form.Close();
      }
      foreach (string file in Directory.GetFiles(home, "Crash_*.txt").Except(before))
        File.Delete(file);
    }
  }
}
