/*
 * Builds a plain-text crash report and can save a capture of the primary screen to a PNG file.
 * generateErrorReport is the entry point. It appends the exception chain from addExceptionText,
 * then environment and version lines, loaded module versions, the process names from CProcessEnum,
 * a recursive dump of the company's registry key from both hives, and video controller properties
 * gathered through getWMIProperties. All sections go into one string in that fixed order. Most
 * optional sections catch their own failures, so a partial report is still returned.
 * generateScreenShotFile works on its own and signals failure by returning null.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Diagnostics;
using System.Management;
using System.Runtime.InteropServices;
using System.Drawing;
using System.IO;

namespace IXRIRIO.BaseTools
{
	public class CErrorReportHelper
	{
		#region enum
		/// <summary>
		/// Each member name is appended to "Win32" to form a WMI class name, so _VideoController
		/// queries Win32_VideoController; the leading underscore supplies the separator.
		/// </summary>
		private enum TWMI_Win32
		{
            _Fan = 0,
            _HeatPipe,
            _Refrigeration,
            _TemperatureProbe,
            _Keyboard,
            _PointingDevice,
            _AutochkSetting,
            _CDROMDrive,
            _DiskDrive,
            _FloppyDrive,
            _PhysicalMedia,
            _TapeDrive,
            _1394Controller,
            _1394ControllerDevice,
            _AllocatedResource,
            _AssociatedProcessorMemory,
            _BaseBoard,
            _BIOS,
            _Bus,
            _CacheMemory,
            _ControllerHasHub,
            _DeviceBus,
            _DeviceMemoryAddress,
            _DeviceSettings,
            _DMAChannel,
            _FloppyController,
            _IDEController,
            _IDEControllerDevice,
            _InfraredDevice,
            _IRQResource,
            _MemoryArray,
            _MemoryArrayLocation,
            _MemoryDevice,
            _MemoryDeviceArray,
            _MemoryDeviceLocation,
            _MotherboardDevice,
            _OnBoardDevice,
            _ParallelPort,
            _PCMCIAController,
            _PhysicalMemory,
            _PhysicalMemoryArray,
            _PhysicalMemoryLocation,
            _PNPAllocatedResource,
            _PNPDevice,
            _PNPEntity,
            _PortConnector,
            _PortResource,
            _Processor,
            _SCSIController,
            _SCSIControllerDevice,
            _SerialPort,
            _SerialPortConfiguration,
            _SerialPortSetting,
            _SMBIOSMemory,
            _SoundDevice,
            _SystemBIOS,
            _SystemDriverPNPEntity,
            _SystemEnclosure,
            _SystemMemoryResource,
            _SystemSlot,
            _USBController,
            _USBControllerDevice,
            _USBHub,
            _NetworkAdapter,
            _NetworkAdapterConfiguration,
            _NetworkAdapterSetting,
            _AssociatedBattery,
            _Battery,
            _CurrentProbe,
            _PortableBattery,
            _PowerManagementEvent,
            _UninterruptiblePowerSupply,
            _VoltageProbe,
            _DriverForDevice,
            _Printer,
            _PrinterConfiguration,
            _PrinterController,
            _PrinterDriver,
            _PrinterDriverDll,
            _PrinterSetting,
            _PrintJob,
            _TCPIPPrinterPort,
            _POTSModem,
            _POTSModemToSerialPort,
            _DesktopMonitor,
            _DisplayConfiguration,
            _DisplayControllerConfiguration,
            _VideoConfiguration,
            _VideoController,
            _VideoSettings,
		}
		#endregion // enum

		#region pinvoke
		/// <summary>
		/// Copies pixels from the screen device context into the bitmap's device context in
		/// generateScreenShotFile.
		/// </summary>
		[DllImport( "gdi32.dll" )]
		private static extern bool BitBlt( IntPtr hdc, int nXDest, int nYDest, int nWidth, int nHeight, IntPtr hdcSrc, int nXSrc, int nYSrc, uint dwRop );

		[DllImport( "user32.dll" )]
		private static extern IntPtr GetDC( IntPtr hWnd );
		[DllImport( "user32.dll" )]
		private static extern int ReleaseDC( IntPtr hWnd, IntPtr hDC );
		#endregion // pinvoke

		/// <summary>
		/// Raster operation code that makes BitBlt copy the source pixels unchanged.
		/// </summary>
		private const int SRCCOPY = 0x00CC0020;

		public static string generateErrorReport( Exception a_Exception )
		{
			// info
			string info = "Exception in application:" + Application.ProductName + "\r\n\r\n";

			// add exception
			info += addExceptionText( a_Exception );

			// and add some more info
			info += "OS: " + Environment.OSVersion + "\r\n\r\n";
			info += "Current Path: " + Environment.CurrentDirectory + "\r\n\r\n";
			info += ".NET Runtime: " + Environment.Version + "\r\n\r\n";
			info += "Executable Path: " + Application.ExecutablePath + "\r\n\r\n";
			info += "Startup Path: " + Application.StartupPath + "\r\n\r\n";
			info += "Product Version: " + Application.ProductVersion + "\r\n\r\n";
			info += "Command line: " + Environment.CommandLine + "\r\n\r\n";

			RegistryKey l_key;
			try
			{
				// OpenSubKey returns null when the key is absent, and GetValue returns null for a
				// missing value; either way the dereference throws and the catch drops this line
				// from the report.
				using ( l_key = Registry.LocalMachine.OpenSubKey( "SOFTWARE\\Microsoft\\Internet Explorer" ) )
					info += "IE Version: " + l_key.GetValue( "Version" ).ToString() + "\r\n\r\n";
			}
			catch
			{
			}

			// modules
			{
				info += "\r\nModules:\r\n\r\n\r\n";
				// The text of each module's FileVersionInfo lists its file name and version
				// fields.
				ProcessModuleCollection collec = Process.GetCurrentProcess().Modules;
				foreach ( ProcessModule module in collec )
				{
					info += module.FileVersionInfo.ToString() + "\r\n\r\n";
				}
			}

			// processes
			{
				info += "\r\nProcesses:\r\n\r\n";
				string[] procs = CProcessEnum.getProcessesByName( "" );
				foreach ( string proc in procs )
				{
					info += proc + "\r\n";
				}

				// The machine-wide and per-user copies of the key go into the same builder,
				// machine first; a hive without the key adds nothing.
				info += "IXRIRIO Registry: \r\n";
				{
					l_key = Registry.LocalMachine.OpenSubKey( "SOFTWARE\\IXRIRIO AG" );
					StringBuilder l_sb = new StringBuilder();
					if ( l_key != null )
					{
						addRegKeyToText( l_key, l_sb );
						l_key.Close();
						l_key = null;
					}

					l_key = Registry.CurrentUser.OpenSubKey( "SOFTWARE\\IXRIRIO AG" );
					if ( l_key != null )
					{
						addRegKeyToText( l_key, l_sb );
						l_key.Close();
						l_key = null;
					}

					info += l_sb.ToString() + "\r\n\r\n";
				}

				#region fetch WMI information
				info += "WMI System information :\r\n";
				// If the WMI query throws, the report carries a fixed marker instead of being
				// abandoned.
				try
				{
					info += getWMISystemInformation();
				}
				catch ( Exception )
				{
					// don't want to show anything special
					info += "Exception during WMI access!";
				}
				#endregion // fetch WMI information


				// The full ToString output repeats the whole chain, inner exceptions included, in
				// the runtime's own format.
				info += "\r\n\r\n" + a_Exception.ToString();

				return info;
			}
		}

		/// <summary>
		/// Recurses through InnerException, so each nested level appears under an "Inner Exception"
		/// header inside its outer exception's text. An exception with two inner levels therefore
		/// yields three type and message blocks, each nested one level deeper.
		/// </summary>
		private static string addExceptionText( Exception a_Exception )
		{
			// add it
			String info = "Exception: " + a_Exception.GetType().FullName + "\r\n\r\n";
			info += "Message: " + a_Exception.Message + "\r\n\r\n";
			// StackTrace stays null for an exception object that was never thrown, so the call
			// stack block is left out.
			if ( a_Exception.StackTrace != null ) 
				info += "Call Stack: \r\n" + a_Exception.StackTrace.ToString() + "\r\n\r\n\r\n";
			if ( a_Exception.InnerException != null )
				info += "Inner Exception:\r\n" + addExceptionText( a_Exception.InnerException ) + "\r\n\r\n";

			return info;
		}


		#region wmi
		private static string getWMISystemInformation()
		{
			string info = "-- WMI: VideoController --\r\n";
			
			Dictionary<string, string> props = getWMIProperties( TWMI_Win32._VideoController );
			foreach ( KeyValuePair<string, string> pair in props )
			{
				info += pair.Key + " = " + pair.Value + "\r\n";
			}

			return info;
		}
	
		/// <summary>
		/// Merges the properties of every returned instance into one dictionary. Null values are
		/// skipped, and the first instance that supplies a name wins. With two video controllers,
		/// "Name" holds only the first controller's name, while a property that is null on the
		/// first can still come from the second.
		/// </summary>
		private static Dictionary<string,string> getWMIProperties( TWMI_Win32 a_win32 )
		{
			Dictionary<string, string> propertyValues = new Dictionary<string, string>();

			// Query text such as "Select * from Win32_VideoController".
			using ( ManagementObjectSearcher searcher = new ManagementObjectSearcher( "Select * from Win32" + a_win32.ToString() ) )
			using ( ManagementObjectCollection collection = searcher.Get() )
			{
				foreach ( ManagementObject queryObj in collection )
				{
					foreach ( PropertyData pd in queryObj.Properties )
					{
						if ( pd.Value != null && !propertyValues.ContainsKey( pd.Name ) )
							propertyValues.Add( pd.Name, pd.Value.ToString() );
					}
				}
			}

			return propertyValues;
		}
		#endregion // wmi

		#region regentries
		/// <summary>
		/// Writes the key as "[full name]", then its "name = value" lines, then recurses
		/// depth-first into each subkey. Values and subkeys are read in separate try blocks, so an
		/// error while reading values still lets the subkeys be listed. An error in either stage
		/// drops the rest of that stage only.
		/// </summary>
		private static void addRegKeyToText( RegistryKey a_key, StringBuilder a_sb )
		{
			if ( a_key == null )
				return;

			// add the name
			a_sb.AppendLine( "\r\n[" + a_key.Name + "]" );

			// values first
			string[] valueNames;
			try
			{
				valueNames = a_key.GetValueNames();
				foreach ( string s in valueNames )
				{
					// ToString on an array value prints its .NET type, for example
					// "System.String[]" for a multi-string value.
					a_sb.AppendLine( s + " = " + a_key.GetValue( s ).ToString() );
				}
			}
			catch ( Exception )
			{
			}

			// now sub keys
			string[] subkeyNames;

			RegistryKey subkey;
			try
			{
				subkeyNames = a_key.GetSubKeyNames();
				foreach ( string kStr in subkeyNames )
				{
					// Each subkey is closed after its whole subtree is written; a subkey that
					// can't be opened or read ends this loop through the catch below.
					subkey = a_key.OpenSubKey( kStr );
					addRegKeyToText( subkey, a_sb );
					subkey.Close();
				}
			}
			catch ( Exception )
			{
			}
		}
		#endregion // regentries

		#region screenshot
		/// <summary>
		/// Copies the primary screen into a bitmap of the same size and saves it in the user's
		/// documents folder. It returns the full path, or null if any step throws.
		/// </summary>
		public static string generateScreenShotFile()
		{
			// generate a screen shot
			Bitmap l_bmp = null;
			Graphics l_gfx = null;
			IntPtr l_desktopDC = IntPtr.Zero;
			IntPtr l_dstDC = IntPtr.Zero;
			
			try
			{
				l_bmp = new Bitmap( Screen.PrimaryScreen.Bounds.Width, Screen.PrimaryScreen.Bounds.Height );
				l_gfx = Graphics.FromImage( l_bmp );
				// A null window handle gives the device context of the whole screen.
				l_desktopDC = GetDC( IntPtr.Zero );
				l_dstDC = l_gfx.GetHdc();
				BitBlt( l_dstDC, 0, 0, Screen.PrimaryScreen.Bounds.Width, Screen.PrimaryScreen.Bounds.Height, l_desktopDC, 0, 0, SRCCOPY );
				// Both device contexts are handed back before the file is written, since the
				// Graphics object can't be used while its HDC is held.
				l_gfx.ReleaseHdc( l_dstDC );
				l_dstDC = IntPtr.Zero;
				ReleaseDC( IntPtr.Zero, l_desktopDC );
				l_desktopDC = IntPtr.Zero;

				// save it
				
				string screenshotFile = Environment.GetFolderPath( Environment.SpecialFolder.Personal ) + Path.DirectorySeparatorChar + "exception" + Guid.NewGuid().ToString( "N" ) + ".png";
				// The file name is "exception" plus the GUID in "N" format, 32 hex digits without
				// dashes, followed by ".png".
				l_bmp.Save( screenshotFile );
				return screenshotFile;
			}
			catch
			{
				// Callers get null instead of an exception, so a failed capture can't break report
				// generation.
				return null;
			}
			finally
			{
				if ( l_dstDC != IntPtr.Zero )
					l_gfx.ReleaseHdc( l_dstDC );
				if ( l_desktopDC != IntPtr.Zero )
					ReleaseDC( IntPtr.Zero, l_desktopDC );
				if ( l_gfx != null )
					l_gfx.Dispose();
				if ( l_bmp != null )
					l_bmp.Dispose();
			}
		}
		#endregion // screenshot
	}
}
