/*
 * Copy and release for a four-byte native struct, each forwarding raw pointers to a Module1
 * helper.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace NativeInterop
{
    /// <summary>
    /// Size = 4 fixes the footprint even though the body declares no fields.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 4)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct NativeHandle
    {
        [SpecialName]
        public static unsafe void CopyFrom(NativeHandle* destination, NativeHandle* source)
        {
            // Destination comes before source in the forwarded call.
            Module1.AssignString(destination, source);
        }

        [SpecialName]
        public static unsafe void Release(NativeHandle* handle)
        {
            Module1.DestructString(handle);
        }
    }
}
