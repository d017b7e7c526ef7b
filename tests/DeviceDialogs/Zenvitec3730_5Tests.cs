using System;
using System.Collections.Generic;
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
	/// The 3730-5 module (045) as the host calls it, against a 3730-5 on the SSP device stand-in
	/// (description Zenvitec3730_5.xml) through the server.
	/// </summary>
	public class Zenvitec3730_5Tests
	{
		const ushort TYPE = 3730;
		const string MODULE = "IXRIRIO.Zenvitec3730_5_CS.dll";

		/// <summary>The device's parameters: operating mode automatic (16), manual mode allowed or not.</summary>
		static Dictionary<byte, byte[]> positioner(byte a_nManualAllowed)
		{
			return new Dictionary<byte, byte[]>
			{
				{ 0x05, new byte[] { 16 } },               // operating mode
				{ 0x06, new byte[] { a_nManualAllowed } }, // manual mode allowed
				{ 0x07, new byte[] { 1 } },                // automatic mode allowed
				{ 0x10, BitConverter.GetBytes(0f) },       // final value, the position follows it
				{ 0x11, new byte[] { 28 } },               // status quality
				{ 0x12, new byte[] { 1 } },                // limit
			};
		}

		static void write(Form a_dlg, string a_strValue)
		{
			CDialogScript.control(a_dlg, "m_ctrlValue").Text = a_strValue;
			((Button)CDialogScript.control(a_dlg, "m_ctrlWriteButton")).PerformClick();
		}

		[Fact]
		public void FinalValueSwitchesToManualWritesTheValueAndPollsThePosition()
		{
			string l_strEmulator;
			using (CSSPDevice l_device = CModuleHost.device(TYPE, out l_strEmulator, positioner(1)))
			using (ServerProcess l_server = new ServerProcess("/onlylocal"))
			{
				ISdcCOMInterface l_sdc = CModuleHost.connect(l_server.Port, l_strEmulator, "Zenvitec3730_5", TYPE);
				CBaseDeviceModule l_module = CModuleHost.create(l_sdc);
				int l_nResult = -1;
				CDialogScript.run(() => l_nResult = l_module.dispatchFunction(CModuleHost.module(MODULE), "ModifyFinalValue", new[] { "0", "100" }, new uint[2],
					IntPtr.Zero, 0, 0, 0, 0, (int)FunctionTypes.ValueFunction),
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
					CDialogScript.answer("Switch the device back to automatic mode?", DialogResult.Cancel));
				Assert.Equal(1, l_nResult);
				Assert.Equal(new[] { "8", "42.5", "208", "0" }, new[] { CModuleHost.read(l_sdc, "60520"), CModuleHost.read(l_sdc, "61720"), CModuleHost.read(l_sdc, "61311"), CModuleHost.read(l_sdc, "61312") });
				l_sdc.disconnectFromServer();
			}
		}

		[Fact]
		public void FinalValueEndsWhereManualModeIsNotAllowed()
		{
			string l_strEmulator;
			using (CSSPDevice l_device = CModuleHost.device(TYPE, out l_strEmulator, positioner(0)))
			using (ServerProcess l_server = new ServerProcess("/onlylocal"))
			{
				ISdcCOMInterface l_sdc = CModuleHost.connect(l_server.Port, l_strEmulator, "Zenvitec3730_5", TYPE);
				CBaseDeviceModule l_module = CModuleHost.create(l_sdc);
				int l_nResult = -1;
				CDialogScript.run(() => l_nResult = l_module.dispatchFunction(CModuleHost.module(MODULE), "ModifyFinalValue", new[] { "0", "100" }, new uint[2],
					IntPtr.Zero, 0, 0, 0, 0, (int)FunctionTypes.ValueFunction),
					CDialogScript.answer("The device does not allow manual mode now.", DialogResult.OK));
				Assert.Equal(0, l_nResult);
				Assert.Equal("16", CModuleHost.read(l_sdc, "60520"));
				l_sdc.disconnectFromServer();
			}
		}

		[Theory]
		[InlineData("1", "RUN", " RUN")]
		[InlineData("1", "ABCDEFGH", " ABCDEFG")]
		[InlineData("1", " RUN", " RUN")]
		[InlineData("0", "RUN", "RUN")]
		public void PostEditInsertsTheBlankWithinTheLength(string a_strStatus, string a_strText, string a_strExpected)
		{
			CBaseDeviceModule l_module = CModuleHost.create(null);
			string[] l_values = { a_strStatus, a_strText, "8" };
			Assert.Equal(1, l_module.dispatchFunction(CModuleHost.module(MODULE), "PostEditInsertBlank", l_values, new uint[3], IntPtr.Zero, 0, 0, 0, 0, (int)FunctionTypes.method));
			Assert.Equal(a_strExpected, l_values[1]);
		}
	}
}
