// Stand-in for the C runtime of the mixed-mode DLLs (msvcrt/msvcmrt; not here): the CRT's native
// globals and the native types its start-up code names, and the CRT functions several parts call,
// as externs of the native half (NativeHalf, given by each part's own stand-in folder). The globals
// keep the CRT's initial values.
using System.Runtime.InteropServices;

internal struct PostDllMain { }
internal struct PostRawDllMain { }

internal enum __enative_startup_state
{
	__uninitialized = 0
}

internal unsafe partial class Module1
{
	internal static uint __native_dllmain_reason = uint.MaxValue;
	internal static uint __native_vcclrit_reason = uint.MaxValue;
	internal static __enative_startup_state __native_startup_state;

	[DllImport(NativeHalf)] internal static extern void* malloc(uint size);
	[DllImport(NativeHalf)] internal static extern void* calloc(uint count, uint size);
	[DllImport(NativeHalf)] internal static extern void* _recalloc(void* memblock, uint count, uint size);
	[DllImport(NativeHalf)] internal static extern int memcpy_s(void* dest, uint destSize, void* src, uint count);
	[DllImport(NativeHalf)] internal static extern int _atexit_m(delegate*<void> func);
}
