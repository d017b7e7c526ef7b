namespace IXRIRIO.HTTPUtils
{
    using System.Text;

    // This is a very simple encoding:
    //      each character is one byte
    //      no checks for errors 
    //      no surrogate pairs
    // It is much faster than the microsoft ASCII encoding
    // ... But use it with care!
    public class CHTTPEncoding : System.Text.Encoding
    {
        public override int GetByteCount(char[] chars, int index, int count)
        {
            return count;
        }
        
        public override int GetBytes(char[] chars, int charIndex, int charCount, byte[] bytes, int byteIndex)
        {
            int nCharIndex = charIndex;
            int nByteIndex = byteIndex;
            for (int x = 0; x < charCount; x++)
            {
                bytes[nByteIndex] = (byte)chars[nCharIndex];
                nByteIndex++;
                nCharIndex++;
            }
            return charCount;
        }

        public override int GetMaxByteCount(int charCount)
        {
            return charCount;
        }

        public override int GetMaxCharCount(int byteCount)
        {
            return byteCount;
        }

        public override int GetCharCount(byte[] bytes, int index, int count)
        {
            return count;
        }

        public override int GetChars(byte[] bytes, int byteIndex, int byteCount, char[] chars, int charIndex)
        {
            int nByteIndex = byteIndex;
            int nCharIndex = charIndex;
            for (int x = 0; x < byteCount; x++)
            {
                chars[nCharIndex] = (char)bytes[nByteIndex];
                nCharIndex++;
                nByteIndex++;
            }
            return byteCount;
        }
    }
}
