/*
 * Simulates a device in memory: a flat record of settings is read and written through string item
 * keys, and a few extra keys return values computed from a performance counter. connectToDevice
 * loads the record from an XML file in per-user, per-assembly isolated storage. writeSync then
 * parses text into the matching field, readItemWithTime formats fields and computed waves back to
 * text, and disconnectFromDevice writes the whole record back to the same file. The only shared
 * state is m_data, which every read and write goes through and which a load replaces wholesale.
 * Storage errors in connect and disconnect are swallowed, so a missing or unreadable file just
 * leaves the current values in place, initially the field defaults.
 */
using System;
using IXRIRIO.GenericSCM;
using IXRIRIO.PureBaseTools;
using System.IO.IsolatedStorage;
using System.IO;
using System.Xml;
using System.Xml.Serialization;



namespace DemoSCM
{
    /// <summary>
    /// Both interfaces are implemented, but only item reading, item writing and the load/save pair
    /// do real work; the language, connection and parameter members give fixed answers whatever is
    /// passed.
    /// </summary>
    public class CDemoSCM : IfSdcSmall , IfSdcS
    {

        /// <summary>
        /// Holds every stored item value as a public field. XmlSerializer writes each public field
        /// as an element named after it, so renaming a field changes the XML, and a file saved
        /// under the old name loads that field with its initializer default instead. On load the
        /// serializer builds the object with the default constructor first, so any element missing
        /// from the file keeps the value set here.
        /// </summary>
        [Serializable]
        public class CDeviceData
        {
            /// <summary>
            /// Item keys map onto these fields by their number, so the key "101" reads and writes
            /// m_101; string fields such as this one are copied through without parsing.
            /// </summary>
            public string m_100 = "---";
            public int m_101 = 1;
            public int m_102 = 1;
            /// <summary>
            /// Float items are parsed in writeSync with either a comma or a dot as the decimal
            /// mark.
            /// </summary>
            public float m_103 = 10;
            public float m_104 = 20;
            public int m_109 = 2;
            public float m_110 = 70;

            /// <summary>
            /// Items 200 to 206 travel as hex text with two hex digits per byte, so each six-byte
            /// default reads back as a twelve-character string. A write may change the array
            /// length, and the new length is kept and saved.
            /// </summary>
            public byte[] m_200 = { 0, 3, 0xFF, 0xFF, 0xFF, 0xF0 };
            public byte[] m_201 = { 0, 3, 0xFF, 0xFF, 0xFF, 0xF0 };
            public byte[] m_202 = { 0, 3, 0xFF, 0xFF, 0xFF, 0xF0 };
            public byte[] m_203 = { 0, 3, 0xFF, 0xFF, 0xFF, 0xF0 };
            public byte[] m_204 = { 0, 3, 0xFF, 0xFF, 0xFF, 0xF0 };
            public byte[] m_205 = { 0, 3, 0xFF, 0xFF, 0xFF, 0xF0 };
            public byte[] m_206 = { 0, 3, 0xFF, 0xFF, 0xFF, 0xF0 };

            /// <summary>
            /// Integer items 250 to 259 start at zero and accept any text Int32.Parse accepts.
            /// </summary>
            public int m_250 = 0;
            public int m_251 = 0;
            public int m_252 = 0;
            public int m_253 = 0;
            public int m_254 = 0;
            public int m_255 = 0;
            public int m_256 = 0;
            public int m_257 = 0;
            public int m_258 = 0;
            public int m_259 = 0;

            /// <summary>
            /// Float items 301 to 330 are handled field by field in writeSync and readItemWithTime,
            /// one switch case each.
            /// </summary>
            public float m_301 = 0.2F;
            public float m_302 = 1.0F;
            public float m_303 = 0.0F;
            public int m_305 = 1;
            public int m_306 = 15;
            public string m_307 = "-Txt-";
            public int m_310 = 10;
            public float m_311 = 0.0F;
            public float m_312 = 0.5F;

