/*
 * Converts parameter values between an internal (device) text form and an external (display) text
 * form. Every method follows one convention: entry 0 holds the value and receives the result,
 * entry 1 chooses the direction (non-zero means internal to external), and the later entries carry
 * the method's settings. Methods return false when a setting would make the inverse undefined,
 * such as a zero factor, and true otherwise. Only ConvertStatusBytes catches exceptions from
 * parsing. ConvertSubstractExtendEx composes two of the other converters on split lists.
 */
namespace IXRIRIO.CommonTools2
{
    using System;
    using System.Globalization;
    using System.IO;
    using System.Windows.Forms;
    using IXRIRIO.BaseResourceManager;
    using IXRIRIO.DeviceModule;
    using IXRIRIO.TurboDataSet;

    public class CConvert
    {
        /// <summary>
        /// Strips or adds a padding character. Entry 3 gives the character itself, or its code in
        /// hex when it starts with "0x". Externally, trailing padding is trimmed. Internally, the
        /// value is padded up to the length in entry 2: "AB" with length 5 and '_' becomes "AB___",
        /// while a longer value is left as is.
        /// </summary>
        [FunctionType(FunctionTypes.GUIConvert)]
        public static bool ConvertFilterSequence([ListSize(4)] CParameterDataList a_data)
        {
            bool toExternalRepresentation = a_data[1].IntValue != 0;
            char paddingChar = a_data[3].Value[0];
            if (a_data[3].Value.ToLowerInvariant().StartsWith("0x"))
            {
                // Convert.ToInt16 with base 16 accepts the "0x" prefix, so "0x41" gives 'A'.
                paddingChar = Convert.ToChar(Convert.ToInt16(a_data[3].Value, 16));
            }
            if (toExternalRepresentation)
            {
                a_data[0].Value = a_data[0].Value.TrimEnd(paddingChar);
            }
            else
            {
                int returnLength = a_data[2].IntValue;
                a_data[0].Value = a_data[0].Value + new string(paddingChar, Math.Max(0, returnLength - a_data[0].Value.Length));
            }
            return true;
        }

        /// <summary>
        /// Linear scaling: external = factor * internal + offset, formatted with the format text in
        /// entry 2, and the inverse is (value - offset) / factor. With factor 2 and offset 1, 5
        /// shows as 11 and 11 converts back to 5. A zero factor would make the inverse undefined,
        /// so it returns false.
        /// </summary>
        [FunctionType(FunctionTypes.Conversion)]
        public static bool ConvertLinearFunction([ListSize(5)] CParameterDataList a_data)
        {
            bool toExternalRepresentation = a_data[1].IntValue != 0;
            double value = a_data[0].doubleValue;
            double factor = a_data[3].doubleValue;
            double offset = a_data[4].doubleValue;
            if (toExternalRepresentation)
            {
                value = factor * value + offset;
                a_data[0].Value = string.Format(new CAnsiCFormatProvider(), "{0:" + a_data[2].Value + "}", value);
            }
            else
            {
                if (factor == 0.0)
                {
                    return false;
                }
                value = (value - offset) / factor;
                // The round-trip "r" format with invariant culture keeps full precision and a '.'
                // separator whatever the user's culture.
                a_data[0].Value = value.ToString("r", NumberFormatInfo.InvariantInfo);
            }
            return true;
        }

        /// <summary>
        /// Picks one of two texts by a bit test: if value AND mask (entry 2) is zero, entry 3 is
        /// shown, otherwise entry 4; value 6 with mask 4 shows entry 4. The internal direction only
        /// clears the value.
        /// </summary>
        [FunctionType(FunctionTypes.Conversion)]
        public static bool ConvertStatus([ListSize(5)] CParameterDataList a_data)
        {
            bool toExternalRepresentation = a_data[1].IntValue != 0;
            if (toExternalRepresentation)
            {
                int value = a_data[0].IntValue;
                int reference = a_data[2].IntValue;
                if ((value & reference) == 0)
                {
                    a_data[0].Value = a_data[3].Value;
                }
                else
                {
                    a_data[0].Value = a_data[4].Value;
                }
            }
            else
            {
                a_data[0].Value = "";
            }
            return true;
        }

