/*
 * Both functions read numbers from a CParameterDataList, write a "min..max" range string into its
 * first entry and return true. RangeMultiple keeps the first min/max pair unless the value falls
 * outside it, then takes the first later pair that contains the value. RangeExtendInPercent widens
 * one interval on both sides.
 */
using IXRIRIO.DeviceModule;
using System.Globalization;        // CultureInfo.InvariantCulture

namespace IXRIRIO.CommonTools2
{
  public class CRange
  {
    [FunctionTypeAttribute(FunctionTypes.FixedSizedInputs)]
    public static bool RangeMultiple(
      [ListSizeAttribute(3, int.MaxValue)] CParameterDataList a_data)
    {
      int i = 0;

      string param_eWhat = a_data[i].Value; i++;

      double param_fValue = 0;
      // A "---" entry leaves the value at 0, which is then matched against the pairs.
      if (a_data[i].Value != "---") param_fValue = a_data[i].doubleValue; i++;

      // A count below 1 leaves entry 0 unchanged.
      int param_nCount = a_data[i].IntValue; i++;
      if (param_nCount >= 1)
      {
        double param_fMin = a_data[i].doubleValue; i++;

        double param_fMax = a_data[i].doubleValue; i++;

        if ((param_fValue < param_fMin) || (param_fValue > param_fMax))
        {
          for (int k = 2; k <= param_nCount; k++)
          {
            double param_fMin2 = a_data[i].doubleValue; i++;

            double param_fMax2 = a_data[i].doubleValue; i++;

            if ((param_fValue >= param_fMin2) && (param_fValue <= param_fMax2))
            {
              param_fMin = param_fMin2;
              param_fMax = param_fMax2;
              break;
            }
          }
        }
        a_data[0].Value = param_fMin.ToString("r", CultureInfo.InvariantCulture) + ".." + param_fMax.ToString("r", CultureInfo.InvariantCulture);
      }

      return true;
    }
    //------------------------------------------------------------------------
    [FunctionTypeAttribute(FunctionTypes.FixedSizedInputs)]
    public static bool RangeExtendInPercent([ListSizeAttribute(4, int.MaxValue)] CParameterDataList a_data)
    {
      double min = a_data[1].doubleValue;
      double max = a_data[2].doubleValue;
      double percent = a_data[3].doubleValue;

      // Example: min 10, max 20, percent 10 gives a width of 10, widened by 1 to 9..21.
      double rMin = min - (max - min) * (percent / 100);
      double rMax = max + (max - min) * (percent / 100);

      // A percent below -50 crosses the bounds; for example, -100 on 10..20 gives 20 and 10,
      // swapped back here to 10..20.
      if (rMin > rMax)
      {
        double temp = rMax;
        rMax = rMin;
        rMin = temp;
      }

      a_data[0].Value = rMin.ToString("r").Replace(",", ".") + ".." + rMax.ToString("r").Replace(",", ".");
      return true;
    }
  }
}
