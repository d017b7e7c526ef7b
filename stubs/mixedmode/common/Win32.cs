// Stand-in for Win32 (windows.h; not here) under the native halves of the mixed-mode DLLs: the handle
// types they pass to their managed halves, opaque as the code only passes their addresses on, and the
// Win32 functions several parts call, as externs of the native half (NativeHalf, given by each part's
// own stand-in folder).
using System.Runtime.InteropServices;

internal struct HWND__ { }
internal struct HDC__ { }
internal struct HINSTANCE__ { }
internal struct HBITMAP__ { }
internal struct _RTL_CRITICAL_SECTION { }
internal struct tagRECT { }
internal struct tagPOINT { }

internal unsafe partial class Module1
{
	[DllImport(NativeHalf)] internal static extern int InterlockedExchange(int* target, int value);
	[DllImport(NativeHalf)] internal static extern int lstrlenW(char* psz);
}
