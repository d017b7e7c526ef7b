/*
 * Adds printf-style formatting on top of .NET composite formatting. formatString scans a C format
 * string and copies literal text as it is. Each conversion, from '%' to its type letter, becomes a
 * "{0:spec}" item. String.Format resolves that item through CAnsiCFormatProvider, which hands back
 * a CAnsiCFormatter whose Format parses the flags, width, precision and length modifiers and
 * renders one argument. Arguments are used left to right, one per conversion. The formatter keeps
 * no state between calls, and the provider creates a new one for each request.
 */
using System;

namespace IXRIRIO.CommonTools2
{
    #region Format Provider and Formatter for C-Style Convertions in .NET
    /// <summary>
    /// Summary description for CAnsiCFormatter.
    /// </summary>
    public class CAnsiCFormatter : System.ICustomFormatter
    {
        #region static method
        /// <summary>
        /// Formatiert einen begrenzten Teil des übergebenen Strings im C-Stil
        /// </summary>
        /// <param name="a_strFormat">Formatstring</param>
        /// <param name="a_args">Argumentarray</param>
        /// <returns>Formatierter String</returns>
        public static string formatString(string a_strFormat, object[] a_args)
        {
            // t_i walks the format string. t_bInFormat is true between a '%' and its type letter,
            // t_iFormatStart marks that '%', and t_iArgIndex is the next argument to use.
            int t_i = 0;
            string t_rc = "";
            bool t_bInFormat = false;
            int t_iFormatStart = 0;
            int t_iArgIndex = 0;
            while (t_i < a_strFormat.Length)
            {
                char t_ch = a_strFormat[t_i];
                // Inside a conversion, flags, digits, '.' and length modifiers are not copied to
                // the output. They stay part of the spec until a type letter closes it.
                if (t_bInFormat == true)
                {
                    switch (t_ch)
                    {
                        case 'c':
                        case 'C':
                        case 'd':
                        case 'i':
                        case 'o':
                        case 'u':
                        case 'x':
                        case 'X':
                        case 'e':
                        case 'E':
                        case 'f':
                        case 'g':
                        case 'G':
                        case 'n':
                        case 'p':
                        case 's':
                        case 'S':
                    // The whole spec from '%' through the type letter becomes the format part of a
                    // composite item, so "%5.2f" becomes "{0:%5.2f}". String.Format then calls
                    // CAnsiCFormatter.Format with that spec and the current argument. Example:
                    // formatString("x=%5.2f;", new object[]{3.14159}) renders "3.14", pads it to "
                    // 3.14" and returns "x= 3.14;".
                    t_rc +=
                        String.Format(new CAnsiCFormatProvider(),
                            @"{0:" + a_strFormat.Substring(t_iFormatStart, t_i - t_iFormatStart + 1) + "}",
                            a_args[t_iArgIndex]
                        );
                            // Each closed conversion uses exactly one argument, in order. If there
                            // are more conversions than arguments, a_args[t_iArgIndex] throws
                            // IndexOutOfRangeException.
                            t_iArgIndex++;
                            t_bInFormat = false;
                            break;
                        default:
                            // "%%" yields a literal percent sign
                            if (t_ch == '%' && t_i == t_iFormatStart + 1)
                            {
                                t_rc += t_ch;
                                t_bInFormat = false;
                            }
                            break;
                    }
                }
                else if (t_ch == '%')
                {
                    // The start of the spec is recorded so the Substring at the type letter and
                    // the "%%" check can measure from it.
                    t_iFormatStart = t_i;
                    t_bInFormat = true;
                }
                else
                {
                    // Text outside conversions is copied unchanged, one character at a time.
                    t_rc += t_ch;
                }
                t_i++;
            }
            return t_rc;
        }
        #endregion
        #region ICustomFormatter Member