        /// <summary>
        /// Shows the number in entry 2, formatted with entry 3, when the status in entry 4 is 0,
        /// and the status text in entry 5 otherwise. The internal direction writes entry 0 back
        /// unchanged.
        /// </summary>
        [FunctionType(FunctionTypes.Conversion)]
        public static bool ConvertValueFromStatus([ListSize(6)] CParameterDataList a_data)
        {
            string value = a_data[0].Value;
            bool toExternalRepresentation = a_data[1].IntValue != 0;
            string format = a_data[3].Value;
            int status = a_data[4].intValue;
            string statusString = a_data[5].Value;

            if (toExternalRepresentation)
            {
                if (status == 0)
                {

                    double data = a_data[2].doubleValue;
                    value =
                     string.Format(new CAnsiCFormatProvider(), "{0:" + format + "}", data);
                }
                else
                {
                    value = statusString;
                }
            }

            a_data[0].Value = value;
            return true;
        }

        /// <summary>
        /// Scales for display and swaps special values for labels, using entry-4 (number, label)
        /// pairs from index 5. Externally, the raw value, not the scaled one, is compared with each
        /// number within 1e-7, and a match replaces the formatted text; later pairs win because the
        /// loop does not stop. Internally, a text equal to a label yields that pair's number
        /// unscaled, and other text is divided by the factor. With factor 10 and pair (0, "Off"), 0
        /// shows "Off" and 3 shows 30.
        /// </summary>
        [FunctionType(FunctionTypes.Conversion)]
        public static bool ConvertValueEx([ListSize(5, int.MaxValue)] CParameterDataList a_data)
        {
            string value = a_data[0].Value;
            bool toExternalRepresentation = a_data[1].IntValue != 0;
            string format = a_data[2].Value;
            double factor = a_data[3].doubleValue;
            int g_count = a_data[4].IntValue;
            if (toExternalRepresentation)
            {
                double f_Value = a_data[0].doubleValue;
                value =
                    string.Format(new CAnsiCFormatProvider(), "{0:" + format + "}", factor * f_Value);
                for (int g_index = 0; g_index < g_count; g_index++)
                {
                    double reference = a_data[5 + g_index * 2].doubleValue;
                    string text = a_data[6 + g_index * 2].Value;
                    if (Math.Abs(f_Value - reference) < 0.0000001)
                    {
                        value = text;
                    }
                }

            }
            else
            {
                if (factor == 0.0)
                {
                    return false;
                }
                double returnValue = a_data[0].doubleValue / factor;
                for (int g_index = 0; g_index < g_count; g_index++)
                {
                    double value2 = a_data[5 + g_index * 2].doubleValue;
                    string reference = a_data[6 + g_index * 2].Value;
                    if (value == reference)
                    {
                        returnValue = value2;
                    }
                }

                value = returnValue.ToString("r", CultureInfo.InvariantCulture);
            }
            a_data[0].Value = value;
            return true;
        }

