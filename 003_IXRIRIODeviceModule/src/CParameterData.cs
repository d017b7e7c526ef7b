/*
 * Holds one parameter as a string value plus state flags, and reads that string as an integer,
 * double or color on demand. Every typed setter writes a string back, so the string stays the only
 * stored form. Parsing accepts a leading "0x" for hex and a comma as the decimal separator.
 */
namespace IXRIRIO.DeviceModule
{
    using IXRIRIO.PureBaseTools;
    using IXRIRIO.SdcCOMInterface;
    using System;
    using System.Drawing;
    using System.Globalization;
    using System.Runtime.InteropServices;

    [System.Runtime.InteropServices.ComVisible(false)]
    public class CParameterData
    {
        private string m_strValue;
        private ParameterStateFlags m_Flags;

        public CParameterData(string a_strValue, uint a_nFlags)
        {
            this.m_Flags = (ParameterStateFlags)((int)a_nFlags);
            this.m_strValue = a_strValue;
        }

        public ParameterStateFlags flags
        {
            get
            {
                return this.m_Flags;
            }
            set
            {
                this.m_Flags = value;
            }
        }

        public uint flagsInt
        {
            get
            {
                return (uint)this.m_Flags;
            }
            set
            {
                this.m_Flags = (ParameterStateFlags)((int)value);
            }
        }

        public string Value
        {
            get
            {
                return this.m_strValue;
            }
            set
            {
                this.m_strValue = value;
            }
        }

        public int IntValue
        {
            get
            {
                // A "0x" or "0X" prefix means hex: "0x1F" gives 31.
                if (this.m_strValue.ToLowerInvariant().StartsWith("0x"))
                {
                    return Convert.ToInt32(this.m_strValue.Substring(2), 0x10);
                }
                if (this.m_strValue.Trim() == "")
                {
                    return 0;
                }
                // The comma becomes a dot, and Math.Round rounds ties to even, so "2,5" gives 2
                // and "3.5" gives 4.
                return (int)Math.Round(double.Parse(this.m_strValue.Replace(",", "."), CultureInfo.InvariantCulture));
            }
            set
            {
                this.m_strValue = value.ToString();
            }
        }

        /// <summary>
        /// Lower-case alias of IntValue, with the same parsing and formatting.
        /// </summary>
        public int intValue
        {
            get
            {
                return this.IntValue;
            }
            set
            {
                this.IntValue = value;
            }
        }

        public Color colorValue
        {
            get
            {
                if (this.m_strValue.ToLowerInvariant().StartsWith("0x"))
                {
                    // Ten characters means "0x" followed by alpha, blue, green and red pairs, the
                    // order the setter writes. "0xFF0000FF" is opaque red.
                    if (this.m_strValue.Length == 10)
                    {
                        return Color.FromArgb(Convert.ToByte(this.m_strValue.Substring(2, 2), 0x10), Convert.ToByte(this.m_strValue.Substring(8, 2), 0x10), Convert.ToByte(this.m_strValue.Substring(6, 2), 0x10), Convert.ToByte(this.m_strValue.Substring(4, 2), 0x10));
                    }
                    // Other hex strings are read as a packed int with red in the lowest byte, then
                    // green, then blue; alpha is full.
                    int packedColor = this.IntValue;
                    return Color.FromArgb(packedColor & 0xff, (packedColor >> 8) & 0xff, (packedColor >> 0x10) & 0xff);
                }
                // Plain decimal digits use the same packing, so "255" is red. Anything else is
                // looked up as a color name such as "Red".
                if (this.isNumber(this.m_strValue))
                {
                    int packedColor = this.IntValue;
                    return Color.FromArgb(packedColor & 0xff, (packedColor >> 8) & 0xff, (packedColor >> 0x10) & 0xff);
                }
                return Color.FromName(this.m_strValue);
            }
            set
            {
                // Always writes the ten-character form, so a color read back after setting keeps
                // its alpha.
                this.m_strValue = string.Format(CultureInfo.InvariantCulture, "0x{0:X2}{1:X2}{2:X2}{3:X2}", value.A, value.B, value.G, value.R);
            }
        }

        public double doubleValue
        {
            get
            {
                if (this.m_strValue.Trim() == "")
                {
                    return 0.0;
                }
                // Same comma-to-dot step as IntValue but without rounding; a blank string yields
                // 0.0.
                return double.Parse(this.m_strValue.Replace(",", "."), CultureInfo.InvariantCulture);
            }
            set
            {
                // "R" keeps enough digits that parsing the string back gives the same double.
                this.m_strValue = value.ToString("R", CultureInfo.InvariantCulture);
            }
        }

        public override string ToString()
        {
            return this.m_strValue + " : " + this.m_Flags.ToString();
        }

        private bool isNumber(string a_strNumber)
        {
            // Only ASCII digits count, so a sign, a decimal point or a hex prefix makes this
            // false. An empty string has nothing to reject and counts as a number.
            bool allDigits = true;
            foreach (char ch in a_strNumber)
            {
                switch (ch)
                {
                    case '0':
                    case '1':
                    case '2':
                    case '3':
                    case '4':
                    case '5':
                    case '6':
                    case '7':
                    case '8':
                    case '9':
                        break;

                    default:
                        allDigits = false;
                        break;
                }
                if (!allDigits)
                {
                    return allDigits;
                }
            }
            return allDigits;
        }
    }
}
