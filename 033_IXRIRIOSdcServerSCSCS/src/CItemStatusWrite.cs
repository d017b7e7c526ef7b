/*
 * Packs an item's write status into one byte of flags, each read or changed under lock(this): 0x01
 * error, 0x02 notConnected, 0x04 timeout, 0x08 asyncNotReady, 0x10 writeProtected. The synchronous
 * group write locks the same object while checking asyncNotReady. Monitors are reentrant, so the
 * property's own lock inside that block does not deadlock.
 */
namespace IXRIRIO.Sdc_Server.SCS_CS
{
	public class CItemStatusWrite
	{
		private volatile byte m_nStatusWrite;

		/// <summary>
		/// Setting Value overwrites every flag; the group write resets it to 0 before marking an
		/// item pending.
		/// </summary>
		public byte Value //Locked.
		{
			get
			{
				byte nStatus;
				
				lock(this)
				{
					nStatus = m_nStatusWrite;
				}

				return nStatus;
			}

			set
			{
				lock(this)
				{
					m_nStatusWrite = value;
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
					result = (m_nStatusWrite & 0x01) == 0x01;
				}
				
				return result;
			}
			
			set
			{
				lock(this)
				{
					// Each setter changes only its own bit, ORing to set and ANDing with the
					// inverse mask to clear; for example, 0x05 with error cleared becomes 0x04.
					if (value == true)
						m_nStatusWrite |= 0x01;
					else
						m_nStatusWrite &= 0xFE;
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
					result = (m_nStatusWrite & 0x02) == 0x02;
				}
				
				return result;
			}
			
			set
			{
				lock(this)
				{
					if (value == true)
						m_nStatusWrite |= 0x02;
					else
						m_nStatusWrite &= 0xFD;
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
					result = (m_nStatusWrite & 0x04) == 0x04;
				}
				
				return result;
			}
			
			set
			{
				lock(this)
				{
					if (value == true)
						m_nStatusWrite |= 0x04;
					else
						m_nStatusWrite &= 0xFB;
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
					result = (m_nStatusWrite & 0x08) == 0x08;
				}
				
				return result;
			}
			
			set
			{
				lock(this)
				{
					if (value == true)
						m_nStatusWrite |= 0x08;
					else
						m_nStatusWrite &= 0xF7;
				}
			}
		}
		
		public bool writeProtected //Locked.
		{
			get
			{
				bool result;
				
				lock(this)
				{
					result = (m_nStatusWrite & 0x10) == 0x10;
				}
				
				return result;
			}
			
			set
			{
				lock(this)
				{
					if (value == true)
						m_nStatusWrite |= 0x10;
					else
						m_nStatusWrite &= 0xEF;
				}
			}
		}
	}
}
