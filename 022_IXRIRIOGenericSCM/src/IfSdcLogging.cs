#region Using directives

using System;

#endregion

namespace IXRIRIO.GenericSCM
{
  public interface IfSdcLogging
  {
    void startLogging();
    void stopLogging();

    // should return only a few records of log data, which were not returned before as a complet batch
    // all data of a batch is returned in chronological order
    void getLog(out string[] a_strModules, out string[] a_strEvents, out int[] a_nPriorities, out Int64[] a_nTime);
  }
}
