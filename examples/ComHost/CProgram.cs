/*
 * The device-configuration host's part for the COM GUI components (034, 006, 036), whose host
 * program is not here: it creates the demo component directly (the host creates it by CLSID) and
 * calls what the host calls through ISdcCOMInterface: the server dialog, connect, write and read
 * an item, disconnect. Needs a running SCS_CS; in the dialog choose TCP/IP, 127.0.0.1 and the
 * server's port (other than 55000, which the dialog takes for the local server that it would
 * start itself). Run from out/ (the language files are read from the working directory):
 *   cd out && MONO_IOMAP=all mono ComHost.exe [item [value]]
 */
using System;
using System.Runtime.InteropServices;
using IXRIRIO.BRIRITIX;
using IXRIRIO.SdcCOMInterface;

namespace IXRIRIO.Examples.ComHost
{
	static class CProgram
	{
		static int Main(string[] args)
		{
			string l_strItem = args.Length > 0 ? args[0] : "103";
			string l_strValue = args.Length > 1 ? args[1] : "12.5";
			ISdcCOMInterface l_sdc = new CDEMOGUI_CS();
			try
			{
				int l_nID;
				string l_strName, l_strRet, l_strData, l_strError;
				byte l_nResult, l_bConnected;

				l_sdc.getFirstDialogID(out l_nID);
				l_sdc.getDialogName(l_nID, out l_strName);
				Console.WriteLine("Dialog " + l_nID + ": " + l_strName);
				// "1": show the server dialog even where it could connect on its own
				l_sdc.showDialog(l_nID, new string[] { "1" }, out l_strRet);
				l_sdc.isServerConnected(out l_bConnected);
				if (l_bConnected == 0)
				{
					Console.WriteLine("Not connected to the server.");
					return 1;
				}

				l_sdc.connectToDevice();
				l_sdc.writeSync(l_strItem, l_strValue, out l_nResult);
				if (l_nResult != 0)
				{
					l_sdc.getWriteError(l_strItem, l_nResult, out l_strError);
					Console.WriteLine("Write " + l_strItem + ": " + l_strError);
				}
				l_sdc.readItem(l_strItem, out l_strData, out l_nResult);
				if (l_nResult != 0)
				{
					l_sdc.getReadError(l_strItem, l_nResult, out l_strError);
					Console.WriteLine("Read " + l_strItem + ": " + l_strError);
				}
				Console.WriteLine(l_strItem + " = " + l_strData);
				l_sdc.disconnectFromDevice();
				l_sdc.disconnectFromServer();
				return 0;
			}
			catch (COMException)
			{
				string l_strError;
				l_sdc.getLastError(out l_strError, 0);
				Console.WriteLine("Error: " + l_strError);
				return 1;
			}
		}
	}
}
