extern alias Zenvitec3787;
using Xunit;
using M = Zenvitec3787::Module1;
using CGraph = Zenvitec3787::CGraph;
using CGraphView = Zenvitec3787::CGraphView;
using CPoint = Zenvitec3787::CPoint;

namespace IXRIRIO.Tests.MixedMode
{
  // 060 (positioner): the graph's value range (doubles x 16/24, y 32/40) and the clamping of a point into
  // the graph view's plot area (left/top/right/bottom ints from 176).
  public class Part060GraphTests
  {
    [Fact]
    public unsafe void EmptyRangesAreRefusedAndPointsClampedIntoThePlotArea()
    {
      byte[] graph = new byte[144];
      byte[] view = new byte[224];
      int[] point = { 5, 300 };
      fixed (byte* g = graph)
      fixed (byte* v = view)
      fixed (int* pt = point)
      {
        Assert.Equal(0, M.SetGraphRange((CGraph*)g, 0, 100, 5, 5));
        Assert.Equal(100d, *(double*)(g + 24));
        Assert.Equal(0d, *(double*)(g + 40));
        int* area = (int*)(v + 176);
        area[0] = 10; area[1] = 20; area[2] = 110; area[3] = 220;
        Assert.False(M.ClampPointToPlotArea((CGraphView*)v, (CPoint*)pt));
        Assert.Equal(new[] { 10, 220 }, point);
        Assert.True(M.ClampPointToPlotArea((CGraphView*)v, (CPoint*)pt));
      }
    }
  }
}
