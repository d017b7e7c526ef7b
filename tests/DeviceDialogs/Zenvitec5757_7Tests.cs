using System;
using System.Linq;
using System.Windows.Forms;
using IXRIRIO.DeviceModule;
using IXRIRIO.Examples.DeviceModuleHost;
using IXRIRIO.SdcCOMInterface;
using IXRIRIO.Tests.BaseTools;
using IXRIRIO.Tests.ProductAuthorization;
using IXRIRIO.Tests.Server;
using SSPDevice;
using Xunit;

namespace IXRIRIO.Tests.DeviceDialogs
{
	/// <summary>
	/// The 5757-7 module (056): its post-edit hooks as the host calls them, and its function-test wizard,
	/// which nothing in the tree opens: created here as a host would, with what dispatchFunction gives a
	/// function (language, an easy-communication adapter over the host's plug-in, title), against a
	/// 5757-7 on the SSP device stand-in (device file Zenvitec5757_7.txt, description Zenvitec5757_7.xml) through the server.
	/// </summary>
	public class Zenvitec5757_7Tests
	{
		const ushort TYPE = 5757;
		const uint HIDDEN = (uint)ParameterStateFlags.Hidden;

		static uint[] postEdit(string a_strHook, string[] a_values, uint[] a_flags)
		{
			Assert.Equal(1, CDeviceModuleHost.create("eng", null).dispatchFunction(CModuleHost.module("IXRIRIO.Zenvitec5757_7_CS.dll"), a_strHook, a_values, a_flags,
				IntPtr.Zero, 0, 0, 0, 0, (int)FunctionTypes.PostEdit));
			return a_flags;
		}

		[Theory]
		[InlineData("2", "2", 0u, "Hidden", HIDDEN)]
		[InlineData("2", "3", HIDDEN, "Hidden", 0u)]
		[InlineData("2", "2", HIDDEN | 8u, "-Hidden", 8u)]
		[InlineData("2", "3", 0u, "-hidden|Read_Only", HIDDEN | (uint)ParameterStateFlags.Read_Only)]
		public void PostEditSetsTheFlagsNamedInTheDescriptionOnEqualValues(string a_strValue, string a_strCompare, uint a_nFlags, string a_strFlagNames, uint a_nExpected)
		{
			Assert.Equal(a_nExpected, postEdit("PostEditModifyFlagOnValue", new[] { a_strValue, a_strCompare, "x", a_strFlagNames }, new uint[] { 0, 0, a_nFlags, 0 })[2]);
		}

		[Fact]
		public void PostEditDependenciesHideLimitsAndSetTheAccess()
		{
			// PIGO type, source parameter: both limits hidden, units shown, extended access 5
			string[] l_values = { "1", "0", "1", "0", "0", "", "", "", "", "" };
			uint[] l_flags = postEdit("PostEditCheckDependencies", l_values, Enumerable.Repeat(HIDDEN, 10).ToArray());
			Assert.Equal(new[] { HIDDEN, 0u, 0u, HIDDEN }, l_flags.Skip(5).Take(4));
			Assert.Equal("5", l_values[9]);

			// the 200 version, with the wizard's values (1): IO number 1, service 1, adjust type 1
			l_values = Enumerable.Repeat("0", 40).ToArray();
			l_values[0] = "1";
			l_values[11] = "1";
			l_values[12] = "1";
			l_values[19] = "1";
			l_flags = postEdit("PostEditCheckDependencies200", l_values, new uint[40]);
			Assert.Equal("1", l_values[39]);
			Assert.Equal(new[] { HIDDEN, HIDDEN, 0u, HIDDEN, HIDDEN }, new[] { l_flags[21], l_flags[22], l_flags[23], l_flags[24], l_flags[25] });
		}

		[Theory]
		[InlineData("4711", "4712", "0")]
		[InlineData("4711", "4711", "3")]
		public void SerialNumberChangeResetsTheLab(string a_strOld, string a_strNew, string a_strLab)
		{
			string[] l_values = { a_strOld, a_strNew, "3" };
			postEdit("SerialNumberChanged", l_values, new uint[3]);
			Assert.Equal(new[] { a_strNew, a_strNew, a_strLab }, l_values);
		}

		[Theory]
		[InlineData(200, "702", "1", "23.5")]
		[InlineData(100, "241", "4", "235.0")]
		public void FunctionTestWizardMovesToBothEndsSwitchesAnOutputAndReadsTheSensors(int a_nVersion, string a_strOutput, string a_strOn, string a_strSensor1)
		{
			string l_strSSP;
			using (CSSPDevice l_device = CModuleHost.device(TYPE, "Zenvitec5757_7", out l_strSSP))
			using (ServerProcess l_server = new ServerProcess("/onlylocal"))
			{
				ISdcCOMInterface l_sdc = CDeviceModuleHost.connect(l_server.Port, "eng", l_strSSP);
				DialogResult l_result = DialogResult.None;
				CDialogScript.run(() => l_result = CDeviceModuleHost.wizard(l_sdc, "eng", a_nVersion),
				f =>
				{
					Button l_next = (Button)CDialogScript.control(f, "NextButton");
					Func<string, bool> shown = name => WinFormsPump.until(() => CDialogScript.control(f, name).Visible, 10000);
					// end-position test: extend, then retract; Next waits for the end position
					l_next.PerformClick();
					Assert.False(l_next.Enabled);
					Assert.True(shown("m_ctrlPage1Message"), "extended");
					Assert.True(l_next.Enabled);
					l_next.PerformClick();
					Assert.True(shown("m_ctrlPage2Message"), "retracted");
					Assert.Equal("1", CModuleHost.read(l_sdc, "269"));
					// output switching test
					l_next.PerformClick();
					((CheckBox)CDialogScript.control(f, "m_ctrlCheckBoxOperationLED")).Checked = true;
					Assert.True(WinFormsPump.until(() => CModuleHost.read(l_sdc, a_strOutput) == a_strOn, 10000), "output on");
					Assert.True(CDialogScript.control(f, "m_ctrlPage3PictureDeviceYellow").Visible);
					// live reading: the sensors in turn, the second one out of range
					l_next.PerformClick();
					Assert.True(WinFormsPump.until(() => CDialogScript.control(f, "m_ctrlValueSensor4").Text != "---", 10000), "sensors");
					Assert.Equal(a_strSensor1, CDialogScript.control(f, "m_ctrlValueSensor1").Text);
					Assert.Equal(System.Drawing.Color.Red, CDialogScript.control(f, "m_ctrlPanelSensor2").BackColor);
					Assert.Equal("0", CModuleHost.read(l_sdc, a_strOutput));
					l_next.PerformClick();
					l_next.PerformClick();
				});
				Assert.Equal(DialogResult.OK, l_result);
				Assert.Equal("0", CModuleHost.read(l_sdc, "269"));
				l_sdc.disconnectFromServer();
			}
		}
	}
}
