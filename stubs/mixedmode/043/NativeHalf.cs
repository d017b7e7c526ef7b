// Stand-in for the native half of the mixed-mode DLL NativeInterop.dll (not in the tree): the two
// routines PointerOps passes its pointers to, as externs of that half. No logic.
using System.Runtime.InteropServices;

internal partial class Module1
{
	const string NativeHalf = "NativeInterop.dll";

	[DllImport("NativeInterop.dll")] internal static extern unsafe void aph(NativeInterop.PointerOps* target, NativeInterop.PointerOps* source);
	[DllImport("NativeInterop.dll")] internal static extern unsafe void apm(NativeInterop.PointerOps* target);
}
