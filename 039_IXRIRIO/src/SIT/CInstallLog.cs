using System;
using System.IO;

namespace IXRIRIO.SIT
{
	/// <summary>
	/// log of the installation, in the temp folder
	/// </summary>
	public class CInstallLog
	{
		private static string m_strLogFile = Path.Combine(Path.GetTempPath(), "SIT_Install.log");

		public static void writeLogLine(string a_strLine)
		{
			lock (typeof(CInstallLog))
			{
				File.AppendAllText(m_strLogFile, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss ") + a_strLine + Environment.NewLine);
			}
		}
	}
}
