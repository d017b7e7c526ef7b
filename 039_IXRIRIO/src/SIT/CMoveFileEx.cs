using System;

namespace IXRIRIO.SIT
{
	/// <summary>
	/// files replaced at the next restart; the installer asks for the restart at its end
	/// </summary>
	public class CMoveFileEx
	{
		private static bool m_bRestartNeeded = false;

		public static bool restartNeeded
		{
			get { return m_bRestartNeeded; }
		}

		public static void setRestartNeeded()
		{
			m_bRestartNeeded = true;
		}
	}
}
