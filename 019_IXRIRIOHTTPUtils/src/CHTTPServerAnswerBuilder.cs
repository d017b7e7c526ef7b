/*
 * Collects the fields of an HTTP response header and renders them as text lines. Callers set code,
 * reason, length, type and the inherited version and connection properties, then call generate.
 * They must write each returned line followed by CRLF, plus one empty line, as the exception
 * classes do.
 */
namespace IXRIRIO.HTTPUtils
{
    using System;
    using System.Collections;
    using System.Globalization;

    public class CHTTPServerAnswerBuilder : CHTTPUtils
    {
        private bool m_bDontCache;
        private int m_nCode = 200;
        private string m_strCodeReason = "OK";
        private int m_nContentLength;
        private string m_strWWWAuthenticate;
        private string m_strMimeType = "*/*";
        private string m_strServerName = "IXRIRIO HTTP Server";
        /// <summary>
        /// Defaults to the time the builder was created when no value is set.
        /// </summary>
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

        public string[] generate()
        /*Erzeugt den HTTP Antwort-Header (ohne abschliessende Leerzeile)*/
        {
            ArrayList generated_lines = new ArrayList();
            // Example: HTTP1_1 true, code 404 and reason "Not found." give "HTTP/1.1 404 Not
            // found.". The reason is appended as is, so an empty one leaves a trailing space.
            generated_lines.Add((HTTP1_1 ? "HTTP/1.1 " : "HTTP/1.0 ") + m_nCode.ToString() + " " + m_strCodeReason);
            generated_lines.Add("Server: " + m_strServerName);
            // Converted to UTC first because the r pattern labels the time GMT without converting
            // it; the invariant culture keeps English day and month names.
            generated_lines.Add("Last-Modified: " + m_LastModified.ToUniversalTime().ToString("r", CultureInfo.InvariantCulture));
            if (m_bDontCache)
            {
                generated_lines.Add("Cache-Control: no-cache");
                generated_lines.Add("Pragma: no-cache");
            }
            generated_lines.Add("Content-Length: " + m_nContentLength.ToString());
            generated_lines.Add("Content-Type: " + m_strMimeType);
            // Null and empty both mean no challenge header is written.
            if (m_strWWWAuthenticate != null && m_strWWWAuthenticate != "")
            {
                generated_lines.Add("WWW-Authenticate: " + m_strWWWAuthenticate);
            }
            // Connection None writes no Connection header at all.
            if (connection == Connection.Keep_Alive)
            {
                generated_lines.Add("Connection: Keep-Alive");
            }
            else if (connection == Connection.Close)
            {
                generated_lines.Add("Connection: close");
            }
            return (string[])generated_lines.ToArray(typeof(string));
        }
    }
}
