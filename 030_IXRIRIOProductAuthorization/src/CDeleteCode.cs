/*
 * Turns a date into a short code and back. ToString writes the year minus 2000 as two hex digits,
 * the day of year as three hex digits, a dash, then two bytes of the MD5 hash of the decimal year
 * and day. parse reverses this: it checks the same hash bytes and rebuilds the date. The
 * m_bResponseCode flag set in the constructor picks which pair of hash bytes both methods use.
 * parse sets creationTime only on success and throws CIllegalDeleteCodeException otherwise.
 */
using System;
using System.Text;
using System.Security.Cryptography;

namespace IXRIRIO.ProductAuthorization
{
    public class CDeleteCode
    {
        public bool m_bResponseCode;
        private DateTime m_creationTime;

        public CDeleteCode(bool a_bResponseCode)
        {
            m_bResponseCode = a_bResponseCode;
        }

        public DateTime creationTime
        {
            get
            {
                return m_creationTime;
            }
            set
            {
                m_creationTime = value;
            }
        }

        public override string ToString()
        {
            string strResult;
            // The hash source has no separator or padding: year 2024, day 45 gives "202445".
            strResult = m_creationTime.Year.ToString() + m_creationTime.DayOfYear.ToString();
            MD5 md5 = System.Security.Cryptography.MD5.Create();
            byte[] a_strResult = md5.ComputeHash(Encoding.UTF8.GetBytes(strResult));

            if (m_bResponseCode)
            {
                // Two hex digits hold years 2000 to 2255, and three hold day 366 (0x16E). For
                // example, 2024 day 45 starts "1802D-".
                return string.Format("{0:X2}{1:X3}-{2:X2}{3:X2}", 
                    m_creationTime.Year - 2000, 
                    m_creationTime.DayOfYear, 
                    a_strResult[3], 
                    a_strResult[6]);
            }
            else
            {
                return string.Format("{0:X2}{1:X3}-{2:X2}{3:X2}", 
                    m_creationTime.Year - 2000, 
                    m_creationTime.DayOfYear, 
                    a_strResult[4], 
                    a_strResult[7]);
            }
        }

        public void parse(string a_strDeleteCode)
        {
            //parse delete code
            a_strDeleteCode = a_strDeleteCode.Replace("-", ""); //replace '-'
            // The nine characters are two for the year, three for the day, and two for each
            // checksum byte.
            if (a_strDeleteCode.Length != 9)
                throw new CIllegalDeleteCodeException();

            // extract components
            Int32 nYear;
            Int32 nDayOfYear;
            byte nCheckSumCreation;
            byte nCheckSumResponce;
            byte[] strResult;

            try
            {
                nYear = Convert.ToInt32(a_strDeleteCode.Substring(0, 2),16) + 2000;
                nDayOfYear = Convert.ToInt32(a_strDeleteCode.Substring(2, 3),16);
                // This must build exactly the string ToString hashed, or valid codes would fail.
                string strHashSource = nYear.ToString() + nDayOfYear.ToString();
                MD5 md5 = System.Security.Cryptography.MD5.Create();
                strResult = md5.ComputeHash(Encoding.UTF8.GetBytes(strHashSource));
                nCheckSumCreation = Convert.ToByte(a_strDeleteCode.Substring(5, 2), 16);
                nCheckSumResponce = Convert.ToByte(a_strDeleteCode.Substring(7, 2), 16);
            }
            catch
            {
                throw new CIllegalDeleteCodeException();
            }

            // These checks mirror ToString: bytes 4 and 7 without the response flag, and bytes 3
            // and 6 with it.
            if (nCheckSumCreation != strResult[4] && !m_bResponseCode)
                throw new CIllegalDeleteCodeException();
            if (nCheckSumResponce != strResult[7] && !m_bResponseCode)
                throw new CIllegalDeleteCodeException();
            if (nCheckSumCreation != strResult[3] && m_bResponseCode)
                throw new CIllegalDeleteCodeException();
            if (nCheckSumResponce != strResult[6] && m_bResponseCode)
                throw new CIllegalDeleteCodeException();

            if (nDayOfYear > 366)
            {
                throw new CIllegalDeleteCodeException();
            }
            try
            {
                int _nMonth = 1;
                // The loop subtracts month lengths. Day 45 of 2024 becomes 14 after January, which
                // is February 14. Day 366 in a non-leap year pushes the month to 13, and
                // DaysInMonth throws into the catch.
                while (nDayOfYear > DateTime.DaysInMonth(nYear, _nMonth))
                {
                    nDayOfYear -= DateTime.DaysInMonth(nYear, _nMonth);
                    _nMonth++;
                }
                DateTime d = new DateTime(nYear, _nMonth, nDayOfYear);
                m_creationTime = d;
            }
            catch (System.Exception)
            {
                throw new CIllegalDeleteCodeException();
            }
        }
    }
}
