extern alias Zenvitec6493;
using Xunit;
using M = Zenvitec6493::Module1;
using PA = Zenvitec6493::PA;

namespace IXRIRIO.Tests.MixedMode
{
  // 058 (6493 compact controller): the parameter lists (40-byte PA entries with the number first, -1 ends
  // the list) and the scaling of a value between its absolute range and percent.
  public class Part058ParameterListTests
  {
    [Fact]
    public unsafe void ParametersAreFoundInTheListAndScaledToPercent()
    {
      int[] list = new int[31];
      list[0] = 5; list[10] = 7; list[20] = 9; list[30] = -1;
      int[] numbers = { 4, 8, 15, -1 };
      fixed (int* p = list)
      fixed (int* n = numbers)
      {
        Assert.True((int*)M.ListenEintrag(7, (PA*)p) == p + 10);
        Assert.True(M.ListenEintrag(8, (PA*)p) == null);
        Assert.Equal(2, M.LetzterEintrag(n));
      }
      Assert.Equal(30f, M.ProzToAbs(50f, -20f, 80f));
      Assert.Equal(50f, M.AbsToProz(30f, -20f, 80f));
      Assert.Equal(float.MaxValue, M.AbsToProz(3f, 2f, 2f));
    }
  }
}
