using System;

namespace IXRIRIO.ProductAuthorization
{
    /// <summary>
    /// Gibt den "Requestcode" an, der eine Seriennummer und ein Hardwarekey enthält
    /// </summary>
    public class CRequestCode
    {
        /// <summary>
        /// Der CD-Key, der zu diesem RequestCode gehört
        /// </summary>
        private CCDKey m_CDKey;
        
        /// <summary>
        /// Hardwarekey, das (ein Teil-)Identifikations-Masse des Rechners darstellt
        /// </summary>
        private byte[] m_nHardwareKey;
        
        /// <summary>
        /// Die Versionsnummer des Produkts
        /// </summary>
        private int m_nProductVersion;

        /// <summary>
        /// Extrahiert aus einem als String übergebenen Antragscode die Seriennummer
        /// </summary>
        /// <param name="a_strRequestCode">Antragscode (vorher von <see cref="ToString()"/> generiert)</param>
        /// <returns>Extrahierte Seriennummer</returns>
        public static int extractSerialNr(string a_strRequestCode)
        {
            int nSerialNr;
            byte[] nHardwareKey;
            int nProductVersion;
            extractKeys(a_strRequestCode, out nSerialNr, out nHardwareKey, out nProductVersion);
            return (nSerialNr);
        }

        /// <summary>
        /// Extrahiert aus einem als String übergebenen Antragscode den Hardware-Key
        /// </summary>
        /// <param name="a_strRequestCode">Antragscode (vorher von <see cref="ToString()"/> generiert)</param>
        /// <returns>Extrahierte Hardware-Code</returns>
        public static byte[] extractHardwareKey(string a_strRequestCode)
        {
            int nSerialNr;
            byte[] nHardwareKey;
            int nProductVersion;
            extractKeys(a_strRequestCode, out nSerialNr, out nHardwareKey, out nProductVersion);
            return (nHardwareKey);
        }

        /// <summary>
        /// Extrahiert aus einem als String übergebenen Antragscode die Produktversion
        /// </summary>
        /// <param name="a_strRequestCode">Antragscode (vorher von <see cref="ToString()"/> generiert)</param>
        /// <returns>Extrahierte Produktversion</returns>
        public static int extractVersion(string a_strRequestCode)
        {
            int nSerialNr;
            byte[] nHardwareKey;
            int nProductVersion;
            extractKeys(a_strRequestCode, out nSerialNr, out nHardwareKey, out nProductVersion);
            return (nProductVersion);
        }

        /// <summary>
        /// Extrahiert aus dem String den Seriennummer, den Hardware-Key und die Versionsnummer
        /// </summary>
        /// <param name="a_strRequestCode">Antragscode (vorher von <see cref="ToString()"/> generiert)</param>
        /// <param name="a_nSerialNr">Extrahierte Seriennummer</param>
        /// <param name="a_nHardwareKey">Extrahierte Hardware-Code</param>
        /// <param name="a_nVersion">Extrahierte Produktversion</param>
        private static void extractKeys(string a_strRequestCode, out int a_nSerialNr, out byte[] a_nHardwareKey , out int a_nVersion)
        {

            a_strRequestCode = a_strRequestCode.Trim().ToUpperInvariant();
            a_strRequestCode = a_strRequestCode.Replace("-", "");
            if (a_strRequestCode.Length != 22)
            {
                throw new CIllegalRequestCodeException();
            }
            //Seriennummer extrahieren
            int n1 = (hexToValue(a_strRequestCode[2]) << 4) + hexToValue(a_strRequestCode[3]);
            int n2 = (hexToValue(a_strRequestCode[6]) << 4) + hexToValue(a_strRequestCode[7]);
            int n3 = (hexToValue(a_strRequestCode[10]) << 4) + hexToValue(a_strRequestCode[11]);
            a_nSerialNr = (n1 << 16) + (n2 << 8) + n3;
            
            //Hardwarekey extrahieren
            
            a_nHardwareKey = new byte[5];
            a_nHardwareKey[0] = (byte)((hexToValue(a_strRequestCode[0]) << 4) + hexToValue(a_strRequestCode[1]));
            a_nHardwareKey[1] = (byte)((hexToValue(a_strRequestCode[4]) << 4) + hexToValue(a_strRequestCode[5]));
            a_nHardwareKey[2] = (byte)((hexToValue(a_strRequestCode[8]) << 4) + hexToValue(a_strRequestCode[9]));
            a_nHardwareKey[3] = (byte)((hexToValue(a_strRequestCode[12]) << 4) + hexToValue(a_strRequestCode[13]));
            a_nHardwareKey[4] = (byte)((hexToValue(a_strRequestCode[14]) << 4) + hexToValue(a_strRequestCode[15]));

            //Versionsnummer extrahieren
            int t1 = (hexToValue(a_strRequestCode[18]) << 4) + hexToValue(a_strRequestCode[19]);
            int t2 = (hexToValue(a_strRequestCode[20]) << 4) + hexToValue(a_strRequestCode[21]);
            a_nVersion = (t1 << 8) + t2;

            //Prüfsumme prüfen
            System.Security.Cryptography.MD5 md5 = System.Security.Cryptography.MD5.Create();
            byte[] test = md5.ComputeHash(new byte[10] { 
                a_nHardwareKey[0], (byte)n1, a_nHardwareKey[1], (byte)n2,
                 a_nHardwareKey[2], (byte)n3,a_nHardwareKey[3], a_nHardwareKey[4],(byte)t1, (byte)t2 });

            int pruefsumme = (hexToValue(a_strRequestCode[16]) << 4) + hexToValue(a_strRequestCode[17]);
            if (pruefsumme != test[4])
            {
                throw new CIllegalRequestCodeException();
            }
        }


