using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Windows.Forms;
using IXRIRIO.DeviceModule;
using IXRIRIO.SdcCOMInterface;
using IXRIRIO.SdcSSPGUI_CS;
using IXRIRIO.Tests.Server;
using SSPDevice;

namespace IXRIRIO.Tests.DeviceDialogs
{
	/// <summary>
	/// The device-configuration host's part for a device module function: CBaseDeviceModule with the
	/// language, title and communication module (the SSP plug-in 036) the host gives it.
	/// </summary>
	internal static class CModuleHost
	{
		public const string TITLE = "Host";

		public static CBaseDeviceModule create(ISdcCOMInterface a_sdc)
		{
			CBaseDeviceModule l_module = new CBaseDeviceModule();
			l_module.setLanguage("eng");
			l_module.setApplicationTitle(TITLE);
			l_module.setCommunicationModule(a_sdc);
			return l_module;
		}

		/// <summary>
		/// The name under which the host finds a module beside its program (out/): dispatchFunction
		/// loads it from Application.StartupPath, which for this test process is the test host's
		/// folder, so the name leads from there to out/.
		/// </summary>
		public static string module(string a_strAssembly)
		{
			int l_nDepth = Application.StartupPath.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries).Length;
			return string.Concat(Enumerable.Repeat("../", l_nDepth)) + Path.Combine(ServerProcess.OutDir, a_strAssembly).TrimStart('/');
		}

		/// <summary>The SSP plug-in connected through the server to the device behind the emulator connection.</summary>
		public static ISdcCOMInterface connect(int a_nServerPort, string a_strEmulator, string a_strDeviceDescription, ushort a_nType)
		{
			ISdcCOMInterface l_sdc = new CSdcSSPGUI_CS();
			l_sdc.setLanguage("eng");
			l_sdc.setServerAddress("127.0.0.1");
			l_sdc.setServerPort(a_nServerPort);
			l_sdc.setConnection(a_strEmulator);
			l_sdc.setDeviceParams(new[] { a_strDeviceDescription, "1", a_nType.ToString(), "-1" });
			l_sdc.connectToServer(10000, 0, 0);
			l_sdc.connectToDevice();
			return l_sdc;
		}

		/// <summary>An SSP device with the given parameter memory and functions behind the first free emulator connection.</summary>
		public static CSSPDevice device(ushort a_nType, out string a_strEmulator, IDictionary<byte, byte[]> a_parameters, params byte[] a_functions)
		{
			for (int n = 0; ; n++)
			{
				try
				{
					CSSPDevice l_device = new CSSPDevice(n, a_nType, 1, a_parameters, a_functions);
					a_strEmulator = "EMULATOR" + n;
					return l_device;
				}
				catch (SocketException) { if (n == 99) throw; }
			}
		}
	}
}
