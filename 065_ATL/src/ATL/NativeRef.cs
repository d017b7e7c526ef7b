/*
 * Represents a four-byte native value whose copy and destroy operations are forwarded to Module1,
 * which performs the native work.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace ATL
{
  [StructLayout(LayoutKind.Sequential, Size = 4)]
  [NativeCppClass]
  internal struct NativeRef
  {
    public static unsafe void CopyFrom(NativeRef* target, NativeRef* source)
    {
      Module1.CopyNativeRef(target, source);
    }

    public static unsafe void Destroy(NativeRef* target)
    {
      Module1.DestroyNativeRef(target);
    }
  }
}
