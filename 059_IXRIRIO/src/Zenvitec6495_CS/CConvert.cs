/*
 * Converts an analog output value between the 0-1 range and percent text in either direction,
 * chosen by entry 1, with the formula picked by the SR code in entry 3.
 */
using System;
using System.Text;

namespace Zenvitec6495_CS
{
	using IXRIRIO.DeviceModule;
	using System.Globalization;

	public class CConvert
	{
		[FunctionType(FunctionTypes.Convert)]
		public static bool ConvertOperatingAO([ListSize(4)]CParameterDataList a_data)
		{
			// 0=Value, 1=To/From, 2=Format and 3=SR
			bool ConvertTo = (a_data[1].IntValue == 0 ? false : true);
			double value = a_data[0].doubleValue;
			string format = a_data[2].Value;

			int eSR = a_data[3].IntValue;

			if (ConvertTo)
			{
				// ConvertTo = From 0-1 to 0-100%
				if (eSR == 1 /*MR*/ || eSR == 4 /*RR*/)
				{
					// For SR 1 or 4, 0.2 maps to 0% and 1 maps to 100% (125 × 0.2 − 25 = 0). The
					// opposite branch reverses this, so 0% gives 0.2.
					value = 125d * value - 25d;
				}
				else
				{
					value = 100d * value;
				}
				a_data[0].Value = value.ToString(format, CultureInfo.InvariantCulture);
			}
			else
			{
				// ConvertFrom = From 0-100% to 0-1
				if (eSR == 1 /*MR*/ || eSR == 4 /*RR*/)
				{
					value = (value + 25d) / 125d;
				}
				else
				{
					value = value / 100d;
				}
				a_data[0].Value = value.ToString("r", NumberFormatInfo.InvariantInfo);
			}
			return true;
		}
	}
}
