using System;
using System.Runtime.InteropServices;

namespace IXRIRIO.SSPSCM_CS
{
	internal partial class CSerialPInvoke
	{
		/// <summary>
		/// Generic read access
		/// </summary>
		public const UInt32 GENERIC_READ		= 0x80000000;
		/// <summary>
		/// Generic write access
		/// </summary>
		public const UInt32 GENERIC_WRITE		= 0x40000000;
		/// <summary>
		/// Generic execute access
		/// </summary>
		public const UInt32 GENERIC_EXECUTE		= 0x20000000;
		/// <summary>
		/// All possible acess rights
		/// </summary>
		public const UInt32	GENERIC_ALL			= 0x10000000;

		/// <summary>
		/// Invalid HANDLE value from CreateFile()
		/// </summary>
		public const UInt32 INVALID_HANDLE_VALUE	= 0xFFFFFFFF;
		
		/// <summary>
		/// Creates a new file. The function fails if a specified file exists
		/// </summary>
		public const UInt32 CREATE_NEW				= 1;
		/// <summary>
		/// Creates a new file, always
		/// </summary>
		public const UInt32 CREATE_ALWAYS			= 2;
		/// <summary>
		/// Opens a file, only if it exists
		/// </summary>
		public const UInt32 OPEN_EXISTING			= 3;
		/// <summary>
		/// Opens a file, always
		/// </summary>
		public const UInt32 OPEN_ALWAYS				= 4;
		/// <summary>
		/// Opens a file and truncates it so that its size is zero bytes, only if it exists
		/// </summary>
		public const UInt32 TRUNCATE_EXISTING		= 5;


		/// <summary>
		/// A character was received and placed in the input buffer
		/// </summary>
		public const uint EV_RXCHAR				= 0x0001;
		/// <summary>
		/// The last character in the output buffer was sent
		/// </summary>
		public const uint EV_TXEMPTY			= 0x0004;


		/// <summary>
		/// Kill all pending output operations that are in the output buffer
		/// </summary>
		public const uint PURGE_TXABORT			= 0x0001;
		/// <summary>
		/// Kill all pending input operations that are in the input buffer
		/// </summary>
		public const uint PURGE_RXABORT			= 0x0002;
		/// <summary>
		/// Clear the output buffer, if applicable the hardware output buffer, which was not sent already is cleared
		/// </summary>
		public const uint PURGE_TXCLEAR			= 0x0004;
		/// <summary>
		/// Clear the input buffer, flush all data received but not read. Data which was received but not yet copied from the hardware input buffer is cleared as well
		/// </summary>
		public const uint PURGE_RXCLEAR			= 0x0008;


		// DTR_CONTROL_... values
		public const uint DTR_CONTROL_DISABLE	= 0x00;
		public const uint DTR_CONTROL_ENABLE	= 0x01;
		public const uint DTR_CONTROL_HANDSHAKE	= 0x02;

		// RTS_CONTROL_... values
		public const uint RTS_CONTROL_DISABLE	= 0x00;
		public const uint RTS_CONTROL_ENABLE	= 0x01;
		public const uint RTS_CONTROL_HANDSHAKE	= 0x02;
		public const uint RTS_CONTROL_TOGGLE	= 0x03;

		// PARITY_... values
		public const byte NOPARITY				= 0;
		public const byte ODDPARITY				= 1;
		public const byte EVENPARITY			= 2;
		public const byte MARKPARITY			= 3;
		public const byte SPACEPARITY			= 4;

		// STOPBIT_... values
		public const byte ONESTOPBIT			= 0;
		public const byte ONE5STOPBITS			= 1;
		public const byte TWOSTOPBITS			= 2;


		// CEscapeFunctions ENUM
		public const uint SETXOFF				= 1;
		public const uint SETXON				= 2;
		public const uint ETRTS					= 3;
		public const uint CLRRTS				= 4;
		public const uint SETDTR				= 5;
		public const uint CLRDTR				= 6;
		public const uint RESETDEV				= 7;
		public const uint SETBREAK				= 8;
		public const uint CLRBREAK				= 9;


		/// <summary>
		/// CreateFile()
		/// </summary>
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

		/// <summary>
		/// SetupComm()
		/// </summary>
		[DllImport("Kernel32.dll")]
		public extern static Boolean SetupComm(
			IntPtr hFile,
			UInt32 dwInQueue,
			UInt32 dwOutQueue
			);

		/// <summary>
		/// PurgeComm()
		/// </summary>
		[DllImport("Kernel32.dll")]
		public extern static Boolean PurgeComm(
			IntPtr hFile,
			UInt32 dwFlags
			);

		/// <summary>
		/// GetCommState()
		/// </summary>
		[DllImport("Kernel32.dll")]
		public extern static Boolean GetCommState(
			IntPtr hFile,
			out  DCB lpDCB
			);

		/// <summary>
		/// SetCommState()
		/// </summary>
		[DllImport("Kernel32.dll")]
		public extern static Boolean SetCommState(
			IntPtr hFile,
			[In] ref DCB lpDCB
			);

		/// <summary>
		/// SetCommTimeouts()
		/// </summary>
		[DllImport("Kernel32.dll")]
		public extern static Boolean SetCommTimeouts(
			IntPtr hFile,
			[In] ref COMMTIMEOUTS lpCommTimeouts
			);

		/// <summary>
		/// EscapeCommFunction()
		/// </summary>
		[DllImport("Kernel32.dll")]
		public extern static Boolean EscapeCommFunction(
			IntPtr hFile,
			UInt32 dwFunc
			);
	
		/// <summary>
		/// ReadFile()
		/// </summary>
		[DllImport("Kernel32.dll")]
		public extern static Boolean ReadFile(
			IntPtr hFile,
			[Out] Byte[] lpBuffer,
			UInt32 nNumberOfBytesToRead,
			out UInt32 lpNumberOfBytesRead,
			IntPtr lpOverlapped
			);

		/// <summary>
		/// WriteFile()
		/// </summary>
		[DllImport("Kernel32.dll")]
		public extern static Boolean WriteFile(
			IntPtr hFile,
			[In] Byte[] lpBuffer,
			UInt32 nNumberOfBytesToWrite,
			out UInt32 lpNumberOfBytesWritten,
			IntPtr lpOverlapped
			);

		/// <summary>
		/// CloseHandle
		/// </summary>
		[DllImport("Kernel32.dll")]
		public extern static Boolean CloseHandle(
			IntPtr hObject
			);

		/// <summary>
		/// SetCommMask()
		/// </summary>
		[DllImport("Kernel32.dll")]
		public extern static Boolean SetCommMask(
			IntPtr hFile,
			UInt32 dwEvtMask
			);

		/// <summary>
		/// WaitCommEvent()
		/// </summary>
		[DllImport("Kernel32.dll")]
		public extern static Boolean WaitCommEvent(
			IntPtr hFile,
			out UInt32 lpEvtMask,
			IntPtr lpOverlapped
			);

		//
		// strucures
		//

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
	}
}