        /// <summary>
        /// Handles a 10-hex-digit device value made of a 32-bit float and an icon byte. Index 5
        /// starts entry-4 (number, label) pairs; index 5 + 2*count then holds the number of (icon
        /// code, icon text) pairs that follow. Externally, the float is scaled, formatted and
        /// swapped for a label as in ConvertValueEx. It is then tagged ":ICON=text" from the first
        /// pair whose code equals the icon byte and whose text is not blank. Internally, the
        /// display text becomes the same 10 digits again.
        /// </summary>
        [FunctionType(FunctionTypes.Conversion)]
        public static bool ConvertBA5ToValueIcon([ListSize(6, int.MaxValue)] CParameterDataList a_data)
        {
            string value = a_data[0].Value;
            bool toExternalRepresentation = a_data[1].IntValue != 0;
            string format = a_data[2].Value;
            double factor = a_data[3].doubleValue;
            int g_count = a_data[4].IntValue;

            // check whether parameter count fits the length given in the resource
            if (a_data.Count < (5 + 2 * g_count))
            {
                throw new System.ArgumentException("Nicht genug Parameter!");
            }

            if (toExternalRepresentation)
            {
                // A value of any other length is left unchanged.
                if (value.Length == 10)
                {
                    byte[] data = new byte[4];
                    // The first eight digits are the float's bytes, most significant first; they
                    // are reversed because BinaryReader reads little-endian, so "3F80000002" gives
                    // 1.0 and icon 2.
                    data[0] = Convert.ToByte(value.Substring(6, 2), 16);
                    data[1] = Convert.ToByte(value.Substring(4, 2), 16);
                    data[2] = Convert.ToByte(value.Substring(2, 2), 16);
                    data[3] = Convert.ToByte(value.Substring(0, 2), 16);
                    int icon = Convert.ToByte(value.Substring(8, 2), 16);

                    System.IO.BinaryReader br =
                        new BinaryReader(new MemoryStream(data));
                    float d_Value = br.ReadSingle();
                    br.Close();
                    value =
                        string.Format(new CAnsiCFormatProvider(), "{0:" + format + "}", factor * d_Value);
                    for (int g_index = 0; g_index < g_count; g_index++)
                    {
                        double reference = a_data[5 + g_index * 2].doubleValue;
                        string text = a_data[6 + g_index * 2].Value;
                        if (Math.Abs(d_Value - reference) < 0.0000001)
                        {
                            value = text;
                        }
                    }

                    // error checking
                    int offSet = g_count * 2 + 5;
                    // The icon table starts right after the label pairs, and its size is checked
                    // against the list before it is read.
                    int ig_count = a_data[offSet].IntValue;
                    offSet++;
                    if (a_data.Count < 5 + 2 * g_count + 1 + 2 * ig_count)
                    {
                        throw new System.ArgumentException("Nicht genug Parameter!");
                    }

                    for (int ig_index = 0; ig_index < ig_count; ig_index++)
                    {
                        int reference = a_data[offSet].IntValue;
                        offSet++;
                        string text = a_data[offSet].Value;
                        offSet++;
                        if (icon == reference && text.Trim() != "")
                        {
                            value = value + ":ICON=" + text;
                            break;
                        }
                    }
                }
            }
            else
            {
                if (factor == 0.0)
                {
                    return false;
                }
                // parse "freq:ICON=icon"
                string strFreq = value;
                int index = value.IndexOf(":ICON=");
                int icon = -1;
                if (index >= 0)
                {
                    strFreq = value.Substring(0, index);
                    // The text after ":ICON=" must be an integer; without the suffix, icon stays
                    // -1, meaning no icon was requested.
                    icon = int.Parse(value.Substring(index + 6));
                }
                // float.Parse uses the current culture, and a matching label below replaces the
                // scaled number.
                float returnValue = (float)(float.Parse(strFreq) / factor);
                for (int g_index = 0; g_index < g_count; g_index++)
                {
                    double value2 = a_data[5 + g_index * 2].doubleValue;
                    string reference = a_data[6 + g_index * 2].Value;
                    if (strFreq == reference)
                    {
                        returnValue = (float)value2;
                    }
                }

                value = "";
                using (System.IO.MemoryStream ms = new System.IO.MemoryStream(4))
                using (System.IO.BinaryWriter bw = new System.IO.BinaryWriter(ms))
                {
                    // BinaryWriter writes the float little-endian, so the bytes are emitted in
                    // reverse to form big-endian hex digits: 1.0 becomes "3F800000".
                    bw.Write(returnValue);
                    bw.Flush();
                    ms.Flush();
                    byte[] data = ms.GetBuffer();
                    bw.Close();
                    value = data[3].ToString("X2") + data[2].ToString("X2") + data[1].ToString("X2") + data[0].ToString("X2");
                }

                string strIcon = "00";
                // error checking
                int offSet = g_count * 2 + 5;
                int ig_count = a_data[offSet].IntValue;
                offSet++;
                if (a_data.Count < 5 + 2 * g_count + 1 + 2 * ig_count)
                {
                    throw new System.ArgumentException("Nicht genug Parameter!");
                }

                // select default icon
                int defIcon = -1;
                bool exactFound = false;

                // A pair with blank text is a default. With no requested icon, the first default
                // wins. Otherwise a pair whose text parses to the requested icon wins, and failing
                // that the last default seen is used, else "00". With pairs (1,""),(2,"7"):
                // ":ICON=7" gives 02, no suffix gives 01, and ":ICON=9" gives 01. A non-blank text
                // that is not an integer throws when reached.
                for (int ig_index = 0; ig_index < ig_count; ig_index++)
                {
                    int igValue = a_data[offSet].IntValue;
                    offSet++;
                    string text = a_data[offSet].Value;
                    offSet++;
                    if (text.Trim() == "")
                    {
                        // no icon selected
                        defIcon = igValue;
                        if (icon < 0)
                        {
                            strIcon = igValue.ToString("X2");
                            exactFound = true;
                            break;
                        }
                    }
                    else if (icon == int.Parse(text))
                    {
                        strIcon = igValue.ToString("X2");
                        exactFound = true;
                        break;
                    }
                }

                if ((!exactFound) && (defIcon >= 0)){
                    strIcon = defIcon.ToString("X2");
                }
                value += strIcon;
            }

            a_data[0].Value = value;
            return true;
        }

