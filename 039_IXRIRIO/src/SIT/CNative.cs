/*
 * Declares the ANSI P/Invoke for kernel32's GetVersionEx. The OSVERSIONINFOEX class presets its
 * own size field, and the call fills the same instance in place, so the caller reads the version
 * fields after a true return.
 */
using System;
using System.Runtime.InteropServices;

namespace IXRIRIO.SIT
{
	public class CNative
	{
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
		public class OSVERSIONINFOEX
		{
			public int		dwOSVersionInfoSize = Marshal.SizeOf(typeof(OSVERSIONINFOEX));
			public int		dwMajorVersion;
			public int		dwMinorVersion;
			public int		dwBuildNumber;
			public int		dwPlatformId;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
			public string	szCSDVersion;
			public short	wServicePackMajor;
			public short	wServicePackMinor;
			public short	wSuiteMask;
			public byte		wProductType;
			public byte		wReserved;
		}

		[DllImport("kernel32.dll", CharSet = CharSet.Ansi)]
		public static extern bool GetVersionEx([In, Out] OSVERSIONINFOEX osVersionInfo);
	}
}
