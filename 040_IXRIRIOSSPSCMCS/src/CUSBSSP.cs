/*
 * USB transport for the hardware layer, driving the device through the FT_ functions wrapped by
 * CFT232RPInvoke. openConnectionInternal finds the requested device by its description, opens it
 * into m_hDevice and sets baud, DTR, 8 data bits, 1 stop bit, no parity and a purge; the other
 * methods then use that handle. Opening failures throw, while send and receive failures log and
 * return false, and a failed receive also reports a timeout to the serial layer.
 */
using System;
using System.Text;

using IXRIRIO.PureBaseTools;
using IXRIRIO.CommunicationUtils.Exceptions;


namespace IXRIRIO.SSPSCM_CS
{
	class CUSBSSP : CHardwareSSP
	{
		private IntPtr m_hDevice = IntPtr.Zero;

		internal CUSBSSP(CSerialSSP a_SerialSSP)
			: base(a_SerialSSP)
		{}

		internal override void openConnectionInternal()
		{
			// the connection text from its fourth character on is a zero-based index among
			// matching devices; int.Parse throws when it is not a number.
			int nUsbCounter = int.Parse(m_serialSSP.connection.Substring(3));
			int nUsbPort = -1;

			uint nNumDevs;
			CFT232RPInvoke.FT_STATUS ftStatus = CFT232RPInvoke.FT_CreateDeviceInfoList(out nNumDevs);
			if (ftStatus != CFT232RPInvoke.FT_STATUS.FT_OK)
			{
				throw new CUnableToOpenComException(this);
			}
			// matches count down the index: with 1, the first match lowers it to 0 and the second
			// match is chosen; devices whose detail query fails are not counted.
			for (int i = 0; i < nNumDevs; i++)
			{
				uint flags;
				uint nId;
				uint nType;
				uint nLocId;
				StringBuilder strSerialNr = new StringBuilder(128);
				StringBuilder strDescription = new StringBuilder(128);
				IntPtr hFTHandle;

				ftStatus = CFT232RPInvoke.FT_GetDeviceInfoDetail((uint)i, out flags, out nType, out nId, out nLocId, strSerialNr, strDescription, out hFTHandle);
				if (ftStatus == CFT232RPInvoke.FT_STATUS.FT_OK)
				{
					// ToUpper makes the description compare ignore case.
					if (strDescription.ToString().ToUpper() == "IXRIRIO USB DEVICE")
					{
						if (nUsbCounter == 0)
						{
							nUsbPort = i;
							break;
						}
						nUsbCounter--;
					}
				}
			}
			// fewer matching devices than the index asks for.
			if (nUsbPort < 0)
			{
				throw new CUnableToOpenComException(this);
			}
			ftStatus = CFT232RPInvoke.FT_Open(nUsbPort, out m_hDevice);
			if (ftStatus != CFT232RPInvoke.FT_STATUS.FT_OK)
			{
				throw new CUnableToOpenComException(this);
			}
			// once the device is open, any setup failure closes it and resets the handle before
			// rethrowing the original exception.
			try
			{
				ftStatus = CFT232RPInvoke.FT_SetBaudRate(m_hDevice, m_serialSSP.baud);
				if (ftStatus != CFT232RPInvoke.FT_STATUS.FT_OK)
				{
					throw new CComProtokollErrorException(this);
				}
				ftStatus = CFT232RPInvoke.FT_SetDtr(m_hDevice);
				if (ftStatus != CFT232RPInvoke.FT_STATUS.FT_OK)
				{
					throw new CComProtokollErrorException(this);
				}
				ftStatus = CFT232RPInvoke.FT_SetDataCharacteristics(m_hDevice, CFT232RPInvoke.FT_DATA_BITS.FT_BITS_8, CFT232RPInvoke.FT_STOP_BITS.FT_STOP_BITS_1, CFT232RPInvoke.FT_PARITY.FT_PARITY_NONE);
				if (ftStatus != CFT232RPInvoke.FT_STATUS.FT_OK)
				{
					throw new CComProtokollErrorException(this);
				}
				// discards bytes pending in both directions so the first exchange starts empty.
				ftStatus = CFT232RPInvoke.FT_Purge(m_hDevice, CFT232RPInvoke.FT_PURGE_RX + CFT232RPInvoke.FT_PURGE_TX);
				if (ftStatus != CFT232RPInvoke.FT_STATUS.FT_OK)
				{
					throw new CComProtokollErrorException(this);
				}
			}
			catch (Exception)
			{
				CFT232RPInvoke.FT_Close(m_hDevice);
				m_hDevice = IntPtr.Zero;
				throw;
			}
		}

		internal override void closeConnectionInternal()
		{
			if (m_hDevice != IntPtr.Zero)
			{
				CFT232RPInvoke.FT_Close(m_hDevice);
				m_hDevice = IntPtr.Zero;
			}
		}

		internal override void setTimeout(uint a_nTimeout)
		{
			// the same value serves as read and write timeout.
			CFT232RPInvoke.FT_STATUS ftStatus = CFT232RPInvoke.FT_SetTimeouts(m_hDevice, a_nTimeout, a_nTimeout);
			if (ftStatus != CFT232RPInvoke.FT_STATUS.FT_OK)
			{
				throw new CComProtokollErrorException(this);
			}
		}

		/// <summary>
		/// returns false only on a driver error; it purges only when received bytes are waiting.
		/// </summary>
		internal override bool clearCommunication()
		{
			uint nRxBytes = 0;
			CFT232RPInvoke.FT_STATUS ftStatus = CFT232RPInvoke.FT_GetQueueStatus(m_hDevice, out nRxBytes);
			if (ftStatus != CFT232RPInvoke.FT_STATUS.FT_OK)
			{
				return false;
			}
			if (nRxBytes != 0)
			{
				ftStatus = CFT232RPInvoke.FT_Purge(m_hDevice, CFT232RPInvoke.FT_PURGE_RX + CFT232RPInvoke.FT_PURGE_TX);
				if (ftStatus != CFT232RPInvoke.FT_STATUS.FT_OK)
				{
					return false;
				}
			}
			return true;
		}

		internal override bool sendData(byte[] a_nData)
		{
			uint nWritten = 0;
			CFT232RPInvoke.FT_STATUS ftStatus = CFT232RPInvoke.FT_Write(m_hDevice, a_nData, (uint)a_nData.Length, out nWritten);
			// a partial write counts as a failure.
			if ((ftStatus != CFT232RPInvoke.FT_STATUS.FT_OK) || (nWritten != a_nData.Length))
			{
				m_serialSSP.getLog().addLogLine("sendData to device FAILED !", 1);
				return false;
			}
			return true;
		}

		internal override bool receiveData(byte[] a_nArray, uint a_nCount)
		{
			uint nRead;
			CFT232RPInvoke.FT_STATUS ftStatus = CFT232RPInvoke.FT_Read(m_hDevice, a_nArray, a_nCount, out nRead);
			// a short read within the timeout is treated as a timeout and reported with the
			// current time.
			if ((ftStatus != CFT232RPInvoke.FT_STATUS.FT_OK) || (nRead != a_nCount))
			{
				m_serialSSP.onTimeout(CPerformanceCounter.getAbsoluteMS());
				m_serialSSP.getLog().addLogLine("receiveData from device FAILED !", 1);
				return false;
			}
			return true;
		}
	}
}
