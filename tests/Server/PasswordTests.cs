/*
 * Tests logging in to a server started with passwords. A background thread polls this process's
 * open forms for the adapter's password dialog, types one password into each dialog that appears
 * and clicks OK. Meanwhile the test thread sits inside the connect call. The helper is started
 * before each connect so it is already watching when the dialog opens.
 */
using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using IXRIRIO.CommunicationUtils;
using IXRIRIO.SdcProtocolAdapter_CS;
using Xunit;

namespace IXRIRIO.Tests.Server
{
  public class PasswordTests
  {
    /// <summary>Types the passwords into the adapter's password dialogs as they come, one per dialog.</summary>
    internal static Thread answerPasswordDialogs(params string[] a_strPasswords)
    {
      Thread t = new Thread(() =>
      {
        foreach (string pw in a_strPasswords)
        {
          Form dlg = null;
          // Waits up to 20 s for each dialog; if none shows, the thread ends without typing the
          // rest of the passwords.
          if (!ServerProcess.WaitFor(() => (dlg = findDialog()) != null, 20000))
            return;
          // The controls belong to the dialog's UI thread, so they are set through Invoke on that
          // thread.
          dlg.Invoke((MethodInvoker)(() =>
          {
            dlg.Controls["m_ctrlPasswordTextBox"].Text = pw;
            ((Button)dlg.Controls["m_ctrlOKButton"]).PerformClick();
          }));
          // Waiting until the dialog is gone keeps the next pass from finding the same dialog and
          // typing into it twice.
          ServerProcess.WaitFor(() => dlg.IsDisposed || !dlg.Visible, 10000);
        }
      });
      // The thread runs in the background, so one still waiting cannot keep the test process
      // alive.
      t.IsBackground = true;
      t.Start();
      return t;
    }

    static Form findDialog()
    {
      try
      {
        return Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Name == "CPasswordDialog" && f.Visible);
      }
      catch (InvalidOperationException)   // another thread opened or closed a form meanwhile
      {
        return null;
      }
    }

    [Fact]
    public void ChallengeAcceptsReadWriteAndReadOnlyPasswordFromCommandLine()
    {
      using (ServerProcess server = new ServerProcess("/onlylocal", "/password:secretRW", "/readonlypassword:secretRO"))
      {
        byte result;
        Thread dialogs = answerPasswordDialogs("secretRW");
        CSdcProtocolAdapter rw = server.Connect();
        Assert.True(dialogs.Join(5000), "password asked");
        Assert.False(rw.getServerProperties().bReadOnly);
        rw.connectToDevice();
        rw.writeSync("101", "3", out result);
        Assert.Equal(0, result & 1);

        answerPasswordDialogs("secretRO");
        CSdcProtocolAdapter ro = server.Connect();
        Assert.True(ro.getServerProperties().bReadOnly);
        ro.connectToDevice();
        string data;
        ro.readItem("101", out data, out result);
        Assert.Equal(0, result & 1);
        // A read-only connection may still read, but its write raises the adapter's error.
        Assert.Throws<CGetLastErrorException>(() => ro.writeSync("101", "4", out result));

        ro.disconnectFromServer();
        rw.disconnectFromServer();
      }
    }

    [Fact]
    public void WrongPasswordIsRefusedAfterThreeTries()
    {
      using (ServerProcess server = new ServerProcess("/onlylocal", "/password:secretRW"))
      {
        answerPasswordDialogs("wrong1", "wrong2", "wrong3");
        CSdcProtocolAdapter pa = ServerProcess.Adapter(server.Port, "DEMO");
        Assert.Throws<CGetLastErrorException>(() => pa.connectToServer(10000, 0, 0));
        Assert.False(pa.isServerConnected());
      }
    }
  }
}
