using System;
using System.Collections;

namespace IXRIRIO.SIT
{
	/// <summary>
	/// Collection of the module descriptions of a project.
	/// </summary>
	public class CModuleDescriptionCollection : CollectionBase
	{
		public CModuleDescriptionCollection()
		{
		}

		public CModuleDescription this[int index]
		{
			get
			{ 
				return((CModuleDescription)List[index]); 
			}
		}

		public int	Add(CModuleDescription value) 
		{
			return(List.Add(value));
		}

		// module by name, null if not in the project
		public CModuleDescription getModuleDesc(string a_strName)
		{
			foreach (CModuleDescription module in List)
			{
				if (module.name == a_strName)
					return module;
			}
			return null;
		}
	}
}