            /// <summary>
            /// These eighteen values are stored and returned independently; nothing in this class
            /// relates one to another.
            /// </summary>
            public float m_313 = 0.1F;
            public float m_314 = 0.45F;
            public float m_315 = 0.2F;
            public float m_316 = 0.42F;
            public float m_317 = 0.3F;
            public float m_318 = 0.47F;
            public float m_319 = 0.4F;
            public float m_320 = 0.55F;
            public float m_321 = 0.5F;
            public float m_322 = 0.7F;
            public float m_323 = 0.6F;
            public float m_324 = 0.87F;
            public float m_325 = 0.7F;
            public float m_326 = 0.92F;
            public float m_327 = 0.8F;
            public float m_328 = 0.98F;
            public float m_329 = 0.9F;
            public float m_330 = 0.96F;

            /// <summary>
            /// Integer items 501 to 509; m_507 alone defaults to 1, the rest to 0.
            /// </summary>
            public int m_501 = 0;
            public int m_502 = 0;
            public int m_503 = 0;
            public int m_504 = 0;
            public int m_505 = 0;
            public int m_506 = 0;
            public int m_507 = 1;
            public int m_508 = 0;
            public int m_509 = 0;
        }

        /// <summary>
        /// The one piece of state every member shares: writeSync mutates it, readItemWithTime reads
        /// it, connectToDevice replaces the reference with a freshly loaded object and
        /// disconnectFromDevice serializes it. It starts from the field defaults, which is what
        /// reads return if no saved file has been loaded.
        /// </summary>
        private CDeviceData m_data = new CDeviceData();

        #region IfSdcSmall Members

        /// <summary>
        /// Accepts any language string and ignores it; no returned text here depends on language.
        /// </summary>
        public void setLanguage(string a_strLanguage)
        {
        }

        /// <summary>
        /// Returns null even after a load or save has failed, because those failures are discarded
        /// in their catch blocks rather than recorded.
        /// </summary>
        public string getLastError()
        {
            return null;
        }

