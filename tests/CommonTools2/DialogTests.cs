/*
 * Calls 062's edit functions as the host does, each on a PluginCall thread, and does the test's
 * step in the dialog it opens on that dialog's own thread. The function writes the edited value
 * back into the same string array, which the test joins with '|' and compares. Edits supplies
 * method, input, dialog form name, step and expected output for the common theory. Two more tests
 * check that a time span above its maximum is refused with a message, and that EditLineXY limits a
 * point to its neighbours and disables adding, removing and the axis limits.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using IXRIRIO.DeviceModule;
using IXRIRIO.Tests.Client;
using IXRIRIO.Tests.ProductAuthorization;
using Xunit;

namespace IXRIRIO.Tests.CommonTools2
{
  /// <summary>062's edit functions: the host calls them, they open their dialog, the user edits and the value comes back.</summary>
  public class DialogTests
  {
    static Control control(Form a_form, string a_strName)
    {
      return PluginCall.control(a_form, a_strName);
    }

    /// <summary>
    /// Clicks OK; like every step, it runs on the dialog's thread through PluginCall.on.
    /// </summary>
    static void ok(Form a_form)
    {
      ((Button)control(a_form, "m_ctrlOKButton")).PerformClick();
    }

    /// <summary>Calls the edit function as the host does and does the step in the dialog it opens.</summary>
    static int edit(string a_strMethod, string[] a_values, string a_strDialog, Action<Form> a_step)
    {
      // Left at -1 if the function never returns a value.
      int result = -1;
      // The host call runs on PluginCall's thread because it blocks while its modal dialog is
      // open.
      using (PluginCall call = new PluginCall(() => result = FunctionTests.call(FunctionTests.host(), a_strMethod, FunctionTypes.EditConfiguration, a_values)))
      {
        // Waits until the named dialog is visible, then queues the step on its thread without
        // waiting for it.
        call.on(PluginCall.waitFor(a_strDialog), a_step);
        // Waits for the function to return and rethrows anything it threw.
        call.end();
      }
      return result;
    }

    /// <summary>
    /// Writes a two-row status table with bit masks 0x01 and 0x04 into a temp folder and returns
    /// that folder; the edit values carry the folder and the file name as separate fields.
    /// </summary>
    static string statusTable()
    {
      string dir = Path.Combine(Path.GetTempPath(), "CommonTools2Dialog");
      Directory.CreateDirectory(dir);
      File.WriteAllText(Path.Combine(dir, "status.xml"), "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<Status><S><ID>1</ID><BitMask>0x01</BitMask><Code>E1</Code><eng>Sensor broken</eng></S>"
        + "<S><ID>2</ID><BitMask>0x04</BitMask><Code>E4</Code><eng>Overload</eng></S></Status>");
      return dir;
    }

    /// <summary>
    /// Each row gives the method, its '|'-joined input, the dialog's form name, the step done in it
    /// and the expected joined output.
    /// </summary>
    public static IEnumerable<object[]> Edits()
    {
      // 3600 s is one hour; setting the hours to 2 gives 7200 s, and the limits and format stay as
      // they were.
      yield return new object[] { "EditTimeSpan", "3600|1|0|86400|DHMS", "CEditTimeSpanDlg",
        (Action<Form>)(f => { ((NumericUpDown)control(f, "m_ctrlHoursNumericUpDown")).Value = 2; ok(f); }), "7200|1|0|86400|DHMS" };
      // Dates are day.month.year; only the first field changes, and the range stays.
      yield return new object[] { "EditDate", "01.02.2020|01.01.2020..31.12.2020", "CDateEditDlg",
        (Action<Form>)(f => { ((MonthCalendar)control(f, "m_ctrlMonthCalendar")).SetDate(new DateTime(2020, 3, 15)); ok(f); }), "15.03.2020|01.01.2020..31.12.2020" };
      // shown times the factor 100 with one decimal; "off" stands for -1
      yield return new object[] { "EditValueEx", "2.5|Setpoint|bar|100|1|-1|off|0|10|manual|1", "CEditValueExDlg",
        (Action<Form>)(f => { ((NumericUpDown)control(f, "m_ctrlNumericUpDown")).Value = 500; ok(f); }), "5|Setpoint|bar|100|1|-1|off|0|10|manual|1" };
      // Input 1 is bit 0x01 set; checking list item 1, the row with mask 0x04, gives 0x01 | 0x04 =
      // 5.
      yield return new object[] { "EditStatusByte", "1|Status|" + statusTable() + "|status.xml|S", "CEditStatusByteDlg",
        (Action<Form>)(f => { ((CheckedListBox)control(f, "m_ctrlCheckedListBox")).SetItemChecked(1, true); ok(f); }), "5|Status|" + statusTable() + "|status.xml|S" };
      // bits 0 "A" and 1 "B"; allowed are 1 and 3
      yield return new object[] { "EditBitField", "1|Mode|2|0|A|1|B|2|1|3", "CBitFieldDialog",
        (Action<Form>)(f => { ((CheckBox)f.Controls[f.Controls.Count - 1]).Checked = true; ok(f); }), "3|Mode|2|0|A|1|B|2|1|3" };
      // a curve of 2 points (room for 3) between 0..100 and 0..50, increasing; only the Y maximum may be edited
      yield return new object[] { "EditLineXY", "curve|ShowName|Line|ShowAxis,ShowPoints,increasing|X|x|s|Y|y|bar|%.0f|%.0f|0|100|0|50|2|3|1|0.5|EditMaxY|2|0|0|100|50||",
        "CEditLineDlg", (Action<Form>)(f =>
        {
          ((Button)control(f, "m_ctrlAddButton")).PerformClick();  // after the first point: 50/25
          ((NumericUpDown)control(f, "m_ctrlYNumericUpDown")).Value = 10;
          ((NumericUpDown)control(f, "m_ctrlMaxYNumericUpDown")).Value = 60;
          // The file name is the first field, so "curve" becomes "curve 2".
          control(f, "m_ctrlFileNameTextBox").Text = "curve 2";
          // Expected: the maximum Y goes from 50 to 60, the point count from 2 to 3, and the
          // points become 0/0, 50/10, 100/50.
          ok(f);
        }), "curve 2|ShowName|Line|ShowAxis,ShowPoints,increasing|X|x|s|Y|y|bar|%.0f|%.0f|0|100|0|60|2|3|1|0.5|EditMaxY|3|0|0|50|10|100|50" };
    }

    [Theory]
    [MemberData(nameof(Edits))]
    public void EditDialogOpensAndGivesBackTheEditedValue(string a_strMethod, string a_strValues, string a_strDialog, Action<Form> a_step, string a_strResult)
    {
      // Split into the array that the function edits in place.
      string[] values = a_strValues.Split('|');
      Assert.Equal(1, edit(a_strMethod, values, a_strDialog, a_step));
      Assert.Equal(a_strResult, string.Join("|", values));
    }

    [Fact]
    public void EditTimeSpanWarnsOfATimeAboveItsMaximum()
    {
      // 3600 s lies within the maximum of 86400 s.
      string[] values = { "3600", "1", "0", "86400", "DHMS" };
      using (PluginCall call = new PluginCall(() => FunctionTests.call(FunctionTests.host(), "EditTimeSpan", FunctionTypes.EditConfiguration, values)))
      {
        Form dialog = PluginCall.waitFor("CEditTimeSpanDlg");
        // Two days plus the hour already set is well above 1.00:00:00, the maximum as the message
        // shows it.
        call.on(dialog, f => { ((NumericUpDown)control(f, "m_ctrlDaysNumericUpDown")).Value = 2; ok(f); });
        Assert.Equal("The time span must be at most 1.00:00:00.", call.closeMessageBox());
        // Windows keeps the dialog open for another try; Mono has closed it already with the OK button's result
        if (dialog.Visible)
          call.on(dialog, f => ((Button)control(f, "m_ctrlCancelButton")).PerformClick());
        // The function's return value is not checked; only the warning text matters here.
        call.end();
      }
    }

    [Fact]
    public void EditLineXYKeepsThePointsInOrderAndTheirCountInItsLimits()
    {
      // three points, no fewer and no more; increasing
      string[] values = "c|None|L|increasing|X|x||Y|y||%.0f|%.0f|0|100|0|50|3|3|1|1|None|3|0|0|50|20|100|50".Split('|');
      decimal[] limits = null;
      bool[] enabled = null;
      // Cancel makes the function return 0.
      Assert.Equal(0, edit("EditLineXY", values, "CEditLineDlg", f =>
      {
        ((ListBox)control(f, "m_ctrlPointListBox")).SelectedIndex = 1;
        // Point 1 is the middle one, 50/20; its neighbours are 0/0 and 100/50.
        NumericUpDown x = (NumericUpDown)control(f, "m_ctrlXNumericUpDown"), y = (NumericUpDown)control(f, "m_ctrlYNumericUpDown");
        limits = new[] { x.Minimum, x.Maximum, y.Minimum, y.Maximum };
        enabled = new[] { control(f, "m_ctrlAddButton").Enabled, control(f, "m_ctrlRemoveButton").Enabled, control(f, "m_ctrlMinXNumericUpDown").Enabled };
        ((Button)control(f, "m_ctrlCancelButton")).PerformClick();
      }));
      Assert.Equal(new decimal[] { 0, 100, 0, 50 }, limits);   // between its neighbours
      // Add and Remove are off because the count is fixed at 3, and the minimum X box is off
      // because the edit field is "None".
      Assert.Equal(new[] { false, false, false }, enabled);
    }
  }
}
