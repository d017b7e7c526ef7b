using System;
using System.Globalization;
using System.Collections;

namespace IXRIRIO.BaseResourceManager
{
    public class CISOSupport
    {
        //Ein paar statische Elemente müssen mit Werten gefüllt werden
        static CultureInfo[] m_cultures;
        static Hashtable m_ISO3HashTable;
        static Hashtable m_DisplayNameHashTable;
        static Hashtable m_ShortDisplayNameHashTable;
        static Hashtable m_EnglishNameHashTable;
        static Hashtable m_ShortEnglishNameHashTable;
        static Hashtable m_NativeNameHashTable;
        /// <summary>
        /// Statischen Konstruktor mit den Übersetzungstabellen füllen
        /// </summary>
        static CISOSupport()
        {
            m_cultures = CultureInfo.GetCultures(CultureTypes.NeutralCultures);
            m_ISO3HashTable = new Hashtable();
            m_DisplayNameHashTable = new Hashtable();
            m_ShortDisplayNameHashTable = new Hashtable();
            m_EnglishNameHashTable = new Hashtable();
            m_ShortEnglishNameHashTable = new Hashtable();
            m_NativeNameHashTable = new Hashtable();
            foreach (CultureInfo ci in m_cultures)
            {
                if (ci.Name == "zh-CHT") continue;//Diese Sprache hat bisher keine ISO3-Kennung und stört später bei der Analysierung!
                if (m_ISO3HashTable.ContainsKey(ci.ThreeLetterISOLanguageName.ToLowerInvariant())) continue;
                if (m_DisplayNameHashTable.ContainsKey(ci.DisplayName)) continue;
                if (m_ShortDisplayNameHashTable.ContainsKey(shortName(ci.DisplayName))) continue;
                if (m_EnglishNameHashTable.ContainsKey(ci.EnglishName)) continue;
                if (m_ShortEnglishNameHashTable.ContainsKey(shortName(ci.EnglishName))) continue;
                if (m_NativeNameHashTable.ContainsKey(ci.NativeName)) continue;

                m_DisplayNameHashTable.Add(ci.DisplayName, ci);
                m_ShortDisplayNameHashTable.Add(shortName(ci.DisplayName), ci);
                m_EnglishNameHashTable.Add(ci.EnglishName, ci);
                m_ShortEnglishNameHashTable.Add(shortName(ci.EnglishName), ci);
                m_NativeNameHashTable.Add(ci.NativeName, ci);
                m_ISO3HashTable.Add(ci.ThreeLetterISOLanguageName.ToLowerInvariant(), ci);
            }
        }

        public static string shortName(string a_strName)
        {
            string c = a_strName;
            if (c.IndexOf("(") >= 0)
                c = c.Substring(0, c.IndexOf("("));
            return c;
        }

        /// <summary>
        /// Liefert die CultureInfo für den dreistelligen ISO-Code (lowercase!)
        /// </summary>
        public static CultureInfo getFromISO(string a_strTreeLetterISO)
        {
            return (CultureInfo)m_ISO3HashTable[a_strTreeLetterISO.ToLowerInvariant()];
        }

        /// <summary>
        /// Liefert die CultureInfo von der Displayausgabe des Kulturenressourcenstrings
        /// </summary>
        public static CultureInfo getFromDisplayName(string a_strDisplayName)
        {
            return (CultureInfo)m_DisplayNameHashTable[a_strDisplayName];
        }
        /// <summary>
        /// Liefert die CultureInfo von der Displayausgabe des Kulturenressourcenstrings
        /// </summary>
        public static CultureInfo getFromShortDisplayName(string a_strShortDisplayName)
        {
            return (CultureInfo)m_ShortDisplayNameHashTable[a_strShortDisplayName];
        }
        /// <summary>
        /// Liefert die CultureInfo von der Englischen Ausgabe des Kulturenressourcenstrings
        /// </summary>
        public static CultureInfo getFromEnglishName(string a_strEnglishName)
        {
            return (CultureInfo)m_EnglishNameHashTable[a_strEnglishName];
        }
        /// <summary>
        /// Liefert die CultureInfo von der Englischen Ausgabe des Kulturenressourcenstrings
        /// </summary>
        public static CultureInfo getFromShortEnglishName(string a_strShortEnglishName)
        {
            return (CultureInfo)m_ShortEnglishNameHashTable[a_strShortEnglishName];
        }
        /// <summary>
        /// Liefert die CultureInfo von der Nativen Ausgabe des Kulturenressourcenstrings
        /// </summary>
        public static CultureInfo getFromNativeName(string a_strNativeName)
        {
            return (CultureInfo)m_NativeNameHashTable[a_strNativeName];
        }

    }
}