        /// <summary>
        /// Receives one spec from String.Format, optionally preceded by literal text, and returns
        /// that text followed by the rendered argument. Parsing peels the spec from the right:
        /// first the type letter, then the length modifiers, then the precision after the last '.'.
        /// Whatever remains is split into width digits and flag characters.
        /// </summary>
        public string Format(string format, object arg, IFormatProvider formatProvider)
        {
            #region format parsing
            //
            // Format is
            // spec1: %[-+ #0?[.?]][h|l|I|I32|I64|w]type
            // spec2: [TEXT]%[spec1]
            //
            string t_x = "";
            string t_strRC = "";
            int t_iPos;
            // eval spec2
            if (!format.StartsWith("%"))
            {
                // Text before the first '%' is kept in t_strRC and put in front of the result. A
                // format with no '%' at all is rejected with ArgumentException.
                t_iPos = format.IndexOf("%");
                if (t_iPos < 0)
                {
                    throw new ArgumentException("Dieser Formatstring kann nicht verarbeitet werden: " + format);
                }
                t_strRC = format.Substring(0, t_iPos);
                format = format.Substring(t_iPos);
            }
            // A bare "%" has no type letter, so the argument's own ToString result is returned.
            if (format.Length < 2)
            {
                return arg.ToString();
            }
            // eval spec1
            // eval type
            char t_type;
            // The last character is always taken as the conversion type, whatever it is.
            t_type = format[format.Length - 1];
            format = format.Substring(0, format.Length - 1);
            // Length modifiers are stripped and otherwise ignored, so the output width follows the
            // argument's .NET type, not the modifier. Each suffix is checked once, in this order:
            // "%I64d" loses "I64" and "%ld" loses "l".
            if (format.EndsWith("h"))
            {
                format = format.Substring(0, format.Length - 1);
            }
            if (format.EndsWith("I32"))
            {
                format = format.Substring(0, format.Length - 3);
            }
            if (format.EndsWith("I64"))
            {
                format = format.Substring(0, format.Length - 3);
            }
            if (format.EndsWith("I"))
            {
                format = format.Substring(0, format.Length - 1);
            }
            if (format.EndsWith("l"))
            {
                format = format.Substring(0, format.Length - 1);
            }
            if (format.EndsWith("w"))
            {
                format = format.Substring(0, format.Length - 1);
            }
            // eval precision
            int t_iPrec = format.LastIndexOf(".");
            string t_strPrec = "";
            if (t_iPrec >= 0)
            {
                t_strPrec = format.Substring(t_iPrec + 1);
                if (t_strPrec == "")
                {
                    t_strPrec = "0";
                }
                format = format.Substring(0, t_iPrec);
            }
            // eval width
            string t_strWidth = "";
            // eval flags
            string t_strFlags = "";
            // Digits go to the width and everything else to the flags, so a leading '0' flag ends
            // up as the first width digit. For example, "%-08" gives flags "-" and width "08".
            // Later code tests width.StartsWith("0") for zero padding, while Int32.Parse reads
            // "08" as 8.
            foreach (char t_ch in format)
            {
                if (t_ch != '%')
                {
                    if ((t_ch >= '0') && (t_ch <= '9'))
                    {
                        t_strWidth += t_ch;
                    }
                    else
                    {
                        t_strFlags += t_ch;
                    }
                }
            }
            #endregion
            switch (t_type)
            {
                #region decimal number
                case 'u':
                case 'd':
                case 'i':
                    // t_x stays "0" when arg is not one of the eight integer types.
                    t_x = "0";
                    // For 'u', signed values are reinterpreted as their unsigned counterpart by
                    // casting. In an unchecked context, (SByte)-1 prints as 255 and (Int32)-1 as
                    // 4294967295. The "d" format with a precision pads to that many digits, so 5
                    // with ".3" gives "005".
                    if (t_type == 'u')
                    {
                        if (arg is SByte)
                        {
                            t_x = ((Byte)((SByte)arg)).ToString("d" + t_strPrec);
                        }
                        if (arg is Int16)
                        {
                            t_x = ((UInt16)((Int16)arg)).ToString("d" + t_strPrec);
                        }
                        if (arg is Int32)
                        {
                            t_x = ((UInt32)((Int32)arg)).ToString("d" + t_strPrec);
                        }
                        if (arg is Int64)
                        {
                            t_x = ((UInt64)((Int64)arg)).ToString("d" + t_strPrec);
                        }
                        if (arg is Byte)
                        {
                            t_x = ((Byte)arg).ToString("d" + t_strPrec);
                        }
                        if (arg is UInt16)
                        {
                            t_x = ((UInt16)arg).ToString("d" + t_strPrec);
                        }
                        if (arg is UInt32)
                        {
                            t_x = ((UInt32)arg).ToString("d" + t_strPrec);
                        }
                        if (arg is UInt64)
                        {
                            t_x = ((UInt64)arg).ToString("d" + t_strPrec);
                        }
                    }
                    else
                    {
                        // For 'd' and 'i', unsigned values are cast to the signed type of the same
                        // size, so (Byte)200 prints as -56.
                        if (arg is SByte)
                        {
                            t_x = ((SByte)arg).ToString("d" + t_strPrec);
                        }
                        if (arg is Int16)
                        {
                            t_x = ((Int16)arg).ToString("d" + t_strPrec);
                        }
                        if (arg is Int32)
                        {
                            t_x = ((Int32)arg).ToString("d" + t_strPrec);
                        }
                        if (arg is Int64)
                        {
                            t_x = ((Int64)arg).ToString("d" + t_strPrec);
                        }
                        if (arg is Byte)
                        {
                            t_x = ((SByte)(Byte)arg).ToString("d" + t_strPrec);
                        }
                        if (arg is UInt16)
                        {
                            t_x = ((Int16)(UInt16)arg).ToString("d" + t_strPrec);
                        }
                        if (arg is UInt32)
                        {
                            t_x = ((Int32)(UInt32)arg).ToString("d" + t_strPrec);
                        }
                        if (arg is UInt64)
                        {
                            t_x = ((Int64)(UInt64)arg).ToString("d" + t_strPrec);
                        }
                    }

                    // The rendered text is parsed back only to learn its sign. t_inSignPos tells
                    // the later padding where the digits start: it is 1 when a sign, space or plus
                    // sits in front.
                    decimal t_dectest = decimal.Parse(t_x);
                    int t_inSignPos = 0;
                    if (t_dectest >= 0)
                    {
                        // The ' ' flag puts a space in front of non-negative numbers, and the '+'
                        // flag puts a plus sign there. Negative numbers already carry '-', which
                        // is why the else branch only moves t_inSignPos.
                        if (t_strFlags.IndexOf(" ") >= 0)
                        {
                            t_x = " " + t_x;
                            t_inSignPos = 1;
                        }
                        if (t_strFlags.IndexOf("+") >= 0)
                        {
                            t_inSignPos = 1;
                            if (t_dectest == 0)
                            {
                                t_x = "+" + t_x;
                            }
                            else
                            {
                                t_x = "+" + t_x;
                            }
                        }
                    }
                    else
                    {
                        t_inSignPos = 1;
                    }
                    // Zero padding applies only when the width starts with '0' and no precision is
                    // given, as in C, and the zeros go after the sign. "%05d" with -42 starts from
                    // "-42" and fills 2, giving "-0042". With space padding, t_inSignPos is reset
                    // to 0 so the spaces go before the sign: "%5d" with -42 gives "  -42".
                    if (t_strWidth != "")
                    {
                        char t_fillchar = ' ';
                        if (t_strWidth.StartsWith("0") && (t_strPrec == ""))
                        {
                            t_fillchar = '0';
                        }
                        else
                        {
                            t_inSignPos = 0;
                        }
                        int t_w = Int32.Parse(t_strWidth);
                        int t_fillcount = t_w - t_x.Length;
                        if (t_fillcount > 0)
                        {
                            // The '-' flag left-aligns by appending spaces, whatever the fill
                            // character would have been.
                            if (t_strFlags.IndexOf('-') >= 0)
                            {
                                t_x += new string(' ', t_fillcount);
                            }
                            else
                            {
                                t_x = t_x.Substring(0, t_inSignPos) + new string(t_fillchar, t_fillcount) +
                                      t_x.Substring(t_inSignPos);
                            }
                        }
                    }
                    break;
                #endregion
                #region octal number
                case 'o':
                    // sorry, not supported
                    throw new NotSupportedException("Octal Convertions are not supported.");
                #endregion
                #region hex number
                case 'x':
                case 'X':
                    string t_strPrefix = "";
                    // The '#' flag adds "0x" or "0X", matching the case of the type letter.
                    if (t_strFlags.IndexOf("#") >= 0)
                    {
                        t_strPrefix = "0" + t_type;
                    }
                    t_x = "0";
                    // Hex output uses .NET's "x"/"X" format with the precision as the minimum
                    // digit count. Negative signed values come out as two's-complement digits of
                    // their own size, so (SByte)-1 gives "ff" and (Int32)-1 gives "ffffffff".
                    if (arg is SByte)
                    {
                        t_x = ((SByte)arg).ToString(t_type + t_strPrec);
                    }
                    if (arg is Byte)
                    {
                        t_x = ((Byte)arg).ToString(t_type + t_strPrec);
                    }
                    if (arg is Int16)
                    {
                        t_x = ((Int16)arg).ToString(t_type + t_strPrec);
                    }
                    if (arg is UInt16)
                    {
                        t_x = ((UInt16)arg).ToString(t_type + t_strPrec);
                    }
                    if (arg is Int32)
                    {
                        t_x = ((Int32)arg).ToString(t_type + t_strPrec);
                    }
                    if (arg is UInt32)
                    {
                        t_x = ((UInt32)arg).ToString(t_type + t_strPrec);
                    }
                    if (arg is Int64)
                    {
                        t_x = ((Int64)arg).ToString(t_type + t_strPrec);
                    }
                    if (arg is UInt64)
                    {
                        t_x = ((UInt64)arg).ToString(t_type + t_strPrec);
                    }
                    char t_hexfill = ' ';
                    // As with decimals, zero fill needs a width starting with '0' and no
                    // precision.
                    if ((t_strPrec == "") && t_strWidth.StartsWith("0"))
                    {
                        t_hexfill = '0';
                    }
                    t_x = t_strPrefix + t_x;
                    if (t_strWidth != "")
                    {
                        int t_w = Int32.Parse(t_strWidth);
                        int t_fillcount = t_w - t_x.Length;
                        if (t_fillcount > 0)
                        {
                            if (t_strFlags.IndexOf('-') >= 0)
                            {
                                t_x += new string(' ', t_fillcount);
                            }
                            else
                            {
                                // Zeros go between the prefix and the digits. "%#06x" with 255
                                // renders "0xff", fills 2 and gives "0x00ff". Space fill goes in
                                // front of the prefix instead.
                                if (t_hexfill == '0')
                                {
                                    t_x = t_strPrefix + new string(t_hexfill, t_fillcount) +
                                          t_x.Substring(t_strPrefix.Length);
                                }
                                else
                                {
                                    t_x = new string(t_hexfill, t_fillcount) + t_x;
                                }
                            }
                        }
                    }
                    break;
                #endregion
                #region floating point number
                case 'E':
                case 'e':
                case 'f':
                case 'g':
                case 'G':
                    // Any of the listed numeric types is widened to double, and other argument
                    // types leave 0.
                    double t_double = 0;
                    if (arg is Single)
                    {
                        t_double = (Single)arg;
                    }
                    if (arg is Double)
                    {
                        t_double = (Double)arg;
                    }
                    if (arg is Byte)
                    {
                        t_double = (Byte)arg;
                    }
                    if (arg is SByte)
                    {
                        t_double = (SByte)arg;
                    }
                    if (arg is Int16)
                    {
                        t_double = (Int16)arg;
                    }
                    if (arg is UInt16)
                    {
                        t_double = (UInt16)arg;
                    }
                    if (arg is Int32)
                    {
                        t_double = (Int32)arg;
                    }
                    if (arg is UInt32)
                    {
                        t_double = (UInt32)arg;
                    }
                    if (arg is Int64)
                    {
                        t_double = (Int64)arg;
                    }
                    if (arg is UInt64)
                    {
                        t_double = (UInt64)arg;
                    }
                    // Without a precision, 6 digits are used, as in C. InvariantInfo fixes '.' as
                    // the decimal separator, so the '#' check below can look for it.
                    t_x = t_double.ToString(t_type + (t_strPrec == "" ? "6" : t_strPrec),
                        System.Globalization.NumberFormatInfo.
                            InvariantInfo);
                    // The '#' flag forces a decimal point. It is appended at the end, or inserted
                    // before the exponent: "%#.0e" on 5 turns "5e+000" into "5.e+000".
                    if ((t_strFlags.IndexOf("#") >= 0) && t_x.IndexOf(".") < 0)
                    {
                        int t_e = t_x.ToLowerInvariant().IndexOf("e");
                        if (t_e < 0)
                        {
                            t_x += ".";
                        }
                        else
                        {
                            t_x = t_x.Substring(0, t_e) + "." + t_x.Substring(t_e);
                        }
                    }
                    // The sign handling matches the integer branch, with t_iSignPos marking where
                    // padding may go.
                    int t_iSignPos = 0;
                    if (t_double >= 0)
                    {
                        if (t_strFlags.IndexOf(" ") >= 0)
                        {
                            t_x = " " + t_x;
                            t_iSignPos = 1;
                        }
                        if (t_strFlags.IndexOf("+") >= 0)
                        {
                            t_iSignPos = 1;
                            if (t_double == 0)
                            {
                                t_x = "+" + t_x;
                            }
                            else
                            {
                                t_x = "+" + t_x;
                            }
                        }
                    }
                    else
                    {
                        t_iSignPos = 1;
                    }
                    // Unlike the integer branch, a leading '0' in the width zero-fills even when a
                    // precision is given. For example, "%08.2f" on -3.5 renders "-3.50", fills 3
                    // after the sign and gives "-0003.50".
                    if (t_strWidth != "")
                    {
                        char t_fillchar = ' ';
                        if (t_strWidth.StartsWith("0"))
                        {
                            t_fillchar = '0';
                        }
                        else
                        {
                            t_iSignPos = 0;
                        }
                        int t_width = Int32.Parse(t_strWidth);
                        int t_fillcount = t_width - t_x.Length;
                        if (t_fillcount > 0)
                        {
                            if (t_strFlags.IndexOf('-') >= 0)
                            {
                                t_x += new string(' ', t_fillcount);
                            }
                            else
                            {
                                t_x = t_x.Substring(0, t_iSignPos) + new string(t_fillchar, t_fillcount) +
                                      t_x.Substring(t_iSignPos);
                            }
                        }
                    }
                    break;
                #endregion
                #region string & char
                case 's':
                case 'S':
                case 'c':
                case 'C':
                    // 's', 'S', 'c' and 'C' all use arg.ToString(). A precision truncates only for
                    // 's' and 'S', so "%.3s" on "abcdef" gives "abc".
                    t_x = arg.ToString();
                    if (t_type == 's' || t_type == 'S')
                    {
                        if (t_strPrec != "")
                        {
                            int t_iPrecision = Int32.Parse(t_strPrec);
                            if (t_x.Length > t_iPrecision)
                            {
                                t_x = t_x.Substring(0, t_iPrecision);
                            }
                        }
                    }
                    // Strings and characters are padded only with spaces, never zeros. The fill
                    // goes on the left unless the '-' flag asks for left alignment.
                    if (t_strWidth != "")
                    {
                        int t_w = Int32.Parse(t_strWidth);
                        int t_fillcount = t_w - t_x.Length;
                        if (t_fillcount > 0)
                        {
                            if (t_strFlags.IndexOf("-") >= 0)
                            {
                                t_x += new string(' ', t_fillcount);
                            }
                            else
                            {
                                t_x = new string(' ', t_fillcount) + t_x;
                            }
                        }
                    }
                    break;
                #endregion
                default:
                    return t_strRC + t_x.ToString();
            }
            return t_strRC + t_x;
        }

        #endregion
    }
    #endregion
    #region Custom Format Provider for C-Style Convertions in .NET

    /// <summary>
    /// Summary description for CAnsiCFormatProvider.
    /// </summary>
    public class CAnsiCFormatProvider : System.IFormatProvider
    {
        #region IFormatProvider Member

        /// <summary>
        /// Only requests for ICustomFormatter get an object, a new CAnsiCFormatter each time. Any
        /// other requested type gets null.
        /// </summary>
        public object GetFormat(Type formatType)
        {
            if (formatType == typeof (ICustomFormatter))
            {
                return new CAnsiCFormatter();
            }
            return null;
        }

        #endregion
    }
#endregion
}
