/*
 * Converts a licence record (24-bit serial number, five-byte hardware key, 16-bit product version
 * and a list of module flags) to and from a hexadecimal activation code grouped by dashes.
 * ToString packs the fields into a byte frame and adds two check bytes taken from the frame's MD5
 * hash. It then inverts the first ten bytes before writing hex. parse reverses these steps and
 * rejects input whose length, serial or check bytes do not match. Both methods rely on one shared
 * byte layout, so a change to either must be mirrored in the other.
 */
using System;
using System.Security.Cryptography;

namespace IXRIRIO.ProductAuthorization
{
	[Serializable()]
	public class CActivationCode
	{
		#region HexTable/toHex/hexToValue

		private char[] m_HexChars = {	'0','1','2','3','4','5','6','7',
										'8','9','A','B','C','D','E','F'};
		/// <summary>
		/// Returns exactly two uppercase hex digits for a byte value; for example, 171 gives "AB".
		/// Values outside 0..255 are rejected.
		/// </summary>
		private string toHex(int a_nValue)
		{
			if(a_nValue>255 )
				throw new ArgumentException();
			if(a_nValue<0)
				throw new ArgumentException();

			string strRetVal="";
			
			strRetVal+=m_HexChars[(a_nValue>>4)&15];
			strRetVal+=m_HexChars[(a_nValue>>0)&15];
			
			return strRetVal;
		}

		/// <summary>
		/// Only uppercase digits are accepted, which is why parse upper-cases its input first; any
		/// other character makes the whole code illegal.
		/// </summary>
		private int hexToValue(char a_Char)
		{
			if(a_Char>='0' && a_Char<='9')
				return a_Char-'0';

			if(a_Char>='A' && a_Char<='F')
				return a_Char-'A'+10;

			throw new CIllegalActivationCodeException();
		}

		#endregion

		#region public properties

		private int m_nSerialNr=0;
		public int serialNr
		{
			get
			{
				return (m_nSerialNr);
			}
			set
			{
				m_nSerialNr=value;
			}
		}

		private int m_nProductVersion=0;
		public int productVersion
		{
			get
			{
				return(m_nProductVersion);
			}
			set
			{
				m_nProductVersion=value;
			}
		}
		
		private byte[] m_nHardwareKey=null;
		public byte[] hardwareKey
		{
			get
			{
				return m_nHardwareKey;
			}
			set
			{
				// Exactly five bytes are required because both methods copy the key into frame
				// positions 1, 3, 5, 6 and 7.
				if(value.Length!=5)
					throw new ArgumentException();
				m_nHardwareKey=value;
			}
		}

		private bool[] m_bModuleList;
		/// <summary>
		/// parse always produces a multiple of eight flags, one per bit; ToString accepts any
		/// length and pads the last byte with false.
		/// </summary>
		public bool[] moduleList
		{
			get
			{
				return(m_bModuleList);
			}
			set
			{
				m_bModuleList=value;
			}
		}

		#endregion

		#region public methods

		public void parse(string a_strActivationCode)
		{
			a_strActivationCode=a_strActivationCode.Trim().ToUpperInvariant();
			a_strActivationCode=a_strActivationCode.Replace("-","");
			// 24 hex digits make 12 bytes: ten field bytes plus two check bytes, with no module
			// bytes.
			if(a_strActivationCode.Length<24)
				throw new CIllegalActivationCodeException();
			if(a_strActivationCode.Length%2!=0)
				throw new CIllegalActivationCodeException();

			byte[] nDataFrame=new byte[a_strActivationCode.Length/2];
			int i;
			int nHigher,nLower;
			for(i=0;i<nDataFrame.Length;i++)
			{
				nHigher=hexToValue(a_strActivationCode[i*2]);
				nLower=hexToValue(a_strActivationCode[i*2+1]);

				nDataFrame[i]=(byte)(nLower+(nHigher<<4));
			}

			// revert bits
			int j;
			// Only the ten field bytes were inverted by ToString; the check bytes and module bytes
			// are stored as they are.
			for(j=0;j<10;j++)
				nDataFrame[j]=(byte)((~nDataFrame[j])&0xFF);

			// Serial bytes sit at even positions 0, 2 and 4, interleaved with the first three key
			// bytes.
			m_nSerialNr=nDataFrame[0]<<16;
			m_nSerialNr+=nDataFrame[2]<<8;
			m_nSerialNr+=nDataFrame[4];
			if(m_nSerialNr<1111)
				throw new CIllegalActivationCodeException();

			m_nHardwareKey=new byte[5];
			m_nHardwareKey[0]=nDataFrame[1];
			m_nHardwareKey[1]=nDataFrame[3];
			m_nHardwareKey[2]=nDataFrame[5];
			m_nHardwareKey[3]=nDataFrame[6];
			m_nHardwareKey[4]=nDataFrame[7];

			m_nProductVersion=nDataFrame[8] << 8;
			m_nProductVersion+=nDataFrame[9];

			// After the fields, index 10 holds one check byte, the module bytes start at 11, and
			// the second check byte is last.
			int nModuleListBytes=nDataFrame.Length-10-2;
			m_bModuleList=new bool[nModuleListBytes*8];
			int nCounter=0;
			byte nValue;
			int k;
			for(i=0;i<nModuleListBytes;i++)
			{
				nValue=nDataFrame[10+1+i];

				for(k=0;k<8;k++)
				{
					m_bModuleList[nCounter]=(((nValue>>k)&1)==1);
					nCounter++;
				}
			}

			byte nExpectedChecksumHigher=nDataFrame[10];
			byte nExpectedChecksumLower=nDataFrame[nDataFrame.Length-1];

			// Leaving out index 10 and the last byte rebuilds the exact uninverted frame that
			// ToString hashed.
			byte[] nMD5Buffer=new byte[nDataFrame.Length-2];
			int nBufferCounter=0;
			for(i=0;i<nDataFrame.Length-1;i++)
				if(i!=10)
				{
					nMD5Buffer[nBufferCounter]=nDataFrame[i];
					nBufferCounter++;
				}

			MD5 md5 = MD5.Create();
			byte[] nMD5Hash = md5.ComputeHash(nMD5Buffer);
			if(nExpectedChecksumHigher != nMD5Hash[1])
				throw new CIllegalActivationCodeException();

			if(nExpectedChecksumLower != nMD5Hash[2])
				throw new CIllegalActivationCodeException();
		
		}

