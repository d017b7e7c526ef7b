/*
 * An X axis for time values that sets its name and unit label itself.
 */
using IXRIRIO.CalvoTo;

internal class CTimeXAxe : CXAxe
{
  public CTimeXAxe(
    double a_fAbsoluteMin,
    double a_fAbsoluteRange,
    double a_fCurrentMin,
    double a_fCurrentRange,
    double a_fMinRange,
    string a_strPrintFormatString)
    : base(a_fAbsoluteMin, a_fAbsoluteRange, a_fCurrentMin, a_fCurrentRange, a_fMinRange, a_strPrintFormatString)
  {
    base.name = "t";
    base.unit = "d.hh:mm:ss";
  }

  /// <summary>
  /// The second argument is ignored, so every call formats like the one-argument overload.
  /// </summary>
  public override string getNumberString(double a_fValue, int a_nAdd)
  {
    return this.getNumberString(a_fValue);
  }
}
