/*
 * Checks 5576's function-word predicates on the static words and its configuration-bit helpers on
 * zeroed memory, where the 160 and 150 objects share 3-byte groups from offset 28.
 */
extern alias Zenvitec5576;
using Xunit;
using M = Zenvitec5576::Module1;
using CObject5576_150 = Zenvitec5576::CObject5576_150;
using CObject5576_160 = Zenvitec5576::CObject5576_160;

namespace IXRIRIO.Tests.MixedMode
{
  // 054: the function-word predicates and configuration bits of the heating-controller DLL 5576,
  // run on function words and memory laid out here.
  public unsafe class Zenvitec5576Tests
  {
    /// <summary>
    /// 0x0002 and 0x1002 differ only in bit 12, and that bit alone turns NurHK1Primaer on again.
    /// </summary>
    [Theory]
    [InlineData(0x0000, 0x0000, false, false, true)]
    [InlineData(0x0041, 0x0000, true, true, true)]
    [InlineData(0x0002, 0x0000, false, false, false)]
    [InlineData(0x1002, 0x0000, false, false, true)]
    [InlineData(0x0000, 0x0004, false, false, false)]
    public void FunctionWordPredicatesReadTheirBits(int fktw1, int fktw2, bool hk1, bool zp, bool onlyHk1Primary)
    {
      M.bFktw1_gl = fktw1;
      M.bFktw2_gl = fktw2;
      Assert.Equal(hk1, M.mitHK1(0));
      Assert.Equal(zp, M.mitZP(0));
      Assert.Equal(onlyHk1Primary, M.NurHK1Primaer(0));
    }

    [Fact]
    public void ConfigurationBitIsSetReadBackAndCleared()
    {
      byte* mem = stackalloc byte[128];
      for (int n = 0; n < 128; n++) mem[n] = 0;

      var obj160 = (CObject5576_160*)mem;
      M.SetParamBit(obj160, 2, 13, 1);
      // Group 2 starts at 28 + 6 = 34; bit 13 is bit 5 of its second byte, byte 35, hence 0x20.
      Assert.Equal(0x20, mem[28 + 2 * 3 + 1]);
      Assert.Equal(1, M.bqi(obj160, 2, 13));
      Assert.Equal(0, M.GetConfigBit(obj160, 2, 13));
      M.SetParamBit(obj160, 2, 13, 0);
      Assert.Equal(0, M.bqi(obj160, 2, 13));

      // the 5576_150 helpers joined from T5576 address the same 3-byte groups
      var obj150 = (CObject5576_150*)mem;
      M.exeFunc2_150(obj150, 5, 3, 1);
      // Group 5 starts at 28 + 15 = 43, and bit 3 lies in its first byte, giving 0x08.
      Assert.Equal(0x08, mem[28 + 5 * 3]);
      Assert.Equal(1, M.bkq(obj150, 5, 3));
      Assert.Equal(0, M.getKonf_150(obj150, 5, 3));
    }
  }
}
