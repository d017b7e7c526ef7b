/*
 * Runs functions of the 3730-5 module by name through the host's dispatchFunction, the way the
 * host calls them, and checks what they do. The shared call helper loads the device file into an
 * emulated SSP device, optionally edits its parameter memory, starts a local server and connects
 * the host to it. It then dispatches the function with the value pair "0","100", answers each
 * dialog the function opens with the given steps, and checks the result code. Finally it reads the
 * named items back from the device and disconnects. The post-edit test needs no device or server
 * and dispatches with a null plug-in.
 */
using System;
using System.Collections.Generic;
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
	/// The 3730-5 module (045) as the host calls it, against a 3730-5 on the SSP device stand-in
	/// (device file Zenvitec3730_5.txt: automatic mode, manual mode allowed, valve open/close;
	/// description Zenvitec3730_5.xml) through the server.
	/// </summary>
	public class Zenvitec3730_5Tests
	{
		const ushort TYPE = 3730;
		const string MODULE = "IXRIRIO.Zenvitec3730_5_CS.dll";

		/// <summary>
		/// A function of the module with the range 0 to 100 as the host calls it, against the device as the
		/// test changes it, its dialogs answered by the steps; gives the items read back from the device.
		/// </summary>
		static string[] call(string a_strMethod, FunctionTypes a_type, int a_nResult, Action<Dictionary<byte, byte[]>> a_change, string[] a_items, params Action<Form>[] a_steps)
		{
			string l_strSSP;
			// a_change edits the parameter memory loaded from the device file before the device is
			// built, so the function reads the altered memory from the start.
			using (CSSPDevice l_device = CModuleHost.device(TYPE, "Zenvitec3730_5", out l_strSSP, a_change))
			using (ServerProcess l_server = new ServerProcess("/onlylocal"))
			{
				ISdcCOMInterface l_sdc;
				CBaseDeviceModule l_module = CDeviceModuleHost.create(l_server.Port, "eng", out l_sdc, l_strSSP);
				int l_nResult = -1;
				// The result is captured in the closure because the dispatch runs inside
				// CDialogScript.run while the steps drive the forms it opens.
				CDialogScript.run(() => l_nResult = l_module.dispatchFunction(CModuleHost.module(MODULE), a_strMethod, new[] { "0", "100" }, new uint[2],
					IntPtr.Zero, 0, 0, 0, 0, (int)a_type), a_steps);
				Assert.Equal(a_nResult, l_nResult);
				// Items are read only after the function has returned, so they show the state the
				// function left on the device.
				string[] l_values = a_items.Select(item => CModuleHost.read(l_sdc, item)).ToArray();
				l_sdc.disconnectFromServer();
				return l_values;
			}
		}

		/// <summary>
		/// Types the text into the dialog's value box and presses Write, as a user would, so the
		/// dialog's own input checks apply.
		/// </summary>
		static void write(Form a_dlg, string a_strValue)
		{
			CDialogScript.control(a_dlg, "m_ctrlValue").Text = a_strValue;
			((Button)CDialogScript.control(a_dlg, "m_ctrlWriteButton")).PerformClick();
		}

		[Fact]
		public void FinalValueSwitchesToManualWritesTheValueAndPollsThePosition()
		{
			// 100.5 lies outside 0..100 and is refused with a message. "42,5" is then polled on
			// the device until the position shows 42.5. Cancelling the last question leaves the
			// mode item at 8, not at the 16 seen after switching back.
			Assert.Equal(new[] { "8", "42.5", "208", "0" }, call("ModifyFinalValue", FunctionTypes.ValueFunction, 1, null, new[] { "60520", "61720", "61311", "61312" },
				CDialogScript.answer("The device will be switched to manual mode. Continue?", DialogResult.OK),
				f => write(f, "100.5"),
				CDialogScript.answer("Enter a value from 0 to 100.", DialogResult.OK),
				f =>
				{
					Label l_position = (Label)CDialogScript.control(f, "m_ctrlValueCur");
					Assert.True(WinFormsPump.until(() => l_position.Text == "0", 10000), "position " + l_position.Text);
					write(f, "42,5");
					Assert.True(WinFormsPump.until(() => l_position.Text == "42.5", 10000), "position " + l_position.Text);
					((Button)CDialogScript.control(f, "m_ctrlCloseButton")).PerformClick();
				},
				// staying in manual mode
				CDialogScript.answer("Switch the device back to automatic mode?", DialogResult.Cancel)));
		}

		[Fact]
		public void FinalValueEndsWhereManualModeIsNotAllowed()
		{
			// Clearing parameter byte 0x06 makes the device refuse manual mode, so the function
			// shows one message, returns 0 and leaves the mode item at 16.
			Assert.Equal(new[] { "16" }, call("ModifyFinalValue", FunctionTypes.ValueFunction, 0, p => p[0x06] = new byte[] { 0 }, new[] { "60520" },
				CDialogScript.answer("The device does not allow manual mode now.")));
		}

		[Fact]
		public void FinalValueOfAnOpenCloseValveOpensItAndSwitchesBackToAutomatic()
		{
			// This valve has no value to type in: Write moves it from Closed to Open. Confirming
			// the last question sets the mode item back to 16.
			Assert.Equal(new[] { "16", "1", "208", "0" }, call("ModifyFinalValueK200R152", FunctionTypes.method, 1, null, new[] { "60520", "10912", "166811", "166812" },
				CDialogScript.answer("The device will be switched to manual mode. Continue?"),
				f =>
				{
					Label l_position = (Label)CDialogScript.control(f, "m_ctrlValueCur");
					Assert.True(WinFormsPump.until(() => l_position.Text == "Closed", 10000), "position " + l_position.Text);
					((Button)CDialogScript.control(f, "m_ctrlWriteButton")).PerformClick();
					Assert.True(WinFormsPump.until(() => l_position.Text == "Open", 10000), "position " + l_position.Text);
					((Button)CDialogScript.control(f, "m_ctrlCloseButton")).PerformClick();
				},
				CDialogScript.answer("Switch the device back to automatic mode?")));
		}

		[Theory]
		[InlineData("1", "RUN", " RUN")]
		[InlineData("1", "ABCDEFGH", " ABCDEFG")]
		[InlineData("1", " RUN", " RUN")]
		[InlineData("0", "RUN", "RUN")]
		[InlineData("1", "", " ")]
		public void PostEditInsertsTheBlankWithinTheLength(string a_strStatus, string a_strText, string a_strExpected)
		{
			CBaseDeviceModule l_module = CDeviceModuleHost.create("eng", null);
			// The third value, 8, is the length. With status 1 a blank is put in front unless one
			// is there, and the text is cut to 8, so "ABCDEFGH" becomes " ABCDEFG". Status 0
			// leaves the text unchanged.
			string[] l_values = { a_strStatus, a_strText, "8" };
			Assert.Equal(1, l_module.dispatchFunction(CModuleHost.module(MODULE), "PostEditInsertBlank", l_values, new uint[3], IntPtr.Zero, 0, 0, 0, 0, (int)FunctionTypes.method));
			Assert.Equal(a_strExpected, l_values[1]);
		}
	}
}
