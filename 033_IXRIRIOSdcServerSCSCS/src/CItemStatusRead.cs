/*
 * Packs an item's read status into one byte of flags, each read or changed under lock(this), so a
 * caller can lock the same object to read several flags consistently. Bit values: 0x01 error, 0x02
 * notConnected, 0x04 timeout, 0x08 asyncNotReady, 0x40 newValue, 0x80 newRead.
 */
namespace IXRIRIO.Sdc_Server.SCS_CS
{
	public class CItemStatusRead
	{
		private volatile byte m_nStatusRead;

		/// <summary>
		/// Replaces all eight bits at once, including newValue and newRead.
		/// </summary>
		public byte Value //Locked.
		{
			get
			{
				byte nStatus;
				
				lock(this)
				{
					nStatus = m_nStatusRead;
				}

				return nStatus;
			}

			set
			{
				lock(this)
				{
					m_nStatusRead = value;
				}
			}
		}
		
		public bool error //Locked.
		{
			get
			{
				bool result;
				
				lock(this)
				{
					result = (m_nStatusRead & 0x01) == 0x01;
				}
				
				return result;
			}
			
			set
			{
				lock(this)
				{
					// Setting ORs in the bit; clearing ANDs with the complement mask, here 0xFE,
					// so only this bit changes and the others survive.
					if (value == true)
						m_nStatusRead |= 0x01;
					else
						m_nStatusRead &= 0xFE;
				}
			}
		}

		public bool notConnected //Locked.
		{
			get
			{
				bool result;
				
				lock(this)
				{
					result = (m_nStatusRead & 0x02) == 0x02;
				}
				
				return result;
			}
			
			set
			{
				lock(this)
				{
					if (value == true)
						m_nStatusRead |= 0x02;
					else
						m_nStatusRead &= 0xFD;
				}
			}
		}
		
		public bool timeout //Locked.
		{
			get
			{
				bool result;
				
				lock(this)
				{
					result = (m_nStatusRead & 0x04) == 0x04;
				}
				
				return result;
			}
			
			set
			{
				lock(this)
				{
					if (value == true)
						m_nStatusRead |= 0x04;
					else
						m_nStatusRead &= 0xFB;
				}
			}
		}
		
		public bool asyncNotReady //Locked.
		{
			get
			{
				bool result;
				
				lock(this)
				{
					result = (m_nStatusRead & 0x08) == 0x08;
				}
				
				return result;
			}
			
			set
			{
				lock(this)
				{
					if (value == true)
						m_nStatusRead |= 0x08;
					else
						m_nStatusRead &= 0xF7;
				}
			}
		}
		
		public bool newValue //Locked.
		{
			get
			{
				bool result;
				
				lock(this)
				{
					result = (m_nStatusRead & 0x40) == 0x40;
				}
				
				return result;
			}
			
			set
			{
				lock(this)
				{
					if (value == true)
						m_nStatusRead |= 0x40;
					else
						m_nStatusRead &= 0xBF;
				}
			}
		}

		public bool newRead //Locked.
		{
			get
			{
				bool result;
				
				lock(this)
				{
					result = (m_nStatusRead & 0x80) == 0x80;
				}
				
				return result;
			}
			
			set
			{
				lock(this)
				{
					if (value == true)
						m_nStatusRead |= 0x80;
					else
						m_nStatusRead &= 0x7F;
				}
			}
		}
		
		/// <summary>
		/// The low six bits, 0x3F, covering error through asyncNotReady plus bits 0x10 and 0x20,
		/// which have no property here.
		/// </summary>
		public byte nonCyclicBits //Locked.
		{
			get
			{
				byte result;
				
				lock(this)
				{
					result = (byte)(m_nStatusRead & 0x3F);
				}
				
				return result;
			}
			
			set
			{
				lock(this)
				{
					// Keeps newValue and newRead (0xC0) and replaces the rest from value. For
					// example, 0xC5 with value 0x02 gives 0xC0 | 0x02 = 0xC2, and any bits of
					// value above 0x3F are dropped.
					m_nStatusRead = (byte)(m_nStatusRead & 0xC0 | value & 0x3F);
				}
			}
		}
	}
}
