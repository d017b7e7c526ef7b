/*
 * The calling product's part of the product authorization (030): at its start a product asks
 * CProductAuthorizationManager.check whether it may run and which of its modules are enabled.
 * The library shows the CD-key, trial and activation dialogs itself. Native products make the
 * same call through COM (IXRIRIO.ProductAuthorization.CProductAuthorizationManager).
 * Run from out/ (the language file is read from the working directory):
 *   cd out && MONO_IOMAP=all mono ProductAuthorizationExample.exe [eng|deu]
 */
using System;
using IXRIRIO.ProductAuthorization;

namespace IXRIRIO.Examples.ProductAuthorization
{
	static class CProgram
	{
		[STAThread]
		static int Main(string[] args)
		{
			// the product's own identification: number, main version, trial days, hardware key of this machine
			byte[] l_hardwareKey = new byte[] { 0x12, 0x34, 0x56, 0x78, 0x9A };
			bool[] l_bModules = new bool[8];

			CProductAuthorizationManager l_manager = new CProductAuthorizationManager();
			if (!l_manager.check("ProductAuthorizationExample", args.Length > 0 ? args[0] : "eng", 1234, 1000, 30, l_hardwareKey, ref l_bModules))
			{
				Console.WriteLine("The product is not authorized on this machine.");
				return 1;
			}
			Console.WriteLine("Authorized. Modules enabled: " + string.Join(",", Array.ConvertAll(l_bModules, b => b ? "1" : "0")));
			return 0;
		}
	}
}
