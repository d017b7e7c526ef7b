using System;
using IXRIRIO.SSPSCM_CS;
using IXRIRIO.CommunicationUtils.Exceptions;
using IXRIRIO.PureBaseTools;

namespace IXRIRIO.SSPSCM_CS
{
    /// <summary>
    /// Implementation of RS232 ssp.
    /// </summary>
    internal class CRS232SSP:CHardwareSSP
	{
		/// <summary>
		/// The device handle.
		/// </summary>
		private IntPtr m_hDevice = IntPtr.Zero;
		/// <summary>
		/// constructor.
		/// </summary>
		/// <param name="a_SerialSSP">the SerialSSP object to use.</param>
		internal CRS232SSP(CSerialSSP a_SerialSSP):base(a_SerialSSP)
		{
		}
        #region hardwarestuff
        /// <summary>
        /// Open internal hardware.
        /// </summary>
		internal override void openConnectionInternal()
		{
			Byte nPort = Byte.Parse(m_serialSSP.connection);
			String strCom = "COM"+nPort+":";
			m_hDevice = CSerialPInvoke.CreateFile( 
				strCom, 
				CSerialPInvoke.GENERIC_READ | CSerialPInvoke.GENERIC_WRITE,
				0,
				IntPtr.Zero,
				CSerialPInvoke.OPEN_EXISTING,
				0,
				IntPtr.Zero);	// not needed

			// ports above COM9 need the device namespace prefix
			if(nPort>=10 && m_hDevice.ToInt32()==-1)
			{
				strCom = "\\\\.\\COM"+nPort.ToString();
				m_hDevice = CSerialPInvoke.CreateFile( 
					strCom, 
					CSerialPInvoke.GENERIC_READ | CSerialPInvoke.GENERIC_WRITE,
					0,
					IntPtr.Zero,
					CSerialPInvoke.OPEN_EXISTING,
					0,
					IntPtr.Zero);
			}
			
			if(m_hDevice.ToInt32()==-1)
			{
				m_hDevice = IntPtr.Zero;
				throw new CUnableToOpenComException(this);
			}

			CSerialPInvoke.SetupComm(m_hDevice, 256, 256); // set buffer sizes
            CSerialPInvoke.PurgeComm(m_hDevice, (CSerialPInvoke.PURGE_TXABORT | // kill pending (e.g. overlapped) write 
                                             CSerialPInvoke.PURGE_RXABORT |
                                              CSerialPInvoke.PURGE_TXCLEAR | // clear send buffer (discards data)
                                               CSerialPInvoke.PURGE_RXCLEAR)); // clear recv buffer (discards data)
			CSerialPInvoke.DCB port_config;
			CSerialPInvoke.GetCommState(m_hDevice, out port_config);
			port_config.BaudRate		= m_serialSSP.baud;
			port_config.ByteSize		= 8;
			port_config.Parity			= 0;
			port_config.StopBits		= 0;
			port_config.fPackedData		=
										CSerialPInvoke.fBinary	|	// turn on
										CSerialPInvoke.fRtsEnable |	// turn on
										CSerialPInvoke.fDtrEnable;	//turn on
			// Set the no IO context stuff.
			port_config.wReserved		= 0;
			port_config.XonLim			= 2048;	// number of bytes before XOff
			port_config.XoffLim			= 512;	// number of bytes before XOn
			port_config.ByteSize		= 8;	// 8 bits per byte
			port_config.Parity			= 0;	// no parity
			port_config.StopBits		= 0;	// 1 stop bit
			port_config.XonChar			= 17;	// not used
			port_config.XoffChar		= 19;	// not used
			port_config.ErrorChar		= 0;	// not used
			port_config.EofChar			= 0;	// not used
			port_config.EvtChar			= 0;	// not used
			port_config.wReserved1		= 0;	// not used

			if(!CSerialPInvoke.SetCommState(m_hDevice, ref port_config)) 
            {
				CSerialPInvoke.CloseHandle(m_hDevice);
				m_hDevice = IntPtr.Zero;
				throw new CComProtokollErrorException(this);
			}
            if (!CSerialPInvoke.SetCommMask(m_hDevice, 4))
            {
                CSerialPInvoke.CloseHandle(m_hDevice);
                m_hDevice = IntPtr.Zero;
                throw new CComProtokollErrorException(this);
            }
		}
		/// <summary>
		/// Close hardware.
		/// </summary>
		internal override void closeConnectionInternal()
		{
			lock(this)
			{
				if(m_hDevice!=IntPtr.Zero) 
				{
					CSerialPInvoke.CloseHandle(m_hDevice);
					m_hDevice = IntPtr.Zero;
				}
			}
		}

