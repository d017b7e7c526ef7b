using System;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using IXRIRIO.DeviceModule;
using IXRIRIO.Examples.DeviceModuleHost;
using IXRIRIO.SdcCOMInterface;
using IXRIRIO.Tests.Server;
using IXRIRIO.Tests.SIF;

namespace IXRIRIO.Tests.DeviceModules
{
  /// <summary>
  /// CBaseDeviceModule as the example host sets it up, with the demo plug-in connected to a server
  /// started for the test (DemoSCM).
  /// </summary>
  public sealed class DeviceModuleHostFixture : IDisposable
  {
    public readonly ServerProcess server = new ServerProcess("/onlylocal");
    public readonly ISdcCOMInterface sdc;
    public readonly CBaseDeviceModule module;

    public DeviceModuleHostFixture()
    {
      module = CDeviceModuleHost.create(server.Port, "eng", out sdc);
    }

    public void Dispose()
    {
      sdc.disconnectFromServer();
      server.Dispose();
    }

    /// <summary>
    /// dispatchFunction as the host calls it, with the DC of a Graphics of the bitmap (a 96 dpi one if none);
    /// a message box it leaves open (e.g. a compiler error) is closed and fails the call
    /// </summary>
    public int call(string a_strAssembly, string a_strMethod, FunctionTypes a_type, string[] a_strValues, uint[] a_nFlags = null, Bitmap a_bitmap = null)
    {
      int result = 0;
      Exception error = null;
      Thread call = new Thread(() =>
      {
        try
        {
          using (Bitmap l_bitmap = new Bitmap(100, 100))
            result = CDeviceModuleHost.call(module, a_strAssembly.StartsWith("@") ? a_strAssembly : SifHost.ModulePath + a_strAssembly, a_strMethod, a_type,
              a_strValues, a_nFlags ?? new uint[a_strValues.Length], a_bitmap ?? l_bitmap);
        }
        catch (Exception e) { error = e; }
      });
      call.Start();
      if (!call.Join(60000))
      {
        foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
          f.BeginInvoke((MethodInvoker)f.Close);
        call.Join(10000);
        throw new TimeoutException(a_strMethod + " did not come back");
      }
      if (error != null)
        throw error;
      return result;
    }
  }
}
