/*
 * Serializable holder of a byte buffer with a size and a position; it stores only what callers set
 * and checks none of the values.
 */
using System;

namespace IXRIRIO.ChatAS_CS
{
	/// <summary>
	/// Summary description for CFile.
	/// </summary>
	[Serializable()]
	public class CFile 
	{
		private byte[] m_data = null;
		private int m_nSize;
		private int m_nPos;

		public byte[] data
		{	get {return m_data;}
			set {this.m_data = value;}
		}

		public int size
		{	get {return m_nSize;}
			set {m_nSize = value;}
		}

		public int pos
		{	get {return m_nPos;}
			set {m_nPos = value;}
		}
		

		public CFile()
		{
		}
	}
}
