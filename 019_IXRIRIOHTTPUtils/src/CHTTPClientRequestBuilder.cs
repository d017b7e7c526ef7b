/*
 * Builds the lines of an HTTP request header from settings kept in private fields, which the
 * public properties read and write. A caller sets the command, URI, host and other values through
 * the properties, then calls generate. generate checks the command against the content length,
 * writes the request line, and appends one header line for each option that is enabled. The lines
 * come back in a fixed order and without line endings, so the caller must join them before
 * sending. Invalid combinations raise System.Exception instead of returning a header.
 */
using System.Collections;
using System;

namespace IXRIRIO.HTTPUtils
{
    public class CHTTPClientRequestBuilder : CHTTPUtils
    {
        #region Methodendeklarationen

        public string[] generate()
        /*Erzeugt den HTTP Header*/
        {
            ArrayList generated_lines = new ArrayList();
            string strCommand = "";

            /*Check HTTP command validity*/
            switch (m_HTTPCommand)
            {
                case HTTPCommands.GET:
                    if (m_nContentLength != 0) throw new System.Exception("Content kann nicht mit GET übertragen werden!");
                    strCommand = "GET ";
                    break;
                case HTTPCommands.HEADER:
                    if (m_nContentLength != 0) throw new System.Exception("Content kann nicht mit HEADER übertragen werden!");
                    strCommand = "HEAD ";
                    break;
                case HTTPCommands.POST:
                    if (m_nContentLength == 0) throw new System.Exception("Mit POST muss ein Content übertragen werden!");
                    strCommand = "POST ";
                    break;
                case HTTPCommands.PUT:
                    if (m_nContentLength == 0) throw new System.Exception("Mit PUT muss ein Content übertragen werden!");
                    strCommand = "PUT ";
                    break;
                default: throw new System.Exception("Unbekannter HTTP Befehl.");
            }
            /*Generate Header*/
            strCommand += m_strURI;
            if (HTTP1_1) strCommand += " HTTP/1.1";
            else strCommand += " HTTP/1.0";
            generated_lines.Add(strCommand);
            if (HTTP1_1)
            {
                // Host defaults to empty, so with HTTP1_1 set a host must be assigned or
                // generation throws.
                if (m_strHost == "") throw new System.Exception("Bei HTTP1.1 muss ein HOST angegeben werden!");
                generated_lines.Add("Host: " + m_strHost);
            }
            if (m_bDontCache)
            {
                generated_lines.Add("Cache-Control: no-cache");
                generated_lines.Add("Pragma: no-cache");
            }

            // Zero means no body, so no Content-Length line is written.
            if (m_nContentLength > 0)
            {
                generated_lines.Add("Content-Length:" + m_nContentLength.ToString());
            }

            if (m_strUserAgent != "")
            {
                generated_lines.Add("User-Agent:" + m_strUserAgent);
            }
            if (m_strAcceptedMimeTypes.Length > 0)
            {
                string strMimeTypeLine = "Accept: ";
                foreach (String strAcceptedType in m_strAcceptedMimeTypes)
                {
                    strMimeTypeLine += strAcceptedType + ',';
                }
                generated_lines.Add(strMimeTypeLine.Substring(0, strMimeTypeLine.Length - 1));
            }
            if (m_strMimeType != "")
                generated_lines.Add("Content-Type:" + m_strMimeType);
            // Only Keep_Alive adds a Connection line.
            if (connection == Connection.Keep_Alive)
                generated_lines.Add("Connection: Keep-Alive");

            return (string[])generated_lines.ToArray(typeof(String));
        }

        #endregion

        #region Properties

        public bool dontCache
        {
            get { return m_bDontCache; }
            set { m_bDontCache = value; }
        }

        public string mimeType
        {
            get { return m_strMimeType; }
            set { m_strMimeType = value; }
        }

        public string[] acceptedMimeTypes
        {
            get { return m_strAcceptedMimeTypes; }
            set { m_strAcceptedMimeTypes = value; }
        }

        public int contentLength
        {
            get { return m_nContentLength; }
            set { m_nContentLength = value; }
        }

        public string host
        {
            get { return m_strHost; }
            set { m_strHost = value; }
        }

        public CHTTPUtils.HTTPCommands HTTPCommand
        {
            get { return m_HTTPCommand; }
            set { m_HTTPCommand = value; }
        }

        public string userAgent
        {
            get { return m_strUserAgent; }
            set { m_strUserAgent = value; }
        }

        public string URI
        {
            get { return m_strURI; }
            set { m_strURI = value; }
        }

        #endregion

        #region Member
        /// <summary>
        /// By default the request targets the root URI, disables caching and accepts any media
        /// type, with an empty host and zero content length.
        /// </summary>
        string m_strUserAgent = "Mozilla 4.0";
        string m_strURI = "/";
        string m_strMimeType = "*/*";
        string[] m_strAcceptedMimeTypes = { "*/*" };
        string m_strHost = "";
        bool m_bDontCache = true;
        int m_nContentLength = 0;
        private CHTTPUtils.HTTPCommands m_HTTPCommand;

        #endregion

    }
}
