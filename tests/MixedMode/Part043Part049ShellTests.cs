extern alias NativeInterop;
extern alias Interop;
using Xunit;

namespace IXRIRIO.Tests.MixedMode
{
  // 043 and 049 hold only a four-byte native shell that hands its pointers to the absent native half:
  // no plain logic to run, so this checks that each builds as its own assembly with the shell's size.
  public class Part043Part049ShellTests
  {
    [Fact]
    public unsafe void EachShellIsFourBytes()
    {
      Assert.Equal(4, sizeof(NativeInterop::NativeInterop.PointerOps));
      Assert.Equal(4, sizeof(Interop::Interop.NativeHandle));
    }
  }
}
