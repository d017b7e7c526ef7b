using System;

namespace IXRIRIO.HTTPUtils
{
    public class CHTTPClientResponseParser : CHTTPUtils
    {
        private int m_nCode = 200;
        private string m_strCodeReason = "OK";

        public int code
        {
            get { return m_nCode; }
        }

        public string codeReason
        {
            get { return m_strCodeReason; }
        }

        private int m_nContentLength;

        public int contentLength
        {
            get { return m_nContentLength; }
        }

        private string m_strContentType = "*/*";

        public string mimeType
        {
            get { return m_strContentType; }
        }
        
        // parses resonse header
        public void parse(string[] a_strHeader)
        {
            // Example: HTTP/1.1 404 Not Found gives nPos 8, nPos2 12, code 404 and reason Not
            // Found. HTTP/1.0 204 has no second space, so nPos2 becomes the line length and the
            // reason is empty.
            int nPos = a_strHeader[0].IndexOf(" ");
            int nPos2 = a_strHeader[0].IndexOf(" ", nPos+1);
            if (nPos2 < 0) nPos2 = a_strHeader[0].Length;

            string strCommand = a_strHeader[0].Substring(0, nPos);
            string strCode = a_strHeader[0].Substring(nPos + 1, nPos2-nPos-1);
            m_strCodeReason = nPos2 < a_strHeader[0].Length ? a_strHeader[0].Substring(nPos2+1) : "";

            // try to parse code
            m_nCode = Int32.Parse(strCode);

            // get version from command
            int nVersionBig = Int32.Parse(strCommand.Substring(5, 1));
            // The version digits are taken at fixed positions 5 and 7, so HTTP/1.0 gives 1 and 0.
            // The flag is reset first so a reused parser does not keep an earlier value.
            int nVersionSmall = Int32.Parse(strCommand.Substring(7, 1)); HTTP1_1 = false;
            if ( 
                (nVersionBig == 1 && nVersionSmall >= 1) || 
                (nVersionBig > 1)
                ) HTTP1_1 = true;

            // process further header lines
            for ( int i=1; i<a_strHeader.Length; i++ )
            {
                string strLine = a_strHeader[i].Trim();
                int nPosPointPoint = strLine.IndexOf(':');

                // Split at the first colon and uppercased, so header names match regardless of
                // case; headers other than the three below are ignored.
                string strToken = strLine.Substring(0, nPosPointPoint).ToUpperInvariant();
                string strValue = strLine.Substring(nPosPointPoint + 1).Trim();

                switch(strToken)
                {
                    case "CONNECTION":
                        // Check connection
                        if (strValue.ToUpperInvariant().IndexOf("KEEP-ALIVE") >= 0)
                        {
                            connection = CHTTPUtils.Connection.Keep_Alive;
                        }
                        // Checked after keep-alive, so a value containing both words ends as
                        // Close.
                        if ( strValue.ToUpperInvariant().IndexOf("CLOSE") >= 0) 
                        {
                            connection = CHTTPUtils.Connection.Close;
                        }
                        break;
                    // Convert.ToInt32 throws FormatException on a non-numeric value, and that
                    // exception propagates out of parse.
                    case "CONTENT-LENGTH":
                        // Check content length
                        m_nContentLength = System.Convert.ToInt32(strValue);							
                        break;
                    case "CONTENT-TYPE":
                        // Get content type
                        m_strContentType = strValue;
                        break;
                }
            }
        }
    }
}
