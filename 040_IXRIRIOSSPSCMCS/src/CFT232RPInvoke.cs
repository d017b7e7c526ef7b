/*
 * Declares the managed entry points into the native ftd2xx.dll serial/USB library, along with the
 * flag constants, device and status enums, and EEPROM data layout its calls expect. A caller
 * obtains a device handle as an IntPtr from FT_Open or FT_OpenEx, passes that handle to the
 * configuration, I/O and EEPROM functions, and finally hands it to FT_Close. Every imported
 * function reports its outcome as an FT_STATUS value, never by exception. The ft_program_data
 * class is marshalled into the native EEPROM calls. It owns four unmanaged string buffers that
 * stay allocated until Dispose.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace IXRIRIO.SSPSCM_CS
{
    class CFT232RPInvoke
    {
        /// <summary>
        /// Values for the Flags argument of FT_OpenEx: the string overload suits the serial-number
        /// and description modes, the int overload the location mode.
        /// </summary>
        public const uint FT_OPEN_BY_SERIAL_NUMBER = 1;
        public const uint FT_OPEN_BY_DESCRIPTION = 2;
        public const uint FT_OPEN_BY_LOCATION = 4;

        /// <summary>
        /// The list flags use only the top three bits, so they can be OR-ed with the open modes (1,
        /// 2, 4) without overlap; FT_LIST_MASK works out to 0x80000000 | 0x40000000 | 0x20000000 =
        /// 0xE0000000, which isolates them.
        /// </summary>
        public const uint FT_LIST_NUMBER_ONLY = 0x80000000;
        public const uint FT_LIST_BY_INDEX = 0x40000000;
        public const uint FT_LIST_ALL = 0x20000000;
        public const uint FT_LIST_MASK = (FT_LIST_NUMBER_ONLY | FT_LIST_BY_INDEX | FT_LIST_ALL);

        /// <summary>
        /// These are codes for the StopBits byte of FT_SetDataCharacteristics, not counts: one stop
        /// bit is 0, and two stop bits is 2.
        /// </summary>
        public const byte FT_STOP_BITS_1 = 0;
        public const byte FT_STOP_BITS_1_5 = 1;
        public const byte FT_STOP_BITS_2 = 2;

        /// <summary>
        /// Codes for the Parity byte of FT_SetDataCharacteristics.
        /// </summary>
        public const byte FT_PARITY_NONE = 0;
        public const byte FT_PARITY_ODD = 1;
        public const byte FT_PARITY_EVEN = 2;
        public const byte FT_PARITY_MARK = 3;
        public const byte FT_PARITY_SPACE = 4;

        /// <summary>
        /// The nested classes repeat a few values under grouping names. FT_STOP_BITS.FT_STOP_BITS_1
        /// and FT_PARITY.FT_PARITY_NONE equal the outer constants of the same name (both 0).
        /// FT_BITS_8 is a literal word length of 8, unlike the stop-bit and parity codes.
        /// </summary>
        public class FT_DATA_BITS
        {
            public const byte FT_BITS_8 = 8;
        }
        public class FT_STOP_BITS
        {
            public const byte FT_STOP_BITS_1 = 0;
        }
        public class FT_PARITY
        {
            public const byte FT_PARITY_NONE = 0;
        }

        /// <summary>
        /// Values for FT_SetFlowControl. Its parameter is UInt16 while these are uint, and C# has
        /// no implicit constant conversion from uint to ushort, so call sites need an explicit cast
        /// (the largest value, 0x400, fits).
        /// </summary>
        public const uint FT_FLOW_NONE = 0;
        public const uint FT_FLOW_RTS_CTS = 0x100;
        public const uint FT_FLOW_DTR_DSR = 0x200;
        public const uint FT_FLOW_XON_XOFF = 0x400;

        /// <summary>
        /// Purge bits can be combined: FT_PURGE_RX | FT_PURGE_TX = 3 clears both directions in one
        /// FT_Purge call.
        /// </summary>
        public const uint FT_PURGE_RX = 1;
        public const uint FT_PURGE_TX = 2;

        /// <summary>
        /// Bits for the Mask argument of FT_SetEventNotification; OR them to watch both kinds of
        /// event.
        /// </summary>
        public const uint FT_EVENT_RXCHAR = 1;
        public const uint FT_EVENT_MODEM_STATUS = 2;

        /// <summary>
        /// Defaults meant for the ReadTimeout and WriteTimeout arguments of FT_SetTimeouts.
        /// </summary>
        public const uint FT_DEFAULT_RX_TIMEOUT = 300;
        public const uint FT_DEFAULT_TX_TIMEOUT = 300;

        /// <summary>
        /// The members are numbered implicitly from 0 (BM = 0 up to 232R = 5). FT_GetDeviceInfo
        /// writes the native int straight into this enum through ref, so reordering or inserting a
        /// member changes how every returned device type reads.
        /// </summary>
        public enum FT_DEVICE : int
        {
            FT_DEVICE_BM,
            FT_DEVICE_AM,
            FT_DEVICE_100AX,
            FT_DEVICE_UNKNOWN,
            FT_DEVICE_2232C,
            FT_DEVICE_232R
        }

        /// <summary>
        /// Only FT_OK is given a value; the rest count up from it. So FT_INVALID_BAUD_RATE is 7,
        /// FT_DEVICE_NOT_OPENED_FOR_ERASE is 8 and FT_OTHER_ERROR is 18. The numbering must match
        /// the native return codes, so a member added mid-list would shift every later code.
        /// </summary>
        public enum FT_STATUS: int
        {
            FT_OK = 0,
            FT_INVALID_HANDLE,
            FT_DEVICE_NOT_FOUND,
            FT_DEVICE_NOT_OPENED,
            FT_IO_ERROR,
            FT_INSUFFICIENT_RESOURCES,
            FT_INVALID_PARAMETER,
            FT_INVALID_BAUD_RATE,

            FT_DEVICE_NOT_OPENED_FOR_ERASE,
            FT_DEVICE_NOT_OPENED_FOR_WRITE,
            FT_FAILED_TO_WRITE_DEVICE,
            FT_EEPROM_READ_FAILED,
            FT_EEPROM_WRITE_FAILED,
            FT_EEPROM_ERASE_FAILED,
            FT_EEPROM_NOT_PRESENT,
            FT_EEPROM_NOT_PROGRAMMED,
            FT_INVALID_ARGS,
            FT_NOT_SUPPORTED,
            FT_OTHER_ERROR
     }

        /// <summary>
        /// CharSet.Ansi on every import makes string and StringBuilder parameters marshal as
        /// single-byte ANSI text.
        /// </summary>
        [DllImport("ftd2xx.dll", CharSet = CharSet.Ansi)]
        public static extern FT_STATUS FT_Open(int deviceNumber, out IntPtr pHandle);
        /// <summary>
        /// The two FT_OpenEx overloads bind the same native entry point. The string form passes a
        /// pointer to ANSI text and the int form passes the number itself, so the overload must
        /// agree with the Flags value chosen.
        /// </summary>
        [DllImport("ftd2xx.dll", CharSet = CharSet.Ansi)]
        public static extern FT_STATUS FT_OpenEx(string pArg1, UInt32 Flags, out IntPtr pHandle);
        [DllImport("ftd2xx.dll", CharSet = CharSet.Ansi)]
        public static extern FT_STATUS FT_OpenEx(int pArg1, UInt32 Flags, out IntPtr pHandle);
        /// <summary>
        /// This overload hands back a count in nCount with pArg2 as a raw pointer. The
        /// StringBuilder overload instead fetches one entry by nIndex into a buffer whose size is
        /// the builder's Capacity, so set Capacity before calling.
        /// </summary>
        [DllImport("ftd2xx.dll", CharSet = CharSet.Ansi)]
        public static extern FT_STATUS FT_ListDevices(out uint nCount, IntPtr pArg2, uint Flags);
        [DllImport("ftd2xx.dll", CharSet = CharSet.Ansi)]
        public static extern FT_STATUS FT_ListDevices(uint nIndex, [Out] StringBuilder pArg2, uint Flags);

        [DllImport("ftd2xx.dll", CharSet = CharSet.Ansi)]
        public static extern FT_STATUS FT_Close(IntPtr ftHandle);
        /// <summary>
        /// [Out] copies what native code wrote back into lpBuffer, which must hold at least
        /// nBufferSize bytes. Use lpBytesReturned, not nBufferSize, as the count of valid bytes.
        /// </summary>
        [DllImport("ftd2xx.dll", CharSet = CharSet.Ansi)]
        public static extern FT_STATUS FT_Read(IntPtr ftHandle, [Out] Byte[] lpBuffer, UInt32 nBufferSize, out UInt32 lpBytesReturned);
        /// <summary>
        /// Only the first nBufferSize bytes of lpBuffer are offered. lpBytesWritten reports how
        /// many were actually taken, which callers should check against what they sent.
        /// </summary>
        [DllImport("ftd2xx.dll", CharSet = CharSet.Ansi)]
        public static extern FT_STATUS FT_Write(IntPtr ftHandle, Byte[] lpBuffer, UInt32 nBufferSize, out UInt32 lpBytesWritten);
        [DllImport("ftd2xx.dll", CharSet = CharSet.Ansi)]
        public static extern FT_STATUS FT_SetBaudRate(IntPtr ftHandle, UInt32 BaudRate);
        [DllImport("ftd2xx.dll", CharSet = CharSet.Ansi)]
        public static extern FT_STATUS FT_SetDataCharacteristics(IntPtr ftHandle, Byte WordLength, Byte StopBits, Byte Parity);
        /// <summary>
        /// FlowControl takes the FT_FLOW_* values cast to UInt16. XonChar and XoffChar are passed
        /// alongside every mode.
        /// </summary>
        [DllImport("ftd2xx.dll", CharSet = CharSet.Ansi)]
        public static extern FT_STATUS FT_SetFlowControl(IntPtr ftHandle, UInt16 FlowControl, Byte XonChar, Byte XoffChar);
        [DllImport("ftd2xx.dll", CharSet = CharSet.Ansi)]
        public static extern FT_STATUS FT_ResetDevice(IntPtr ftHandle);
        [DllImport("ftd2xx.dll", CharSet = CharSet.Ansi)]
        public static extern FT_STATUS FT_SetDtr(IntPtr ftHandle);
        [DllImport("ftd2xx.dll", CharSet = CharSet.Ansi)]
        public static extern FT_STATUS FT_ClrDtr(IntPtr ftHandle);
        [DllImport("ftd2xx.dll", CharSet = CharSet.Ansi)]
        public static extern FT_STATUS FT_SetRts(IntPtr ftHandle);
        [DllImport("ftd2xx.dll", CharSet = CharSet.Ansi)]
        public static extern FT_STATUS FT_ClrRts(IntPtr ftHandle);
        [DllImport("ftd2xx.dll", CharSet = CharSet.Ansi)]
        public static extern FT_STATUS FT_GetModemStatus(IntPtr ftHandle, out uint pModemStatus);
        [DllImport("ftd2xx.dll", CharSet = CharSet.Ansi)]
        public static extern FT_STATUS FT_SetChars(IntPtr ftHandle, Byte EventChar, Byte EventCharEnabled, Byte ErrorChar, Byte ErrorCharEnabled);
        [DllImport("ftd2xx.dll", CharSet = CharSet.Ansi)]
        public static extern FT_STATUS FT_Purge(IntPtr ftHandle, UInt32 Mask);
        [DllImport("ftd2xx.dll", CharSet = CharSet.Ansi)]
        public static extern FT_STATUS FT_SetTimeouts(IntPtr ftHandle, UInt32 ReadTimeout, UInt32 WriteTimeout);
        /// <summary>
        /// The receive-queue count returned here can size the buffer for a following FT_Read.
        /// </summary>
        [DllImport("ftd2xx.dll", CharSet = CharSet.Ansi)]
        public static extern FT_STATUS FT_GetQueueStatus(IntPtr ftHandle, out UInt32 dwRxBytes);
        [DllImport("ftd2xx.dll", CharSet = CharSet.Ansi)]
        public static extern FT_STATUS FT_SetEventNotification(IntPtr ftHandle, UInt32 Mask, IntPtr Param);
        /// <summary>
        /// One call returns the receive count, the transmit count and the event word together
        /// through three out parameters.
        /// </summary>
        [DllImport("ftd2xx.dll", CharSet = CharSet.Ansi)]
        public static extern FT_STATUS FT_GetStatus(IntPtr ftHandle, out UInt32 dwRxBytes, out UInt32 dwTxBytes, out UInt32 dwEventDWord);
        [DllImport("ftd2xx.dll", CharSet = CharSet.Ansi)]
        public static extern FT_STATUS FT_SetBreakOn(IntPtr ftHandle);
        [DllImport("ftd2xx.dll", CharSet = CharSet.Ansi)]
        public static extern FT_STATUS FT_SetBreakOff(IntPtr ftHandle);
        [DllImport("ftd2xx.dll", CharSet = CharSet.Ansi)]
        public static extern FT_STATUS FT_SetWaitMask(IntPtr ftHandle, UInt32 Mask);
        [DllImport("ftd2xx.dll", CharSet = CharSet.Ansi)]
        public static extern FT_STATUS FT_WaitOnMask(IntPtr ftHandle, out UInt32 Mask);
        [DllImport("ftd2xx.dll", CharSet = CharSet.Ansi)]
        public static extern FT_STATUS FT_GetEventStatus(IntPtr ftHandle, out UInt32 dwEventDWord);


        /// <summary>
        /// Sequential layout makes the marshaller lay the fields out in declaration order to match
        /// the native program-data structure. Changing any field's order or width (Byte versus
        /// UInt16) shifts every later offset. Being a class, it is passed by reference, and [In,
        /// Out] on the imports copies it both ways.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public class ft_program_data: IDisposable
        {
            public UInt32 Signature1;
            /// <summary>
            /// Field initializers run before the constructor body, so every new instance starts
            /// with Signature1 = 0, Signature2 = 0xffffffff and Version = 2.
            /// </summary>
            public UInt32 Signature2 = 0xffffffff;
            public UInt32 Version = 2;

            public UInt16 VendorId;
            public UInt16 ProductId;


            /// <summary>
            /// These pointers occupy the slots where the native structure holds its string
            /// pointers. The marshaller passes them as raw addresses, so native code reads and
            /// writes the unmanaged buffers they point at. Managed code reaches them only through
            /// the string properties.
            /// </summary>
            private IntPtr m_Manufacturer;
            private IntPtr m_ManufacturerId;
            private IntPtr m_Description;
            private IntPtr m_SerialNumber;

            public UInt16 MaxPower;
            public UInt16 PnP;
            public UInt16 SelfPowered;
            public UInt16 RemoteWakeup;

            public Byte Rev4;
            public Byte IsoIn;
            public Byte IsoOut;
            public Byte PullDownEnable;
            public Byte SerNumEnable;
            public Byte USBVersionEnable;
            /// <summary>
            /// A UInt16 after an odd run of Byte fields picks up alignment padding under sequential
            /// layout, which is one more reason field widths must stay as declared.
            /// </summary>
            public UInt16 USBVersion;

            public Byte Rev5;
            public Byte IsoInA;
            public Byte IsoInB;
            public Byte IsoOutA;
            public Byte IsoOutB;
            public Byte PullDownEnable5;
            public Byte SerNumEnable5;
            public Byte USBVersionEnable5;
            public UInt16 USBVersion5;
            public Byte AIsHighCurrent;
            public Byte BIsHighCurrent;
            public Byte IFAIsFifo;
            public Byte IFAIsFifoTar;
            public Byte IFAIsFastSer;
            public Byte AIsVCP;
            public Byte IFBIsFifo;
            public Byte IFBIsFifoTar;
            public Byte IFBIsFastSer;
            public Byte BIsVCP;

            public Byte UseExtOsc;
            public Byte HighDriveIOs;
            public Byte EndpointSize;
            public Byte PullDownEnableR;
            public Byte SerNumEnableR;
            public Byte InvertTXD;
            public Byte InvertRXD;
            public Byte InvertRTS;
            public Byte InvertCTS;
            public Byte InvertDTR;
            public Byte InvertDSR;
            public Byte InvertDCD;
            public Byte InvertRI;
            public Byte Cbus0;
            public Byte Cbus1;
            public Byte Cbus2;
            public Byte Cbus3;
            public Byte Cbus4;
            public Byte RIsVCP;

            /// <summary>
            /// Every public field is compared, and the four strings are compared by text through
            /// their properties, not by pointer. Two instances with separate buffers holding equal
            /// text are therefore equal. The &amp;= chain evaluates all comparisons without
            /// short-circuiting. A null or foreign-typed obj fails the `is` test and returns false.
            /// </summary>
            public override bool Equals(object obj)
            {
                if (!(obj is CFT232RPInvoke.ft_program_data) )
                {
                    return false;
                }
                ft_program_data pd = (ft_program_data)obj;
                bool equals = true;
                equals &= (AIsHighCurrent == pd.AIsHighCurrent);
                equals &= (AIsVCP == pd.AIsVCP);
                equals &= (BIsHighCurrent == pd.BIsHighCurrent);
                equals &= (BIsVCP == pd.BIsVCP);
                equals &= (Cbus0 == pd.Cbus0);
                equals &= (Cbus1 == pd.Cbus1);
                equals &= (Cbus2 == pd.Cbus2);
                equals &= (Cbus3 == pd.Cbus3);
                equals &= (Cbus4 == pd.Cbus4);
                // Each property read copies the unmanaged text into a new managed string, so
                // string == compares contents.
                equals &= (Description == pd.Description);
                equals &= (EndpointSize == pd.EndpointSize);
                equals &= (HighDriveIOs == pd.HighDriveIOs);
                equals &= (IFAIsFastSer == pd.IFAIsFastSer);
                equals &= (IFAIsFifo == pd.IFAIsFifo);
                equals &= (IFAIsFifoTar == pd.IFAIsFifoTar);
                equals &= (IFBIsFastSer == pd.IFBIsFastSer);
                equals &= (IFBIsFifo == pd.IFBIsFifo);
                equals &= (IFBIsFifoTar == pd.IFBIsFifoTar);
                equals &= (InvertCTS == pd.InvertCTS);
                equals &= (InvertDCD == pd.InvertDCD);
                equals &= (InvertDSR == pd.InvertDSR);
                equals &= (InvertDTR == pd.InvertDTR);
                equals &= (InvertRI == pd.InvertRI);
                equals &= (InvertRTS == pd.InvertRTS);
                equals &= (InvertRXD == pd.InvertRXD);
                equals &= (InvertTXD == pd.InvertTXD);
                equals &= (IsoIn == pd.IsoIn);
                equals &= (IsoInA == pd.IsoInA);
                equals &= (IsoInB == pd.IsoInB);
                equals &= (IsoOut == pd.IsoOut);
                equals &= (IsoOutA == pd.IsoOutA);
                equals &= (IsoOutB == pd.IsoOutB);
                equals &= (Manufacturer == pd.Manufacturer);
                equals &= (ManufacturerId == pd.ManufacturerId);
                equals &= (MaxPower == pd.MaxPower);
                equals &= (PnP == pd.PnP);
                equals &= (ProductId == pd.ProductId);
                equals &= (PullDownEnable == pd.PullDownEnable);
                equals &= (PullDownEnable5 == pd.PullDownEnable5);
                equals &= (PullDownEnableR == pd.PullDownEnableR);
                equals &= (RemoteWakeup == pd.RemoteWakeup);
                equals &= (Rev4 == pd.Rev4);
                equals &= (Rev5 == pd.Rev5);
                equals &= (RIsVCP == pd.RIsVCP);
                equals &= (SelfPowered == pd.SelfPowered);
                equals &= (SerialNumber == pd.SerialNumber);
                equals &= (SerNumEnable == pd.SerNumEnable);
                equals &= (SerNumEnable5 == pd.SerNumEnable5);
                equals &= (SerNumEnableR == pd.SerNumEnableR);
                equals &= (Signature1 == pd.Signature1);
                equals &= (Signature2 == pd.Signature2);
                equals &= (USBVersion == pd.USBVersion);
                equals &= (USBVersion5 == pd.USBVersion5);
                equals &= (USBVersionEnable == pd.USBVersionEnable);
                equals &= (USBVersionEnable5 == pd.USBVersionEnable5);
                equals &= (UseExtOsc == pd.UseExtOsc);
                equals &= (VendorId == pd.VendorId);
                equals &= (Version == pd.Version);
                return equals;
            }

           
            /// <summary>
            /// The buffers are 32 bytes for Manufacturer, 16 for ManufacturerId and 64 each for
            /// Description and SerialNumber. These are the addresses the native EEPROM calls
            /// receive through the pointer fields.
            /// </summary>
            public ft_program_data()
            {
                m_Manufacturer = Marshal.AllocHGlobal(32);
                m_ManufacturerId = Marshal.AllocHGlobal(16);
                m_Description = Marshal.AllocHGlobal(64); 
                m_SerialNumber = Marshal.AllocHGlobal(64); 
            }

            public String Manufacturer
            {
                get
                {
                    // PtrToStringAnsi reads up to the first zero byte into a fresh string; on
                    // IntPtr.Zero it returns null.
                    return Marshal.PtrToStringAnsi(m_Manufacturer);
                }
                set
                {
                    // The old buffer is freed before being replaced by a copy sized exactly to the
                    // new text plus its terminator, so "ABC" occupies 4 bytes. A null value stores
                    // IntPtr.Zero, and the getter then returns null.
                    Marshal.FreeHGlobal(m_Manufacturer);
                    m_Manufacturer = Marshal.StringToHGlobalAnsi(value);

                }
            }


            public String ManufacturerId
            {
                get
                {
                    return Marshal.PtrToStringAnsi(m_ManufacturerId);
                }
                set
                {
                    // Same replace-and-free pattern as Manufacturer; after this runs, the 16-byte
                    // buffer from the constructor is gone.
                    Marshal.FreeHGlobal(m_ManufacturerId);
                    m_ManufacturerId = Marshal.StringToHGlobalAnsi(value);

                }
            }

            public String Description
            {
                get
                {
                    return Marshal.PtrToStringAnsi(m_Description);
                }
                set
                {
                    // After this setter, the pointer no longer refers to the 64-byte buffer from
                    // the constructor but to one sized for the assigned text.
                    Marshal.FreeHGlobal(m_Description);
                    m_Description = Marshal.StringToHGlobalAnsi(value);

                }
            }

            public String SerialNumber
            {
                get
                {
                    return Marshal.PtrToStringAnsi(m_SerialNumber);
                }
                set
                {
                    // Freeing first keeps exactly one live allocation per pointer field, which is
                    // what Dispose later releases.
                    Marshal.FreeHGlobal(m_SerialNumber);
                    m_SerialNumber = Marshal.StringToHGlobalAnsi(value);

                }
            }

            /// <summary>
            /// Releases all four unmanaged buffers. The pointer fields keep their old values, so
            /// the instance must not be read, assigned or passed to a native call afterwards, and
            /// Dispose should run only once.
            /// </summary>
            public void Dispose()
            {
                    Marshal.FreeHGlobal(m_Manufacturer); 
                    Marshal.FreeHGlobal(m_ManufacturerId); 
                    Marshal.FreeHGlobal(m_Description); 
                    Marshal.FreeHGlobal(m_SerialNumber); 
                }


        }

        /// <summary>
        /// Both EEPROM calls marshal the whole ft_program_data in and copy it back out. The string
        /// pointers travel as the object's own buffer addresses, so the object must still be
        /// undisposed during the call.
        /// </summary>
        [DllImport("ftd2xx.dll", CharSet = CharSet.Ansi)]
        public static extern FT_STATUS FT_EE_Program(IntPtr ftHandle, [In, Out] ft_program_data pData);
        [DllImport("ftd2xx.dll", CharSet = CharSet.Ansi)]
        public static extern FT_STATUS FT_EE_Read(IntPtr ftHandle, [In, Out] ft_program_data pData);
        /// <summary>
        /// The size reported here bounds how many bytes FT_EE_UAWrite and FT_EE_UARead should be
        /// given. dwDataLen must not exceed the length of the array passed with it.
        /// </summary>
        [DllImport("ftd2xx.dll", CharSet = CharSet.Ansi)]
        public static extern FT_STATUS FT_EE_UASize(IntPtr ftHandle, out UInt32 lpdwSize);
        [DllImport("ftd2xx.dll", CharSet = CharSet.Ansi)]
        public static extern FT_STATUS FT_EE_UAWrite(IntPtr ftHandle, Byte[] pucData, UInt32 dwDataLen);
        /// <summary>
        /// [Out] copies the native writes back into pucData; lpdwBytesRead gives how much of it is
        /// valid.
        /// </summary>
        [DllImport("ftd2xx.dll", CharSet = CharSet.Ansi)]
        public static extern FT_STATUS FT_EE_UARead(IntPtr ftHandle, [Out] Byte[] pucData, UInt32 dwDataLen, out UInt32 lpdwBytesRead);
        [DllImport("ftd2xx.dll", CharSet = CharSet.Ansi)]
        public static extern FT_STATUS FT_SetLatencyTimer(IntPtr ftHandle, Byte ucLatency);
        /// <summary>
        /// The timer value comes back as a single byte through the out parameter, matching the Byte
        /// taken by FT_SetLatencyTimer.
        /// </summary>
        [DllImport("ftd2xx.dll", CharSet = CharSet.Ansi)]
        public static extern FT_STATUS FT_GetLatencyTimer(IntPtr ftHandle, out Byte pucLatency);
        /// <summary>
        /// ucMask and ucEnable are passed as raw bytes; FT_GetBitMode returns the current mode as
        /// one byte.
        /// </summary>
        [DllImport("ftd2xx.dll", CharSet = CharSet.Ansi)]
        public static extern FT_STATUS FT_SetBitMode(IntPtr ftHandle, Byte ucMask, Byte ucEnable);
        [DllImport("ftd2xx.dll", CharSet = CharSet.Ansi)]
        public static extern FT_STATUS FT_GetBitMode(IntPtr ftHandle, out Byte pucMode);
        [DllImport("ftd2xx.dll", CharSet = CharSet.Ansi)]
        public static extern FT_STATUS FT_SetUSBParameters(IntPtr ftHandle, uint ulInTransferSize, uint ulOutTransferSize);
        [DllImport("ftd2xx.dll", CharSet = CharSet.Ansi)]
        public static extern FT_STATUS FT_SetDeadmanTimeout(IntPtr ftHandle, uint ulDeadmanTimeout);
        /// <summary>
        /// lpftDevice and lpdwID are ref, so they need initialized values before the call and are
        /// overwritten on return. Both StringBuilders need enough Capacity for the text the native
        /// side writes. Dummy is passed through as a raw pointer.
        /// </summary>
        [DllImport("ftd2xx.dll", CharSet = CharSet.Ansi)]
        public static extern FT_STATUS FT_GetDeviceInfo(
            IntPtr ftHandle,
            ref FT_DEVICE lpftDevice,
            ref UInt32 lpdwID,
            StringBuilder SerialNumber,
            StringBuilder Description,
            IntPtr Dummy
       );
        [DllImport("ftd2xx.dll", CharSet = CharSet.Ansi)]
        public static extern FT_STATUS FT_StopInTask(IntPtr ftHandle);
        [DllImport("ftd2xx.dll", CharSet = CharSet.Ansi)]
        public static extern FT_STATUS FT_RestartInTask(IntPtr ftHandle);
        [DllImport("ftd2xx.dll", CharSet = CharSet.Ansi)]
        public static extern FT_STATUS FT_SetResetPipeRetryCount(IntPtr ftHandle, UInt32 dwCount);
        [DllImport("ftd2xx.dll", CharSet = CharSet.Ansi)]
        public static extern FT_STATUS FT_ResetPort(IntPtr ftHandle);
        [DllImport("ftd2xx.dll", CharSet = CharSet.Ansi)]
        public static extern FT_STATUS FT_CyclePort(IntPtr ftHandle);
        /// <summary>
        /// The count returned here bounds the a_nIndex values given to FT_GetDeviceInfoDetail, from
        /// 0 to nCount - 1.
        /// </summary>
        [DllImport("ftd2xx.dll", CharSet = CharSet.Ansi)]
        public static extern FT_STATUS FT_CreateDeviceInfoList(out UInt32 nCount);
        /// <summary>
        /// All numeric results and the handle come back through out parameters. The two [Out]
        /// StringBuilders are filled only up to the Capacity the caller set before the call.
        /// </summary>
        [DllImport("ftd2xx.dll", CharSet = CharSet.Ansi)]
        public static extern FT_STATUS FT_GetDeviceInfoDetail(UInt32 a_nIndex, out UInt32 a_nFlags, out UInt32 a_nType, out UInt32 a_nID, out UInt32 a_nLocID, [Out] StringBuilder a_strSerialNumber, [Out] StringBuilder a_strDesc, out IntPtr a_nHandle);
    }
}
