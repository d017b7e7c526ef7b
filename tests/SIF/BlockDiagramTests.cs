using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using IXRIRIO.Examples.DeviceModuleHost;
using IXRIRIO.Tests.Server;
using IXRIRIO.Tests.Client;
using Xunit;

namespace IXRIRIO.Tests.SIF
{
  public class BlockDiagramTests
  {
    /// <summary>
    /// The layout table BlockDiagram.xml (table "Demo") has a field for each of DemoSCM's items 103 and
    /// 104 and a button that edits 104 in a dialog; the example's host shows the items' values and writes
    /// the edited value to the device.
    /// </summary>
    [Fact]
    public void blockDiagramShowsTheDeviceValuesAndWritesAnEditedOneBack()
    {
      string[] items = { "103", "104" };
      string[] values = { ServerProcess.OutDir, "BlockDiagram.xml", "Demo" };
      using (SifHost host = new SifHost(values, (h, v, f) => new CDeviceModuleHost.CBlockDiagramHost(h.module, v, f, h.sdc)))
      {
        string[] before = items.Select(host.read).ToArray();
        try
        {
          host.show("IXRIRIO.ZenvitecCommonSIF.dll", "CBlockDiagramSIF");
          Control diagram = host.view.Controls[0];
          TextBox[] fields = host.on(() => diagram.Controls.OfType<TextBox>().ToArray());
          Assert.Equal(before.Select(v => double.Parse(v, CultureInfo.InvariantCulture).ToString("0.0", CultureInfo.InvariantCulture)),
            host.on(() => fields.Select(t => t.Text).ToArray()));

          // the button opens the edit dialog for 104; OK puts the value into the field and the host writes it
          string edited = (double.Parse(before[1], CultureInfo.InvariantCulture) + 1.5).ToString("0.0", CultureInfo.InvariantCulture);
          host.window.BeginInvoke((MethodInvoker)diagram.Controls.OfType<Button>().Single().PerformClick);
          Form dialog = null;
          SifHost.waitFor(() => (dialog = PluginCall.open().LastOrDefault(f => f.Name == "CEditValueDlg" && f.Visible)) != null, 20000, "the edit dialog does not open");
          dialog.BeginInvoke((MethodInvoker)(() =>
          {
            dialog.Controls["m_ctrlTextBox"].Text = edited;
            ((Button)dialog.Controls["m_ctrlButtonOK"]).PerformClick();
          }));
          SifHost.waitFor(() => double.Parse(host.read("104"), CultureInfo.InvariantCulture) == double.Parse(edited, CultureInfo.InvariantCulture),
            20000, "the edited value does not reach the device");
          Assert.Equal(edited, host.on(() => fields[1].Text));
        }
        finally
        {
          for (int i = 0; i < items.Length; i++)
            host.write(items[i], before[i]);
        }
      }
    }

    /// <summary>A layout's text colour with alpha is "0xAABBGGRR", as the host's colour values are.</summary>
    [Fact]
    public void textColourWithAlphaIsReadAsTheHostWritesIt()
    {
      System.Reflection.MethodInfo convert = System.Reflection.Assembly.LoadFrom(System.IO.Path.Combine(ServerProcess.OutDir, "IXRIRIO.ZenvitecCommonSIF.dll"))
        .GetType("IXRIRIO.ZenvitecCommonSIF.CBlockDiagramControl").GetMethod("convertColor");
      Assert.Equal(Color.FromArgb(0x80, 0x11, 0x22, 0x33), convert.Invoke(null, new object[] { "0x80332211" }));
    }
  }
}
