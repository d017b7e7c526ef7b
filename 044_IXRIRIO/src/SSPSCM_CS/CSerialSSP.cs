using System;
using System.Collections.Generic;
using System.Threading;

namespace IXRIRIO.SSPSCM_CS
{
    /// <summary>
    /// Stellt die Verbindung über RS232 zum Gerät her
    /// </summary>
    class CSerialSSP
    {
        #region Eigenschaften
        byte m_nComPort = 1;                    // RS232-Anschluss
        IntPtr m_hDevice = IntPtr.Zero;         // Handle auf das COM-Device

        /// <summary>
        /// Baudrate der RS232-Schnittstelle. 
        /// </summary>
        UInt32 m_nBaud = 9600;                  // Baudrate der Schnittstelle
        UInt32 m_nTimeout = 1500;                // Timeout
        UInt32 m_nWriteTimeout = 1500;           // Sende Timeout
        UInt32 m_nOpenWaitTime = 50;             // Wartezeit (in ms) zwischen dem Oeffnen des COM-Ports und der Initialisierung
        /// <summary>
        /// Gibt die Baudrate für die RS232 Schnittstelle zurück oder legt diese fest
        /// </summary>
        public UInt32 baud
        {
            get { return m_nBaud; }
            set { m_nBaud = value; }
        }
        /// <summary>
        /// Gibt den Time-Out Wert in Millisekunden an, der für die Serielle Schnittstelle zu verwenden ist        
        /// </summary>
        public UInt32 timeout
        {
            get { return m_nTimeout; }
            set { m_nTimeout = value; m_nWriteTimeout = value; }
        }

        /// <summary>
        /// Timeout, der für das Senden verwendet werden soll
        /// </summary>
        public UInt32 writeTimeout
        {
            get { return m_nWriteTimeout; }
            set { m_nWriteTimeout = value; }
        }

        /// <summary>
        /// Gibt an, welcher Com-Port verwendet werden soll
        /// </summary>
        public byte comPort
        {
            get { return m_nComPort; }
            set { m_nComPort = value; }  // ComPorts 1-255 zulässig
        }

        int m_nManualCommandDelay = 0;          // Zeit (in ms) zwischen dem Senden eines Manual-Commands und der Einhaltung eines Timeouts
        public int manualCommandDelay
        {
           get {return m_nManualCommandDelay; }
           set { m_nManualCommandDelay = (int)value; }
        }
        /// <summary>
        /// Gibt die Wartezeit (in ms) zwischen dem Oeffnen des COM-Ports und der Initialisierung. Sollte >= 50ms sein.
        /// </summary>
        public UInt32 openWaitTime
        {
          get { return m_nOpenWaitTime; }
          set { m_nOpenWaitTime = value; } 
        }
        #endregion

