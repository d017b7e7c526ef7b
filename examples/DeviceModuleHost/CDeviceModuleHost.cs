/*
 * The device-configuration host's part for the device modules (003), whose host program is native and
 * not here: it creates CBaseDeviceModule, sets the language, its title and the communication module
 * (the demo plug-in 006, connected to the server with DemoSCM, or the SSP plug-in 036), and then calls a module's function
 * through dispatchFunction or shows a module's view through the SIF_* calls. Where the host passes an
 * HDC, this passes the DC of a Graphics of a bitmap (saved as DeviceModuleHost.png); where the host
 * re-parents a view into its own window, that window is a Form of this example.
 * Start the server (README), then from out/:
 *   MONO_IOMAP=all mono DeviceModuleHost.exe [/port:55000] [/lang:eng] call <assembly> <method> <FunctionType> [value[=flags]]...
 *   MONO_IOMAP=all mono DeviceModuleHost.exe [/port:55000] [/lang:eng] sif <assembly> <SIF class> [value[=flags]]...
 *   MONO_IOMAP=all mono DeviceModuleHost.exe [/port:55000] [/lang:eng] wizard <version 100|200>
 * The last opens 056's function-test wizard, which nothing in the tree opens, with what the host gives a function.
 * For 061's block diagram (sif ... CBlockDiagramSIF <folder> <layout file> <table>) the host also puts the device
 * values of the fields' items into the view and writes edited fields back. The view window's Save and Load keep
 * the view's data in a .tro project file.
 * /ssp:EMULATOR<n>,<description>,<type> gives the module the SSP plug-in (036) on the device behind that
 * emulator connection (stubs/SSPDevice) in place of the demo plug-in.
 * e.g.  ... call IXRIRIO.Zenvitec3730_4_CS_8.dll PreWriteCompare PreWriteCompare 3730-51 1
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using IXRIRIO.BRIRITIX;
using IXRIRIO.DeviceModule;
using IXRIRIO.SdcCOMInterface;
using IXRIRIO.SdcSSPGUI_CS;
using IXRIRIO.TroFileManager;
using IXRIRIO.TurboDataSet;
using IXRIRIO.Zenvitec5757_7_CS;

namespace IXRIRIO.Examples.DeviceModuleHost
{
	public static class CDeviceModuleHost
	{
		// the messages the host gives a view to ask for an update of its values and for a print
		public const int WM_UPDATE = 0x0400 + 1;
		public const int WM_PRINT = 0x0400 + 2;

		public const string TITLE = "DeviceModuleHost";

		/// <summary>
		/// the device module runtime as the host sets it up: language, title, and the communication module
		/// connected to the server on this machine and to its device (see connect)
		/// </summary>
		public static CBaseDeviceModule create(int a_nPort, string a_strLanguage, out ISdcCOMInterface a_sdc, string a_strSSP = null)
		{
			a_sdc = connect(a_nPort, a_strLanguage, a_strSSP);
			return create(a_strLanguage, a_sdc);
		}

		/// <summary>the device module runtime with language, title and the communication module (none: offline)</summary>
		public static CBaseDeviceModule create(string a_strLanguage, ISdcCOMInterface a_sdc)
		{
			CBaseDeviceModule l_module = new CBaseDeviceModule();
			l_module.setLanguage(a_strLanguage);
			l_module.setApplicationTitle(TITLE);
			l_module.setCommunicationModule(a_sdc);
			return l_module;
		}

		/// <summary>
		/// the communication module connected to the server on this machine and to its device: the demo
		/// plug-in (006) with DemoSCM, or with a_strSSP ("EMULATOR&lt;n&gt;,&lt;description&gt;,&lt;type&gt;") the SSP
		/// plug-in (036) with that connection and the device parameters [description, 1, type, -1]
		/// </summary>
		public static ISdcCOMInterface connect(int a_nPort, string a_strLanguage, string a_strSSP)
		{
			ISdcCOMInterface l_sdc;
			if (a_strSSP == null)
				l_sdc = new CDEMOGUI_CS();
			else
			{
				string[] l_ssp = a_strSSP.Split(',');
				l_sdc = new CSdcSSPGUI_CS();
				l_sdc.setConnection(l_ssp[0]);
				l_sdc.setDeviceParams(new[] { l_ssp[1], "1", l_ssp[2], "-1" });
			}
			l_sdc.setLanguage(a_strLanguage);
			l_sdc.setServerAddress("127.0.0.1");
			l_sdc.setServerPort(a_nPort);
			l_sdc.connectToServer(10000, 0, 0);
			l_sdc.connectToDevice();
			return l_sdc;
		}

		/// <summary>
		/// opens 056's function-test wizard of the given version as the host would, with what it gives a
		/// function: the language, an easy-communication adapter over its communication module, the title
		/// </summary>
		public static DialogResult wizard(ISdcCOMInterface a_sdc, string a_strLanguage, int a_nVersion)
		{
			using (CEasyCommunicationAdapter l_adapter = new CEasyCommunicationAdapter(a_sdc, a_strLanguage))
			using (CWizardFunctionTest l_wizard = new CWizardFunctionTest(new CLanguage(a_strLanguage), l_adapter, new CApplicationTitle(TITLE)))
			{
				l_wizard.nVersion = a_nVersion;
				return l_wizard.ShowDialog();
			}
		}

		/// <summary>calls a module's function with the DC of a Graphics of the bitmap and the bitmap's area</summary>
		public static int call(CBaseDeviceModule a_module, string a_strAssembly, string a_strMethod, FunctionTypes a_type, string[] a_strValues, uint[] a_nFlags, Bitmap a_bitmap)
		{
			using (Graphics l_g = Graphics.FromImage(a_bitmap))
			{
				IntPtr l_hdc = l_g.GetHdc();
				try
				{
					return a_module.dispatchFunction(a_strAssembly, a_strMethod, a_strValues, a_nFlags, l_hdc, 0, 0, a_bitmap.Width, a_bitmap.Height, (int)a_type);
				}
				finally
				{
					l_g.ReleaseHdc(l_hdc);
				}
			}
		}

		/// <summary>prints a view into the bitmap through the DC of a Graphics of it</summary>
		public static void print(CBaseDeviceModule a_module, int a_nSIF, Bitmap a_bitmap)
		{
			using (Graphics l_g = Graphics.FromImage(a_bitmap))
			{
				IntPtr l_hdc = l_g.GetHdc();
				try
				{
					a_module.SIF_Print(a_nSIF, l_hdc, 0, 0, a_bitmap.Width, a_bitmap.Height);
				}
				finally
				{
					l_g.ReleaseHdc(l_hdc);
				}
			}
		}

		/// <summary>
		/// The host's window a view is shown in: the view is re-parented into it and sized to it; its
		/// WM_UPDATE makes the host fetch the view's values, its WM_PRINT a print. Save and Load keep the
		/// view's data in a .tro project file.
		/// </summary>
		public class CHostWindow : Form
		{
			public readonly CBaseDeviceModule module;
			public readonly string[] values;
			public readonly uint[] flags;
			public readonly Bitmap printout = new Bitmap(800, 600);
			public int sif = -1;
			public int updates;

			public CHostWindow(CBaseDeviceModule a_module, string[] a_strValues, uint[] a_nFlags)
			{
				module = a_module;
				values = a_strValues;
				flags = a_nFlags;
				Text = TITLE;
				Size = new Size(640, 480);
				Menu = new MainMenu(new MenuItem[] {
					new MenuItem("Read", (s, e) => read()),
					new MenuItem("Write", (s, e) => module.SIF_Write(sif, values, flags, progress)),
					new MenuItem("Print", (s, e) => CDeviceModuleHost.print(module, sif, printout)),
					new MenuItem("Save...", (s, e) => askFile(new SaveFileDialog(), save)),
					new MenuItem("Load...", (s, e) => askFile(new OpenFileDialog(), load)) });
			}

			/// <summary>reads the view's values from the device</summary>
			public virtual void read()
			{
				module.SIF_Read(sif, values, flags, progress);
			}

			/// <summary>fetches the view's values when it asks for an update</summary>
			protected virtual void update()
			{
				module.SIF_UpdateFromSIF(sif, values, flags);
			}

			/// <summary>the view's data into a .tro project file, offline</summary>
			public void save(string a_strPath)
			{
				CTroFile l_file = new CTroFile();
				module.SIF_SetOperatingMode(sif, 0);
				module.SIF_WriteToFile(sif, l_file);
				l_file.writeToFile(a_strPath);
			}

			/// <summary>the data of a .tro project file into the view, offline</summary>
			public void load(string a_strPath)
			{
				CTroFile l_file = new CTroFile();
				l_file.readFromFile(a_strPath);
				module.SIF_SetOperatingMode(sif, 0);
				module.SIF_ReadFromFile(sif, l_file);
			}

			// the project file the user chooses in the dialog
			void askFile(FileDialog a_dialog, Action<string> a_action)
			{
				using (a_dialog)
				{
					a_dialog.Filter = "Project files (*.tro)|*.tro";
					if (a_dialog.ShowDialog(this) == DialogResult.OK)
						a_action(a_dialog.FileName);
				}
			}

			/// <summary>creates the view in this window and shows it, online, with the values read from the device</summary>
			public void showSIF(string a_strAssembly, string a_strSIF)
			{
				sif = module.SIF_Create(a_strAssembly, a_strSIF, Handle, WM_UPDATE, WM_PRINT, values, flags);
				module.SIF_SetOperatingMode(sif, 1);
				module.SIF_Show(sif);
				read();
			}

			// the host's progress display
			void progress(int a_nCount)
			{
				Text = "DeviceModuleHost " + a_nCount;
			}

			protected override void WndProc(ref Message m)
			{
				if (m.Msg == WM_UPDATE && m.WParam.ToInt32() == sif)
				{
					update();
					updates++;
				}
				else if (m.Msg == WM_PRINT && m.WParam.ToInt32() == sif)
				{
					CDeviceModuleHost.print(module, sif, printout);
				}
				base.WndProc(ref m);
			}

			protected override void OnFormClosed(FormClosedEventArgs e)
			{
				if (sif >= 0)
				{
					module.SIF_Hide(sif);
					module.SIF_Dispose(sif);
					sif = -1;
				}
				base.OnFormClosed(e);
			}
		}

		/// <summary>
		/// The host's part for 061's block diagram (CBlockDiagramSIF; values: folder, layout file, table): the
		/// view names its value fields after the device items in the Name column of the layout table's VALUE
		/// rows. The host puts the picture (none: a blank one) and each field's item and value into the view,
		/// and when the view asks for an update it fetches the fields' values and writes them to the device.
		/// </summary>
		public class CBlockDiagramHost : CHostWindow
		{
			readonly ISdcCOMInterface m_sdc;
			readonly List<string> m_strItems = new List<string>();

			public CBlockDiagramHost(CBaseDeviceModule a_module, string[] a_strValues, uint[] a_nFlags, ISdcCOMInterface a_sdc)
				: base(a_module, a_strValues, a_nFlags)
			{
				m_sdc = a_sdc;
				CTurboDataSet l_layout = new CTurboDataSet();
				l_layout.readXml(System.IO.Path.Combine(a_strValues[0], a_strValues[1]));
				CTurboDataTable l_table = l_layout.getTable(a_strValues[2]);
				for (int i = 0; i < l_table.rowCount; i++)
					if (l_table.getItem("Type", i).ToUpperInvariant() == "VALUE")
						m_strItems.Add(l_table.getItem("Name", i));
			}

			public override void read()
			{
				base.read();
				List<string> l_values = new List<string> { "" };
				foreach (string l_strItem in m_strItems)
				{
					string l_strData;
					byte l_nResult;
					m_sdc.readItem(l_strItem, out l_strData, out l_nResult);
					l_values.Add(l_strItem);
					l_values.Add(l_strData);
				}
				module.SIF_UpdateToSIF(sif, l_values.ToArray(), new uint[l_values.Count]);
			}

			protected override void update()
			{
				List<string> l_values = new List<string>();
				foreach (string l_strItem in m_strItems)
				{
					l_values.Add(l_strItem);
					l_values.Add("");
				}
				string[] l_strValues = l_values.ToArray();
				module.SIF_UpdateFromSIF(sif, l_strValues, new uint[l_strValues.Length]);
				for (int i = 0; i < l_strValues.Length; i += 2)
				{
					byte l_nResult;
					m_sdc.writeSync(l_strValues[i], l_strValues[i + 1], out l_nResult);
				}
			}
		}

		[STAThread]
		static int Main(string[] args)
		{
			int l_nPort = 55000;
			string l_strLanguage = "eng";
			string l_strSSP = null;
			List<string> l_args = new List<string>();
			foreach (string a in args)
			{
				if (a.StartsWith("/port:")) l_nPort = int.Parse(a.Substring(6));
				else if (a.StartsWith("/lang:")) l_strLanguage = a.Substring(6);
				else if (a.StartsWith("/ssp:")) l_strSSP = a.Substring(5);
				else l_args.Add(a);
			}
			int l_nFirstValue = l_args.Count > 0 && l_args[0] == "call" ? 4 : l_args.Count > 0 && l_args[0] == "wizard" ? 2 : 3;
			if (l_args.Count < l_nFirstValue || (l_args[0] != "call" && l_args[0] != "sif" && l_args[0] != "wizard"))
			{
				Console.WriteLine("DeviceModuleHost [/port:N] [/lang:eng] call <assembly> <method> <FunctionType> [value[=flags]]...");
				Console.WriteLine("DeviceModuleHost [/port:N] [/lang:eng] sif <assembly> <SIF class> [value[=flags]]...");
				Console.WriteLine("DeviceModuleHost [/port:N] [/lang:eng] wizard <version 100|200>");
				Console.WriteLine("/ssp:EMULATOR<n>,<description>,<type>: the SSP plug-in on that device in place of the demo plug-in");
				return 2;
			}

			// value=flags, the flags decimal or 0x hex
			string[] l_strValues = new string[l_args.Count - l_nFirstValue];
			uint[] l_nFlags = new uint[l_strValues.Length];
			for (int i = 0; i < l_strValues.Length; i++)
			{
				string v = l_args[l_nFirstValue + i];
				int p = v.LastIndexOf('=');
				if (p >= 0 && uint.TryParse(v.Substring(p + 1).Replace("0x", ""), v.Substring(p + 1).StartsWith("0x") ? NumberStyles.HexNumber : NumberStyles.Integer, null, out l_nFlags[i]))
					v = v.Substring(0, p);
				l_strValues[i] = v;
			}

			ISdcCOMInterface l_sdc;
			CBaseDeviceModule l_module = create(l_nPort, l_strLanguage, out l_sdc, l_strSSP);
			if (l_args[0] == "call")
			{
				using (Bitmap l_bitmap = new Bitmap(400, 300))
				{
					FunctionTypes l_type = (FunctionTypes)Enum.Parse(typeof(FunctionTypes), l_args[3]);
					int l_nResult = call(l_module, l_args[1], l_args[2], l_type, l_strValues, l_nFlags, l_bitmap);
					Console.WriteLine("dispatchFunction: " + l_nResult);
					for (int i = 0; i < l_strValues.Length; i++)
						Console.WriteLine(i + ": " + l_strValues[i] + " (flags 0x" + l_nFlags[i].ToString("X") + ")");
					l_bitmap.Save("DeviceModuleHost.png");
				}
			}
			else if (l_args[0] == "wizard")
			{
				Console.WriteLine("function test: " + wizard(l_sdc, l_strLanguage, int.Parse(l_args[1])));
			}
			else
			{
				using (CHostWindow l_window = l_args[2] == "CBlockDiagramSIF" ? new CBlockDiagramHost(l_module, l_strValues, l_nFlags, l_sdc) : new CHostWindow(l_module, l_strValues, l_nFlags))
				{
					l_window.Show();
					l_window.showSIF(l_args[1], l_args[2]);
					Application.Run(l_window);
					l_window.printout.Save("DeviceModuleHost.png");
				}
			}
			l_sdc.disconnectFromServer();
			return 0;
		}
	}
}