        /// <summary>
        /// Switches between a decimal integer and hex text. Externally, blank input counts as 0 and
        /// the decimal number is formatted with entry 2. Internally, an optional "0x" prefix is
        /// removed and the hex becomes decimal, so "0x1F" gives "31". Negative or fractional text
        /// throws from Convert.ToUInt64.
        /// </summary>
        [FunctionType(FunctionTypes.Conversion)]
        public static bool ConvertValueToHex([ListSize(3)] CParameterDataList a_data)
        {
            bool toExternalRepresentation = a_data[1].IntValue != 0;
            string format = a_data[2].Value;
            if (toExternalRepresentation)
            {
                string parseString = "0";
                if (a_data[0].Value.Trim() != "")
                {
                    parseString = a_data[0].Value.Trim();
                }
                a_data[0].Value = string.Format(new CAnsiCFormatProvider(), "{0:" + format + "}", Convert.ToUInt64(parseString));
            }
            else
            {
                string sDec = a_data[0].Value;
                if (sDec.ToLowerInvariant().StartsWith("0x"))
                {
                    sDec = sDec.Substring(2);
                }
                a_data[0].Value = Convert.ToUInt64(sDec, 16).ToString();
            }
            return true;
        }

        /// <summary>
        /// Uses the same scheme as ConvertBA5ToValueIcon for a 4-hex-digit value: one data byte,
        /// then one icon byte. "0A02" with factor 0.5 shows 5 formatted and looks up icon code 2.
        /// </summary>
        [FunctionType(FunctionTypes.Conversion)]
        public static bool ConvertBA2ToValueIcon([ListSize(6, int.MaxValue)] CParameterDataList a_data)
        {
            string value = a_data[0].Value;
            bool toExternalRepresentation = a_data[1].IntValue != 0;
            string format = a_data[2].Value;
            double factor = a_data[3].doubleValue;
            int g_count = a_data[4].IntValue;

            // check whether parameter count fits the length given in the resource
            if (a_data.Count < (5 + 2 * g_count))
            {
                throw new System.ArgumentException("Nicht genug Parameter!");
            }

            if (toExternalRepresentation)
            {
                if (value.Length == 4)
                {
                    int data = Convert.ToByte(value.Substring(0, 2), 16);
                    int icon = Convert.ToByte(value.Substring(2, 2), 16);
                    value =
                        string.Format(new CAnsiCFormatProvider(), "{0:" + format + "}", factor * data);
                    for (int g_index = 0; g_index < g_count; g_index++)
                    {
                        double reference = a_data[5 + g_index * 2].doubleValue;
                        string text = a_data[6 + g_index * 2].Value;
                        if (Math.Abs(data - reference) < 0.0000001)
                        {
                            value = text;
                        }
                    }

                    // error checking
                    int offSet = g_count * 2 + 5;
                    int ig_count = a_data[offSet].IntValue;
                    offSet++;
                    if (a_data.Count < 5 + 2 * g_count + 1 + 2 * ig_count)
                    {
                        throw new System.ArgumentException("Nicht genug Parameter!");
                    }

                    for (int ig_index = 0; ig_index < ig_count; ig_index++)
                    {
                        int reference = a_data[offSet].IntValue;
                        offSet++;
                        string text = a_data[offSet].Value;
                        offSet++;
                        if (icon == reference && text.Trim() != "")
                        {
                            value = value + ":ICON=" + text;
                            break;
                        }
                    }
                }
            }
            else
            {
                if (factor == 0.0)
                {
                    return false;
                }
                // parse "freq:ICON=icon"
                string strFreq = value;
                int index = value.IndexOf(":ICON=");
                int icon = -1;
                if (index >= 0)
                {
                    strFreq = value.Substring(0, index);
                    icon = int.Parse(value.Substring(index + 6));
                }
                float returnValue = (float)(float.Parse(strFreq) / factor);
                for (int g_index = 0; g_index < g_count; g_index++)
                {
                    double value2 = a_data[5 + g_index * 2].doubleValue;
                    string reference = a_data[6 + g_index * 2].Value;
                    if (strFreq == reference)
                    {
                        returnValue = (float)value2;
                    }
                }

                // The cast drops the fractional part, so 12.7 becomes "0C".
                Byte data = (Byte)returnValue;
                value = data.ToString("X2");

                string strIcon = "00";
                // error checking
                int offSet = g_count * 2 + 5;
                int ig_count = a_data[offSet].IntValue;
                offSet++;
                if (a_data.Count < 5 + 2 * g_count + 1 + 2 * ig_count)
                {
                    throw new System.ArgumentException("Nicht genug Parameter!");
                }

                // select default icon
                int defIcon = -1;
                bool exactFound = false;

                for (int ig_index = 0; ig_index < ig_count; ig_index++)
                {
                    int igValue = a_data[offSet].IntValue;
                    offSet++;
                    string text = a_data[offSet].Value;
                    offSet++;
                    if (text.Trim() == "")
                    {
                        // no icon selected
                        defIcon = igValue;
                        if (icon < 0)
                        {
                            strIcon = igValue.ToString("X2");
                            exactFound = true;
                            break;
                        }
                    }
                    else if (icon == int.Parse(text))
                    {
                        strIcon = igValue.ToString("X2");
                        exactFound = true;
                        break;
                    }
                }

                if ((!exactFound) && (defIcon >= 0)){
                    strIcon = defIcon.ToString("X2");
                }
                value += strIcon;
            }

            a_data[0].Value = value;
            return true;
        }

