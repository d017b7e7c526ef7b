extern alias MibeTor;
using Xunit;
using M = MibeTor::Module1;

namespace IXRIRIO.Tests.MibeTor
{
  // 026 (MibeTor): the CRC-16 (Modbus, polynomial 0xA001) the controller protocol puts at the end of a telegram.
  public class MibeTorCrcTests
  {
    [Fact]
    public unsafe void Crc16SealsATelegram()
    {
      // read 10 holding registers from address 0 of station 1, the CRC low byte first
      byte[] telegram = { 0x01, 0x03, 0x00, 0x00, 0x00, 0x0A, 0xC5, 0xCD };
      fixed (byte* p = telegram)
      {
        Assert.Equal(0xCDC5, M.ComputeCrc16(null, p, 6));
        Assert.Equal(0, M.ComputeCrc16(null, p, 8));     // a telegram with its CRC checks to 0
        p[3] ^= 0x01;
        Assert.NotEqual(0, M.ComputeCrc16(null, p, 8));
      }
    }
  }
}
