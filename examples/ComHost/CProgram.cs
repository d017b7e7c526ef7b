/*
 * The device-configuration host's part for the COM GUI components (034, 006, 036), whose host
 * program is not here: it creates the demo component or the SSP plug-in directly (the host creates
 * them by CLSID), sets what the host sets before the dialogs and calls what the host calls through
 * ISdcCOMInterface: the component's dialogs in the host's order (the demo component: the server
 * dialog; the SSP plug-in: the server dialog, the port dialog, the addressing wizard), then
 * connect, write and read an item, disconnect. The server dialog's default, Local server, connects to
 * the SCS_CS on port 55000 (README "Start"); with none running it starts
 * "SCS_CS.exe /s /selfterminate /onlylocal" in the tray, which ends with its last client. TCP/IP,
 * 127.0.0.1 and another port reach a server on that port. The SSP plug-in's device is the SSP device stand-in
 * (stubs/SSPDevice, out/SSPDevice.exe <n>) behind the connection EMULATOR<n>; the port dialog lists
 * EMULATOR0..EMULATOR9 (choose the stand-in's or Detect it, then OK).
 * With addressing it does the BRIRITIX_CS component's part for 027's addressing dialog instead
 * (that component is not here): presets the station address, key and phone number given (a phone
 * number selects phone access), shows the dialog and prints its three values after OK; no server.
 * Run from out/ (the language files are read from the working directory):
 *   cd out && MONO_IOMAP=all mono ComHost.exe [item [value]]
 *   cd out && MONO_IOMAP=all mono ComHost.exe ssp EMULATOR<n> [item [value]]
 *   cd out && MONO_IOMAP=all mono ComHost.exe addressing [station [key [phone]]]
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using IXRIRIO.BRIRITIX;
using IXRIRIO.BRIRITIX_CS;
using IXRIRIO.ResourceManager;
using IXRIRIO.SdcCOMInterface;
using IXRIRIO.SdcProtocolAdapter_CS;
using IXRIRIO.SdcSSPGUI_CS;

namespace IXRIRIO.Examples.ComHost
{
	public static class CProgram
	{
		/// <summary>the demo component's dialog parameters by dialog ID: "1" shows the server dialog even where it could connect on its own</summary>
		public static readonly string[][] DEMO_DIALOGS = { new[] { "1" } };

		/// <summary>
		/// the SSP plug-in's dialog parameters by dialog ID: the server dialog as above; the port dialog
		/// none; the addressing wizard edits the address, detects with item 2 (the serial number of
		/// SSPDevice.xml), reads one item (1) while the serial number is entered and writes none
		/// </summary>
		public static readonly string[][] SSP_DIALOGS = { new[] { "1" }, new string[0], new[] { "1", "2", "1", "1", "0" } };

		/// <summary>
		/// the SSP plug-in as the host sets it up before its dialogs: the language, the device parameters
		/// of the stand-in's description (out/SSPDevice.xml, version 1, type 100, serial number not yet
		/// known) and the connection
		/// </summary>
		public static ISdcCOMInterface createSSP(string a_strConnection)
		{
			ISdcCOMInterface l_sdc = new CSdcSSPGUI_CS();
			l_sdc.setLanguage("eng");
			// before the server dialog: the server loads the SCM with them ("Invalid device parameters." without)
			l_sdc.setDeviceParams(new[] { "SSPDevice", "1", "100", "-1" });
			l_sdc.setConnection(a_strConnection);
			return l_sdc;
		}

		/// <summary>
		/// the host's run: each dialog in the host's order with its parameters, then connect, write and
		/// read the item, disconnect; returns the value read, or null where it failed
		/// </summary>
		public static string run(ISdcCOMInterface a_sdc, string[][] a_dialogs, string a_strItem, string a_strValue)
		{
			try
			{
				int l_nID;
				string l_strName, l_strRet, l_strData, l_strError;
				byte l_nResult, l_bConnected;

				for (a_sdc.getFirstDialogID(out l_nID); l_nID != -1; a_sdc.getNextDialogID(out l_nID))
				{
					a_sdc.getDialogName(l_nID, out l_strName);
					a_sdc.showDialog(l_nID, a_dialogs[l_nID], out l_strRet);
					Console.WriteLine("Dialog " + l_nID + ": " + l_strName + (l_strRet != "" ? ": " + l_strRet : ""));
				}
				a_sdc.isServerConnected(out l_bConnected);
				if (l_bConnected == 0)
				{
					Console.WriteLine("Not connected to the server.");
					return null;
				}

				a_sdc.connectToDevice();
				a_sdc.writeSync(a_strItem, a_strValue, out l_nResult);
				if (l_nResult != 0)
				{
					a_sdc.getWriteError(a_strItem, l_nResult, out l_strError);
					Console.WriteLine("Write " + a_strItem + ": " + l_strError);
				}
				a_sdc.readItem(a_strItem, out l_strData, out l_nResult);
				if (l_nResult != 0)
				{
					a_sdc.getReadError(a_strItem, l_nResult, out l_strError);
					Console.WriteLine("Read " + a_strItem + ": " + l_strError);
				}
				Console.WriteLine(a_strItem + " = " + l_strData);
				a_sdc.disconnectFromDevice();
				a_sdc.disconnectFromServer();
				return l_strData;
			}
			catch (COMException)
			{
				string l_strError;
				a_sdc.getLastError(out l_strError, 0);
				Console.WriteLine("Error: " + l_strError);
				return null;
			}
		}

		/// <summary>
		/// the component's part for 027's addressing dialog: the protocol adapter and the texts in its
		/// language, the values given (addressing [station [key [phone]]]) preset, the dialog shown;
		/// returns the values after OK as printed, or null after Cancel
		/// </summary>
		public static string addressing(string[] a_args)
		{
			CLanguageResourceManager l_rm = new CLanguageResourceManager("BRIRITIX_CS_Languages.xml");
			l_rm.setLanguage("eng");
			CAddressingForm l_form = new CAddressingForm(new CSdcProtocolAdapter(), l_rm);
			if (a_args.Length > 1)
				l_form.stationAddress = int.Parse(a_args[1]);
			if (a_args.Length > 2)
				l_form.key = int.Parse(a_args[2]);
			l_form.phone = a_args.Length > 3 ? a_args[3] : "";
			string l_strRet = null;
			if (l_form.ShowDialog() == DialogResult.OK)
				l_strRet = "stationAddress = " + l_form.stationAddress + ", key = " + l_form.key + ", phone = \"" + l_form.phone + "\"";
			Console.WriteLine(l_strRet ?? "Addressing cancelled.");
			return l_strRet;
		}

		static int Main(string[] args)
		{
			if (args.Length > 0 && args[0] == "addressing")
				return addressing(args) != null ? 0 : 1;
			bool l_bSSP = args.Length > 1 && args[0] == "ssp";
			int l_nItemArg = l_bSSP ? 2 : 0;
			string l_strItem = args.Length > l_nItemArg ? args[l_nItemArg] : l_bSSP ? "3" : "103";
			string l_strValue = args.Length > l_nItemArg + 1 ? args[l_nItemArg + 1] : "12.5";
			if (l_bSSP)
				return run(createSSP(args[1]), SSP_DIALOGS, l_strItem, l_strValue) != null ? 0 : 1;
			return run(new CDEMOGUI_CS(), DEMO_DIALOGS, l_strItem, l_strValue) != null ? 0 : 1;
		}
	}
}