        /// <summary>
        /// Works like ConvertValueEx but with (number, label, icon) triples from index 5.
        /// Externally, the first triple whose number is within 1e-7 of the raw value replaces the
        /// text with its label, adding ":ICON=n" when the icon is 0 or more. Internally, the icon
        /// suffix is dropped, a label yields its number unscaled, and other text is divided by the
        /// factor.
        /// </summary>
        [FunctionType(FunctionTypes.Conversion)]
        public static bool ConvertValueExIcon([ListSize(5, int.MaxValue)] CParameterDataList a_data)
        {
            string value = a_data[0].Value;
            bool toExternalRepresentation = a_data[1].IntValue != 0;
            string format = a_data[2].Value;
            double factor = a_data[3].doubleValue;
            int g_count = a_data[4].IntValue;
            if (toExternalRepresentation)
            {
                double f_Value = a_data[0].doubleValue;
                value =
                    string.Format(new CAnsiCFormatProvider(), "{0:" + format + "}", factor * f_Value);
                for (int g_index = 0; g_index < g_count; g_index++)
                {
                    double gTest = a_data[5 + g_index * 3].doubleValue;
                    string gData = a_data[6 + g_index * 3].Value;
                    int gIcon = a_data[7 + g_index * 3].IntValue;

                    if (Math.Abs(f_Value - gTest) < 0.0000001)
                    {
                        if (gIcon >= 0.0)
                        {
                            value = gData + ":ICON=" + gIcon.ToString();
                        }
                        else{
                            value = gData;
                        }
                        break;
                    }
                }
            }
            else
            {
                if (factor == 0.0)
                {
                    return false;
                }

                int index = a_data[0].Value.IndexOf(":ICON=");
                if (index >= 0)
                {
                    // The suffix is cut from entry 0 itself, because the numeric parse below reads
                    // doubleValue from that entry.
                    a_data[0].Value = a_data[0].Value.Substring(0, index);
                }

                // a label is no number: it is looked up before the text is parsed
                double returnValue = 0.0;
                bool bLabel = false;
                for (int g_index = 0; g_index < g_count; g_index++)
                {
                    double gTest = a_data[5 + g_index * 3].doubleValue;
                    string gData = a_data[6 + g_index * 3].Value;

                    // All triples are checked, so the last matching label wins.
                    if (a_data[0].Value == gData)
                    {
                        returnValue = gTest;
                        bLabel = true;
                    }
                }
                if (!bLabel)
                    returnValue = a_data[0].doubleValue / factor;

                value = returnValue.ToString("r", CultureInfo.InvariantCulture);
            }
            a_data[0].Value = value;
            return true;
        }
        /// <summary>
        /// Combines ConvertSubstractExtend, which gets entries 0 to 9, with
        /// ConvertValueExFieldIcon, which gets entries 0 and 1 plus everything from index 10. The
        /// field-icon result is kept unless it carries an icon and the subtraction changed the
        /// value. In that case the subtracted value takes the icon suffix: "-3.0" and "Low:ICON=2"
        /// give "-3.0:ICON=2".
        /// </summary>
        [FunctionType(FunctionTypes.Conversion)]
        public static bool ConvertSubstractExtendEx([ListSize(10, int.MaxValue)] CParameterDataList a_data)
        {
            CParameterDataList aData = new CParameterDataList();
            CParameterDataList aData2 = new CParameterDataList();
            int index = 0;
            int j = 0;
            for (index = 1; index <= 2; index++)
            {
                aData.Add(a_data[j]);
                aData2.Add(a_data[j]);
                j++;
            }
            for (index = 1; index <= 8; index++)
            {
                aData.Add(a_data[j]);
                j++;
            }
            for (; j < a_data.Count; j++)
            {
                aData2.Add(a_data[j]);
            }

            string originalValue = a_data[0].Value;
            if (!ConvertSubstractExtend(aData))
            {
                return false;
            }

            bool value_changed = originalValue != a_data[0].Value;
            string subtractedValue = a_data[0].Value;
            // The subtraction result is read from entry 0 and the original text put back, so the
            // field-icon conversion starts from the same input.
            a_data[0].Value = originalValue;
            if (!ConvertValueExFieldIcon(aData2))
            {
                return false;
            }

            if (a_data[0].Value.Contains(":ICON="))
            {
                int index_of = a_data[0].Value.IndexOf(":ICON=");

                if (value_changed)
                {
                    subtractedValue = subtractedValue + a_data[0].Value.Substring(index_of);
                    a_data[0].Value = subtractedValue;
                }
            }
            return true;
        }

