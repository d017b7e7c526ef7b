/*
 * Passes both pointer operations straight to native routines, without checking pointers in managed
 * code.
 */
using Microsoft.VisualC;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace NativeInterop
{
	/// <summary>
	/// Size is fixed at four bytes with no managed fields, so pointers step through memory in
	/// four-byte units.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 4)]
	[MiscellaneousBits(64)]
	[DebugInfoInPDB]
	[NativeCppClass]
	internal struct PointerOps
	{
		[SpecialName]
		public unsafe static void Link(PointerOps* target, PointerOps* source)
		{
			Module1.aph(target, source);
		}

		[SpecialName]
		public unsafe static void Release(PointerOps* target)
		{
			Module1.apm(target);
		}
	}
}
