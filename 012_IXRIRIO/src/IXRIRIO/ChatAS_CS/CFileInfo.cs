/*
 * Serializable pair of a file name and a size, set by the constructor and changeable through the
 * properties; neither value is checked.
 */
using System;

namespace IXRIRIO.ChatAS_CS
{
	/// <summary>
	/// Summary description for CFileInfo.
	/// </summary>
	[Serializable()]
	public class CFileInfo
	{	private string m_strFilename;
		private int m_nSize;
		
		public string filename
		{	get {return(m_strFilename);}
			set	{m_strFilename = value;}
		}

		public int size
		{	get {return(m_nSize);}
			set {m_nSize = value;}
		}

		public CFileInfo(string a_strFilename, int a_nSize)
		{	m_strFilename = a_strFilename;
			m_nSize = a_nSize;
		}
	}
}
