using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using IXRIRIO.Tests.Server;
using Microsoft.Win32;

namespace IXRIRIO.Tests.Client
{
  /// <summary>
  /// Runs a call to a GUI plug-in, as its host would, on a thread of its own while the test answers
  /// the dialogs it opens, each on the dialog's own thread. Disposing closes what is still open and
  /// puts back the server dialog's remembered choice (034 keeps it for the user), so nothing stays behind.
  /// </summary>
  sealed class PluginCall : IDisposable
  {
    const string SERVER_CHOICE = @"SOFTWARE\IXRIRIO AG\SdcCOMInterface";
    readonly Thread m_thread;
    readonly Dictionary<string, object> m_serverChoice = new Dictionary<string, object>();
    Exception m_error;

    public PluginCall(Action a_call)
    {
      using (RegistryKey key = Registry.CurrentUser.OpenSubKey(SERVER_CHOICE))
        foreach (string name in key == null ? new string[0] : key.GetValueNames())
          m_serverChoice[name] = key.GetValue(name);
      Directory.SetCurrentDirectory(ServerProcess.OutDir); // the language files are read from the working directory
      m_thread = new Thread(() => { try { a_call(); } catch (Exception ex) { m_error = ex; } });
      m_thread.IsBackground = true;
      m_thread.Start();
    }

    /// <summary>The visible form of that name (or class name, e.g. Mono's "MessageBoxForm").</summary>
    public static Form waitFor(string a_strName, int a_nTimeoutMs = 20000)
    {
      Form found = null;
      if (!ServerProcess.WaitFor(() => (found = open().LastOrDefault(f => (f.Name == a_strName || f.GetType().Name == a_strName) && f.Visible)) != null, a_nTimeoutMs))
        throw new TimeoutException(a_strName + " did not open");
      return found;
    }

    /// <summary>The open forms, read under the lock that Mono adds and removes them under (dialog threads change the list).</summary>
    internal static Form[] open()
    {
      lock (Application.OpenForms)
        return Application.OpenForms.Cast<Form>().ToArray();
    }

    /// <summary>Does the step on the form's thread without waiting (it may open a modal box).</summary>
    public void on(Form a_form, Action<Form> a_step)
    {
      a_form.BeginInvoke((MethodInvoker)(() => { try { a_step(a_form); } catch (Exception ex) { m_error = m_error ?? ex; } }));
    }

    /// <summary>Closes the message box that opens next and returns its text.</summary>
    public string closeMessageBox()
    {
      Form box = waitFor("MessageBoxForm");
      string text = ProductAuthorization.CDialogScript.messageText(box);
      on(box, f => f.DialogResult = DialogResult.OK);
      ServerProcess.WaitFor(() => !box.Visible, 5000);
      return text;
    }

    /// <summary>
    /// Clicks the button on its form's thread, the focus first, as a click takes it. Mono has one text
    /// caret for the whole process, unguarded between UI threads: a text box that keeps the focus frees
    /// it later, while another thread's paint may draw with it.
    /// </summary>
    public static void click(Form a_form, Button a_button)
    {
      a_form.ActiveControl = a_button;
      a_button.PerformClick();
    }

    public static Control control(Form a_form, string a_strName)
    {
      return ProductAuthorization.CDialogScript.control(a_form, a_strName);
    }

    /// <summary>Waits for the call to come back and passes on what it threw.</summary>
    public void end(int a_nTimeoutMs = 30000)
    {
      if (!m_thread.Join(a_nTimeoutMs))
        throw new TimeoutException("the plug-in call did not come back");
      if (m_error != null)
        throw new Exception("plug-in call failed", m_error);
    }

    public void Dispose()
    {
      if (m_thread.IsAlive)
      {
        foreach (Form f in open().AsEnumerable().Reverse())
          try { f.BeginInvoke((MethodInvoker)(() => f.DialogResult = DialogResult.Cancel)); } catch (InvalidOperationException) { }
        m_thread.Join(10000);
      }
      using (RegistryKey key = Registry.CurrentUser.CreateSubKey(SERVER_CHOICE))
      {
        foreach (string name in key.GetValueNames().Except(m_serverChoice.Keys))
          key.DeleteValue(name);
        foreach (KeyValuePair<string, object> value in m_serverChoice)
          key.SetValue(value.Key, value.Value);
      }
    }
  }
}
