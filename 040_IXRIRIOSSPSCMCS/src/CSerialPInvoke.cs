using System;
using System.Runtime.InteropServices;

namespace IXRIRIO.SSPSCM_CS
{
	/// <summary>
	/// kernel32 serial port declarations CRS232SSP needs beside 047's CSerialPInvoke.
	/// </summary>
	internal partial class CSerialPInvoke
	{
		// DCB flag bits (fPackedData)
		public const uint fBinary				= 0x0001;
		public const uint fDtrEnable			= 0x0010;	// DTR_CONTROL_ENABLE << 4
		public const uint fRtsEnable			= 0x1000;	// RTS_CONTROL_ENABLE << 12

		[DllImport("Kernel32.dll")]
		public extern static Boolean ClearCommError(IntPtr hFile, ref Int32 lpErrors, ref COMSTAT lpStat);

		public struct COMSTAT
		{
			public UInt32 Flags;
			public UInt32 cbInQue;
			public UInt32 cbOutQue;
		}
	}
}
