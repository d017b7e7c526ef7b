/*
 * Represents an HTTP error as an exception that can write its own response. The constructor picks
 * an HTML body, either a fixed text for some codes or one supplied by the caller. sendYourSelf
 * builds a header with CHTTPServerAnswerBuilder, sets status and reason from the code, and writes
 * header, empty line and body to the given writer. Subclasses override sendYourSelf to add
 * headers, as CHTTPAccessDeniedException does for its challenge.
 */
namespace IXRIRIO.HTTPUtils.Exceptions
{
    using System;
    using System.IO;

    // base class of all dedicated exceptions
    public class CHTTPException : Exception
    {
        /// <summary>
        /// Each value equals its HTTP status number, so casting to int gives the code sent on the
        /// status line.
        /// </summary>
        public enum ErrorCodes
        {
            BadRequest400 = 400,
            Unauthorized401 = 401,
            Forbidden403 = 403,
            NotFound404 = 404,
            MethodNotAllowed405 = 405,
            NotAcceptable406 = 406,
            RequestTimeout408 = 408,
            InternalServerError500 = 500,
            NotImplemented501 = 501,
            ServiceUnavailable503 = 503,
            HTTPVersionNotSupported505 = 505,
        };

        public CHTTPException(ErrorCodes a_ErrorCode)
        {
            m_ErrorCode = a_ErrorCode;

            switch (m_ErrorCode)
            {
                case ErrorCodes.NotFound404:
                    m_strErrorMessage = "<HTML><TITLE>Error</TITLE><H1>404 File not found.</H1></HTML>";
                    break;
                case ErrorCodes.NotImplemented501:
                    m_strErrorMessage = "<HTML><TITLE>Error</TITLE><H1>501 A Requested feature is not implemented.</H1></HTML>";
                    break;
                case ErrorCodes.Unauthorized401:
                    m_strErrorMessage = "<HTML><TITLE>Error</TITLE><H1>401 Access to this resource has been denied.</H1></HTML>";
                    break;
                // Other codes use the enum name as the heading, so 400 shows BadRequest400.
                default:
                    m_strErrorMessage = "<HTML><TITLE>Error</TITLE><H1>" + a_ErrorCode.ToString() + "</H1></HTML>";
                    break;
            }
        }

        /// <summary>
        /// Uses the caller's text unchanged as the body; it must not be null, since sendYourSelf
        /// reads its Length.
        /// </summary>
        public CHTTPException(ErrorCodes a_ErrorCode, string a_strErrorMessage)
        {
            m_ErrorCode = a_ErrorCode;
            m_strErrorMessage = a_strErrorMessage;
        }

        private ErrorCodes m_ErrorCode;

        public ErrorCodes errorCode
        {
            get { return m_ErrorCode; }
        }

        public int errorCodeNr
        {
            get { return (int)m_ErrorCode; }
        }

        protected string m_strErrorMessage;

        public virtual void sendYourSelf(bool a_bHTTP1_1, StreamWriter a_StreamWriter)
        {

            // Content-Length counts the characters of the body, so it matches the bytes written
            // only when the writer's encoding uses one byte per character.
            CHTTPServerAnswerBuilder serverAnswerBuilder = new CHTTPServerAnswerBuilder();

            // config serverAnswerBuilder
            serverAnswerBuilder.contentLength = m_strErrorMessage.Length;
            serverAnswerBuilder.HTTP1_1 = a_bHTTP1_1;
            // Every error answer over HTTP/1.1 asks the client to close the connection.
            if (a_bHTTP1_1) serverAnswerBuilder.connection = CHTTPUtils.Connection.Close;
            serverAnswerBuilder.mineType = "text/html";
            serverAnswerBuilder.code = (int)m_ErrorCode;
            switch(m_ErrorCode)
            {
                case ErrorCodes.BadRequest400:
                    serverAnswerBuilder.codeReason = "Bad Request."; break;
                case ErrorCodes.Forbidden403:
                    serverAnswerBuilder.codeReason = "Forbidden."; break;
                case ErrorCodes.HTTPVersionNotSupported505:
                    serverAnswerBuilder.codeReason = "HTTP Version not supported."; break;
                case ErrorCodes.InternalServerError500:
                    serverAnswerBuilder.codeReason = "Internal server error."; break;
                case ErrorCodes.MethodNotAllowed405:
                    serverAnswerBuilder.codeReason = "Method not allowed."; break;
                case ErrorCodes.NotAcceptable406:
                    serverAnswerBuilder.codeReason = "Not acceptable."; break;
                case ErrorCodes.NotFound404:
                    serverAnswerBuilder.codeReason = "Not found."; break;
                case ErrorCodes.NotImplemented501:
                    serverAnswerBuilder.codeReason = "Not implemented."; break;
                case ErrorCodes.RequestTimeout408:
                    serverAnswerBuilder.codeReason = "Request timeout."; break;
                case ErrorCodes.ServiceUnavailable503:
                    serverAnswerBuilder.codeReason = "Service unavailable."; break;
                // No reason text is set for 401 here; CHTTPAccessDeniedException overrides this
                // method with its own.
                case ErrorCodes.Unauthorized401:
                    break;
            }

            // now create answer header
            string[] strAnswerHeader = serverAnswerBuilder.generate();

            // send the header...
            foreach (string line in strAnswerHeader)
            {
                // Lines end with an explicit CRLF rather than WriteLine so the output does not
                // depend on the writer's NewLine setting.
                a_StreamWriter.Write(line);
                a_StreamWriter.Write("\r\n");
            }
            // This empty line ends the header before the body.
            a_StreamWriter.Write("\r\n");

            // ... followed by the error message
            a_StreamWriter.Write(m_strErrorMessage);
        }
    }
}
