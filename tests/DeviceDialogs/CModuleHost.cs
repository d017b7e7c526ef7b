using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using IXRIRIO.SdcCOMInterface;
using IXRIRIO.Tests.Server;
using SSPDevice;
using Xunit;

namespace IXRIRIO.Tests.DeviceDialogs
{
	/// <summary>
	/// What the tests add to the example host (examples/DeviceModuleHost, whose CDeviceModuleHost connects
	/// the SSP plug-in and creates CBaseDeviceModule): the module's path, reading an item back, the device.
	/// </summary>
	internal static class CModuleHost
	{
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

		/// <summary>The device created behind the first free emulator connection, and that connection (EMULATOR&lt;n&gt;).</summary>
		public static CSSPDevice device(Func<int, CSSPDevice> a_create, out string a_strEmulator)
		{
			for (int n = 0; ; n++)
			{
				try
				{
					CSSPDevice l_device = a_create(n);
					a_strEmulator = "EMULATOR" + n;
					return l_device;
				}
				catch (SocketException) { if (n == 99) throw; }
			}
		}

		/// <summary>
		/// An SSP device with the parameter memory and functions of its device file (stubs/SSPDevice, in out/:
		/// &lt;description&gt;.txt), as the test changes them, behind the first free emulator connection, and the
		/// example host's /ssp: value for it (EMULATOR&lt;n&gt;,&lt;description&gt;,&lt;type&gt;).
		/// </summary>
		public static CSSPDevice device(ushort a_nType, string a_strDescription, out string a_strSSP, Action<Dictionary<byte, byte[]>> a_change = null)
		{
			byte[] l_functions;
			Dictionary<byte, byte[]> l_parameters = CSSPDevice.load(Path.Combine(ServerProcess.OutDir, a_strDescription + ".txt"), out l_functions);
			if (a_change != null)
				a_change(l_parameters);
			string l_strEmulator;
			CSSPDevice l_device = device(n => new CSSPDevice(n, a_nType, 1, l_parameters, l_functions), out l_strEmulator);
			a_strSSP = l_strEmulator + "," + a_strDescription + "," + a_nType;
			return l_device;
		}
	}
}
