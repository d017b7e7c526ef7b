/*
 * Loads the demo device plug-in the way the server does, by reflection on its assembly. It then
 * connects it, writes one item and checks that reading the item back gives the same text with a
 * zero result byte.
 */
using System;
using System.Linq;
using System.Reflection;
using IXRIRIO.GenericSCM;
using Xunit;

namespace IXRIRIO.Tests.DeviceModules
{
  public class DemoScmTests
  {
    [Fact]
    public void DemoScmLoadedAsTheServerLoadsItTakesAWrittenItemAndReadsItBack()
    {
      // as 033 CDeviceThread.loadDeviceModule: by assembly name, the first class implementing IfSdcSmall
      Type type = Assembly.Load("DemoSCM").GetTypes().First(t => t.IsClass && t.GetInterface("IfSdcSmall") != null);
      IfSdcSmall scm = (IfSdcSmall)Activator.CreateInstance(type);
      Assert.IsAssignableFrom<IfSdcS>(scm);

      scm.connectToDevice();
      Assert.True(scm.isDeviceConnected());
      Assert.Equal("Demo", scm.getModuleName());
      // Adding 2 to the current millisecond gives a value from 2 to 1001, so the read-back is
      // compared against a value made in this run.
      string item = "101", value = (DateTime.Now.Millisecond + 2).ToString();
      Assert.Equal(0, scm.writeSync(item, value));
      string read;
      int time;
      byte result;
      scm.readItemWithTime(item, out read, out time, out result);
      Assert.Equal(value, read);
      Assert.Equal(0, result);
    }
  }
}
