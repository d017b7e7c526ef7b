using System;
using System.Security.Cryptography;

namespace IXRIRIO.ProductAuthorization
{
	// A valid IXRIRIO CDKey  

	// Structure:

	// PPPPDDDD-CCMMMMMMCC  (Part1-Part2)  (String expression of the cdkey as presented to the user)

	// P=product number
	// D=days from 1.1.2000 to the last valid date, hexadecimal (0000 = no time limit)
	// M=serial number multiplied by the product number
	// C=checksum

	// The complete key is streamed as two strings (part1 and part2) separated by a '-'.
	   

 /// <summary>
	/// This class represents a IXRIRIO CD Key.
 /// </summary>
	[Serializable()]
	public class CCDKey
	{
		private int m_nProductNr;
		/// <summary>
		/// Starting with 1000
		/// </summary>
		public int productNr
		{
			get
			{
				return m_nProductNr;
			}
			set
			{
				if(value<1000)
				{
					throw new ArgumentException("ProductNr darf nicht <1000 sein.");
				}
				if(value>9999)
				{
					throw new ArgumentException("ProductNr darf nicht >9999 sein.");
				}
				m_nProductNr = value;
			}
		}
		private int m_nSerialNr;
		public int serialNr
		{
			get
			{
				return m_nSerialNr;
			}
			set
			{
				if(value<1111)
				{
					throw new ArgumentException("Die Seriennummer muss >=1111 sein.");
				}
				m_nSerialNr = value;
			}
		}
		public DateTime creationDate
		{
			get
			{
				return m_creationDate;
			}
			set
			{
				m_creationDate = value;
			}
		}
		private DateTime m_lastValidDate = DateTime.MaxValue;
		public DateTime lastValidDate
		{
			get
			{
				return m_lastValidDate;
			}
			set
			{
				m_lastValidDate = value;
			}
		}
		private DateTime m_creationDate;

				
		/// <summary>
		/// Konkatenation von ToString(out a_strPart1, out a_strPart2);											
		/// </summary>
		///  Die Teile werden durch - getrennt.
		public override string ToString()
		{
			string strPart1, strPart2;
			ToString(out strPart1, out strPart2);
			return strPart1 + "-" + strPart2; 
		}		
		/// <summary>
		/// Dient als Speicherungsformat des CCDKey.
		/// </summary>
		public void ToString(out String a_strPart1, out String a_strPart2)
		{
			Int32 nDaysLeft = 0;

			TimeSpan aDays;
			if(Math.Abs((DateTime.MaxValue - m_lastValidDate).TotalMinutes) >= 60)
			{
				aDays = m_lastValidDate - new DateTime(2000,1,1,0,0,0,0);
				nDaysLeft = (Int32)(aDays.TotalDays);
			}
			a_strPart1 = m_nProductNr.ToString() + string.Format("{0:X4}",nDaysLeft);

			long lMask = m_nSerialNr;
			lMask *= m_nProductNr;

			MD5 md5 = MD5.Create();

			// Einen Array mit 4 Byte für die Produktnummer, 4 Byte für die Seriennummer und 2 Byte für
			// das Datum aufbauen 
			Byte[] array = new Byte[10]; 
			array[0] = (Byte)((m_nProductNr >> 24)&0xFF);
			array[1] = (Byte)((m_nProductNr >> 16)&0xFF);
			array[2] = (Byte)((m_nProductNr >> 8)&0xFF);
			array[3] = (Byte)((m_nProductNr)&0xFF);

			array[4] = (Byte)((m_nSerialNr >> 24)&0xFF);
			array[5] = (Byte)((m_nSerialNr >> 16)&0xFF);
			array[6] = (Byte)((m_nSerialNr >> 8)&0xFF);
			array[7] = (Byte)((m_nSerialNr)&0xFF);		

			array[8] = (Byte)((nDaysLeft >> 8)&0xFF);
			array[9] = (Byte)((nDaysLeft)&0xFF);		

			// md5 Prüfsumme über die Produktnummer, Seriennummer und das Datum berechnen
			Byte[] md5Hash = md5.ComputeHash(array);
			
			String checkSum1 = String.Format("{0:X2}",md5Hash[2]);
			String checkSum2 = String.Format("{0:X2}",md5Hash[4]);

			a_strPart2 = checkSum1 + lMask.ToString() + checkSum2;
		}	

