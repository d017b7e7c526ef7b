extern alias Zenvitec3374;
using Xunit;
using M = Zenvitec3374::Module1;
using CObject3374 = Zenvitec3374::CObject3374;

namespace IXRIRIO.Tests.MixedMode
{
  // 042 (3374 actuator): the calibration learning of the device object, on a block of doubles laid out
  // as the object holds them (input 80, outputs 81/82, target 83, previous weights 84-87, weights 88-91).
  public class Part042CalibrationTests
  {
    [Fact]
    public unsafe void TrainingMovesTheOutputOntoTheTarget()
    {
      double[] block = new double[92];
      block[80] = 0.5;
      block[83] = 0.8;
      double[] weights = { 0.3, 0.1, 0.4, 0.2 };
      for (int i = 0; i < 4; i++)
        block[84 + i] = block[88 + i] = weights[i];
      fixed (double* p = block)
      {
        CObject3374* device = (CObject3374*)p;
        M.RecalculateOutputs(device);
        double error = M.ComputeOutputError(device);
        M.TrainLayers(device);
        Assert.True(M.ComputeOutputError(device) < error);
        for (int i = 0; i < 20; i++)
          M.TrainLayers(device);
      }
      Assert.Equal(0.8, block[82], 5);
    }
  }
}
