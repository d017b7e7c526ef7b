/*
 * Sets the static function words and checks predicates on them, builds small device structs for
 * the function-table and standard-parameter checks, and writes configuration bits into zeroed
 * memory.
 */
extern alias Zenvitec5575;
using Xunit;
using M = Zenvitec5575::Module1;
using CObject5575_150 = Zenvitec5575::CObject5575_150;
using CObject5575_180 = Zenvitec5575::CObject5575_180;

namespace IXRIRIO.Tests.MixedMode
{
  // 053: the function-word and plant-scheme predicates and configuration bits of the heating-
  // controller DLL 5575, run on function words and memory laid out here.
  public unsafe class Zenvitec5575Tests
  {
    [Theory]
    [InlineData(0x0000, 0x0000, true, false, false)]
    [InlineData(0x2400, 0x0000, false, true, false)]
    [InlineData(0x0800, 0x0001, false, false, true)]
    public void FunctionWordPredicatesReadTheirBits(int fktw1, int fktw2, bool hk1UpGlobal, bool wwDemandOnHk1, bool zpViaExchanger)
    {
      // The predicates read these statics, so each row sets both words before asserting.
      M.bFktw1_gl = fktw1;
      M.bFktw2_gl = fktw2;
      Assert.Equal(hk1UpGlobal, M.HK1UPGlobal(0));
      Assert.Equal(wwDemandOnHk1, M.WWBedarfAnHK1(0));
      Assert.Equal(zpViaExchanger, M.ZPueberTauscherMoeglich(0));
    }

    [Theory]
    [InlineData(23, 0, 1)]
    [InlineData(19, 0, 0)]
    [InlineData(23, 8, 1)]
    [InlineData(25, 8, 0)]
    public void FunctionTableCombinesSchemeAndFlapBits(int anlage, int index, int expected)
    {
      CObject5575_150 obj = default;
      obj.anlage = (short)anlage;
      // The flap byte 0x04 is the same in every row, so the rows differ only by scheme and index.
      obj.nKlapzu[0] = 0x04;
      Assert.Equal(expected, M.bdz(&obj, (byte)index));
    }

    [Theory]
    [InlineData(13, 0x08, 1)]
    [InlineData(13, 0x00, 0)]
    [InlineData(20, 0x08, 0)]
    public void StandardParameterFourteenNeedsSchemeAndConfigurationBit(int anlage, int confByte1, int expected)
    {
      CObject5575_180 obj = default;
      obj.nAnlageType = (short)anlage;
      obj.mConfRes[1] = (byte)confByte1;
      // Parameter 14 gives 1 only when the scheme is 13 and bit 3 of the second configuration byte
      // is set; either one alone gives 0.
      Assert.Equal(expected, M.StandardParaResNum(&obj, 14));
    }

    [Fact]
    public void ConfigurationBitIsSetReadBackAndCleared()
    {
      byte* mem = stackalloc byte[128];
      for (int n = 0; n < 128; n++) mem[n] = 0;
      var obj = (CObject5575_150*)mem;

      M.SetConfigBit(obj, 4, 9, 1);
      // Groups take 3 bytes from offset 28, so group 4 starts at 40; bit 9 is bit 1 of its second
      // byte, so byte 41 reads 0x02.
      Assert.Equal(0x02, mem[28 + 4 * 3 + 1]);
      Assert.Equal(1, M.IsConfigBitSet(obj, 4, 9));
      // IsConfigBitAllowed reads another set, which SetConfigBit leaves at 0.
      Assert.Equal(0, M.IsConfigBitAllowed(obj, 4, 9));
      M.SetConfigBit(obj, 4, 9, 0);
      Assert.Equal(0, M.IsConfigBitSet(obj, 4, 9));
    }
  }
}
