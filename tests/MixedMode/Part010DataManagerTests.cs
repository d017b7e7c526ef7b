extern alias Zenvitec5724;
using System;
using System.Runtime.InteropServices;
using Xunit;
using M = Zenvitec5724::Module1;
using CDataManager = Zenvitec5724::CDataManager;

namespace IXRIRIO.Tests.MixedMode
{
  // 010 (5724 positioner): the data manager's cursor over its parameter list, moved and read as the native
  // half does, setting the flags of the parameter it stands at. 32-bit layouts: manager {+4 position,
  // +8 list}, CObList {+4 head, +12 count}, node {next, prev, data}, parameter {+8 flags}. The code keeps
  // addresses in ints, so the test lays them out in memory below 2 GB (mmap with MAP_32BIT); the cursor
  // is moved within the list only, as its stop at the end reads the 4-byte position as a 64-bit pointer.
  public class Part010DataManagerTests
  {
    [DllImport("libc")] private static extern IntPtr mmap(IntPtr addr, UIntPtr length, int prot, int flags, int fd, IntPtr offset);
    [DllImport("libc")] private static extern int munmap(IntPtr addr, UIntPtr length);

    [Fact]
    public unsafe void CursorWalksTheListAndSetsTheFlagsOfTheParameterAtIt()
    {
      IntPtr mem = mmap(IntPtr.Zero, (UIntPtr)4096, 3, 0x62, -1, IntPtr.Zero); // read/write; private, anonymous, 32-bit
      Assert.InRange((long)mem, 1, int.MaxValue);
      try
      {
        int* w = (int*)mem;
        int at(int i) => (int)(long)(w + i);
        CDataManager* dm = (CDataManager*)w;
        w[2] = at(4);
        w[5] = at(8); w[6] = at(14); w[7] = 3;
        for (int n = 0; n < 3; n++)
        {
          int* node = w + 8 + 3 * n;
          node[0] = n < 2 ? at(11 + 3 * n) : 0;
          node[1] = n > 0 ? at(5 + 3 * n) : 0;
          node[2] = at(20 + 3 * n);
          w[22 + 3 * n] = 1 << n;
        }

        M.auk(dm);
        Assert.Equal(at(8), w[1]);
        Assert.Equal(3, M.auy(dm));
        Assert.Equal(1, M.aus(dm, 7));
        M.auw(dm, 1);
        Assert.Equal(10, M.aut(dm));
        M.aul(dm, 1);
        M.auv(dm, 1);
        M.aul(dm, -2);
        M.aux(dm, 0, 1);
        Assert.Equal(new[] { 0, 10, 20 }, new[] { w[22], w[25], w[28] });
      }
      finally
      {
        munmap(mem, (UIntPtr)4096);
      }
    }
  }
}
