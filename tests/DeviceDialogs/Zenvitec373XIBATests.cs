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
	/// The 373x start-up wizard (048) as the host calls it, against a 3730 positioner on the SSP device
	/// stand-in (device file Zenvitec373X.txt, description Zenvitec373X.xml) through the server: the
	/// device's last initialization ended well (state 400), so the one it is given now reports that at once.
	/// </summary>
	public class Zenvitec373XIBATests
	{
		const ushort TYPE = 3730;

		[Fact]
		public void WizardWalksItsPagesShowsTheSummaryAndInitializesThePositioner()
		{
			string l_strSSP;
			using (CSSPDevice l_device = CModuleHost.device(TYPE, "Zenvitec373X", out l_strSSP))
			using (ServerProcess l_server = new ServerProcess("/onlylocal"))
			{
				ISdcCOMInterface l_sdc;
				CBaseDeviceModule l_module = CDeviceModuleHost.create(l_server.Port, "eng", out l_sdc, l_strSSP);
				string[] l_values = Enumerable.Repeat("", 11).ToArray();
				uint[] l_flags = Enumerable.Repeat((uint)ParameterStateFlags.Visible, 11).ToArray();
				int l_nResult = -1;
				string[] l_summary = null;
				Button l_next = null;
				CDialogScript.run(() => l_nResult = l_module.dispatchFunction(CModuleHost.module("IXRIRIO.Zenvitec373X_X_IBA.dll"), "startIBA", l_values, l_flags,
					IntPtr.Zero, 0, 0, 0, 0, (int)FunctionTypes.IXRIRIO_IBA),
					f =>
					{
						l_next = (Button)CDialogScript.control(f, "NextButton");
						l_next.PerformClick();
					},
					CDialogScript.answer("The positioner has not been reset. Earlier settings stay in force."),
					f =>
					{
						// the reading direction read from the device
						RadioButton l_left = (RadioButton)CDialogScript.control(f, "m_ctrlPneumaticLeftRadioButton");
						Assert.True(WinFormsPump.until(() => l_left.Enabled, 10000), "reading direction");
						Assert.True(l_left.Checked);
						// initialization type, valve, actuator, diagnosis, pin position: as they stand
						for (int i = 0; i < 6; i++)
							l_next.PerformClick();
						// the fail-safe switch read from the device allows ATC
						Assert.True(CDialogScript.control(f, "m_ctrlFailSafePage").Visible);
						Assert.True(WinFormsPump.until(() => l_next.Enabled, 10000), "fail-safe switch");
						Assert.Equal("Air to close (ATC)", CDialogScript.control(f, "m_ctrlCurrentFailSafeLabel2").Text);
						// volume restriction, pressure limit, summary
						for (int i = 0; i < 3; i++)
							l_next.PerformClick();
						ListView l_list = (ListView)CDialogScript.control(f, "m_ctrlSummaryListView");
						l_summary = l_list.Items.Cast<ListViewItem>().Select(item => item.Text + ": " + item.SubItems[1].Text).ToArray();
						// starts the initialization after the warning
						l_next.PerformClick();
						Assert.True(WinFormsPump.until(() => CDialogScript.control(f, "m_ctrlFinishPage").Visible, 10000), "initialization");
						Assert.True(CDialogScript.control(f, "m_ctrlOKPictureBox").Visible);
						Assert.Equal("The initialization finished without errors.", CDialogScript.control(f, "m_ctrlResultLabel").Text);
						((CheckBox)CDialogScript.control(f, "m_ctrlApplyValuesCheckBox")).Checked = true;
						l_next.PerformClick();
					},
					CDialogScript.answer("The valve will move during the initialization. Start it now?"),
					// the wizard again, while the initialization starts
					f => { });
				Assert.Equal(new[] {
					"Device / firmware: 3730-3 / 1.55", "Pneumatic connection: Left", "Initialization type: Maximum range (MAX)",
					"Valve and actuator: Globe valve, single-acting", "Reference test: No", "Stuffing box: Self-adjusting",
					"Pin position: Not selected", "Fail-safe position: Air to close (ATC)", "Pressure limit: Off", "Solenoid valve: Fitted" }, l_summary);
				Assert.Equal(1, l_nResult);

				// the settings for the host's parameter list, in user mode; no cycle limit for this stuffing box
				const string MODE = ":STATUS=STATUS_DEVICE";
				Assert.Equal(new[] { "0" + MODE, "1" + MODE, "0" + MODE, "0" + MODE, "0" + MODE, "0" + MODE, "", "3" + MODE, "0" + MODE, "", "" }, l_values);
				uint l_nUser = (uint)(ParameterStateFlags.UserMode | ParameterStateFlags.Visible);
				Assert.Equal(new[] { l_nUser, l_nUser, l_nUser, l_nUser, l_nUser, l_nUser, (uint)ParameterStateFlags.Visible, l_nUser, l_nUser, 0u, (uint)ParameterStateFlags.Visible }, l_flags);

				// what the wizard wrote to the device: manual mode after the actuator error, the configuration
				Assert.Equal(new[] { "5", "0", "0", "0", "3", "0", "1" },
					new[] { "293", "181", "30", "30334", "342", "30159", "180" }.Select(item => CModuleHost.read(l_sdc, item)));
				l_sdc.disconnectFromServer();
			}
		}
	}
}
