using System;
using System.Collections;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using IXRIRIO.DeviceModule;
using IXRIRIO.Examples.DeviceModuleHost;
using IXRIRIO.SdcCOMInterface;
using IXRIRIO.Tests.Server;

namespace IXRIRIO.Tests.SIF
{
  /// <summary>
  /// The device-module host of examples/DeviceModuleHost showing one view in its window, against the
  /// server with DemoSCM. The window runs on a UI thread of its own, the host's message loop; steps run
  /// there. An error a view reports in its exception form fails the step. Disposing closes the window
  /// (hiding and disposing the view), then ends the server.
  /// </summary>
  sealed class SifHost : IDisposable
  {
    /// <summary>
    /// The host loads a module beside its program (Application.StartupPath); the program here is the test
    /// host in another folder, so the module is named by its path from there to out/.
    /// </summary>
    public static readonly string ModulePath =
      string.Concat(Enumerable.Repeat("../", Application.StartupPath.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries).Length))
      + ServerProcess.OutDir.Trim('/') + "/";

    public readonly ServerProcess server = new ServerProcess("/onlylocal");
    public CBaseDeviceModule module;
    /// <summary>The host's communication module, the demo plug-in (its device is the view's).</summary>
    public ISdcCOMInterface sdc;
    public CDeviceModuleHost.CHostWindow window;
    readonly Thread m_thread;
    Exception m_error;

    public SifHost(string[] a_strValues, Func<SifHost, string[], uint[], CDeviceModuleHost.CHostWindow> a_window = null)
    {
      m_thread = new Thread(() =>
      {
        try
        {
          module = CDeviceModuleHost.create(server.Port, "eng", out sdc);
          uint[] flags = new uint[a_strValues.Length];
          window = a_window != null ? a_window(this, a_strValues, flags) : new CDeviceModuleHost.CHostWindow(module, a_strValues, flags);
          Application.Run(window);
        }
        catch (Exception ex) { m_error = ex; }
      });
      m_thread.SetApartmentState(ApartmentState.STA);
      m_thread.IsBackground = true;
      m_thread.Start();
      try
      {
        waitFor(() => (window != null && window.Visible) || m_error != null, 60000, "the host's window does not open");
        if (m_error != null)
          throw new Exception("the host failed", m_error);
      }
      catch
      {
        Dispose();
        throw;
      }
    }

    /// <summary>The host creates the view of the module in its window, shows it online and reads it.</summary>
    public void show(string a_strAssembly, string a_strSIF)
    {
      on(() => window.showSIF(ModulePath + a_strAssembly, a_strSIF));
    }

    /// <summary>The view's control, which the host has put into its window.</summary>
    public Control view
    {
      get
      {
        object wrapper = ((Hashtable)typeof(CBaseDeviceModule).GetField("m_SIFs", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(module))[window.sif];
        return (Control)wrapper.GetType().GetField("m_ChildControl", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(wrapper);
      }
    }

    /// <summary>Runs a step on the host's UI thread.</summary>
    public T on<T>(Func<T> a_step)
    {
      IAsyncResult result = window.BeginInvoke(a_step);
      waitFor(() => result.IsCompleted, 60000, "a step on the host's thread does not end");
      return (T)window.EndInvoke(result);
    }

    public void on(Action a_step)
    {
      on(() => { a_step(); return 0; });
    }

    /// <summary>The device item's value, read through the host's communication module.</summary>
    public string read(string a_strItem)
    {
      return on(() =>
      {
        string data;
        byte result;
        sdc.readItem(a_strItem, out data, out result);
        if (result != 0) throw new Exception("reading " + a_strItem + ": " + result);
        return data;
      });
    }

    public void write(string a_strItem, string a_strValue)
    {
      on(() =>
      {
        byte result;
        sdc.writeSync(a_strItem, a_strValue, out result);
        if (result != 0) throw new Exception("writing " + a_strItem + ": " + result);
      });
    }

    /// <summary>Waits for the condition; fails on a view's exception form, which it closes.</summary>
    public static void waitFor(Func<bool> a_condition, int a_nTimeoutMs, string a_strMessage)
    {
      Stopwatch sw = Stopwatch.StartNew();
      while (!a_condition())
      {
        Form error = null;
        try { error = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f is IXRIRIO.BaseTools.CUnhandeldExceptionForm && f.Visible); }
        catch (InvalidOperationException) { } // changed meanwhile
        if (error != null)
        {
          string text = error.Controls.Find("m_ctrlExceptionTextBox", true)[0].Text;
          error.BeginInvoke((MethodInvoker)error.Close);
          throw new Exception("the view reports: " + text.Replace("\r", "").Replace("\n", " | "));
        }
        if (sw.ElapsedMilliseconds > a_nTimeoutMs)
          throw new TimeoutException(a_strMessage);
        Thread.Sleep(100);
      }
    }

    public void Dispose()
    {
      try
      {
        if (window != null && window.IsHandleCreated)
          window.BeginInvoke((MethodInvoker)window.Close);
        if (m_thread.IsAlive)
          waitFor(() => !m_thread.IsAlive, 30000, "the host's window does not close");
      }
      finally
      {
        server.Dispose();
      }
    }
  }
}
