/*
 * Orders graph points by ascending X alone; every other field is ignored.
 */
using IXRIRIO.CalvoTo;
using System.Collections.Generic;

internal class CGraphPointComparer : IComparer<CGraphPoint>
{
  public virtual int Compare(CGraphPoint a_p1, CGraphPoint a_p2)
  {
    return a_p1.X.CompareTo(a_p2.X);
  }
}
