/*
 * Exposes pointer-based copy and release for a four-byte native struct, passing both straight
 * through to Module1.
 */
using System.Runtime.InteropServices;

namespace Interop
{
  [StructLayout(LayoutKind.Sequential, Size = 4)]
  internal struct NativeHandle
  {
    /// <summary>
    /// Target comes before source here, in the same order as it is passed on.
    /// </summary>
    public static unsafe void CopyFrom(NativeHandle* target, NativeHandle* source)
    {
      Module1.ahk(target, source);
    }
    public static unsafe void Release(NativeHandle* handle)
    {
      Module1.aho(handle);
    }
  }
}
