namespace IXRIRIO.CommonTools2
{
	/// <summary> A BitfieldEntry for views like the device-information. </summary>
	public class CBitFieldEntry
	{
		private int m_nBitNr;
		private string m_strName;
		public CBitFieldEntry(int a_nBitNr, string a_strName){
			m_nBitNr = a_nBitNr;
			m_strName = a_strName;
	    }
		public string name{get{return m_strName;}}
		
		public int bitNr{get{return m_nBitNr;}}
	}
}
