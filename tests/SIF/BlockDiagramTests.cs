using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using IXRIRIO.DeviceModule;
using IXRIRIO.Examples.DeviceModuleHost;
using IXRIRIO.SdcCOMInterface;
using IXRIRIO.Tests.Server;
using IXRIRIO.Tests.Client;
using Xunit;

namespace IXRIRIO.Tests.SIF
{
  public class BlockDiagramTests
  {
    /// <summary>
    /// The host's part for a block diagram whose value fields are named after device items: it puts the
    /// items' values into the view, and when the view asks for an update it fetches the fields' values
    /// and writes them to the device.
    /// </summary>
    class CBlockDiagramHost : CDeviceModuleHost.CHostWindow
    {
      readonly ISdcCOMInterface m_sdc;
      readonly string[] m_strItems;

      public CBlockDiagramHost(CBaseDeviceModule a_module, string[] a_strValues, uint[] a_nFlags, ISdcCOMInterface a_sdc, string[] a_strItems)
        : base(a_module, a_strValues, a_nFlags)
      {
        m_sdc = a_sdc;
        m_strItems = a_strItems;
      }

      /// <summary>the picture (none: a blank one), then item and value for each field</summary>
      public void showDeviceValues()
      {
        string[] values = new[] { "" }.Concat(m_strItems.SelectMany(item =>
        {
          string data;
          byte result;
          m_sdc.readItem(item, out data, out result);
          return new[] { item, data };
        })).ToArray();
        module.SIF_UpdateToSIF(sif, values, new uint[values.Length]);
      }

      protected override void WndProc(ref Message m)
      {
        if (m.Msg == CDeviceModuleHost.WM_UPDATE && m.WParam.ToInt32() == sif)
        {
          string[] values = m_strItems.SelectMany(item => new[] { item, "" }).ToArray();
          module.SIF_UpdateFromSIF(sif, values, new uint[values.Length]);
          for (int i = 0; i < values.Length; i += 2)
          {
            byte result;
            m_sdc.writeSync(values[i], values[i + 1], out result);
          }
          updates++;
          return;
        }
        base.WndProc(ref m);
      }
    }

    /// <summary>
    /// The layout table BlockDiagram.xml (table "Demo") has a field for each of DemoSCM's items 103 and
    /// 104 and a button that edits 104 in a dialog; the edited value goes to the device.
    /// </summary>
    [Fact]
    public void blockDiagramShowsTheDeviceValuesAndWritesAnEditedOneBack()
    {
      string[] items = { "103", "104" };
      string[] values = { ServerProcess.OutDir, "BlockDiagram.xml", "Demo" };
      CBlockDiagramHost window = null;
      using (SifHost host = new SifHost(values, (h, v, f) => window = new CBlockDiagramHost(h.module, v, f, h.sdc, items)))
      {
        string[] before = items.Select(host.read).ToArray();
        try
        {
          host.show("IXRIRIO.ZenvitecCommonSIF.dll", "CBlockDiagramSIF");
          host.on(window.showDeviceValues);
          Control diagram = host.view.Controls[0];
          TextBox[] fields = host.on(() => diagram.Controls.OfType<TextBox>().ToArray());
          Assert.Equal(before.Select(v => double.Parse(v, CultureInfo.InvariantCulture).ToString("0.0", CultureInfo.InvariantCulture)),
            host.on(() => fields.Select(t => t.Text).ToArray()));

          // the button opens the edit dialog for 104; OK puts the value into the field and the host writes it
          string edited = (double.Parse(before[1], CultureInfo.InvariantCulture) + 1.5).ToString("0.0", CultureInfo.InvariantCulture);
          window.BeginInvoke((MethodInvoker)diagram.Controls.OfType<Button>().Single().PerformClick);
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
  }
}