        /// <summary>
        /// Shows a seconds count as TimeSpan text and parses it back; empty input is left alone.
        /// The optional entry 2 divides the internal value: divider 10 turns 36610 into 3661
        /// seconds, shown as "01:01:01". A day or more shows as "d.hh:mm:ss".
        /// </summary>
        [FunctionType(FunctionTypes.Conversion)]
        public static bool ConvertSecondsToTime([ListSize(2, 3)] CParameterDataList a_data)
        {
            if (a_data[0].Value == "")
            {
                return true;
            }

            long divider = 1;
            if (a_data.Count == 3)
            {
                divider = a_data[2].IntValue;
            }
            if (a_data[1].IntValue != 0)
            {
                // Fractions are dropped by the cast and by integer division, and a divider of 0
                // throws.
                long v = (long)a_data[0].doubleValue;
                v /= divider;
                System.TimeSpan d_ts = new System.TimeSpan(v * System.TimeSpan.TicksPerSecond);
                a_data[0].Value = d_ts.ToString();
            }
            else
            { 
                System.TimeSpan d_ts = System.TimeSpan.Parse(a_data[0].Value);
                // Parsing back gives whole seconds times the divider, so "01:01:01" with divider
                // 10 yields 36610.
                long d_seconds = (long)d_ts.TotalSeconds;
                d_seconds *= divider;
                a_data[0].doubleValue = (double)d_seconds;
            }

            return true;
        }



        /// <summary>
        /// Labels value ranges using (min, max, label, icon) quadruples from index 5. Externally,
        /// the raw value is tested against each closed range in order. The first hit replaces the
        /// scaled, formatted text with its label, or keeps the number when the label is empty, and
        /// adds ":ICON=n" when the icon is 0 or more. Internally, a label maps to the midpoint of
        /// its range, so range 0..10 "Low" gives 5; other text is divided by the factor.
        /// </summary>
        [FunctionType(FunctionTypes.Conversion)]
        public static bool ConvertValueExFieldIcon([ListSize(5, int.MaxValue)] CParameterDataList a_data)
        {
            string str = a_data[0].Value;
            bool toExternalRepresentation = a_data[1].IntValue != 0;
            string fStr = a_data[2].Value;
            double dFactor = a_data[3].doubleValue;
            int count = a_data[4].IntValue;
            if (toExternalRepresentation)
            {
                double fValue = a_data[0].doubleValue;
                str = string.Format(new CAnsiCFormatProvider(), "{0:" + fStr + "}", fValue * dFactor);

                int index = 5;

                for (int i = 1; i <= count; i++)
                {
                    double d = a_data[index].doubleValue;
                    index++;

                    double dMax = a_data[index].doubleValue;
                    index++;

                    string rangeText = a_data[index].Value;
                    index++;

                    int iIcon = a_data[index].IntValue;
                    index++;

                    if ((fValue >= d) && (fValue <= dMax))
                    {
                        if (rangeText == "")
                        {
                            rangeText = str;
                        }
                        if (iIcon >= 0)
                        {
                            str = rangeText + ":ICON=" + iIcon.ToString();
                        }
                        else
                        {
                            str = rangeText;
                        }
                        break;
                    }
                }
            }
            else
            {
                if (dFactor == 0.0)
                {
                    return false;
                }

                int sIndexOf = a_data[0].Value.IndexOf(":ICON=");

                if (sIndexOf >= 0)
                {
                    // Cutting the suffix from entry 0 lets doubleValue below parse the bare
                    // number.
                    a_data[0].Value = a_data[0].Value.Substring(0, sIndexOf);
                }

                // a label is no number: it is looked up before the text is parsed
                double returnValue = 0.0;
                bool bLabel = false;
                int index = 5;
                for (int j = 1; j <= count; j++)
                {
                    double d = a_data[index].doubleValue;
                    index++;

                    double dMax = a_data[index].doubleValue;
                    index++;

                    string gData = a_data[index].Value;
                    index++;

                    int iIcon = a_data[index].IntValue;
                    index++;

                    // Empty labels are never matched, and the last matching label wins.
                    if (gData.Length != 0)

                        if (a_data[0].Value == gData)
                        {
                            returnValue = (d + dMax) / 2;
                            bLabel = true;
                        }
                }
                if (!bLabel)
                    returnValue = a_data[0].doubleValue / dFactor;
                str = returnValue.ToString("r", CultureInfo.InvariantCulture);
            }
            a_data[0].Value = str;
            return true;
        }

