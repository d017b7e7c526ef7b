using System;
using System.Runtime.InteropServices;

namespace IXRIRIO.SSPSCM_CS
{
	/// <summary>
	/// kernel32 serial port functions used by CRS232SSP.
	/// </summary>
	internal class CSerialPInvoke
	{
		public const UInt32 GENERIC_READ		= 0x80000000;
		public const UInt32 GENERIC_WRITE		= 0x40000000;

		public const UInt32 OPEN_EXISTING			= 3;

		public const uint PURGE_TXABORT			= 0x0001;
		public const uint PURGE_RXABORT			= 0x0002;
		public const uint PURGE_TXCLEAR			= 0x0004;
		public const uint PURGE_RXCLEAR			= 0x0008;

		// DCB flag bits (fPackedData)
		public const uint fBinary				= 0x0001;
		public const uint fDtrEnable			= 0x0010;	// DTR_CONTROL_ENABLE << 4
		public const uint fRtsEnable			= 0x1000;	// RTS_CONTROL_ENABLE << 12

		[DllImport("Kernel32.dll")]
		public extern static IntPtr CreateFile(
			string lpFileName,
			UInt32 dwDesiredAccess,
			UInt32 dwShareMode,
			IntPtr lpSecurityAttributes,
			UInt32 dwCreationDisposition,
			UInt32 dwFlagsAndAttributes,
			IntPtr hTemplateFile
			);

		[DllImport("Kernel32.dll")]
		public extern static Boolean SetupComm(IntPtr hFile, UInt32 dwInQueue, UInt32 dwOutQueue);

		[DllImport("Kernel32.dll")]
		public extern static Boolean PurgeComm(IntPtr hFile, UInt32 dwFlags);

		[DllImport("Kernel32.dll")]
		public extern static Boolean GetCommState(IntPtr hFile, out DCB lpDCB);

		[DllImport("Kernel32.dll")]
		public extern static Boolean SetCommState(IntPtr hFile, [In] ref DCB lpDCB);

		[DllImport("Kernel32.dll")]
		public extern static Boolean SetCommTimeouts(IntPtr hFile, [In] ref COMMTIMEOUTS lpCommTimeouts);

		[DllImport("Kernel32.dll")]
		public extern static Boolean SetCommMask(IntPtr hFile, UInt32 dwEvtMask);

		[DllImport("Kernel32.dll")]
		public extern static Boolean ClearCommError(IntPtr hFile, ref Int32 lpErrors, ref COMSTAT lpStat);

		[DllImport("Kernel32.dll")]
		public extern static Boolean ReadFile(IntPtr hFile, [Out] Byte[] lpBuffer, UInt32 nNumberOfBytesToRead, out UInt32 lpNumberOfBytesRead, IntPtr lpOverlapped);

		[DllImport("Kernel32.dll")]
		public extern static Boolean WriteFile(IntPtr hFile, [In] Byte[] lpBuffer, UInt32 nNumberOfBytesToWrite, out UInt32 lpNumberOfBytesWritten, IntPtr lpOverlapped);

		[DllImport("Kernel32.dll")]
		public extern static Boolean CloseHandle(IntPtr hObject);

		public struct DCB
		{
			public UInt32 DCBlength;
			public UInt32 BaudRate;
			public UInt32 fPackedData;
			public UInt16 wReserved;
			public UInt16 XonLim;
			public UInt16 XoffLim;
			public Byte   ByteSize;
			public Byte   Parity;
			public Byte   StopBits;
			public Byte   XonChar;
			public Byte   XoffChar;
			public Byte   ErrorChar;
			public Byte   EofChar;
			public Byte   EvtChar;
			public UInt16 wReserved1;
		}

		public struct COMMTIMEOUTS
		{
			public UInt32 ReadIntervalTimeout;
			public UInt32 ReadTotalTimeoutMultiplier;
			public UInt32 ReadTotalTimeoutConstant;
			public UInt32 WriteTotalTimeoutMultiplier;
			public UInt32 WriteTotalTimeoutConstant;
		}

		public struct COMSTAT
		{
			public UInt32 Flags;
			public UInt32 cbInQue;
			public UInt32 cbOutQue;
		}
	}
}
