/*
 * Handles a GET request by answering the requested URI with no request body.
 */
using System;
using System.IO;
using IXRIRIO.HTTPUtils;

namespace IXRIRIO.HTTPServer
{
    /// <summary>
    /// GET: answers the requested URI.
    /// </summary>
    class CHTTPCommandGet : CHTTPCommand
    {
        public override void execute(CHTTPServer a_Server, CHTTPServerHeaderParser a_Header, StreamReader a_Reader, StreamWriter a_Writer, CHTTPAuthentification.HTTPAuthentification a_HTTPAuthentification, string a_strRemoteEndPoint)
        {
            // The reader is not used: the inherited answer receives an empty entity string.
            answer(a_Server, a_Header, "", a_Writer, a_HTTPAuthentification, a_strRemoteEndPoint);
        }
    }
}
