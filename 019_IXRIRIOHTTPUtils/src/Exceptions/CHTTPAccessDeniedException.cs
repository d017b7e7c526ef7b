/*
 * Answers a request that failed authentication with a 401 header whose WWW-Authenticate challenge
 * matches the required scheme. For Basic it sends a fixed realm. For any other scheme it makes a
 * random Digest nonce and registers it with CHTTPAuthentification.addKey so a follow-up request
 * can be verified. It then writes the header and the HTML body.
 */
namespace IXRIRIO.HTTPUtils.Exceptions
{
    using System;
    using System.IO;

    public class CHTTPAccessDeniedException : CHTTPException
    {
        private IXRIRIO.HTTPUtils.CHTTPAuthentification.HTTPAuthentification m_HTTPAuthentification;

        /// <summary>
        /// Unauthorized401 is passed to the base so its constructor sets the 401 body text that
        /// Content-Length is taken from below.
        /// </summary>
        public CHTTPAccessDeniedException(IXRIRIO.HTTPUtils.CHTTPAuthentification.HTTPAuthentification a_HTTPAuthentification)
            : base(ErrorCodes.Unauthorized401)
        {
            m_HTTPAuthentification = a_HTTPAuthentification;
        }

        public override void sendYourSelf(bool a_bHTTP1_1, StreamWriter a_StreamWriter)
        {

            CHTTPServerAnswerBuilder serverAnswerBuilder = new CHTTPServerAnswerBuilder();

            // config serverAnswerBuilder
            serverAnswerBuilder.contentLength = m_strErrorMessage.Length;
            serverAnswerBuilder.HTTP1_1 = a_bHTTP1_1;
            // HTTP/1.1 answers close the connection; for 1.0 the connection stays None and no
            // Connection header is sent.
            if (a_bHTTP1_1) serverAnswerBuilder.connection = CHTTPUtils.Connection.Close;
            serverAnswerBuilder.mineType = "text/html";
            serverAnswerBuilder.code = 401;
            serverAnswerBuilder.codeReason = "Access denied.";
            if (m_HTTPAuthentification == IXRIRIO.HTTPUtils.CHTTPAuthentification.HTTPAuthentification.Basic)
            {
                serverAnswerBuilder.wwwAuthenticate = "Basic realm=\"Passwordprotected\"";
            }
            else
            {
                // create random string
                Byte[] temp = new Byte[16];
                // 16 random bytes give a 32-character hex nonce.
                using (System.Security.Cryptography.RandomNumberGenerator rng = new System.Security.Cryptography.RNGCryptoServiceProvider())
                {
                    rng.GetBytes(temp);
                }
                string strKey = String.Format("{0:x2}{1:x2}{2:x2}{3:x2}{4:x2}{5:x2}{6:x2}{7:x2}{8:x2}{9:x2}{10:x2}{11:x2}{12:x2}{13:x2}{14:x2}{15:x2}",
                                temp[ 0], temp[ 1], temp[ 2], temp[ 3],
                                temp[ 4], temp[ 5], temp[ 6], temp[ 7],
                                temp[ 8], temp[ 9], temp[10], temp[11],
                                temp[12], temp[13], temp[14], temp[15]);
                // The realm must stay Passwordprotected because authentificate hashes that fixed
                // realm; qop auth makes clients send nc, cnonce and qop.
                serverAnswerBuilder.wwwAuthenticate = "Digest realm=\"Passwordprotected\", nonce=\"" + strKey + "\", qop=\"auth\"";

                // remember key
                CHTTPAuthentification.addKey(strKey);
            }
            // now create answer header
            string[] strAnswerHeader = serverAnswerBuilder.generate();

            // send the header...
            foreach (string line in strAnswerHeader)
            {
                a_StreamWriter.Write(line);
                a_StreamWriter.Write("\r\n");
            }
            a_StreamWriter.Write("\r\n");

            // ... followed by the error message
            m_strErrorMessage = "<HTML><TITLE>Error</TITLE><H1>401 Access to this resource has been denied.</H1></HTML>";
            // The body is the same text the base constructor set for 401, so it matches the
            // Content-Length already written.
            a_StreamWriter.Write(m_strErrorMessage);
        }
    }
}