		/// <summary>
		/// Parst einen String vom Format Teil1-Teil2
		/// </summary>
		public void parse(String a_strCDKey)
		{
			string [] aparts = a_strCDKey.Split(new char[] {'-'});
			if(aparts.Length != 2)
			{
				throw new CIllegalCDKeyException();
			}

			parse(aparts[0],aparts[1]);
		}

		public void parse(String a_strPart1, String a_strPart2)
		{
			a_strPart1 = a_strPart1.Trim().ToUpperInvariant();
			if(a_strPart1.Length != 8)
			{
			   throw new CIllegalCDKeyException(); 
			}
			Int32 nProductNr;
			UInt16 nStartYear;

			try
			{
				nProductNr = Int32.Parse(a_strPart1.Substring(0,4));
				// Produktzeit.
				nStartYear = Convert.ToUInt16(a_strPart1.Substring(4),16);
				// Falls die Zahl 0 ist, handelt es sich um einen Key ohne Datums einschränkung.
				if(nStartYear==0)
				{
					m_lastValidDate = DateTime.MaxValue;
				}
				else
				{
					m_lastValidDate	= new DateTime(2000,1,1,0,0,0,0) + new TimeSpan(nStartYear,0,0,0,0);
				}
			}
			catch
			{
			   throw new CIllegalCDKeyException();
			}

			if(nProductNr < 1000 || nProductNr > 9999)
			{
				throw new CIllegalCDKeyException();
			}
			
			Int32 nSerialNr;
			Byte checkSum1,checkSum2;
			try
			{
				Int64 lMask = Convert.ToInt64(a_strPart2.Substring(2,a_strPart2.Length-4));
				nSerialNr = (Int32)(lMask / nProductNr);
				checkSum1 = Convert.ToByte(a_strPart2.Substring(0,2),16);
				checkSum2 = Convert.ToByte(a_strPart2.Substring(a_strPart2.Length-2,2),16);

			}
			catch
			{
			   throw new CIllegalCDKeyException();
			}			
			
			if(nSerialNr < 1111)
			{
				throw new CIllegalCDKeyException();
			}

			MD5 md5 = MD5.Create();

			// Einen Array mit 4 Byte für die Produktnummer, 4 Byte für die Seriennummer und 2 Byte für
			// das Datum aufbauen 
			Byte[] array = new Byte[10]; 
			array[0] = (Byte)((nProductNr >> 24)&0xFF);
			array[1] = (Byte)((nProductNr >> 16)&0xFF);
			array[2] = (Byte)((nProductNr >> 8)&0xFF);
			array[3] = (Byte)((nProductNr)&0xFF);

			array[4] = (Byte)((nSerialNr >> 24)&0xFF);
			array[5] = (Byte)((nSerialNr >> 16)&0xFF);
			array[6] = (Byte)((nSerialNr >> 8)&0xFF);
			array[7] = (Byte)((nSerialNr)&0xFF);		

			array[8] = (Byte)((nStartYear >> 8)&0xFF);
			array[9] = (Byte)((nStartYear)&0xFF);		

			// md5 Prüfsumme über die Produktnummer, Seriennummer und das Datum berechnen
			Byte[] md5Hash = md5.ComputeHash(array);

			if(checkSum1 != md5Hash[2])
			{
				throw new CIllegalCDKeyException();
			}
			
			if(checkSum2 != md5Hash[4])
			{
				throw new CIllegalCDKeyException();
			}

			m_nSerialNr = nSerialNr;
			m_nProductNr = nProductNr;
			
			m_creationDate = DateTime.Today;
		}

		#region Operators

		static public bool operator ==(CCDKey a_key1,CCDKey a_key2)
		{
			if((object)a_key1 == null)
			{
				if((object)a_key2 == null)
				{
					return true;
				}
				else
				{
					return false;
				}
			}
			if((object)a_key2 == null)
			{
				if((object)a_key1 == null)
				{
					return true;
				}
				else
				{
					return false;
				}
			}
			if(a_key1.productNr == a_key2.productNr && a_key1.serialNr == a_key2.serialNr)
			{
				return Math.Abs((a_key1.lastValidDate - a_key2.lastValidDate).TotalMinutes) < 60;
			}
			return false;
		}

		static public bool operator !=(CCDKey a_key1,CCDKey a_key2)
		{
			return !(a_key1 == a_key2);
		}

		public override Int32 GetHashCode()
		{
				return m_nSerialNr;
		}

		public override bool Equals(Object obj)
		{
			return this == (obj as CCDKey);
		}

		#endregion Operators
	}

}