		/// <summary>
		/// Set timeout for hardware.
		/// </summary>
		/// <param name="a_nTimeout">Timeout time.</param>
		internal override void setTimeout(UInt32 a_nTimeout)
		{
			CSerialPInvoke.COMMTIMEOUTS com_timeout = new CSerialPInvoke.COMMTIMEOUTS();
			com_timeout.ReadIntervalTimeout = a_nTimeout;
			com_timeout.ReadTotalTimeoutMultiplier = (UInt32)(1.0 + (10.0/((double)m_serialSSP.baud)) * 1000.0);
			com_timeout.WriteTotalTimeoutMultiplier = (UInt32)(1.0 + (10.0/((double)m_serialSSP.baud)) * 1000.0);
			com_timeout.ReadTotalTimeoutConstant = a_nTimeout;
			com_timeout.WriteTotalTimeoutConstant = a_nTimeout;
			if(!CSerialPInvoke.SetCommTimeouts(m_hDevice, ref com_timeout)) 
			{
				CSerialPInvoke.CloseHandle(m_hDevice);
				m_hDevice = IntPtr.Zero;
				throw new CComProtokollErrorException(this);
			}
		}
        /// <summary>
        /// Clear communication.
        /// </summary>
        /// <returns>true at success.</returns>
		internal override Boolean clearCommunication()
		{
			// clear com error
			Int32 nDummy = 0;
            CSerialPInvoke.COMSTAT stat = new CSerialPInvoke.COMSTAT();
			if(CSerialPInvoke.ClearCommError(m_hDevice,ref nDummy,ref stat))
			{
				while(stat.cbInQue>0)
				{
                    Byte[] nBuffer = new Byte[stat.cbInQue];
					UInt32 nReadSize = 0;
					Boolean bRead = CSerialPInvoke.ReadFile(m_hDevice,nBuffer,stat.cbInQue,out nReadSize,IntPtr.Zero);
					
					// -> throw away incoming bytes
					if(bRead==false||nReadSize!=stat.cbInQue)
					{
						m_serialSSP.getLog().addLogLine("SerialSSP::executeCommand() send to device FAILED ! Could not read Noise !",(byte)IXRIRIO.PureBaseTools.CLog.InformationTypeEnum.IT_ERROR);
						return false;
					}
					else
					{
						m_serialSSP.onNoiseData(new CMonitorDataset(nBuffer,CPerformanceCounter.getAbsoluteMS(),CPerformanceCounter.getAbsoluteMS()));
						m_serialSSP.getLog().addLogLine("SerialSSP::executeCommand() Noise received before sending data to device. Skipping...",(byte)IXRIRIO.PureBaseTools.CLog.InformationTypeEnum.IT_ERROR);
						if(CSerialPInvoke.ClearCommError(m_hDevice,ref nDummy,ref stat)==false)
							break;
					}
				}
			}
			return true;
		}
        /// <summary>
        /// Send data to device.
        /// </summary>
        /// <param name="a_nData">data to send.</param>
        /// <returns>true at success.</returns>
		internal override Boolean sendData(Byte[] a_nData)
		{
			UInt32 nBytesWritten;
            if (!CSerialPInvoke.WriteFile(m_hDevice, a_nData, (uint)a_nData.Length, out nBytesWritten, IntPtr.Zero))
            {
                m_serialSSP.getLog().addLogLine("sendData to device FAILED !", (byte)IXRIRIO.PureBaseTools.CLog.InformationTypeEnum.IT_ERROR);
                return false;
            }
            if (nBytesWritten != (uint)a_nData.Length)
            { 
				m_serialSSP.getLog().addLogLine("sendData to device FAILED !" ,(byte)IXRIRIO.PureBaseTools.CLog.InformationTypeEnum.IT_ERROR);
				return false;
			}
			return true;
		}
        /// <summary>
        /// Receive data from device.
        /// </summary>
        /// <param name="a_nArray">out data.</param>
        /// <param name="a_nCount">amount of data to read.</param>
        /// <returns>true at success.</returns>
        internal override Boolean receiveData(Byte[] a_nArray, UInt32 a_nCount)
        {
            UInt32 nBytesRead;
            // -> read data
            if (!CSerialPInvoke.ReadFile(m_hDevice, a_nArray, a_nCount, out nBytesRead, IntPtr.Zero))
            {
                // we call the event onTimeout of the serial ssp.
                m_serialSSP.onTimeout(CPerformanceCounter.getAbsoluteMS());
                m_serialSSP.getLog().addLogLine("receiveData from device FAILED !", (byte)IXRIRIO.PureBaseTools.CLog.InformationTypeEnum.IT_ERROR);
                return false;
            }
            if (nBytesRead != a_nCount)
            {
                m_serialSSP.onTimeout(CPerformanceCounter.getAbsoluteMS());
                m_serialSSP.getLog().addLogLine("receiveData from device FAILED !", (byte)IXRIRIO.PureBaseTools.CLog.InformationTypeEnum.IT_ERROR);
                return false;
            }
            return true;
        }
        #endregion
	}
}
