extern alias Zenvitec5573;
using Xunit;
using M = Zenvitec5573::Module1;
using CObject5573_180 = Zenvitec5573::CObject5573_180;
using CObject5573_190 = Zenvitec5573::CObject5573_190;

namespace IXRIRIO.Tests.MixedMode
{
  // 014: the plant-scheme predicates and configuration bits the heating-controller DLL 5573 gives
  // its native host, run on memory laid out here (the native half is not here).
  public unsafe class Zenvitec5573Tests
  {
    [Theory]
    [InlineData(19, false, false, true)]
    [InlineData(23, true, false, false)]
    [InlineData(35, true, false, false)]
    [InlineData(36, true, true, true)]
    [InlineData(120, false, false, false)]
    public void SchemePredicatesSplitTheCodeIntoGroupAndDigit(int anlage, bool baseGroup, bool special, bool oddPattern)
    {
      Assert.Equal(baseGroup, M.IsBaseGroupValue(null, anlage));
      Assert.Equal(special, M.IsSpecialGroupCode(null, anlage));
      Assert.Equal(oddPattern, M.IsOddPatternCode(null, anlage));
    }

    [Fact]
    public void ConfigurationBitIsSetReadBackAndCleared()
    {
      byte* mem = stackalloc byte[64];
      for (int n = 0; n < 64; n++) mem[n] = 0;
      var obj = (CObject5573_190*)mem;

      M.SetConfBit(obj, 13, mem + 32 + 2 * 3);
      Assert.Equal(0x20, mem[39]);
      Assert.Equal(1, M.GetAltConfigBit(obj, 2, 13));
      Assert.Equal(0, M.GetConfigBit(obj, 2, 13));
      M.ClearConfBit(obj, 13, mem + 38);
      Assert.Equal(0, M.GetAltConfigBit(obj, 2, 13));

      // the alternate-code predicate reads the blocks at 47, 50 and 41
      var obj180 = (CObject5573_180*)mem;
      M.SetConfigBit(obj180, 3, mem + 47);
      M.SetConfigBit(obj180, 2, mem + 50);
      Assert.True(M.IsAlternateCode(obj180, 0));
      M.SetConfigBit(obj180, 0, mem + 41);
      Assert.False(M.IsAlternateCode(obj180, 0));
    }
  }
}
