namespace IXRIRIO.HTTPUtils
{
    using System;

    public class CHTTPServerAnswerBuilder : CHTTPUtils
    {
        private bool m_bDontCache;
        private int m_nCode = 200;
        private string m_strCodeReason = "OK";
        private int m_nContentLength;
        private string m_strWWWAuthenticate;
        private string m_strMimeType = "*/*";
        private string m_strServerName = "IXRIRIO HTTP Server";
        private DateTime m_LastModified = DateTime.Now;

        public bool dontCache
        {
            get { return m_bDontCache; }
            set { m_bDontCache = value; }
        }

        public int code
        {
            get { return m_nCode; }
            set { m_nCode = value; }
        }

        public string codeReason
        {
            get { return m_strCodeReason; }
            set { m_strCodeReason = value; }
        }

        public int contentLength
        {
            get { return m_nContentLength; }
            set { m_nContentLength = value; }
        }

        public string wwwAuthenticate
        {
            get { return m_strWWWAuthenticate; }
            set { m_strWWWAuthenticate = value; }
        }

        public string mineType
        {
            get { return m_strMimeType; }
            set { m_strMimeType = value; }
        }

        public string serverName
        {
            get { return m_strServerName; }
            set { m_strServerName = value; }
        }

        public DateTime lastModified
        {
            get { return m_LastModified; }
            set { m_LastModified = value; }
        }
    }
}
