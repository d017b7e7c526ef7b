extern alias ZenvitecMemoryPen;
using Xunit;
using M = ZenvitecMemoryPen::Module1;
using CDataItemLogging = ZenvitecMemoryPen::CDataItemLogging;

namespace IXRIRIO.Tests.MixedMode
{
  // 063 (memory pen): the byte size a logged data item takes in the pen's memory, by its type (int at 28).
  public class Part063DataItemTests
  {
    [Theory]
    [InlineData(2, 1)]
    [InlineData(5, 2)]
    [InlineData(6, 4)]
    [InlineData(9, 0)]
    public unsafe void LoggedItemsTakeTheByteSizeOfTheirType(int type, int size)
    {
      int[] item = new int[14];
      item[7] = type;
      fixed (int* p = item)
        Assert.Equal(size, M.GetDataItemByteSize((CDataItemLogging*)p));
    }
  }
}
