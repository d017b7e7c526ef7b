using System;
using System.IO;
using System.Text;

namespace IXRIRIO.TurboDataSet {
  /// <summary>
  /// Reads text from a TextReader on demand and addresses it by its absolute character position
  /// from the start of reading. Text before a position given to invalid() is dropped.
  /// </summary>
  internal class CBufferedReader {
    private const int BLOCK_SIZE = 65536;
    private TextReader m_Reader;
    private StringBuilder m_Buffer = new StringBuilder();
    private int m_nOffset = 0; // absolute position of m_Buffer[0]
    private char[] m_Block = new char[BLOCK_SIZE];
    private bool m_bEnd = false;

    public CBufferedReader(TextReader a_Reader) {
      m_Reader = a_Reader;
    }

    private bool readBlock() {
      if (m_bEnd)
        return false;
      int n = m_Reader.Read(m_Block, 0, BLOCK_SIZE);
      if (n <= 0) {
        m_bEnd = true;
        return false;
      }
      m_Buffer.Append(m_Block, 0, n);
      return true;
    }

    public int IndexOf(char a_ch, int a_nStartPos) {
      int i = Math.Max(a_nStartPos - m_nOffset, 0);
      while (true) {
        for (; i < m_Buffer.Length; i++) {
          if (m_Buffer[i] == a_ch)
            return i + m_nOffset;
        }
        if (!readBlock())
          return -1;
      }
    }

    public string Substring(int a_nStart, int a_nLength) {
      while (a_nStart + a_nLength - m_nOffset > m_Buffer.Length) {
        if (!readBlock())
          throw new ArgumentOutOfRangeException("a_nLength");
      }
      return m_Buffer.ToString(a_nStart - m_nOffset, a_nLength);
    }

    public void invalid(int a_nPos) {
      int n = a_nPos - m_nOffset;
      if (n > BLOCK_SIZE && n <= m_Buffer.Length) {
        m_Buffer.Remove(0, n);
        m_nOffset = a_nPos;
      }
    }
  }
}
