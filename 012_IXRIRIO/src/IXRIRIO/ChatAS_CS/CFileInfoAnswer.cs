using System;

namespace IXRIRIO.ChatAS_CS
{
	/// <summary>
	/// Summary description for CFileInfoAnswer.
	/// </summary>
	[Serializable()]
	public class CFileInfoAnswer
	{
		public bool m_bContinue = false;
	}
}
