/*
 * Declares two module classes that inherit all their behavior from CModuleEx.
 */
using IXRIRIO.SIT;

namespace SIT_ZenvitecView
{
	public class CTV3Module : CModuleEx
	{
		public CTV3Module()
		{
		}
	}

	public class CSCSModule : CModuleEx
	{
		public CSCSModule()
		{
		}
	}
}
