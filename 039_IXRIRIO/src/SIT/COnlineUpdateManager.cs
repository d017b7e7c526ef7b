/*
 * Checks a project for newer module versions on a background thread, at most once per configured
 * number of days, and shows a dialog if any installed module is older than the version published
 * online. checkForUpdates copies its arguments into fields that the thread then reads.
 * checkForUpdatesThread reads the per-user registry key for a "never check again" flag and the
 * last check date, then records today's date. It asks COnlineUpdateCheck for the online versions
 * and compares them with the installed versions from CSITRegistry. Any exception inside the thread
 * is swallowed, so a failed check shows nothing.
 */
using System;
using Microsoft.Win32;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Threading;

namespace IXRIRIO.SIT
{
	[ComVisible(true)]
	[Guid("0FA44944-827F-4d9e-9559-0D018B17518B")]
	[ClassInterface(ClassInterfaceType.AutoDual)]
	public class COnlineUpdateManager
	{
		#region -- members -----------------------------------------------

		private string	m_strProjectName;
		private string	m_strLanguage;

		private int m_nDays								= 7;
		private bool m_bAllowNeverAgain		= true;

		private Thread  m_thread;

		#endregion

		#region -- public code -----------------------------------------------

		/// <summary>
		/// The overload exposed to COM applies the defaults of a 7-day interval and allowing the
		/// never-again option.
		/// </summary>
		public void checkForUpdates(string a_strProjectName, string a_strLanguage)
		{
			this.checkForUpdates(a_strProjectName, a_strLanguage, 7, true);
		}

		[ComVisible(false)]
		public void checkForUpdates(string a_strProjectName, string a_strLanguage, int a_nDays, bool a_bAllowNeverAgain)
		{
			m_strProjectName				= a_strProjectName;
			m_strLanguage						= a_strLanguage;
			
			m_nDays									= a_nDays;
			m_bAllowNeverAgain			= a_bAllowNeverAgain;

			// run thread
			m_thread = new Thread(new ThreadStart(this.checkForUpdatesThread));
			// A background thread does not keep the process alive if the application exits during
			// a check.
			m_thread.IsBackground = true;
			m_thread.Start();
		}

		private void checkForUpdatesThread()
		{
			try
			{
				// open user registry
				RegistryKey key = Registry.CurrentUser.OpenSubKey(@"Software\IXRIRIO AG\SIT\" + m_strProjectName);
				if (key != null)
				{
					if (m_bAllowNeverAgain)
					{
						Object oValue = key.GetValue("NeverCheckAgainUpdate");
						// The check stops only if the flag is stored as an int and is nonzero.
						if (oValue != null && oValue is int)
						{
							if ((int)oValue != 0)
							{
								key.Close();
								return;
							}
						}
					}
					
					Object oDate = key.GetValue("LastUpdateCheckDate_New");
					if (oDate != null)
					{
						string strDate = oDate.ToString();
						DateTime lastCheckForUpdate;
						bool bParsed;
						// Dates containing a dot are parsed with the current culture. Others use
						// the invariant culture, which matches the format written below.
						if (strDate.IndexOf(".") > 0)
						{
							bParsed = DateTime.TryParse(strDate, out lastCheckForUpdate);
						}
						else
						{
							bParsed = DateTime.TryParse(strDate, CultureInfo.InvariantCulture, DateTimeStyles.None, out lastCheckForUpdate);
						}
						
						// For example, with m_nDays 7 and a last check 3 days ago, 3 < 7 and no
						// check is made. An unparseable date falls through and the check runs.
						if (bParsed && (DateTime.Today - lastCheckForUpdate).TotalDays < m_nDays)
						{
							key.Close();
							return;
						}
					}
					
					key.Close();
				}
				
				// write current date
				key = Registry.CurrentUser.CreateSubKey(@"Software\IXRIRIO AG\SIT\" + m_strProjectName);
				// The date is written before the online check, so a check that fails or finds no
				// update URL still counts toward the interval.
				key.SetValue("LastUpdateCheckDate_New", DateTime.Today.ToString("d", CultureInfo.InvariantCulture));
				key.Close();
				
				string strUpdateURI = CSITRegistry.getUpdateUrl(m_strProjectName);
				if (strUpdateURI == null)
					return;
				COnlineUpdateCheck update = new COnlineUpdateCheck(m_strProjectName, strUpdateURI);
				
				// check for update
				string[] strModuleNames		= CSITRegistry.getInstalledModules(m_strProjectName);
				int[] nOnlineModules		= update.getOnlineVersions(strModuleNames);
				
				if (nOnlineModules == null)
					return;
				bool bUpdateAvailable = false;
				for (int i=0; i<nOnlineModules.Length; i++)
				{
					// One module whose online version is higher than the installed one is enough,
					// for example online 5 against installed 4.
					if (nOnlineModules[i] > CSITRegistry.getInstalledVersion(m_strProjectName, strModuleNames[i]))
					{
						bUpdateAvailable = true;
					}
				}
				if (bUpdateAvailable)
				{
					CUpdateAvailableDialog dialog = new CUpdateAvailableDialog(m_strProjectName, CSITRegistry.getProjectDisplayName(m_strProjectName), m_strLanguage, CSITRegistry.getUpdateWebPage(m_strLanguage, m_strProjectName), m_bAllowNeverAgain);
					// ShowDialog blocks this background thread until the user closes the dialog.
					dialog.ShowDialog();
				}
			}
			catch (Exception )
			{
			}
		}

		#endregion
	}
}
