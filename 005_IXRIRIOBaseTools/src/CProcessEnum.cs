/*
 * Lists the executable names of running processes. enumProcesses picks a strategy by platform. On
 * NT-family systems it enumerates process ids through psapi and reads each process's first module
 * name. Elsewhere it walks a toolhelp snapshot. getProcessesByName filters that result by a
 * case-insensitive name prefix.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections;
using System.Text;

namespace IXRIRIO.BaseTools
{
	internal class CProcessEnum
	{
		#region common
		[DllImport( "Kernel32.Dll" )]
		public static extern IntPtr CreateToolhelp32Snapshot(
				uint dwFlags,
				uint th32ProcessID
				);

		[DllImport( "Kernel32.Dll" )]
		public static extern bool Process32First(
				IntPtr hSnapshot,
				[In, Out] ref PROCESSENTRY32 lppe
				);

		[DllImport( "Kernel32.Dll" )]
		public static extern bool Process32Next(
				IntPtr hSnapshot,
				[In, Out] ref PROCESSENTRY32 lppe
				);

		[DllImport( "Kernel32.Dll" )]
		public static extern bool CloseHandle(
				IntPtr hObject
				);

		/// <summary>
		/// Mirrors the native process entry. dwSize must be set to the marshalled size before
		/// Process32First, and the name field is a fixed 260-character buffer.
		/// </summary>
		[StructLayout( LayoutKind.Sequential, CharSet=CharSet.Auto )]
		public struct PROCESSENTRY32
		{
			public uint	dwSize;
			public uint	cntUsage;
			public uint	th32ProcessID;
			public IntPtr th32DefaultHeapID;
			public uint th32ModuleID;
			public uint cntThreads;
			public uint th32ParentProcessID;
			public int pcPriClassBase;
			public uint dwFlags;
			[MarshalAs( UnmanagedType.ByValTStr, SizeConst=260 )]
			public string szExeFile;
		};
		public const int TH32CS_SNAPPROCESS = 0x00000002;
		#endregion // common

		#region NT specific
		[DllImport( "psapi.dll", SetLastError = true )]
		public static extern bool EnumProcesses(
			[Out] [MarshalAs(UnmanagedType.LPArray, ArraySubType=UnmanagedType.U4)]
			UInt32[] lpidProcess,
			UInt32 cb,
			ref UInt32 cbNeeded
			);

		[DllImport( "Kernel32.Dll", SetLastError = true )]
		public static extern IntPtr OpenProcess(
				UInt32 dwDesiredAccess,
				bool bInheritHandle,
				UInt32 dwProcessId
				);

		[DllImport( "psapi.dll", SetLastError = true )]
		public static extern bool EnumProcessModules(
				IntPtr hProcess,
				ref IntPtr lphModule,
				uint cb,
				ref uint lpcbNeeded
				);

		[DllImport( "psapi.dll", CharSet=CharSet.Auto )]
		public static extern uint GetModuleBaseName(
				IntPtr hProcess,
				IntPtr hModule,
				[Out] StringBuilder strName,
				uint nSize
				);

		public const uint PROCESS_QUERY_INFORMATION	= 0x0400;
		public const uint PROCESS_VM_READ				= 0x0010;
		#endregion // NT specific
		
		/// <summary>
		/// Processes that can't be opened with query and read access are skipped without error, so
		/// the result can be shorter than the id count.
		/// </summary>
		private static string[] enumProcessesNT()
		{
			uint cProc = PROCESS_QUERY_INFORMATION;
			UInt32 cbNeeded = 0;
			// The id buffer is sized from PROCESS_QUERY_INFORMATION, giving 1024 entries or 4096
			// bytes, and EnumProcesses fills at most that many.
			UInt32[] processes = new UInt32[cProc];

			ArrayList procs = new ArrayList();
			if ( EnumProcesses( processes, cProc * sizeof(UInt32), ref cbNeeded ) )
			{
				// cbNeeded comes back in bytes and is turned into an id count; for example, 480
				// bytes gives 120 ids.
				cbNeeded = cbNeeded / sizeof( UInt32 );
				for ( int i=0; i<cbNeeded; i++ )
				{
					IntPtr processHandle = OpenProcess( PROCESS_QUERY_INFORMATION | PROCESS_VM_READ, false, processes[i] );
					if ( processHandle != IntPtr.Zero )
					{
						IntPtr resultModule = IntPtr.Zero;
						UInt32 procNeeded = 0;
						// A buffer for one handle receives only the first module, which is the
						// process executable, so its base name serves as the process name.
						if ( EnumProcessModules( processHandle, ref resultModule, (uint) IntPtr.Size, ref procNeeded ) )
						{
							StringBuilder strb = new StringBuilder( 260 );
							UInt32 resNameLen = GetModuleBaseName( processHandle, resultModule, strb, 260 );
							// The builder is cut to the returned length; a length of 0 means
							// failure, and the entry is dropped.
							strb.Length = (int) resNameLen;
							if ( resNameLen > 0 )
							{
								procs.Add( strb.ToString() );
							}
						}
						CloseHandle( processHandle );
					}
				}
			}

			return (string[]) procs.ToArray( typeof(string) );
		}

		/// <summary>
		/// Walks the snapshot and skips entries whose name begins with "[". A continue inside
		/// do-while still evaluates the Process32Next condition, so the walk goes on after a skip.
		/// </summary>
		private static string[] enumProcessesAll()
		{
			ArrayList procNames = new ArrayList();

			IntPtr ret = CreateToolhelp32Snapshot( TH32CS_SNAPPROCESS, 0 );
			PROCESSENTRY32 pe = new PROCESSENTRY32();
			pe.dwSize = (uint) Marshal.SizeOf(typeof(PROCESSENTRY32));
			if ( Process32First( ret, ref pe ) )
			{
				do
				{
					// skip system processes
					if ( pe.szExeFile.StartsWith( "[" ) )
						continue;
					string exeFile = pe.szExeFile;
					// Full paths are cut to the file name, so "C:\\Apps\\tool.exe" becomes
					// "tool.exe"; a name that ends in a backslash is kept whole.
					if ( exeFile.IndexOf( "\\" ) >= 0 )
					{
						int start = exeFile.LastIndexOf( "\\" ) + 1;
						if ( start < exeFile.Length )
							exeFile = exeFile.Substring( start );
					}
					procNames.Add( exeFile );
				}
				while ( Process32Next( ret, ref pe ) );
			}
			CloseHandle( ret );
			return (string[]) procNames.ToArray( typeof(string) );
		}
		
		public static string[] enumProcesses()
		{
			if ( Environment.OSVersion.Platform == PlatformID.Win32NT )
			{
				return enumProcessesNT();
			}
			return enumProcessesAll();
		}

		public static string[] getProcessesByName( string a_strName )
		{
			string[] allProcs = enumProcesses();
			a_strName = a_strName.ToLowerInvariant();

			ArrayList foundProcesses = new ArrayList();

			foreach ( string proc in allProcs )
			{
				// Both sides are lowered with the invariant culture, so "Explorer" matches the
				// prefix "exp".
				if ( proc.ToLowerInvariant().StartsWith( a_strName ) )
				{
					foundProcesses.Add( proc );
				}
			}

			return (string[]) foundProcesses.ToArray( typeof(string) );
		}
	}
}
