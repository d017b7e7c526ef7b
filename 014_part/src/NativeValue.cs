/*
 * A 4-byte native value whose Assign passes both pointers to Module1.GetHandleParent and whose
 * Release passes its pointer to Module1.ReleaseHandle.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Microsoft.CSharp;
using Microsoft.VisualC;

[StructLayout(LayoutKind.Sequential, Size = 4)]
[NativeCppClass]
[DebugInfoInPDB]
[MiscellaneousBits(64)]
internal struct NativeValue
{
	[SpecialName]
	public static unsafe void Assign(NativeValue* i, NativeValue* p)
	{
		Module1.GetHandleParent(i, p);
	}

	[SpecialName]
	public static unsafe void Release(NativeValue* i)
	{
		Module1.ReleaseHandle(i);
	}
}
