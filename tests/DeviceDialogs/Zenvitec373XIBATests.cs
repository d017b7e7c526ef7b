using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using IXRIRIO.DeviceModule;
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
	/// stand-in (description Zenvitec373X.xml) through the server: the device's last initialization ended
	/// well (state 400), so the one it is given now reports that at once.
	/// </summary>
	public class Zenvitec373XIBATests
	{
		const ushort TYPE = 3730;

		[Fact]
		public void WizardWalksItsPagesShowsTheSummaryAndInitializesThePositioner()
		{
			var l_memory = new Dictionary<byte, byte[]>
			{
				{ 0x01, Encoding.ASCII.GetBytes("301550000") }, // 3730-3, firmware 1.55
				{ 0x02, new byte[] { 1 } },                     // solenoid valve fitted
				{ 0x03, new byte[] { 1 } },                     // pneumatic connection left
				{ 0x04, new byte[] { 0 } },                     // not initialized
				{ 0x05, new byte[] { 0 } },                     // fail-safe switch on ATC
				{ 0x06, new byte[] { 7 } },                     // operating mode: actuator error
				{ 0x07, BitConverter.GetBytes((short)400) },    // initialization state: ended well
				{ 0x10, BitConverter.GetBytes(1000) },          // cycle limit
			};
			for (byte b = 0x08; b <= 0x0F; b++)
				l_memory[b] = new byte[b == 0x0A ? 4 : 1];      // configuration
			byte[] l_functions = { 0x36, 0x60, 0x61, 0x62, 0x63, 0x64, 0x65, 0x66, 0x67, 0x68, 0x69 };
			string l_strEmulator;
			using (CSSPDevice l_device = CModuleHost.device(TYPE, out l_strEmulator, l_memory, l_functions))
			using (ServerProcess l_server = new ServerProcess("/onlylocal"))
			{
				ISdcCOMInterface l_sdc = CModuleHost.connect(l_server.Port, l_strEmulator, "Zenvitec373X", TYPE);
				CBaseDeviceModule l_module = CModuleHost.create(l_sdc);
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