		public override string ToString()
		{
			// Requires hardwareKey and moduleList to be set beforehand.
			string strRetVal="";


			// For example, 10 flags need 2 bytes.
			int nModuleListBytes=m_bModuleList.Length/8;	// calculate number of bytes
			if(m_bModuleList.Length%8!=0)
				nModuleListBytes++;							// round bytes

			
			byte[] nDataFrame=new byte[10+nModuleListBytes];

			// Only the low 24 bits of the serial are kept; for example, 70000 = 0x011170 gives the
			// bytes 0x01, 0x11 and 0x70.
			nDataFrame[0]=(byte)((m_nSerialNr>>16)&0xFF);
			nDataFrame[2]=(byte)((m_nSerialNr>>8)&0xFF);
			nDataFrame[4]=(byte)((m_nSerialNr>>0)&0xFF);

			nDataFrame[1]=m_nHardwareKey[0];
			nDataFrame[3]=m_nHardwareKey[1];
			nDataFrame[5]=m_nHardwareKey[2];
			nDataFrame[6]=m_nHardwareKey[3];
			nDataFrame[7]=m_nHardwareKey[4];

			nDataFrame[8]=(byte)((m_nProductVersion>>8)&0xFF);
			nDataFrame[9]=(byte)((m_nProductVersion>>0)&0xFF);

			int i;
			for(i=0;i<nModuleListBytes;i++)
				nDataFrame[i+10]=0;		// erase the rest of the module list

			int nPointer=10;
			int nBits=0;
			// Flag i goes to bit i%8 of byte 10+i/8, least significant bit first, matching parse.
			for(i=0;i<m_bModuleList.Length;i++)
			{
				if(m_bModuleList[i] )
					nDataFrame[nPointer]+=(byte)(1 << nBits);

				nBits++;
				if(nBits==8)
				{
					nBits=0;
					nPointer++;
				}
			}
		
			// The hash covers the frame before inversion and without check bytes.
			MD5 md5 = MD5.Create();
			byte[] nMD5_hash;

			// calculate message digest
			nMD5_hash=md5.ComputeHash(nDataFrame);

			byte nChecksumHigher=nMD5_hash[1];
			byte nChecksumLower=nMD5_hash[2];

			byte[] nFinalBuffer=new byte[nDataFrame.Length+2];


			// invert all bits of serial, hardware key and version
			for(i=0;i<10;i++)
				nFinalBuffer[i]=((byte)~nDataFrame[i]);

			nFinalBuffer[10]=nChecksumHigher;
			nFinalBuffer[nFinalBuffer.Length-1]=nChecksumLower;

			for(i=0;i<nModuleListBytes;i++)
				nFinalBuffer[i+10+1]=nDataFrame[i+10];

			// convert to hex string
			for(i=0;i<nFinalBuffer.Length;i++)
				strRetVal+=toHex(nFinalBuffer[i]);

			string strFormatedRetVal="";
			// Adds a dash after every fifth hex digit but not after the last one; parse strips the
			// dashes again.
			for(i=0;i<strRetVal.Length;i++)
			{
				strFormatedRetVal+=strRetVal[i];
				if(i%5==4 && i<strRetVal.Length-1)
					strFormatedRetVal+="-";
			}

			return strFormatedRetVal;

		}

		#endregion
	}
}