        /// <summary>
        /// Maps two bands of internal values to shifted display values; values outside both bands
        /// keep their text unformatted. Externally, v in [minusBound - minusDouble, minusBound]
        /// shows -v - minusDouble. A v strictly between plusLowerBound and plusLowerBound +
        /// plusDouble shows v - plusDouble. Both results are multiplied by factor, and the plus
        /// band wins if both match. With minusBound 100, minusDouble 100 and factor 1, 95 shows
        /// -195; with plusLowerBound 200 and plusDouble 100, 250 shows 150.
        /// </summary>
        [FunctionType(FunctionTypes.Conversion)]
        public static bool ConvertSubstractExtend([ListSize(10)] CParameterDataList a_data)
        {
            string value = a_data[0].Value;
            bool toExternalRepresentation = a_data[1].IntValue != 0;
            string format = a_data[2].Value;
            double factor = a_data[3].doubleValue;
            double lowerBound = a_data[4].doubleValue;
            double minusBound = a_data[5].doubleValue;
            double minusDouble = a_data[6].doubleValue;
            double minusUpperBound = a_data[7].doubleValue;
            double plusLowerBound = a_data[8].doubleValue;
            double plusDouble = a_data[9].doubleValue;
            if (toExternalRepresentation)
            {
                double currentValue = a_data[0].doubleValue;
                if (minusBound - minusDouble <= currentValue && currentValue <= minusBound)
                {
                    double minusValue = -currentValue - minusDouble;
                    value = string.Format(new CAnsiCFormatProvider(), "{0:" + format + "}", minusValue * factor);
                }
                if (plusLowerBound < currentValue && currentValue < plusLowerBound + plusDouble)
                {
                    double plusValue = currentValue - plusDouble;
                    value = string.Format(new CAnsiCFormatProvider(), "{0:" + format + "}", plusValue * factor);
                }
            }
            else
            {
                if (factor == 0.0)
                {
                    return false;
                }
                // The inverse picks its band by lowerBound and minusUpperBound instead. Below
                // lowerBound it gives -v/factor - minusDouble, and above minusUpperBound it gives
                // v/factor + plusDouble; if both hold, the second wins. With both bounds 0, -195
                // returns 95 and 150 returns 250.
                double currentValue = a_data[0].doubleValue;
                if (currentValue < lowerBound)
                {
                    double minusValue = -currentValue / factor - minusDouble;
                    value = minusValue.ToString("r", CultureInfo.InvariantCulture);
                }
                if (currentValue > minusUpperBound)
                {
                    double plusValue = currentValue / factor + plusDouble;
                    value = plusValue.ToString("r", CultureInfo.InvariantCulture);
                }
            }
            a_data[0].Value = value;
            return true;
        }

        /// <summary>
        /// Maps linearly between two ranges: externally from [entry 3, entry 4] onto [entry 5,
        /// entry 6], internally the reverse. With 0..100 and 4..20, 50 shows 12 and 12 converts
        /// back to 50. A range with equal ends returns false, since the formula divides by its
        /// width.
        /// </summary>
        [FunctionType(FunctionTypes.Conversion)]
        public static bool ConvertScale([ListSize(7)] CParameterDataList a_data)
        {
            string value = a_data[0].Value;
            bool toExternalRepresentation = a_data[1].IntValue != 0;
            string format = a_data[2].Value;
            double externalLower = a_data[3].doubleValue;
            double externalUpper = a_data[4].doubleValue;
            double internalLower = a_data[5].doubleValue;
            double internalUpper = a_data[6].doubleValue;

            double result = a_data[0].doubleValue;
            double f_value = result;

            if (toExternalRepresentation)
            {
                if (externalUpper == externalLower)
                {
                    return false;
                }
                result = (f_value - externalLower)*(internalUpper - internalLower) / (externalUpper - externalLower) + internalLower;
                value = string.Format(new CAnsiCFormatProvider(), "{0:" + format + "}", result);
            }
            else
            {
                if (internalUpper == internalLower)
                {
                    return false;
                }

                result = (f_value - internalLower) * (externalUpper - externalLower) / (internalUpper - internalLower) + externalLower;
                value = result.ToString("r", CultureInfo.InvariantCulture);
            }
            a_data[0].Value = value;
            return true;
        }

