/*
 * Tests of the shared UI helpers, each driving a real control or helper and checking what it
 * paints or returns: the trace window, the frame animation, the 3D border painter and the folder
 * and host lookups. The WinForms tests pump messages through WinFormsPump.until instead of
 * sleeping, so queued paints and timers run on this thread. The animation test writes its own
 * frame file and deletes it at the end.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using IXRIRIO.AnimateControl;
using IXRIRIO.BaseTools;
using IXRIRIO.ManagedControlPaint;
using IXRIRIO.TVHelper;
using Xunit;

namespace IXRIRIO.Tests.BaseTools
{
  public class UiHelperTests
  {
    [Fact]
    public void TraceLineShowsInTheTraceWindowWithItsCaller()
    {
      CTraceLogToForm listener = new CTraceLogToForm();
      // Last throws if the listener opened no CTraceForm; if several are open, it takes the
      // newest.
      Form form = Application.OpenForms.Cast<Form>().Last(f => f.Name == "CTraceForm");
      Trace.Listeners.Add(listener);
      try
      {
        Trace.WriteLine("pump pressure high");
        ListBox list = (ListBox)form.Controls["m_ctrlListBox"];
        // The line can reach the list box through a queued message, so the loop pumps for up to 5
        // s instead of reading the items at once.
        Assert.True(WinFormsPump.until(() => list.Items.Count > 0, 5000));
        // The caller's full method name comes before the message, so renaming this test changes
        // the expected text.
        Assert.EndsWith("IXRIRIO.Tests.BaseTools.UiHelperTests.TraceLineShowsInTheTraceWindowWithItsCaller(  ): pump pressure high", (string)list.Items[0]);
      }
      finally
      {
        Trace.Listeners.Remove(listener);
        form.Dispose();
      }
    }

    [Fact]
    public void AnimationPlaysItsFramesOnceAndStopsOnTheLast()
    {
      // .rmv frames: [Int32 length][image bytes], one after the other
      string file = Path.GetTempFileName();
      using (BinaryWriter w = new BinaryWriter(File.Create(file)))
        foreach (Color c in new[] { Color.Red, Color.Lime, Color.Blue })
          using (Bitmap frame = new Bitmap(8, 8))
          using (MemoryStream png = new MemoryStream())
          {
            using (Graphics g = Graphics.FromImage(frame))
              g.Clear(c);
            frame.Save(png, ImageFormat.Png);
            // Each record is the PNG length followed by its bytes, so three 8x8 frames give three
            // records.
            w.Write((int)png.Length);
            w.Write(png.ToArray());
          }
      using (Form form = new Form())
      {
        CAnimateControl anim = new CAnimateControl();
        anim.Size = new Size(8, 8);
        form.Controls.Add(anim);
        form.Show();
        anim.fileName = file;
        // Setting fileName alone shows the first frame, red, before play is called.
        Assert.Equal(Color.Red.ToArgb(), shown(anim).ToArgb());
        anim.play(false, 50);
        Assert.True(WinFormsPump.until(() => shown(anim).ToArgb() == Color.Blue.ToArgb(), 5000));
        // A condition that never holds pumps 200 ms more; had the animation looped, it would have
        // left blue by the next check.
        WinFormsPump.until(() => false, 200);
        Assert.Equal(Color.Blue.ToArgb(), shown(anim).ToArgb());
      }
      File.Delete(file);
    }

    /// <summary>
    /// Paints the control into a bitmap and samples (4,4), the middle of the 8x8 control, so one
    /// colour stands for the frame shown.
    /// </summary>
    static Color shown(Control a_control)
    {
      using (Bitmap bmp = new Bitmap(a_control.Width, a_control.Height))
      {
        a_control.DrawToBitmap(bmp, new Rectangle(0, 0, bmp.Width, bmp.Height));
        return bmp.GetPixel(4, 4);
      }
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void BorderIsLitFromTheTopLeft(bool a_bRaised)
    {
      using (Bitmap bmp = new Bitmap(20, 20))
      using (Graphics g = Graphics.FromImage(bmp))
      {
        g.Clear(SystemColors.Control);
        if (a_bRaised)
          CManagedControlPaint.DrawBorder3DRaised(g, 0, 0, 20, 20, 2);
        else
          CManagedControlPaint.DrawBorder3DSunken(g, 0, 0, 20, 20, 2);
        // Samples the middle of each 2-pixel edge: a raised border is brighter on top and left
        // than on bottom and right, and a sunken one is the reverse.
        float top = bmp.GetPixel(10, 0).GetBrightness(), left = bmp.GetPixel(0, 10).GetBrightness();
        float bottom = bmp.GetPixel(10, 19).GetBrightness(), right = bmp.GetPixel(19, 10).GetBrightness();
        Assert.Equal(a_bRaised, top > bottom);
        Assert.Equal(a_bRaised, left > right);
        // The centre keeps the background colour, so the border paints only the frame.
        Assert.Equal(SystemColors.Control.ToArgb(), bmp.GetPixel(10, 10).ToArgb());
      }
    }

    [Fact]
    public void TVHelperAnswersFolderPaths()
    {
      CTVHelper helper = new CTVHelper();
      Assert.Equal(Environment.GetEnvironmentVariable("HOME"), helper.getPersonalPath());
      Assert.True(Path.IsPathRooted(helper.getApplicationDataPath()));
    }

    [Theory]
    [InlineData("127.0.0.1", 1)]
    [InlineData("localhost", 1)]
    [InlineData(null, 1)]          // this machine's own name
    [InlineData("192.0.2.1", 0)]   // a documentation address, no interface of this machine
    public void TVHelperTellsWhetherAHostIsLocal(string a_strHost, int a_nLocal)
    {
      // A null in the data stands for this machine's host name, which an attribute cannot hold
      // because it is only known at run time.
      Assert.Equal(a_nLocal, new CTVHelper().isLocalConnection(a_strHost ?? Dns.GetHostName()));
    }
  }
}
