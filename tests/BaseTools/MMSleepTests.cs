using System.Diagnostics;
using System.Threading.Tasks;
using IXRIRIO.PureBaseTools;
using Xunit;

namespace IXRIRIO.Tests.BaseTools
{
  public class MMSleepTests
  {
    // the multimedia timer (winmm stand-in) sets the event that ends the wait
    [Fact]
    public void SleepsAtLeastTheGivenTime()
    {
      Stopwatch sw = Stopwatch.StartNew();
      Task sleep = Task.Run(() =>
      {
        using (CMMSleep mmSleep = new CMMSleep())
          mmSleep.sleepUs(30000);
      });
      Assert.True(sleep.Wait(5000));
      Assert.InRange(sw.Elapsed.TotalMilliseconds, 30, 2000);
    }
  }
}