        /// <summary>
        /// Oeffnet die Serielle Schnittstelle
        /// </summary>
        public void openComPort()
        {
          lock (this)
          {
            if (m_hDevice != IntPtr.Zero)
            {
                CSerialPInvoke.CloseHandle(m_hDevice);
                m_hDevice = IntPtr.Zero;
            }
            string sCOM = "COM" + m_nComPort + ":";
            m_hDevice = CSerialPInvoke.CreateFile(sCOM, CSerialPInvoke.GENERIC_READ | CSerialPInvoke.GENERIC_WRITE, 0, IntPtr.Zero, CSerialPInvoke.OPEN_EXISTING, 0, IntPtr.Zero);
            if (m_nComPort >= 10 && m_hDevice.ToInt32() == -1)
            {
              // ab Comport 10 haben diese Schnittstellen ein anderes Format zur Adressierung "\\.\COMn"
              sCOM = "\\\\.\\COM" + m_nComPort;
              m_hDevice = CSerialPInvoke.CreateFile(sCOM, CSerialPInvoke.GENERIC_READ | CSerialPInvoke.GENERIC_WRITE, 0, IntPtr.Zero, CSerialPInvoke.OPEN_EXISTING, 0, IntPtr.Zero);
            }
            if (m_hDevice.ToInt32() == -1)
            {
              m_hDevice = IntPtr.Zero;
              throw (new Exception());
            }

            CSerialPInvoke.SetupComm(m_hDevice, 256, 256);
            CSerialPInvoke.PurgeComm(m_hDevice, CSerialPInvoke.PURGE_TXABORT | CSerialPInvoke.PURGE_RXABORT | CSerialPInvoke.PURGE_TXCLEAR | CSerialPInvoke.PURGE_RXCLEAR);

            CSerialPInvoke.DCB dcbSerialParams;                  // DCB-Struktur wird verwendet, um die Eigenschaften des COM-Handles zu setzen
            CSerialPInvoke.GetCommState(m_hDevice, out dcbSerialParams);

            // Schnittstelle wird nun manuell konfiguriert, damit Flusssteuerung/Handshaking wie gewünscht vorgenommen wird
            dcbSerialParams.BaudRate = m_nBaud;			// Baudrate
            dcbSerialParams.ByteSize = 8;				// 8 bit
            dcbSerialParams.Parity = CSerialPInvoke.NOPARITY;
            dcbSerialParams.StopBits = CSerialPInvoke.ONESTOPBIT;
            dcbSerialParams.fPackedData = 0x1011;		// Transmission flow-control
            dcbSerialParams.wReserved = 0;
            dcbSerialParams.XonLim = 2048;				// min free space in buffer before XON sent
            dcbSerialParams.XoffLim = 512;				// min not-full space in buffer before XOFF sent
            dcbSerialParams.ByteSize = 8;				// Datenbits/Byte
            dcbSerialParams.Parity = CSerialPInvoke.NOPARITY;
            dcbSerialParams.StopBits = 0;				// ONESTOPBIT = 0; TWOSTOPBITS = 2
            dcbSerialParams.XonChar = 0x11;				// Tx and Rx XON character
            dcbSerialParams.XoffChar = 0x13;			// Tx and Rx XOFF character
            dcbSerialParams.ErrorChar = 0;				// error replacement character
            dcbSerialParams.EofChar = 0x0;				// end of input character
            dcbSerialParams.EvtChar = 0x0;				// received event character
            dcbSerialParams.wReserved1 = 0;

            if(!CSerialPInvoke.SetCommState(m_hDevice, ref dcbSerialParams))
            {
                CSerialPInvoke.CloseHandle(m_hDevice);
                m_hDevice = IntPtr.Zero;
                throw(new Exception());
            }

            setTimeout(m_nTimeout);

            // Handle wurde erfolgreich geöffnet, vor dem Verlassen der Funktion wird die Event-Strategie festgelegt
            if(!CSerialPInvoke.SetCommMask(m_hDevice, CSerialPInvoke.EV_RXCHAR))
            {
                CSerialPInvoke.CloseHandle(m_hDevice);
                m_hDevice = IntPtr.Zero;
                throw(new Exception());
            }

            if (m_nOpenWaitTime > 0)
              Thread.Sleep((int)m_nOpenWaitTime);  //nach dem Oeffnen des COM-Ports sollte eine Wartezeit vor der Initialisierung der Schnittstelle liegen
          }
        }

        /// <summary>
        /// Setzt den Timout Wert in der seriellen Schnittstelle
        /// </summary>
        /// <param name="a_nTimeout"> Erwartet werden die Anzahl Millisekunden, bis ein Timeout auftritt</param>
        private void setTimeout(UInt32 a_nTimeout)
        {    
            CSerialPInvoke.COMMTIMEOUTS co = new CSerialPInvoke.COMMTIMEOUTS();
            co.ReadIntervalTimeout = a_nTimeout;
            co.ReadTotalTimeoutMultiplier = 1 + (UInt32)((10.0 / (double)m_nBaud) * 1000.0);
            co.WriteTotalTimeoutMultiplier = 1 + (UInt32)((10.0 / (double)m_nBaud) * 1000.0);
            co.ReadTotalTimeoutConstant = a_nTimeout;
            co.WriteTotalTimeoutConstant = a_nTimeout;   
            if(!CSerialPInvoke.SetCommTimeouts(m_hDevice, ref co))
            {
                CSerialPInvoke.CloseHandle(m_hDevice);
                m_hDevice = IntPtr.Zero;
                throw(new Exception());
            }
        }

        /// <summary>
        /// Schließt die serielle Schnittstelle
        /// </summary>
        public void closeComPort()
        {
          lock (this)
          {
            if(m_hDevice != IntPtr.Zero)
            {
                CSerialPInvoke.CloseHandle(m_hDevice);
                m_hDevice = IntPtr.Zero;
            }
          }
        }

