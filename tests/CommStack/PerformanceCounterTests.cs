/*
 * Times a 50 ms sleep with CPerformanceCounter, accepting 40 to 2000 ms to allow for timer
 * granularity and slow test machines.
 */
using System.Threading;
using IXRIRIO.PureBaseTools;
using Xunit;

namespace IXRIRIO.Tests.CommStack
{
  public class PerformanceCounterTests
  {
    [Fact]
    public void CounterMeasuresElapsedTimeThroughKernel32StandIn()
    {
      CPerformanceCounter counter = new CPerformanceCounter();
      counter.start();
      Thread.Sleep(50);
      double ms = counter.endms();
      Assert.InRange(ms, 40, 2000);
    }
  }
}
