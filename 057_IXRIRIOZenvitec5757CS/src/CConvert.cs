/*
 * Converts between a raw device value and display text in both directions, chosen by the second
 * parameter. When the flag is set, a ten-hex-digit string holding four float bytes and a status
 * byte is scaled by the unit factor and formatted. The text is replaced by an annotation when the
 * raw float matches one, and gets ":ICON=" plus the icon text of a matching status. Otherwise
 * display text, optionally ending in ":ICON=" and a number, is mapped back to the float and
 * written as eight hex digits plus a two-digit status. Either result overwrites the first
 * parameter.
 */
namespace IXRIRIO.Zenvitec5757_CS {
    using System;
    using System.IO;
    using IXRIRIO.CommonTools2;
    using IXRIRIO.DeviceModule;
    

    /// <summary>
    /// Conversion functions 5757_CS
    /// </summary>
    public class CConvert {
        #region Functions

        /// <summary>
        /// Konvertierung für Schnittstelle für ABZ, BA5
        /// </summary>
        /// <param name="a_data">First parameter is value to convert, second is 1 if BA5, the third is the format string. Following the data.</param>
        /// <returns>Data changed or not</returns>
        [FunctionType(FunctionTypes.ConversionFromBinary)]
        public static bool ConvertIntelBA5ToValueIcon( [ListSize(6, int.MaxValue)] CParameterDataList a_data ) {
            string value = a_data[0].Value;        //Rohwert
            bool ba5 = (a_data[1].IntValue != 0);  //BA5 oder nicht BA5

            string formatstring = a_data[2].Value;          //Formatstring
            double einheit = a_data[3].doubleValue;         //Faktor für Einheit
            int annotationscount = a_data[4].IntValue;      //Anzahl der Annotationen
            // Annotation pairs start at index 5, with the value at 5+2i and the text at 6+2i; for
            // example, two annotations occupy indices 5 to 8.
            if (a_data.Count < 5 + annotationscount * 2) throw new ArgumentException("Nicht genug Parameter!");      //Check passende Parameterzahl
            
            if (ba5) {   //BA5
                // Any other length leaves the value unchanged, yet the method still writes it back
                // and returns true.
                if (value.Length == 10) {
                    byte[] floatBytes = new byte[4];
                    floatBytes[0] = Convert.ToByte(value.Substring(0, 2), 16);
                    floatBytes[1] = Convert.ToByte(value.Substring(2, 2), 16);
                    floatBytes[2] = Convert.ToByte(value.Substring(4, 2), 16);
                    floatBytes[3] = Convert.ToByte(value.Substring(6, 2), 16);
                    int status = Convert.ToByte(value.Substring(8, 2), 16);  //Status
                    // BinaryReader reads little-endian, so the bytes are used in string order:
                    // "0000803F" yields 1.0f.
                    BinaryReader stream = new BinaryReader(new MemoryStream(floatBytes));
                    float Wert_Intel = stream.ReadSingle();
                    stream.Close();
                    // With factor 10 and raw 1.0f, the formatted number is 10.
                    value = string.Format(new CAnsiCFormatProvider(), "{0:" + formatstring + "}", einheit*Wert_Intel);
                    for (int i = 0; i < annotationscount; i++) {
                        double annotationswert = a_data[5 + i*2].doubleValue;
                        string annotationstext = a_data[6 + i * 2].Value;
                        // Annotations compare against the unscaled float, and since the loop does
                        // not break, the last match wins.
                        if (Math.Abs(Wert_Intel - annotationswert) < 0.0000001)
                            value = annotationstext;
                    }
                    //Annotations suchen
                    int index = 5 + annotationscount * 2;
                    // The status count follows the annotation pairs, then its own pairs of status
                    // value and icon text.
                    int annotationsstatuscount = a_data[index].IntValue;         //Anzahl der Statusannotationen
                    index ++;
                    if (a_data.Count < 5 + annotationscount * 2 + 1 + 2 * annotationsstatuscount) throw new ArgumentException("Nicht genug Parameter!");      //Check passende Parameterzahl
                    for (int i = 0; i < annotationsstatuscount; i++) {
                        int statusValue = a_data[index].IntValue;
                        index ++;
                        string iconText = a_data[index].Value;
                        index ++;
                        // Only the first matching status with non-blank icon text adds a suffix.
                        if (status == statusValue && iconText.Trim() != "") {
                            value = value + ":ICON=" + iconText;
                            break;
                        }
                    }
                }
            }
            else { //Nicht BA5
                // A zero factor returns false and leaves the value untouched, which also avoids
                // dividing by zero below.
                if (einheit == 0) return false;
                string number = value;      //Zahl

                //Auftrennung nach ICON
                int p = value.IndexOf(":ICON=");
                int icon = -1;
                if (p >= 0) {
                    number = value.Substring(0, p);
                    // int.Parse throws if the text after ":ICON=" is not an integer.
                    icon = int.Parse(value.Substring(p + 6));
                }

                //Suchen nach Annotation
                float wert = 0;
                bool annotiert = false;
                for (int i = 0; i < annotationscount; i++) {
                    double annotationswert = a_data[5 + i * 2].doubleValue;
                    string annotationstext = a_data[6 + i * 2].Value;
                    // Matching is exact on the annotation text, and the last match wins.
                    if (number == annotationstext) { wert = (float)annotationswert; annotiert = true; }
                }
                // Text "10" with factor 10 gives 1.0f, reversing the scaling of the other branch.
                if (!annotiert) wert = (float)(float.Parse(number) / einheit);
                
                value = "";
                MemoryStream ms = new MemoryStream(4);
                BinaryWriter bw = new BinaryWriter(ms);

                bw.Write(wert);
                bw.Flush();
                ms.Flush();
                // GetBuffer exposes the stream's buffer, whose first four bytes hold the float in
                // little-endian order, mirroring the reader above.
                byte[] wertarray = ms.GetBuffer();
                bw.Close();

                // 1.0f produces "0000803F".
                value = wertarray[0].ToString("X2") + wertarray[1].ToString("X2") + wertarray[2].ToString("X2") + wertarray[3].ToString("X2");
                string status = "00";

                //Annotations suchen
                int index = annotationscount * 2 + 5;
                int annotationsstatuscount = a_data[index].IntValue;         //Anzahl der Statusannotationen
                index ++;
                if (a_data.Count < 5 + annotationscount * 2 + 1 + 2 * annotationsstatuscount) throw new ArgumentException("Nicht genug Parameter!");      //Check passende Parameterzahl
                bool gefunden = false;
                int defaultstatus = -1;
                for (int i = 0; i < annotationsstatuscount; i++) {
                    int statusValue = a_data[index].IntValue;
                    index ++;
                    string iconText = a_data[index].Value;
                    index ++;
                    // Blank icon text marks a default status; it is taken at once when the input
                    // carried no icon, otherwise it is only remembered.
                    if (iconText.Trim() == "") {       //Default
                        defaultstatus = statusValue;
                        if (icon < 0) {
                            status = statusValue.ToString("X2");
                            gefunden = true;
                            break;
                        }
                    }
                    else {
                        // int.Parse throws on non-blank icon text that is not an integer.
                        if (icon == int.Parse(iconText)) {
                            status = statusValue.ToString("X2");
                            gefunden = true;
                            break;
                        }
                    }
                }
                // Without an icon match, the last blank entry's status is used; if there is none,
                // the status stays "00".
                if (!gefunden && defaultstatus >= 0)
                    status = defaultstatus.ToString("X2");

                // For example, "0000803F" plus "00" gives the ten-digit layout that the other
                // branch reads.
                value += status;
            }

            a_data[0].Value = value;
            return true;
        }
        #endregion
    }
}
