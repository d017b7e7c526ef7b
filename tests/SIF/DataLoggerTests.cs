using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using IXRIRIO.CalvoTo;
using IXRIRIO.TurboDataSet;
using Xunit;

namespace IXRIRIO.Tests.SIF
{
  /// <summary>
  /// The data-logger views of 046 as the host shows them, with the logger on DemoSCM: its compressed
  /// data in item 200 (bytes), its sampling time in item 310 (1/10 s).
  /// </summary>
  public class DataLoggerTests
  {
    /// <summary>
    /// A block of the positioner's compressed logger: the time of its first record (1/10 s), then per
    /// record its time in sampling times after the first (not for the first), x, w and e packed into
    /// 4 bytes, y (for the newer view the output pressure in mbar); last the block number. Record k
    /// holds x = 50 + k/10 %, w = 42.5 %, e = k/10 %, y = 1000 + k.
    /// </summary>
    static string loggerBlock(uint a_nTime, int a_nRecords, byte a_nBlock)
    {
      List<byte> data = new List<byte>(BitConverter.GetBytes(a_nTime));
      for (int k = 0; k < a_nRecords; k++)
      {
        if (k > 0)
          data.Add((byte)k);
        int x = 575 + k, w = 500, e = 1275 + k; // x and w + 7.5 %, e + 127.5 %, in 1/10 %
        data.AddRange(new[] { (byte)(x / 256 * 50 + w / 256 * 10 + e / 256), (byte)e, (byte)w, (byte)x });
        data.AddRange(BitConverter.GetBytes((ushort)(1000 + k)));
      }
      data.Add(a_nBlock);
      return string.Concat(data.Select(b => b.ToString("X2")));
    }

    static double[][] points(SifHost a_host)
    {
      CIGfTVControl chart = (CIGfTVControl)a_host.view;
      return a_host.on(() => chart.layoutManager.graphs.Select(g => g.points.SelectMany(p => new[] { p.X, p.Y }).ToArray()).ToArray());
    }

    [Theory]
    [InlineData("CDataLoggerSIF", 1)]
    [InlineData("CNewDataLoggerSIF", 0.001)] // the output pressure in bar
    public void loggerIsReadShownKeptInATroFileAndExported(string a_strSIF, double a_fYFactor)
    {
      // graph and series names, parameter ids of t, x, w, e, y in the file, logger item, sampling-time item, its factor
      string[] values = { "Data logger", "x", "w", "e", "y", "3000", "3100", "3200", "3300", "3400", "200", "310", "0.1" };
      using (SifHost host = new SifHost(values))
      {
        string[] items = { "200", "310" };
        string[] before = items.Select(host.read).ToArray();
        string path = Path.Combine(Path.GetTempPath(), "sif-" + Guid.NewGuid().ToString("N") + ".tro");
        try
        {
          // 120 records, one a second, from one hour on
          host.write("200", loggerBlock(36000, 120, 1));
          host.write("310", "10");
          host.show("IXRIRIO.Zenvitec3730_SIF.dll", a_strSIF);

          // read and shown: t from the first record in s; x, w, e, y
          double[][] shown = points(host);
          Assert.Equal(4, shown.Length);
          Assert.All(shown, g => Assert.Equal(240, g.Length));
          for (int k = 0; k < 120; k += 17)
            Assert.Equal(new[] { k, 50 + k / 10.0, k, 42.5, k, k / 10.0, k, (1000 + k) * a_fYFactor },
              new[] { shown[0][2 * k], shown[0][2 * k + 1], shown[1][2 * k], shown[1][2 * k + 1], shown[2][2 * k], shown[2][2 * k + 1], shown[3][2 * k], shown[3][2 * k + 1] },
              new DoubleTolerance());

          // the host's Save into a .tro file, its Load back into the emptied view
          int sif = host.window.sif;
          host.on(() => host.window.save(path));
          host.on(() => host.module.SIF_Reinitialize(sif));
          Assert.All(points(host), g => Assert.Empty(g));
          host.on(() => host.window.load(path));
          double[][] fromFile = points(host);
          for (int g = 0; g < 4; g++)
            Assert.Equal(shown[g], fromFile[g], new DoubleTolerance());

          // exported: a row per time, t and the four series
          CTurboDataSet dataSet = new CTurboDataSet();
          host.on(() => host.module.SIF_ExportToDataSet(sif, dataSet));
          CTurboDataTable table = dataSet.getTable("DATALOGGER");
          Assert.Equal(120, table.getRowCount());
          Assert.Equal(new[] { 7, 50.7, 42.5, 0.7, 1007 * a_fYFactor },
            table.getRow(7).Select(c => double.Parse(c, CultureInfo.InvariantCulture)).ToArray(), new DoubleTolerance());
        }
        finally
        {
          File.Delete(path);
          for (int i = 0; i < items.Length; i++)
            host.write(items[i], before[i]);
        }
      }
    }

    class DoubleTolerance : IEqualityComparer<double>
    {
      public bool Equals(double a, double b) { return Math.Abs(a - b) < 1e-6; }
      public int GetHashCode(double a) { return 0; }
    }
  }
}
