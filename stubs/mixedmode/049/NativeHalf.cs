// Stand-in for the native half of the mixed-mode DLL Interop.dll (not in the tree): the two routines
// NativeHandle passes its pointers to, as externs of that half. No logic.
using System.Runtime.InteropServices;

internal partial class Module1
{
	const string NativeHalf = "Interop.dll";

	[DllImport("Interop.dll")] internal static extern unsafe void ahk(Interop.NativeHandle* target, Interop.NativeHandle* source);
	[DllImport("Interop.dll")] internal static extern unsafe void aho(Interop.NativeHandle* handle);
}
