using System;

namespace IXRIRIO.SIT
{
	/// <summary>
	/// a module another module depends on, with its least version
	/// </summary>
	public class CModulInfo
	{
		public string	strModuleName;
		public int		nVersion;

		public CModulInfo(string a_strModuleName, int a_nVersion)
		{
			strModuleName = a_strModuleName;
			nVersion = a_nVersion;
		}
	}
}
