/*
 * Holds two status bytes as bit fields shared between threads, one for reads and one for writes,
 * with a property for each flag. Every getter and setter locks on the instance, so each flag
 * change is a locked read-modify-write and setters of different bits do not overwrite each other.
 * Value replaces or returns the whole byte at once.
 */
using IXRIRIO.CommunicationUtils;
using IXRIRIO.CommunicationUtils.Exceptions;

namespace IXRIRIO.SSPSCM_CS
{	
	/// <summary>
	/// Read status bits: 0 error, 1 notConnected, 2 timeout, 3 asyncNotReady, 6 newValue, 7
	/// newRead. Bits 4 and 5 can be reached only through Value and nonCyclicBits.
	/// </summary>
	internal class CStatusRead
	{
		//bits 0-5 (status when CSD-completed (only accessible in synchronous mode; else reset to 0))
		//bit 6 new value available
		//bit 7 CSD-request completed
		private volatile byte m_nStatusRead;	//thread safe
		public byte Value
		{
			set
			{
				lock(this)
				{
					// Overwrites all eight bits, including newValue and newRead.
					m_nStatusRead=value;
				}
			}
			get
			{
				byte nReturn;
				lock(this)
				{
					nReturn=m_nStatusRead;
				}
				return nReturn;
			}
		}
		public bool error
		{
			set
			{
				lock(this)
				{
					if(value)
					{
						m_nStatusRead |= 1;
					}
					else
					{
						// Each clear mask is 255 minus the flag's bit, so 254 keeps every bit
						// except bit 0.
						m_nStatusRead &= 254;
					}
				}
			}
			get
			{
				bool nReturn;
				lock(this)
				{
					nReturn=(m_nStatusRead & 1)==1;
				}
				return nReturn;
			}
		}
		public bool notConnected
		{
			set
			{
				lock(this)
				{
					if(value)
					{
						m_nStatusRead |= 2;
					}
					else
					{
						m_nStatusRead &= 253;
					}
				}
			}
			get
			{
				bool nReturn;
				lock(this)
				{
					nReturn=(m_nStatusRead & 2)==2;
				}
				return nReturn;
			}
		}
		public bool timeout
		{
			set
			{
				lock(this)
				{
					if(value)
					{
						m_nStatusRead |= 4;
					}
					else
					{
						m_nStatusRead &= 251;
					}
				}
			}
			get
			{
				bool nReturn;
				lock(this)
				{
					nReturn=(m_nStatusRead & 4)==4;
				}
				return nReturn;
			}
		}
		public bool asyncNotReady
		{
			set
			{
				lock(this)
				{
					if(value)
					{
						m_nStatusRead |= 8;
					}
					else
					{
						m_nStatusRead &= 247;
					}
				}
			}
			get
			{
				bool nReturn;
				lock(this)
				{
					nReturn=(m_nStatusRead & 8)==8;
				}
				return nReturn;
			}
		}
		public bool newValue
		{
			set
			{
				lock(this)
				{
					if(value)
					{
						m_nStatusRead |= 64;
					}
					else
					{
						m_nStatusRead &= 191;
					}
				}
			}
			get
			{
				bool nReturn;
				lock(this)
				{
					nReturn=(m_nStatusRead & 64)==64;
				}
				return nReturn;
			}
		}		
		public bool newRead
		{
			set
			{
				lock(this)
				{
					if(value)
					{
						m_nStatusRead |= 128;
					}
					else
					{
						m_nStatusRead &= 127;
					}
				}
			}
			get
			{
				bool nReturn;
				lock(this)
				{
					nReturn=(m_nStatusRead & 128)==128;
				}
				return nReturn;
			}
		}
		public byte nonCyclicBits
		{
			set
			{
				lock(this)
				{
					// Replaces bits 0-5 and keeps bits 6 and 7: a current 0xC5 with value 0x0A
					// gives (0xC5 & 0xC0) | (0x0A & 0x3F) = 0xCA.
					m_nStatusRead=(byte)((m_nStatusRead & 192)
						| (value & 63));
				}
			}
			get
			{
				byte nReturn;
				lock(this)
				{
					// Masks off bits 6 and 7 so that only the status part is returned.
					nReturn=(byte)(m_nStatusRead & 63);
				}
				return nReturn;
			}
		}
	}
	/// <summary>
	/// Write status bits: 0 error, 1 notConnected, 2 timeout, 3 asyncNotReady, 4 writeProtected, 5
	/// busy. Bits 6 and 7 can be reached only through Value.
	/// </summary>
	internal class CStatusWrite
	{
		//bits 0-5
		private volatile byte m_nStatusWrite;	//thread safe
		public byte Value
		{
			set
			{
				lock(this)
				{
					// Overwrites all eight bits at once, including any flags set before.
					m_nStatusWrite=value;
				}
			}
			get
			{
				byte nReturn;
				lock(this)
				{
					nReturn=m_nStatusWrite;
				}
				return nReturn;
			}
		}
		public bool error
		{
			set
			{
				lock(this)
				{
					if(value)
					{
						m_nStatusWrite |= 1;
					}
					else
					{
						m_nStatusWrite &= 254;
					}
				}
			}
			get
			{
				bool nReturn;
				lock(this)
				{
					nReturn=(m_nStatusWrite & 1)==1;
				}
				return nReturn;
			}
		}
		public bool notConnected
		{
			set
			{
				lock(this)
				{
					if(value)
					{
						m_nStatusWrite |= 2;
					}
					else
					{
						m_nStatusWrite &= 253;
					}
				}
			}
			get
			{
				bool nReturn;
				lock(this)
				{
					nReturn=(m_nStatusWrite & 2)==2;
				}
				return nReturn;
			}
		}
		public bool timeout
		{
			set
			{
				lock(this)
				{
					if(value)
					{
						m_nStatusWrite |= 4;
					}
					else
					{
						m_nStatusWrite &= 251;
					}
				}
			}
			get
			{
				bool nReturn;
				lock(this)
				{
					nReturn=(m_nStatusWrite & 4)==4;
				}
				return nReturn;
			}
		}
		public bool asyncNotReady
		{
			set
			{
				lock(this)
				{
					if(value)
					{
						m_nStatusWrite |= 8;
					}
					else
					{
						m_nStatusWrite &= 247;
					}
				}
			}
			get
			{
				bool nReturn;
				lock(this)
				{
					nReturn=(m_nStatusWrite & 8)==8;
				}
				return nReturn;
			}
		}
		public bool writeProtected
		{
			set
			{
				lock(this)
				{
					if(value)
					{
						m_nStatusWrite |= 16;
					}
					else
					{
						m_nStatusWrite &= 239;
					}
				}
			}
			get
			{
				bool nReturn;
				lock(this)
				{
					nReturn=(m_nStatusWrite & 16)==16;
				}
				return nReturn;
			}
		}
		public bool busy
		{
			set
			{
				lock(this)
				{
					if(value)
					{
						m_nStatusWrite |= 32;
					}
					else
					{
						m_nStatusWrite &= 223;
					}
				}
			}
			get
			{
				bool nReturn;
				lock(this)
				{
					nReturn=(m_nStatusWrite & 32)==32;
				}
				return nReturn;
			}
		}
	}
}
