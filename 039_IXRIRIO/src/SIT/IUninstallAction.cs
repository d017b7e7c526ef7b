using System;

namespace IXRIRIO.SIT
{
	/// <summary>
	/// an action the uninstallation runs, in the order of the sort id
	/// </summary>
	public interface IUninstallAction
	{
		int uninstallSortId
		{
			get;
		}
	}
}