        /// <summary>
        /// Konvertiert ein Zeichen, dass im Hex-System darstellbar ist, 
        /// in seinen Zifferwert.
        /// </summary>
        /// <param name="a_Char">Das Zeichen, das gewandelt werden soll</param>
        /// <returns>Der Wert, der das Zeichen darstellt (0 bis 15)</returns>
        private static int hexToValue(char a_Char)
        {
            if(a_Char >= '0' && a_Char <= '9')
            {
                return (a_Char - '0');
            }
            else if(a_Char >= 'A' && a_Char <= 'F')
            {
                return ((a_Char - 'A') + 10);
            }
            else
            {
                throw new CIllegalRequestCodeException();
            }
        }

        /// <summary>
        /// Der Cd-Key, der zu diesem RequestCode gehört.
        /// </summary>
        public CCDKey CDKey
        {
            get { return (m_CDKey); }
            set { m_CDKey = value; }
        }

        /// <summary>
        /// 5-Byte-Hardwarekey, daz Identifikationsmerkmale des Rechners enthält.
        /// </summary>
        public byte[] hardwareKey
        {
            get { return (m_nHardwareKey); }
            set 
            {
                if (value.Length != 5)
                {
                    throw (new ArgumentException("Hardwarekey muss immer 5 Bytes lang sein.!"));
                }
                m_nHardwareKey = value; 
            }
        }

        /// <summary>
        /// Versionsnummer des Produkts, dafür die Nummer generiert werden soll
        /// </summary>
        public int productVersion
        {
            get { return (m_nProductVersion); }
            set { m_nProductVersion = value; }
        }


        /// <summary>
        /// Zeichen, die im Hex-Format darstellbar sind
        /// </summary>
        private char[] m_HexChars = new char[] { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9', 'A', 'B', 'C', 'D', 'E', 'F' };
        
        /// <summary>
        /// Gibt den Request-Code aus, diese Darstellung ist zur Abfrage des individuellen OS-Keys bei IXRIRIO gedacht
        /// </summary>
        /// <returns>Der Request-Code als String</returns>
        public override string ToString()
        {
            if (m_nProductVersion < 1 || m_nProductVersion > 0xFFFF)
            {
                throw (new ArgumentException("Version muss zwischen 1 und 65535 sein!"));
            }
            
            int nSerialNr = m_CDKey.serialNr;
            int nFirstPart = (nSerialNr >> 16) & 0xFF;
            int nSecondPart = (nSerialNr >> 8) & 0xFF;
            int nThirdPart = (nSerialNr & 0xFF);
            string strTemp = "";
            strTemp += toHex(m_nHardwareKey[0]);
            strTemp += toHex(nFirstPart);
            strTemp += "-";
            strTemp += toHex(m_nHardwareKey[1]);
            strTemp += toHex(nSecondPart);
            strTemp += "-";
            strTemp += toHex(m_nHardwareKey[2]);
            strTemp += toHex(nThirdPart);
            strTemp += "-";
            strTemp += toHex(m_nHardwareKey[3]);
            strTemp += toHex(m_nHardwareKey[4]);

            int nProductVersionFirst = (m_nProductVersion >> 8) & 0xFF;
            int nProductVersionSecond = (m_nProductVersion & 0xFF);
 
            //Prüfsumme generieren
            System.Security.Cryptography.MD5 md5 = System.Security.Cryptography.MD5.Create();
            byte[] test = md5.ComputeHash(new byte[10]{ m_nHardwareKey[0], (byte)nFirstPart,
                m_nHardwareKey[1], (byte)nSecondPart, m_nHardwareKey[2],
                (byte)nThirdPart, m_nHardwareKey[3], m_nHardwareKey[4],
                (byte) nProductVersionFirst,(byte) nProductVersionSecond });

            strTemp += "-" + toHex(test[4]);
            strTemp += toHex(nProductVersionFirst);
            strTemp += toHex(nProductVersionSecond);
            return (strTemp);
        }

        /// <summary>
        /// Wandelt ein Byte in seine zwei-stellige Hex-Darstellung
        /// </summary>
        /// <param name="a_nValue">Der zu übersetzende Zahlenwert</param>
        /// <returns>Hex-Ziffern der Zahl</returns>
        private string toHex(int a_nValue)
        {
            if (a_nValue > 0xFF)
            {
                throw(new ArgumentException());
            }
            if (a_nValue < 0)
            {
                throw (new ArgumentException());
            }
            
            string strRC = "";
            //erste Ziffer
            strRC += m_HexChars[(a_nValue>>4) & 0x0F ];
            //zweite Ziffer
            strRC += m_HexChars[a_nValue & 0x0F ];
            return (strRC);
        }
    }
}