        /// <summary>
        /// Cuts decimals so the number fits a display of entry-3 digits; the internal direction
        /// leaves the value unchanged. The format needs a '.' followed by the decimals digit, and
        /// only that one digit is read. A minus sign uses up one digit.
        /// </summary>
        [FunctionType(FunctionTypes.Conversion)]
        public static bool ConvertForDisplay([ListSize(4)] CParameterDataList a_data)
        {
            string value = a_data[0].Value;
            bool toExternalRepresentation = a_data[1].IntValue != 0;
            string format = a_data[2].Value;
            int displayDigits = a_data[3].IntValue;
            double value2 = a_data[0].doubleValue;
            if (toExternalRepresentation)
            {
                bool isPositive = value2 >= 0.0;
                if (!isPositive)
                {
                    displayDigits--;
                    value2 = value2 * -1;
                }
                int indexOf = format.IndexOf(".");
                if (indexOf < 0)
                {
                    return false;
                }
                string format2 = format.Substring(0, indexOf);
                int decimals = int.Parse(format.Substring(indexOf + 1, 1));
                // For values of 1 or more, the digits before the point are (int)log10 + 1. With 5
                // digits and 123.456, 5 - 2 - 1 = 2 decimals, so a format ending ".3f" becomes
                // ".2f". With 123456 the result is -1 and the method returns false.
                int availableDecimals = displayDigits - (value2 > 0.0 ? (int)Math.Log10(value2) : 0) - 1;
                if (availableDecimals < 0)
                {
                    return false;
                }
                if (decimals > availableDecimals)
                {
                    // The new format keeps the text before the point and always ends in "f".
                    format = format2 + "." + availableDecimals + "f";
                }
                if (!isPositive)
                {
                    value2 = value2 * -1;
                }
                value = string.Format(new CAnsiCFormatProvider(), "{0:" + format + "}", value2);
            }
            a_data[0].Value = value;
            return true;
        }

        /// <summary>
        /// Turns a status integer into a ';'-separated list of codes from the table named by entry
        /// 4, in the XML file at entry 2 combined with entry 3. Rows are taken in ID order, and a
        /// row's code is added when every bit of its BitMask is set in the value. With masks 1, 2,
        /// 4 and codes A, B, C in ID order, value 5 gives "A;C". The internal direction writes the
        /// integer back.
        /// </summary>
        [FunctionType(FunctionTypes.GUIConvert)]
        public static bool ConvertStatusBytes([ListSize(5)] CParameterDataList a_data, CLanguage a_language)
        {
            bool toExternalRepresentation = a_data[1].IntValue != 0;
            string databaseDirectory = a_data[2].Value;
            string fileName = a_data[3].Value;
            string valueName = a_data[4].Value;
            int value = a_data[0].IntValue;
            if (toExternalRepresentation)
            {
                a_data[0].Value = "";
                try
                {
                    CTurboDataSet turboDataSet = new CTurboDataSet();

                    turboDataSet.readXml(Path.Combine(databaseDirectory, fileName));
                    CTurboDataTable table = turboDataSet.getTable(valueName);
                    table.sort("ID");
                    for (int i = 0; i < table.rowCount; i++)
                    {
                        string[] row = table.getRow(i);
                        string bitMaskText = row[table.indexOfColumn("BitMask")];
                        int bitMask = 0;
                        // Masks are hex with a "0x" prefix, or decimal.
                        if (bitMaskText.ToLowerInvariant().StartsWith("0x"))
                        {
                            bitMask = Convert.ToInt32(bitMaskText.Substring(2), 16);
                        }
                        else
                        {
                            bitMask = int.Parse(bitMaskText);
                        }
                        string code = row[table.indexOfColumn("Code")];
                        if (bitMask != 0)
                        {
                            if ((value & bitMask) == bitMask)
                            {
                                if (a_data[0].Value != "")
                                {
                                    a_data[0].Value += ";";
                                }
                                a_data[0].Value = a_data[0].Value + code;
                            }
                        }
                        else if (value == 0)
                        {
                            // A zero-mask row applies only when the value is 0, and it replaces
                            // the text instead of appending to it.
                            a_data[0].Value = code;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any failure, such as a missing file, table or column, puts the exception
                    // text into the value, and the method still returns true.
                    a_data[0].Value = ex.ToString();
                }
            }
            else
            {
                a_data[0].intValue = value;
            }
            return true;
        }
    }
}
