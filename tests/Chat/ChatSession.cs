using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using IXRIRIO.SdcProtocolAdapter_CS;
using IXRIRIO.Tests.Server;

namespace IXRIRIO.Tests.Chat
{
  /// <summary>
  /// The server from its start with two protocol adapters ("A" and "B") that each request the chat
  /// service; their chat windows (in this process) are A and B. Dispose releases both and waits
  /// for every chat window on the display to close.
  /// </summary>
  sealed class ChatSession : IDisposable
  {
    public const string Caption = "Chat";
    public readonly ServerProcess Server = new ServerProcess("/onlylocal");
    public readonly CSdcProtocolAdapter ClientA, ClientB;
    public int HandleA = -1, HandleB = -1;
    public Form A, B;

    public ChatSession(bool a_bRequest = true)
    {
      ClientA = Server.Connect();
      ClientB = Server.Connect();
      if (!a_bRequest) return;
      A = request(ClientA, "A", out HandleA);
      B = request(ClientB, "B", out HandleB);
    }

    /// <summary>Requests the chat (remote user name "Server") and returns the new chat window.</summary>
    public static Form request(CSdcProtocolAdapter a_client, string a_strUser, out int a_nHandle)
    {
      Form[] before = forms("CChatASDlg");
      int handle;
      a_nHandle = -1;
      a_client.requestAdditionalService("ChatAS_CS.dll", 0, new[] { a_strUser }, new[] { "Server" }, out handle);
      a_nHandle = handle;
      Form dlg = null;
      ServerProcess.WaitFor(() => (dlg = forms("CChatASDlg").Except(before).FirstOrDefault()) != null, 10000);
      Assert(dlg != null, "no chat window for " + a_strUser);
      // the focus leaves the text box, as a click on Send would take it (Mono's caret: PluginCall.click)
      on(dlg, () => dlg.ActiveControl = control(dlg, "m_ctrlSendButton"));
      return dlg;
    }

    public static Form[] forms(string a_strType)
    {
      return Client.PluginCall.open().Where(f => f.GetType().Name == a_strType && !f.IsDisposed).ToArray();
    }

    public static int windows()
    {
      return X11Windows.find(Caption).Count(w => w.Viewable);
    }

    /// <summary>Runs a_action on the window's thread.</summary>
    public static T on<T>(Control a_control, Func<T> a_action)
    {
      return (T)a_control.Invoke(a_action);
    }

    public static void on(Control a_control, Action a_action)
    {
      a_control.Invoke(a_action);
    }

    public static Control control(Form a_form, string a_strName)
    {
      return ProductAuthorization.CDialogScript.control(a_form, a_strName);
    }

    /// <summary>Calls a protected Control.OnXxx with its event arguments (a mouse, as the window system would).</summary>
    public static void raise(Control a_control, string a_strMethod, EventArgs a_args)
    {
      typeof(Control).GetMethod(a_strMethod, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(a_control, new object[] { a_args });
    }

    /// <summary>Answers the next file dialog with this title: the file name typed, then Open or Save (no name: Cancel).</summary>
    public static void answerFileDialog(string a_strTitle, string a_strFile)
    {
      new System.Threading.Thread(() =>
      {
        Form dlg = null;
        if (!ServerProcess.WaitFor(() => (dlg = forms("DialogForm").FirstOrDefault(f => f.Text == a_strTitle)) != null, 20000))
          return;
        on(dlg, () =>
        {
          Control[] all = descendants(dlg).ToArray();
          if (a_strFile != null)
            all.OfType<ComboBox>().Single(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = a_strFile;
          Client.PluginCall.click(dlg, all.OfType<Button>().Single(b => a_strFile == null ? b.Text == "Cancel" : b.Text == "Open" || b.Text == "Save"));
        });
      }) { IsBackground = true }.Start();
    }

    static IEnumerable<Control> descendants(Control a_control)
    {
      foreach (Control c in a_control.Controls)
      {
        yield return c;
        foreach (Control d in descendants(c)) yield return d;
      }
    }

    static void Assert(bool a_b, string a_strMessage)
    {
      if (!a_b) throw new Exception(a_strMessage);
    }

    public void Dispose()
    {
      try
      {
        if (HandleA >= 0) ClientA.releaseAdditonalService(HandleA);
        if (HandleB >= 0) ClientB.releaseAdditonalService(HandleB);
        ServerProcess.WaitFor(() => windows() == 0, 10000);
        foreach (CSdcProtocolAdapter client in new[] { ClientA, ClientB })
          if (client.isServerConnected()) client.disconnectFromServer();
      }
      finally
      {
        Server.Dispose();
      }
    }
  }
}
