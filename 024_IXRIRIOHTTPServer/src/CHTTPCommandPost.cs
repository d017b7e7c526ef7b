/*
 * Handles a POST request: reads the request body from the connection and hands it, with the
 * header, to the inherited answer.
 */
using System;
using System.IO;
using IXRIRIO.HTTPUtils;

namespace IXRIRIO.HTTPServer
{
    /// <summary>
    /// POST: reads the entity (Content-Length characters, one per byte), then answers the requested URI.
    /// </summary>
    class CHTTPCommandPost : CHTTPCommand
    {
        public override void execute(CHTTPServer a_Server, CHTTPServerHeaderParser a_Header, StreamReader a_Reader, StreamWriter a_Writer, CHTTPAuthentification.HTTPAuthentification a_HTTPAuthentification, string a_strRemoteEndPoint)
        {
            char[] entity = new char[a_Header.contentLength];
            int nRead = 0;
            // Read may return fewer characters than asked, so the loop repeats until
            // Content-Length characters have arrived; if the stream ends first, only the
            // characters read so far are passed on.
            while (nRead < entity.Length)
            {
                int n = a_Reader.Read(entity, nRead, entity.Length - nRead);
                if (n <= 0)
                    break;
                nRead += n;
            }
            answer(a_Server, a_Header, new string(entity, 0, nRead), a_Writer, a_HTTPAuthentification, a_strRemoteEndPoint);
        }
    }
}
