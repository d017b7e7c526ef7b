using System;
using System.Collections.Generic;
using System.Net.Sockets;
using IXRIRIO.DeviceModule;
using IXRIRIO.SdcCOMInterface;
using IXRIRIO.SdcSSPGUI_CS;
using IXRIRIO.Tests.Server;
using SSPDevice;
using Xunit;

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

		/// <summary>The name under which the host finds a module beside its program (out/).</summary>
		public static string module(string a_strAssembly)
		{
			return SIF.SifHost.ModulePath + a_strAssembly;
		}

		public static string read(ISdcCOMInterface a_sdc, string a_strItem)
		{
			string l_strData;
			byte l_nResult;
			a_sdc.readItem(a_strItem, out l_strData, out l_nResult);
			Assert.Equal(0, l_nResult & 1);
			return l_strData;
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
