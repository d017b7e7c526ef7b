/*
 * Answers a single HTTP request. A derived command implements execute and can use answer, which
 * authenticates the request and maps the URI path, without its query, to a file under the server's
 * wwwRootDir, or to the default file when the path names a directory. When no file exists, the
 * server's getCommandNotExistingFile supplies the content, MIME type and date. Headers built by
 * CHTTPServerAnswerBuilder are then written as text lines, followed by the body as raw bytes.
 * getMimeType picks the content type from the file extension.
 */
using System;
using System.IO;
using System.Collections;
using IXRIRIO.HTTPUtils;
using IXRIRIO.HTTPUtils.Exceptions;

namespace IXRIRIO.HTTPServer
{
    /// <summary>
    /// One HTTP request: authenticates it, answers with the file under wwwRoot
    /// (the default file for a directory) or with what the server makes for a
    /// URI that names no file.
    /// </summary>
    abstract class CHTTPCommand
    {
        public abstract void execute(CHTTPServer a_Server, CHTTPServerHeaderParser a_Header, StreamReader a_Reader, StreamWriter a_Writer, CHTTPAuthentification.HTTPAuthentification a_HTTPAuthentification, string a_strRemoteEndPoint);

        protected void answer(CHTTPServer a_Server, CHTTPServerHeaderParser a_Header, string a_strEntity, StreamWriter a_Writer, CHTTPAuthentification.HTTPAuthentification a_HTTPAuthentification, string a_strRemoteEndPoint)
        {
            // Authentication comes first, before the URI is looked at or the file system is
            // touched.
            CHTTPAuthentification.authentificate(a_Server.usernames, a_Server.passwords, a_Header, a_strEntity, a_HTTPAuthentification);

            string strUri = a_Header.URI;
            // Only the part before '?' names a file: "/docs/a.html?x=1" looks for /docs/a.html.
            int nQPos = strUri.IndexOf('?');
            string strPath = CHTTPServerHeaderParser.convertUriToString(nQPos >= 0 ? strUri.Substring(0, nQPos) : strUri);
            // Any converted path containing "..", even within a name such as "a..b", is answered
            // with 403.
            if (strPath.IndexOf("..") >= 0)
                throw new CHTTPException(CHTTPException.ErrorCodes.Forbidden403);

            string strRoot = Path.GetFullPath(a_Server.wwwRootDir);
            // The leading '/' is trimmed because Path.Combine returns a rooted second argument
            // alone, which would drop the root directory.
            string strFile = Path.Combine(strRoot, strPath.TrimStart('/'));
            if (Directory.Exists(strFile))
                strFile = Path.Combine(strFile, a_Server.defaultFile);

            byte[] content;
            string strMimeType;
            DateTime lastModified;
            if (File.Exists(strFile))
            {
                content = File.ReadAllBytes(strFile);
                strMimeType = getMimeType(strFile);
                lastModified = File.GetLastWriteTime(strFile);
            }
            else
            {
                // The server receives the full URI, query included, and the names of the files
                // directly in the root (not in subdirectories), or an empty list if the root
                // doesn't exist.
                a_Server.getCommandNotExistingFile(strUri, a_strRemoteEndPoint, out content, out strMimeType, out lastModified,
                    new ArrayList(Directory.Exists(strRoot) ? Directory.GetFiles(strRoot) : new string[0]), a_Header);
            }

            CHTTPServerAnswerBuilder answerBuilder = new CHTTPServerAnswerBuilder();
            answerBuilder.HTTP1_1 = a_Header.HTTP1_1;
            answerBuilder.connection = a_Header.connection;
            answerBuilder.contentLength = content.Length;
            answerBuilder.mineType = strMimeType;
            answerBuilder.lastModified = lastModified;
            foreach (string line in answerBuilder.generate())
            {
                a_Writer.Write(line);
                a_Writer.Write("\r\n");
            }
            a_Writer.Write("\r\n");
            // The writer is flushed before the body goes straight to the base stream, so the
            // buffered header text is on the wire ahead of the content bytes.
            a_Writer.Flush();
            a_Writer.BaseStream.Write(content, 0, content.Length);
        }

        private static string getMimeType(string a_strFile)
        {
            // The extension is lower-cased, so ".HTML" gives text/html; an unknown extension or
            // none gives application/octet-stream.
            switch (Path.GetExtension(a_strFile).ToLowerInvariant())
            {
                case ".html":
                case ".htm":
                    return "text/html";
                case ".css":
                    return "text/css";
                case ".js":
                    return "application/javascript";
                case ".txt":
                    return "text/plain";
                case ".gif":
                    return "image/gif";
                case ".png":
                    return "image/png";
                case ".jpg":
                case ".jpeg":
                    return "image/jpeg";
                case ".ico":
                    return "image/x-icon";
                default:
                    return "application/octet-stream";
            }
        }
    }
}
