using System;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;

namespace IXRIRIO.Tests.BaseTools
{
  static class WinFormsPump
  {
    /// <summary>Runs this thread's messages until the condition holds or the time is up.</summary>
    public static bool until(Func<bool> a_condition, int a_nTimeoutMs)
    {
      Stopwatch sw = Stopwatch.StartNew();
      while (!a_condition())
      {
        if (sw.ElapsedMilliseconds > a_nTimeoutMs)
          return false;
        Application.DoEvents();
        Thread.Sleep(10);
      }
      return true;
    }
  }
}
