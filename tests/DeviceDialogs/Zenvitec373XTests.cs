using System;
using System.Windows.Forms;
using IXRIRIO.DeviceModule;
using IXRIRIO.Examples.DeviceModuleHost;
using IXRIRIO.SdcCOMInterface;
using IXRIRIO.SdcSSPGUI_CS;
using IXRIRIO.Tests.ProductAuthorization;
using IXRIRIO.Zenvitec373X_CS;
using Xunit;

namespace IXRIRIO.Tests.DeviceDialogs
{
	/// <summary>
	/// The 373x module (071 IXRIRIO.Zenvitec373X_CS): its password dialog, and its Expert+ enable as the host
	/// calls it, up to the dongle check, which the stand-in matrix32 always answers with no dongle.
	/// </summary>
	public class Zenvitec373XTests
	{
		[Fact]
		public void PasswordDialogKeepsAskingUntilTheCodeIsWithinItsBounds()
		{
			CEditPasswordDlg l_dlg = null;
			DialogResult l_result = DialogResult.None;
			Action<Form, string> enter = (f, code) =>
			{
				CDialogScript.control(f, "m_ctrlValue").Text = code;
				((Button)CDialogScript.control(f, "m_ctrlOKButton")).PerformClick();
			};
			Func<string, Action<Form>> message = text => CDialogScript.answer(text);
			CDialogScript.run(() =>
			{
				l_dlg = new CEditPasswordDlg("eng", null, null, new CApplicationTitle(CDeviceModuleHost.TITLE));
				l_dlg.name = "Code 36";
				l_dlg.setRange(100, 200);
				l_result = l_dlg.ShowDialog();
			},
				f => enter(f, ""), message("Enter a code from 100 to 200."),
				f => enter(f, "5x0"), message("The code must not be less than 100."),
				f => enter(f, "99999999999999999999"), message("The code must not be greater than 200."),
				f => enter(f, "1a5b0"));
			Assert.Equal(DialogResult.OK, l_result);
			Assert.Equal("150", l_dlg.rawValue);
		}

		[Theory]
		[InlineData(55000, "0", "No dongle found. Plug in the dongle and try again.")]
		[InlineData(55000, "1", "Expert+ can only be enabled in offline mode.")]
		[InlineData(55001, "0", "Expert+ can only be enabled through the communication server on this computer (127.0.0.1, port 55000).")]
		public void ExpertPlusEnableIsRefusedWithoutDongle(int a_nServerPort, string a_strOnline, string a_strMessage)
		{
			// the host: offline, its SSP plug-in set to the server on this computer
			ISdcCOMInterface l_sdc = new CSdcSSPGUI_CS();
			l_sdc.setServerPort(a_nServerPort);
			CBaseDeviceModule l_module = CDeviceModuleHost.create("eng", l_sdc);
			// online flag, firmware, IUD and key items, then the lists of firmware numbers (none)
			string[] l_values = { a_strOnline, "1", "2", "3", "0", "0", "0" };
			int l_nResult = -1;
			CDialogScript.run(() => l_nResult = l_module.dispatchFunction(CModuleHost.module("IXRIRIO.Zenvitec373X_CS.dll"), "enableDiag", l_values, new uint[l_values.Length],
				IntPtr.Zero, 0, 0, 0, 0, (int)FunctionTypes.Device),
				CDialogScript.answer(a_strMessage));
			Assert.Equal(0, l_nResult);
		}
	}
}