        /// <summary>
        /// Sendet das Kommando an die serielle Schnittstelle und übergibt die Antwort
        /// </summary>
        /// <param name="a_Command"> Bei a_Command handelt es sich um das auszuführende SSP-Kommando. Danach enthält der dort übergebene Array die Antwort des Geräts </param>
        /// <param name="a_bNoResponse"> True, wenn nach dem Senden auf die Geräteantwort verzichtet werden soll</param>
        public bool executeCommand(ref byte[] a_Command, bool a_bNoResponse)
        {

          lock (this)
          {
            if(a_Command.Length < 10)
            {
                throw (new Exception("Die Kommandolänge war <10, was bei SSP nicht zulässig ist."));
            }
            bool bWrite = (a_Command[7] != 1);
            UInt32 nTimeout = (UInt32)m_nTimeout;
            if (bWrite) { nTimeout = (UInt32)m_nWriteTimeout; }
            setTimeout((UInt32)nTimeout);

            System.Threading.Thread.Sleep(50);	// 50ms Pause vor Aufruf des nachfolgenden SerialRead- bzw. SerialWrite-Befehls   

            // Sende Kommando an die serielle Schnittstelle
            byte[] l_Command = new byte[a_Command.Length];
            a_Command.CopyTo(l_Command, (Int32)0);

            UInt32 nBytesWriten;
            if(!CSerialPInvoke.WriteFile(m_hDevice, a_Command, (UInt32)a_Command.Length, out nBytesWriten, IntPtr.Zero))
            {
                return false;
            }
            if(nBytesWriten != (UInt32)a_Command.Length)
            {
                return false;
            }

            // Wenn nur ein Byte eines Input/Output-Command geschickt wird, wird der COM-Port geblockt und die Scriptausführung von IXRIRIO kommt zum Erliegen!!
            UInt32 dwEventMask = 0;
            if(!a_bNoResponse && !CSerialPInvoke.WaitCommEvent(m_hDevice, out dwEventMask, IntPtr.Zero))
            {
                return false;
            }
            if(a_bNoResponse)
            {
                return true;
            }
            // Lese Antwort vom Gerät
            byte[] nOkDefect = new byte[2];
            nOkDefect[0] = a_Command[0];
            nOkDefect[1] = a_Command[1];

            // zur Fehlersicherheit wird nach "nOkDefect" bis zum Ablauf einer Time-Out Frist gesucht
            int i = 0;
            DateTime start = DateTime.Now;
            while (i < 2)
            {
                if ((DateTime.Now - start).TotalMilliseconds > nTimeout)
                {
                    return false;
                }
                byte[] tmp = new byte[1];
                if (!CSerialPInvoke.ReadFile(m_hDevice, tmp, 1, out nBytesWriten, IntPtr.Zero))
                {
                    return false;
                }
                if (nBytesWriten != 1)
                {
                    return false;
                }

                if (tmp[0] == nOkDefect[i])
                {
                    i++;
                }
                else
                {
                    i = 0;
                }
            }
            byte[] l_Header = new byte[4];
            if(!CSerialPInvoke.ReadFile(m_hDevice, l_Header, 4, out nBytesWriten, IntPtr.Zero))
            {
                return false;
            }
            if(nBytesWriten != 4)
            {
                return false;
            }
            byte[] l_Length = new byte[1];
            if(!CSerialPInvoke.ReadFile(m_hDevice, l_Length, 1, out nBytesWriten, IntPtr.Zero))
            {
                return false;
            }
            if(nBytesWriten != 1)
            {
                return false;
            }
            if(l_Length[0] < 4)                         // Kommando zu kurz??
            {
                return false;
            }

            a_Command = new byte[7 + (int)l_Length[0]];								// Kommando + (Ok:|Defect) + Länge
            a_Command[0] = nOkDefect[0];
            a_Command[1] = nOkDefect[1];
            a_Command[2] = l_Header[0];
            a_Command[3] = l_Header[1];
            a_Command[4] = l_Header[2];
            a_Command[5] = l_Header[3];
            a_Command[6] = l_Length[0];
            byte[] l_Data = new byte[(int)l_Length[0]];
            if(!CSerialPInvoke.ReadFile(m_hDevice, l_Data, l_Length[0], out nBytesWriten, IntPtr.Zero))
            {
                return false;
            }
            if(l_Length[0] != nBytesWriten)
            {
                return false;
            }
            for(int t = 0; t < l_Length[0]; t++)
            {
                a_Command[t+7] = l_Data[t];
            }
          }
          return true;
        }

        /// <summary>
        /// Sorgt dafür, dass die Timing-Vorgaben für die serielle Übertragung eingehalten werden
        /// </summary>
        /// <param name="a_nUs"> Timing-Vorgabe in µs</param>
        public void sleepUs(long a_nUs)
        {
            long l = a_nUs/1000;
            if(l == 0)
            {
                l = 1;
            }
            System.Threading.Thread.Sleep((int)l);
        }
    }
}
