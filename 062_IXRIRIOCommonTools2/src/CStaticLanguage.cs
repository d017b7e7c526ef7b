/*
 * Creates one language resource manager from "SymeFen.xml" on first use of the class and shares it
 * through rm.
 */
namespace IXRIRIO.CommonTools2{
	internal class CStaticLanguage{
		private static IXRIRIO.ResourceManager.CLanguageResourceManager m_rm;
		
		static CStaticLanguage(){
			m_rm = new IXRIRIO.ResourceManager.CLanguageResourceManager("SymeFen.xml");
		}

		internal static IXRIRIO.ResourceManager.CLanguageResourceManager rm{
			get{return m_rm;}
		}
	}
}
