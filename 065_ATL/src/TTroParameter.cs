/*
 * Describes a 16-byte native parameter record whose copy is delegated to
 * Module1.AssignTroParameter.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct TTroParameter
{
  public static unsafe void CopyFrom(TTroParameter* target, TTroParameter* source)
  {
    Module1.AssignTroParameter(target, source);
  }
}
