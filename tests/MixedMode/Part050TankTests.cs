extern alias FillLevel;
using Xunit;
using M = FillLevel::Module1;
using CContainer = FillLevel::CContainer;
using CMedium = FillLevel::CMedium;
using CPoint = FillLevel::CPoint;

namespace IXRIRIO.Tests.MixedMode
{
  // 050 (level/tank): container geometry and medium volume on zeroed blocks laid out as the objects are.
  public class Part050TankTests
  {
    [Fact]
    public unsafe void DefaultTankHasADishedBottomAndLevelTableRoundTrips()
    {
      fixed (byte* c = new byte[512])
      {
        CContainer* container = (CContainer*)c;
        M.axe(container);
        // torispherical bottom of a 2 m tank (crown radius 0.8 D, knuckle radius 0.154 D)
        Assert.Equal(0.509, M.avz(container), 3);

        // level/volume table (volume v at level v*100/g), used when the container is set to a table
        M.axh(container);
        *(sbyte*)(c + 56) = 100;
        *(double*)(c + 24) = 1.0;
        *(double*)(c + 32) = 0.1 * 100.0 / 9.80665;
        M.awt(container);
        Assert.Equal(0.1, *(double*)(c + 40), 9);
        Assert.Equal(10.0, *(double*)(c + 64), 7);
        *(double*)(c + 40) = 0.25;
        M.awu(container);
        Assert.Equal(0.25 * 100.0 / 9.80665, *(double*)(c + 32), 9);
      }
    }

    [Theory]
    [InlineData(1, 1600.0)]
    [InlineData(2, 1280.0)]
    [InlineData(4, 1280.0 * 35.314667)]
    [InlineData(5, 1600.0 * 2.2046226)]
    public unsafe void MediumReferenceValueFollowsUnitAndGivesBackDensity(int unit, double expected)
    {
      byte* m = stackalloc byte[256];
      CMedium* medium = (CMedium*)m;
      *(int*)(m + 108) = unit;
      *(double*)(m + 136) = 800.0;
      *(double*)(m + 96) = 1.25;
      M.bes(medium, 2.0);
      Assert.Equal(expected, *(double*)(m + 8), 6);
      *(double*)(m + 136) = 0.0;
      M.bel(medium, 2.0);
      Assert.Equal(800.0, *(double*)(m + 136), 6);
    }

    [Fact]
    public unsafe void PointOnTheNegativeXAxisRotatesLikeInATable()
    {
      int* point = stackalloc int[2];
      int* result = stackalloc int[2];
      point[0] = -10;
      point[1] = 0;
      M.axx(null, (CPoint*)result, (CPoint*)point, 0.0);
      M.axx(null, (CPoint*)point, 1, 0.0);
      Assert.Equal(-10, point[0]);
      Assert.Equal(new[] { point[0], point[1] }, new[] { result[0], result[1] });
    }
  }
}