        /// <summary>
        /// Saves the current record, so changes made through writeSync outlive this object only if
        /// this runs before it is dropped. Any exception inside the try, from opening the store to
        /// serializing, is caught and discarded, so this method does not throw to its caller.
        /// </summary>
        public void disconnectFromDevice()
        {
            try
            {
                // User plus assembly scope with null evidence types selects the store for the
                // current user and this assembly; connectToDevice opens the same store, which is
                // what lets the saved file be found again.
                IsolatedStorageFile fileStore = IsolatedStorageFile.GetStore(IsolatedStorageScope.User | IsolatedStorageScope.Assembly, null, null);
                // FileMode.Create truncates an existing file, so each save replaces the previous
                // one completely rather than appending to it.
                IsolatedStorageFileStream fileStream = new IsolatedStorageFileStream(
                "ZENVITEC_DEMO_DEVICE_FILE.dat", FileMode.Create, FileAccess.Write, fileStore);

                XmlSerializer xmlSerializer = new XmlSerializer(typeof(CDeviceData));
                // Writes the whole record as XML, with the byte arrays encoded as base64 text.
                xmlSerializer.Serialize(fileStream, m_data);
                fileStream.Close();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Parses a_strData according to the type of the field selected by a_strItem and stores it
        /// in m_data. Keys with no case, including the computed items 0 to 5, fall through the
        /// switch and change nothing. Parse failures are not caught, so Int32.Parse, float.Parse
        /// and Convert.ToByte throw to the caller, and the targeted field keeps its old value
        /// because each assignment happens only after parsing succeeds.
        /// </summary>
        public byte writeSync(string a_strItem, string a_strData)
        {
            switch (a_strItem)
            {
                case "100":
                    {
                        // Stored as given, with no length or content checks.
                        m_data.m_100 = a_strData;
                        break;
                    }
                case "101":
                    {
                        // Int32.Parse rejects decimals and values outside the int range, so "1.5"
                        // throws here rather than rounding.
                        m_data.m_101 = Int32.Parse(a_strData);
                        break;
                    }
                case "102":
                    {
                        m_data.m_102 = Int32.Parse(a_strData);
                        break;
                    }
                case "103":
                    {
                        // Commas are turned into dots before parsing with invariant formatting, so
                        // "0,5" and "0.5" both store 0.5 whatever the machine culture. Text with
                        // both a thousands separator and a decimal mark, such as "1.234,5",
                        // becomes "1.234.5" and throws.
                        m_data.m_103 = float.Parse(a_strData.Replace(",", "."), System.Globalization.NumberFormatInfo.InvariantInfo);
                        break;
                    }
                case "104":
                    {
                        m_data.m_104 = float.Parse(a_strData.Replace(",", "."), System.Globalization.NumberFormatInfo.InvariantInfo);
                        break;
                    }
                case "109":
                    {
                        m_data.m_109 = Int32.Parse(a_strData);
                        break;
                    }
                case "110":
                    {
                        m_data.m_110 = float.Parse(a_strData.Replace(",", "."), System.Globalization.NumberFormatInfo.InvariantInfo);
                        break;
                    }
                case "200":
                    {
                        // Decodes two hex digits per byte. The length is halved with integer
                        // division, so an odd-length string drops its last digit: "A3F" yields the
                        // single byte 0xA3, and an empty string yields an empty array.
                        byte[] bytes = new byte[a_strData.Length / 2];
                        for (int i = 0; i < a_strData.Length / 2; i++)
                        {
                            // Base 16 accepts upper- or lower-case digits and throws
                            // FormatException on any other character; m_200 is then left untouched
                            // because the new array is assigned only after the loop.
                            bytes[i] = Convert.ToByte(a_strData.Substring(i * 2, 2), 16);
                        }
                        // Replaces the array reference rather than copying into the old array, so
                        // the stored length follows the input.
                        m_data.m_200 = bytes;

                        break;

                    }
                // Items 201 to 206 repeat the decoding of item 200 for their own arrays, with the
                // same odd-length and bad-digit behavior.
                case "201":
                    {
                        byte[] bytes = new byte[a_strData.Length / 2];
                        for (int i = 0; i < a_strData.Length / 2; i++)
                        {
                            bytes[i] = Convert.ToByte(a_strData.Substring(i * 2, 2), 16);
                        }
                        m_data.m_201 = bytes;

                        break;

                    }
                case "202":
                    {
                        byte[] bytes = new byte[a_strData.Length / 2];
                        for (int i = 0; i < a_strData.Length / 2; i++)
                        {
                            bytes[i] = Convert.ToByte(a_strData.Substring(i * 2, 2), 16);
                        }
                        m_data.m_202 = bytes;

                        break;

                    }
                case "203":
                    {
                        byte[] bytes = new byte[a_strData.Length / 2];
                        for (int i = 0; i < a_strData.Length / 2; i++)
                        {
                            bytes[i] = Convert.ToByte(a_strData.Substring(i * 2, 2), 16);
                        }
                        m_data.m_203 = bytes;

                        break;

                    }
                case "204":
                    {
                        byte[] bytes = new byte[a_strData.Length / 2];
                        for (int i = 0; i < a_strData.Length / 2; i++)
                        {
                            bytes[i] = Convert.ToByte(a_strData.Substring(i * 2, 2), 16);
                        }
                        m_data.m_204 = bytes;

                        break;

                    }
                case "205":
                    {
                        byte[] bytes = new byte[a_strData.Length / 2];
                        for (int i = 0; i < a_strData.Length / 2; i++)
                        {
                            bytes[i] = Convert.ToByte(a_strData.Substring(i * 2, 2), 16);
                        }
                        m_data.m_205 = bytes;

                        break;

                    }
                case "206":
                    {
                        byte[] bytes = new byte[a_strData.Length / 2];
                        for (int i = 0; i < a_strData.Length / 2; i++)
                        {
                            bytes[i] = Convert.ToByte(a_strData.Substring(i * 2, 2), 16);
                        }
                        m_data.m_206 = bytes;

                        break;

                    }
                case "250":
                    {
                        // Items 250 to 259 all parse with Int32.Parse, so text such as
                        // "3000000000" throws OverflowException instead of being stored.
                        m_data.m_250 = Int32.Parse(a_strData);
                        break;
                    }
                case "251":
                    {
                        m_data.m_251 = Int32.Parse(a_strData);
                        break;
                    }
                case "252":
                    {
                        m_data.m_252 = Int32.Parse(a_strData);
                        break;
                    }
                case "253":
                    {
                        m_data.m_253 = Int32.Parse(a_strData);
                        break;
                    }
                case "254":
                    {
                        m_data.m_254 = Int32.Parse(a_strData);
                        break;
                    }
                case "255":
                    {
                        m_data.m_255 = Int32.Parse(a_strData);
                        break;
                    }
                case "256":
                    {
                        m_data.m_256 = Int32.Parse(a_strData);
                        break;
                    }
                case "257":
                    {
                        m_data.m_257 = Int32.Parse(a_strData);
                        break;
                    }
                case "258":
                    {
                        m_data.m_258 = Int32.Parse(a_strData);
                        break;
                    }
                case "259":
                    {
                        m_data.m_259 = Int32.Parse(a_strData);
                        break;
                    }
                case "301":
                    {
                        // Float items 301 to 330 use the same comma-to-dot parsing as item 103.
                        m_data.m_301 = float.Parse(a_strData.Replace(",", "."), System.Globalization.NumberFormatInfo.InvariantInfo);
                        break;
                    }
                case "302":
                    {
                        m_data.m_302 = float.Parse(a_strData.Replace(",", "."), System.Globalization.NumberFormatInfo.InvariantInfo);
                        break;
                    }
                case "303":
                    {
                        m_data.m_303 = float.Parse(a_strData.Replace(",", "."), System.Globalization.NumberFormatInfo.InvariantInfo);
                        break;
                    }

                case "305":
                    {
                        m_data.m_305 = Int32.Parse(a_strData);
                        break;
                    }
                case "306":
                    {
                        m_data.m_306 = Int32.Parse(a_strData);
                        break;
                    }
                case "307":
                    {
                        // Stored unparsed, like item 100.
                        m_data.m_307 = a_strData;
                        break;
                    }
                case "310":
                    {
                        m_data.m_310 = Int32.Parse(a_strData);
                        break;
                    }
                case "311":
                    {
                        m_data.m_311 = float.Parse(a_strData.Replace(",", "."), System.Globalization.NumberFormatInfo.InvariantInfo);
                        break;
                    }
                case "312":
                    {
                        m_data.m_312 = float.Parse(a_strData.Replace(",", "."), System.Globalization.NumberFormatInfo.InvariantInfo);
                        break;
                    }
                case "313":
                    {
                        m_data.m_313 = float.Parse(a_strData.Replace(",", "."), System.Globalization.NumberFormatInfo.InvariantInfo);
                        break;
                    }
                case "314":
                    {
                        m_data.m_314 = float.Parse(a_strData.Replace(",", "."), System.Globalization.NumberFormatInfo.InvariantInfo);
                        break;
                    }
                case "315":
                    {
                        m_data.m_315 = float.Parse(a_strData.Replace(",", "."), System.Globalization.NumberFormatInfo.InvariantInfo);
                        break;
                    }
                case "316":
                    {
                        m_data.m_316 = float.Parse(a_strData.Replace(",", "."), System.Globalization.NumberFormatInfo.InvariantInfo);
                        break;
                    }
                case "317":
                    {
                        m_data.m_317 = float.Parse(a_strData.Replace(",", "."), System.Globalization.NumberFormatInfo.InvariantInfo);
                        break;
                    }

                case "318":
                    {
                        m_data.m_318 = float.Parse(a_strData.Replace(",", "."), System.Globalization.NumberFormatInfo.InvariantInfo);
                        break;
                    }
                case "319":
                    {
                        m_data.m_319 = float.Parse(a_strData.Replace(",", "."), System.Globalization.NumberFormatInfo.InvariantInfo);
                        break;
                    }
                case "320":
                    {
                        m_data.m_320 = float.Parse(a_strData.Replace(",", "."), System.Globalization.NumberFormatInfo.InvariantInfo);
                        break;
                    }
                case "321":
                    {
                        m_data.m_321 = float.Parse(a_strData.Replace(",", "."), System.Globalization.NumberFormatInfo.InvariantInfo);
                        break;
                    }
                case "322":
                    {
                        m_data.m_322 = float.Parse(a_strData.Replace(",", "."), System.Globalization.NumberFormatInfo.InvariantInfo);
                        break;
                    }
                case "323":
                    {
                        m_data.m_323 = float.Parse(a_strData.Replace(",", "."), System.Globalization.NumberFormatInfo.InvariantInfo);
                        break;
                    }
                case "324":
                    {
                        m_data.m_324 = float.Parse(a_strData.Replace(",", "."), System.Globalization.NumberFormatInfo.InvariantInfo);
                        break;
                    }
                case "325":
                    {
                        m_data.m_325 = float.Parse(a_strData.Replace(",", "."), System.Globalization.NumberFormatInfo.InvariantInfo);
                        break;
                    }
                case "326":
                    {
                        m_data.m_326 = float.Parse(a_strData.Replace(",", "."), System.Globalization.NumberFormatInfo.InvariantInfo);
                        break;
                    }
                case "327":
                    {
                        m_data.m_327 = float.Parse(a_strData.Replace(",", "."), System.Globalization.NumberFormatInfo.InvariantInfo);
                        break;
                    }
                case "328":
                    {
                        m_data.m_328 = float.Parse(a_strData.Replace(",", "."), System.Globalization.NumberFormatInfo.InvariantInfo);
                        break;
                    }

                case "329":
                    {
                        m_data.m_329 = float.Parse(a_strData.Replace(",", "."), System.Globalization.NumberFormatInfo.InvariantInfo);
                        break;
                    }
                case "330":
                    {
                        m_data.m_330 = float.Parse(a_strData.Replace(",", "."), System.Globalization.NumberFormatInfo.InvariantInfo);
                        break;
                    }
                case "501":
                    {
                        // Items 501 to 509 parse as integers in the same way as 250 to 259.
                        m_data.m_501 = Int32.Parse(a_strData);
                        break;
                    }
                case "502":
                    {

                        m_data.m_502 = Int32.Parse(a_strData);
                        break;
                    }
                case "503":
                    {
                        m_data.m_503 = Int32.Parse(a_strData);
                        break;
                    }
                case "504":
                    {
                        m_data.m_504 = Int32.Parse(a_strData);
                        break;
                    }
                case "505":
                    {
                        m_data.m_505 = Int32.Parse(a_strData);
                        break;
                    }
                case "506":
                    {
                        m_data.m_506 = Int32.Parse(a_strData);
                        break;
                    }
                case "507":
                    {
                        m_data.m_507 = Int32.Parse(a_strData);
                        break;
                    }
                case "508":
                    {
                        m_data.m_508 = Int32.Parse(a_strData);
                        break;
                    }
                case "509":
                    {
                        m_data.m_509 = Int32.Parse(a_strData);
                        break;
                    }
            }


            // 0 is returned whether or not the key matched a field, so the result cannot tell an
            // ignored key from a stored one.
            return 0;
        }

        /// <summary>
        /// Returns a fixed module name regardless of state.
        /// </summary>
        public string getModuleName()
        {
            return "Demo";
        }

        /// <summary>
        /// Loads the saved record into m_data. If the file does not exist yet, FileMode.Open
        /// throws, the exception is discarded and m_data keeps whatever it held, so a first run
        /// works with the field defaults.
        /// </summary>
        public void connectToDevice()
        {
            try
            {

                // Opens the same per-user, per-assembly store and the same file name that
                // disconnectFromDevice writes; the two must match for a save to be found.
                IsolatedStorageFile fileStore = IsolatedStorageFile.GetStore(IsolatedStorageScope.User | IsolatedStorageScope.Assembly, null, null);
                IsolatedStorageFileStream fileStream = new IsolatedStorageFileStream(
                    "ZENVITEC_DEMO_DEVICE_FILE.dat", FileMode.Open, FileAccess.Read, fileStore);

                XmlReaderSettings readerSettings = new XmlReaderSettings();
                // Prohibiting DTDs and removing the resolver stop the reader from processing
                // document type declarations or fetching external resources while parsing the
                // file.
                readerSettings.DtdProcessing = DtdProcessing.Prohibit;
                readerSettings.XmlResolver = null;
                // The serializer reads through this configured reader rather than the raw stream,
                // so the settings above apply to the whole load.
                XmlReader xmlReader = XmlReader.Create(fileStream, readerSettings);
                XmlSerializer xmlSerializer = new XmlSerializer(typeof(CDeviceData));
                // m_data is reassigned only after Deserialize returns, so a malformed file leaves
                // the previous record in place instead of a half-filled one.
                m_data = (CDeviceData)xmlSerializer.Deserialize(xmlReader);
                xmlReader.Close();
                fileStream.Close();

            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Reports connected unconditionally, before or after connectToDevice and even when the
        /// load failed.
        /// </summary>
        public bool isDeviceConnected()
        {
            return true;
        }

        /// <summary>
        /// Fills a_pData with the text for a_strItem, a_pTimeStamp with the current counter value
        /// and a_pResult with 0. Items 0 to 5 are generated from the counter on every call and
        /// never stored; items 100 and above echo m_data, so a value written through writeSync
        /// reads back here. Floats come back through the value's own ToString rather than as the
        /// originally written text.
        /// </summary>
        public void readItemWithTime(string a_strItem, out string a_pData, out int a_pTimeStamp, out byte a_pResult)
        {
            // Out parameters must be assigned on every path; this empty string is what unmatched
            // keys return.
            a_pData = "";

            switch (a_strItem)
            {
                case "0":
                    {
                        // The counter divided by 200 is treated as an angle in degrees and
                        // converted with 3.1415 as an approximation of pi, so the sine repeats
                        // roughly every 72000 counter units; at a counter of 18000, t is 90 and
                        // the result is just under 1.
                        double t = CPerformanceCounter.getAbsoluteMS() / 200.0;
                        double functionValue = Math.Sin((t * 3.1415) / 180);

                        a_pData = functionValue.ToString();
                        break;
                    }
                case "1":
                    {
                        // Same wave with divisor 100, so it cycles twice as fast as item 0, about
                        // once every 36000 counter units.
                        double t = CPerformanceCounter.getAbsoluteMS() / 100.0;
                        double functionValue = Math.Sin((t * 3.1415) / 180);

                        a_pData = functionValue.ToString();
                        break;
                    }
                case "2":
                    {
                        // Divisor 50 halves the period again, to about 18000 counter units.
                        double t = CPerformanceCounter.getAbsoluteMS() / 50.0;
                        double functionValue = Math.Sin((t * 3.1415) / 180);
                        a_pData = functionValue.ToString();
                        break;
                    }
                case "3":
                    {
                        // Divisor 25 gives one cycle about every 9000 counter units.
                        double t = CPerformanceCounter.getAbsoluteMS() / 25.0;
                        double functionValue = Math.Sin((t * 3.1415) / 180);
                        a_pData = functionValue.ToString();
                        break;
                    }
                case "4":
                    {
                        // Divisor 12.5 gives one cycle about every 4500 counter units, the fastest
                        // of the sine items.
                        double t = CPerformanceCounter.getAbsoluteMS() / 12.5;
                        double functionValue = Math.Sin((t * 3.1415) / 180);
                        a_pData = functionValue.ToString();
                        break;
                    }
                case "5":
                    {
                        double t = CPerformanceCounter.getAbsoluteMS() / 100.0;
                        // Tangent of the same angle as item 1, so the text swings between large
                        // positive and negative values around t = 90 and 270. Because 3.1415 is
                        // slightly below pi the pole is never hit exactly: a counter of 9000 gives
                        // t = 90 and a result near 21600.
                        double functionValue = Math.Tan((t * 3.1415) / 180);

                        a_pData = functionValue.ToString();
                        break;
                    }

                case "100":
                    {
                        // String items are returned exactly as stored, without conversion.
                        a_pData = m_data.m_100;
                        break;
                    }
                case "101":
                    {
                        a_pData = m_data.m_101.ToString();
                        break;
                    }
                case "102":
                    {
                        a_pData = m_data.m_102.ToString();
                        break;
                    }
                case "103":
                    {
                        {
                            a_pData = m_data.m_103.ToString();
                            break;
                        }
                    }
                case "104":
                    {
                        {
                            a_pData = m_data.m_104.ToString();
                            break;
                        }
                    }
                case "109":
                    {
                        a_pData = m_data.m_109.ToString();
                        break;
                    }
                case "110":
                    {
                        {
                            a_pData = m_data.m_110.ToString();
                            break;
                        }
                    }
                case "200":
                    {
                        // Reset before the loop so the hex text starts empty. Each byte is
                        // appended as two upper-case digits, the inverse of the decoding in
                        // writeSync, so "0a" written reads back as "0A".
                        a_pData = "";

                        byte[] bytes = m_data.m_200;
                        for (int i = 0; i < bytes.Length; i++)
                        {
                            Byte acODE = bytes[i];
                            a_pData = a_pData + String.Format("{0:X2}", acODE);
                        }
                        break;

                    }
                // Items 201 to 206 format their arrays the same way as item 200.
                case "201":
                    {
                        a_pData = "";
                        byte[] bytes = m_data.m_201;
                        for (int i = 0; i < bytes.Length; i++)
                        {
                            Byte acODE = bytes[i];
                            a_pData = a_pData + String.Format("{0:X2}", acODE);
                        }
                        break;

                    }

                case "202":
                    {
                        a_pData = "";
                        byte[] bytes = m_data.m_202;
                        for (int i = 0; i < bytes.Length; i++)
                        {
                            Byte acODE = bytes[i];
                            a_pData = a_pData + String.Format("{0:X2}", acODE);
                        }
                        break;

                    }

                case "203":
                    {
                        a_pData = "";
                        byte[] bytes = m_data.m_203;
                        for (int i = 0; i < bytes.Length; i++)
                        {
                            Byte acODE = bytes[i];
                            a_pData = a_pData + String.Format("{0:X2}", acODE);
                        }
                        break;

                    }
                case "204":
                    {
                        a_pData = "";
                        byte[] bytes = m_data.m_204;
                        for (int i = 0; i < bytes.Length; i++)
                        {
                            Byte acODE = bytes[i];
                            a_pData = a_pData + String.Format("{0:X2}", acODE);
                        }
                        break;

                    }
                case "205":
                    {
                        a_pData = "";
                        byte[] bytes = m_data.m_205;
                        for (int i = 0; i < bytes.Length; i++)
                        {
                            Byte acODE = bytes[i];
                            a_pData = a_pData + String.Format("{0:X2}", acODE);
                        }
                        break;

                    }
                case "206":
                    {
                        a_pData = "";
                        byte[] bytes = m_data.m_206;
                        for (int i = 0; i < bytes.Length; i++)
                        {
                            Byte acODE = bytes[i];
                            a_pData = a_pData + String.Format("{0:X2}", acODE);
                        }
                        break;

                    }
                case "250":
                    {
                        // Integer items are returned through ToString of the stored value, so
                        // leading zeros or a plus sign in the written text are not preserved.
                        a_pData = m_data.m_250.ToString();
                        break;
                    }
                case "251":
                    {
                        a_pData = m_data.m_251.ToString();
                        break;
                    }
                case "252":
                    {
                        a_pData = m_data.m_252.ToString();
                        break;
                    }
                case "253":
                    {
                        a_pData = m_data.m_253.ToString();
                        break;
                    }
                case "254":
                    {
                        a_pData = m_data.m_254.ToString();
                        break;
                    }
                case "255":
                    {
                        a_pData = m_data.m_255.ToString();
                        break;
                    }
                case "256":
                    {
                        a_pData = m_data.m_256.ToString();
                        break;
                    }
                case "257":
                    {
                        a_pData = m_data.m_257.ToString();
                        break;
                    }

                case "258":
                    {
                        a_pData = m_data.m_258.ToString();
                        break;
                    }
                case "259":
                    {
                        a_pData = m_data.m_259.ToString();
                        break;
                    }

                case "301":
                    {
                        a_pData = m_data.m_301.ToString();
                        break;
                    }
                case "302":
                    {
                        a_pData = m_data.m_302.ToString();
                        break;
                    }
                case "303":
                    {
                        a_pData = m_data.m_303.ToString();
                        break;
                    }
                case "305":
                    {
                        a_pData = m_data.m_305.ToString();
                        break;
                    }
                case "306":
                    {
                        a_pData = m_data.m_306.ToString();
                        break;
                    }
                case "307":
                    {
                        a_pData = m_data.m_307;
                        break;
                    }
                case "310":
                    {
                        a_pData = m_data.m_310.ToString();
                        break;
                    }
                case "311":
                    {
                        a_pData = m_data.m_311.ToString();
                        break;
                    }
                case "312":
                    {
                        a_pData = m_data.m_312.ToString();
                        break;
                    }
                case "313":
                    {
                        a_pData = m_data.m_313.ToString();
                        break;
                    }

                case "314":
                    {
                        a_pData = m_data.m_314.ToString();
                        break;
                    }
                case "315":
                    {
                        a_pData = m_data.m_315.ToString();
                        break;
                    }
                case "316":
                    {
                        a_pData = m_data.m_316.ToString();
                        break;
                    }

                case "317":
                    {
                        a_pData = m_data.m_317.ToString();
                        break;
                    }
                case "318":
                    {
                        a_pData = m_data.m_318.ToString();
                        break;
                    }
                case "319":
                    {
                        a_pData = m_data.m_319.ToString();
                        break;
                    }
                case "320":
                    {
                        a_pData = m_data.m_320.ToString();
                        break;
                    }
                case "321":
                    {
                        a_pData = m_data.m_321.ToString();
                        break;
                    }
                case "322":
                    {
                        a_pData = m_data.m_322.ToString();
                        break;
                    }
                case "323":
                    {
                        a_pData = m_data.m_323.ToString();
                        break;
                    }
                case "324":
                    {
                        a_pData = m_data.m_324.ToString();
                        break;
                    }
                case "325":
                    {
                        a_pData = m_data.m_325.ToString();
                        break;
                    }
                case "326":
                    {
                        a_pData = m_data.m_326.ToString();
                        break;
                    }
                case "327":
                    {
                        a_pData = m_data.m_327.ToString();
                        break;
                    }
                case "328":
                    {
                        a_pData = m_data.m_328.ToString();
                        break;
                    }
                case "329":
                    {
                        a_pData = m_data.m_329.ToString();
                        break;
                    }
                case "330":
                    {
                        a_pData = m_data.m_330.ToString();
                        break;
                    }

                case "501":
                    {
                        a_pData = m_data.m_501.ToString();
                        break;
                    }
                case "502":
                    {
                        a_pData = m_data.m_502.ToString();
                        break;
                    }
                case "503":
                    {
                        a_pData = m_data.m_503.ToString();
                        break;
                    }
                case "504":
                    {
                        a_pData = m_data.m_504.ToString();
                        break;
                    }
                case "505":
                    {
                        a_pData = m_data.m_505.ToString();
                        break;
                    }
                case "506":
                    {
                        a_pData = m_data.m_506.ToString();
                        break;
                    }
                case "507":
                    {
                        a_pData = m_data.m_507.ToString();
                        break;
                    }
                case "508":
                    {
                        a_pData = m_data.m_508.ToString();
                        break;
                    }
                case "509":
                    {
                        a_pData = m_data.m_509.ToString();
                        break;
                    }
                // Keys not listed, such as 105 or 304, keep a_pData empty but still get a
                // timestamp and a result.
                default:
                    {
                        break;
                    }
            }

            // Read after the value and narrowed to int by the cast, so it comes from the same
            // counter as the computed items, sampled a moment later.
            a_pTimeStamp = (int)CPerformanceCounter.getAbsoluteMS();
            // Every call reports this result, whether the key was known or not.
            a_pResult = (byte)0; // never change this value!


        }

        /// <summary>
        /// Returns null, since no connection string is held.
        /// </summary>
        public string getConnection()
        {
            return null;
        }

        /// <summary>
        /// Ignores the argument, so getConnection still returns null afterwards.
        /// </summary>
        public void setConnection(string a_strConnection)
        {
        }

        #endregion
        #region IfSdcS Members

        /// <summary>
        /// Returns false for any pair of parameter sets, including null arrays, since neither
        /// argument is read.
        /// </summary>
        public bool isParamsetCompatible(string[] a_strCommunicationParams, string[] a_strDeviceParams)
        {
            return false;
        }

        /// <summary>
        /// Returns null rather than an empty array, so callers must check before indexing.
        /// </summary>
        public string[] getCommunicationParams()
        {
            return null;
        }

        /// <summary>
        /// Returns null as well, whatever setDeviceParams was given.
        /// </summary>
        public string[] getDeviceParams()
        {
            return null;
        }

        /// <summary>
        /// Ignores the parameters; nothing in the class reads them later.
        /// </summary>
        public void setDeviceParams(string[] a_strParams)
        {
        }

        /// <summary>
        /// Ignores the parameters, so getCommunicationParams keeps returning null.
        /// </summary>
        public void setCommunicationParams(string[] a_strParams)
        {
        }
        #endregion
    }
}
