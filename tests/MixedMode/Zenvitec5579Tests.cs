extern alias Zenvitec5579;
using Xunit;
using M = Zenvitec5579::Module1;
using CObject5579_130 = Zenvitec5579::CObject5579_130;
using CObject5579_140 = Zenvitec5579::CObject5579_140;
using CObject5579_150 = Zenvitec5579::CObject5579_150;
using CObject5579_160 = Zenvitec5579::CObject5579_160;
using CObject5579_170 = Zenvitec5579::CObject5579_170;
using CObject5579_180 = Zenvitec5579::CObject5579_180;
using CObject5579_190 = Zenvitec5579::CObject5579_190;

namespace IXRIRIO.Tests.MixedMode
{
  // 055: the function-word predicates and configuration bits of the heating-controller DLL 5579,
  // run on function words and memory laid out here.
  public unsafe class Zenvitec5579Tests
  {
    [Theory]
    [InlineData(0x0002, 0x0000, 0x21, false, true)]
    [InlineData(0x1002, 0x0000, 0x53, true, false)]
    [InlineData(0x0000, 0x0004, 0xD1, false, false)]
    [InlineData(0x0000, 0x000C, 0x00, true, true)]
    public void FunctionWordPredicatesReadTheirBits(int fktw1, int fktw2, int relais, bool onlyHk1Primary, bool co5Fb18Free)
    {
      M.bFktw1_gl = fktw1;
      M.bFktw2_gl = fktw2;
      M.bRelais_TLP_CP_Zuordnung_gl = relais;
      Assert.Equal(onlyHk1Primary, M.NurHK1Primaer(0));
      Assert.Equal(co5Fb18Free, M.CO5FB18Gesperrt(0));
    }

    [Fact]
    public void ConfigurationBitIsSetReadBackAndCleared()
    {
      byte* mem = stackalloc byte[128];
      for (int n = 0; n < 128; n++) mem[n] = 0;
      var obj = (CObject5579_130*)mem;

      M.SetConfigBit(obj, 6, 2, 1);
      Assert.Equal(0x04, mem[28 + 6 * 3]);
      Assert.Equal(1, M.GetConfigBit(obj, 6, 2));
      Assert.Equal(0, M.GetBaseConfigBit(obj, 6, 2));
      M.SetConfigBit(obj, 6, 2, 0);
      Assert.Equal(0, M.GetConfigBit(obj, 6, 2));

      // the 5579_190 block helpers put in pointer form read the named blocks
      CObject5579_190 dev = default;
      M.cul(&dev, 2, 5, 1);
      Assert.Equal(0x20, dev.g_byInitValues[6]);
      Assert.Equal(1, M.cum(&dev, 2, 5));
      Assert.Equal(0, M.cuk(&dev, 2, 5));

      // fast bits are written where FastBit reads them, not in the configuration sets
      var tel = (CObject5579_160*)mem;
      M.SetzeFastBit(tel, 0, 3, 1);
      Assert.Equal(1, M.FastBit(tel, 0, 3));
      Assert.Equal(0, mem[28]);
      M.SetzeFastBit(tel, 0, 3, 0);
      Assert.Equal(0, M.FastBit(tel, 0, 3));
    }

    [Theory]
    [InlineData(5, true)]   // group 5 excluded, group 7 not: group 7 combined stays on
    [InlineData(7, false)]  // group 7 excluded: off
    public void GroupSevenCombinedReadsGroupSevensExclusionBit(int excludedGroup, bool expected)
    {
      byte* mem = stackalloc byte[128];
      for (int n = 0; n < 128; n++) mem[n] = 0;
      M.SetConfigBit((CObject5579_130*)mem, 7, 3, 1);
      M.SetConfigBit((CObject5579_130*)mem, 6, 2, 1);
      M.SetConfigBit((CObject5579_130*)mem, excludedGroup, 11, 1);
      Assert.Equal(new[] { expected, expected, expected, expected, expected, expected },
        new[] { M.bgn((CObject5579_130*)mem, 0), M.bnn((CObject5579_140*)mem, 0), M.bux((CObject5579_150*)mem, 0),
          M.ccj((CObject5579_160*)mem, 0), M.cjv((CObject5579_170*)mem, 0), M.cri((CObject5579_180*)(mem - 4), 0) }); // 180's sets start at +32
    }
  }
}
