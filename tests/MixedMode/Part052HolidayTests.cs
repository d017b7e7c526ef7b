/*
 * Marks duplicate holidays free and then sorts, on an int array shaped like the helper, so free
 * slots end up last.
 */
extern alias Zenvitec5433;
using Xunit;
using M = Zenvitec5433::Module1;
using CTimeHelper = Zenvitec5433::CTimeHelper;

namespace IXRIRIO.Tests.MixedMode
{
  // 052 (5433 controller): the holiday list of the time helper (20 ints from offset 4, 400 = free).
  public class Part052HolidayTests
  {
    [Fact]
    public unsafe void DuplicatesAreFreedAndHolidaysSorted()
    {
      // Index 0 is outside the list and stays 0; repeated 10s and 45s shrink to one each, and 200
      // and 360 stay.
      int[] helper = { 0, 400, 45, 10, 45, 360, 400, 10, 200, 45, 400, 400, 400, 400, 400, 400, 400, 400, 400, 400, 400 };
      fixed (int* p = helper)
      {
        M.TimeHelperMarkDuplicates((CTimeHelper*)p);
        M.TimeHelperSortHolidays((CTimeHelper*)p);
      }
      Assert.Equal(new[] { 0, 10, 45, 200, 360, 400, 400, 400, 400, 400, 400, 400, 400, 400, 400, 400, 400, 400, 400, 400, 400 }, helper);
    }
  }
}
