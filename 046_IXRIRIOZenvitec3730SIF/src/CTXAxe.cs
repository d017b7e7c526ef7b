using IXRIRIO.CalvoTo;

namespace IXRIRIO.Zenvitec3730_SIF
{
    // the time axis (t in s) of the data-logger views
    public class CTXAxe : CXAxe
    {
        public CTXAxe(double a_fAbsoluteMin, double a_fAbsoluteRange, double a_fCurrentMin, double a_fCurrentRange, double a_fMinRange, string a_strPrintFormatString)
            : base(a_fAbsoluteMin, a_fAbsoluteRange, a_fCurrentMin, a_fCurrentRange, a_fMinRange, a_strPrintFormatString)
        {
        }
    }
}
