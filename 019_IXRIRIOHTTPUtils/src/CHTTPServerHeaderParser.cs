/*
 * Turns the lines of an HTTP request header into fields: method, URI, version, user agent,
 * connection mode, content length, multipart boundary, and the credentials of a Basic or Digest
 * Authorization header. parse fills these in one pass and throws CHTTPException with 400 or 501
 * for malformed lines or unknown methods. CHTTPAuthentification.authentificate later reads the
 * credential and digest properties. convertUriToString is a separate static helper that decodes
 * plus signs and percent escapes. Fields start empty or zero, so headers the client omits leave
 * those defaults.
 */
using System;
using System.Text;
using System.Collections.Generic;

using IXRIRIO.HTTPUtils.Exceptions;


namespace IXRIRIO.HTTPUtils
{
    // ATTENTION... verry prototypic
    public class CHTTPServerHeaderParser : CHTTPUtils
    {
        /// <summary>
        /// Set only by parse; before that it holds GET, the enum's first value.
        /// </summary>
        private HTTPCommands m_HTTPCommand;

        public HTTPCommands HTTPCommand
        {
            get { return m_HTTPCommand; }
        }
        
        private string     m_strUserAgent = "";
        private string     m_strURI = "";
        private bool	   m_bMultipart;
        private string     m_strBoundary = "";
        private string     m_strUsername = "";
        /// <summary>
        /// For Basic this holds the decoded password. For Digest it holds the client's response
        /// hash, which authentificate compares with its own.
        /// </summary>
        private string     m_strPassword = "";
        private string     m_strDigestURI = "";
        private string     m_strDigestNonce = "";
        private string     m_strDigestCNonce = "";
        private string     m_strDigestQOP = "";
        private string     m_strDigestNC = "";

        public string userAgent
        {
            get { return m_strUserAgent; }
        }
        
        public string URI
        {
            get { return m_strURI; }
        }
        
        public string username {
			get { return m_strUsername; }
		}
		
		public string password {
			get { return m_strPassword; }
		}
		
        /// <summary>
        /// Stays None until an Authorization header of scheme Basic or Digest is parsed;
        /// authentificate denies access when this differs from the required scheme.
        /// </summary>
        private CHTTPAuthentification.HTTPAuthentification m_HTTPAuthentification;
        private int        m_nContentLength;

        public int contentLength
        {
			get { return m_nContentLength; }
        }

        public bool multipart
        {
            get { return m_bMultipart; }
        }

        public string boundary
        {
			get { return m_strBoundary; }
        }

        public string digestURI
        {
            get { return m_strDigestURI; }
        }
        
        public string digestNonce
        {
            get { return m_strDigestNonce; }
        }
        
        public string digestCNonce
        {
            get { return m_strDigestCNonce; }
        }
        
        public string digestQOP
        {
            get { return m_strDigestQOP; }
        }
        
        public string digestNC
        {
            get { return m_strDigestNC; }
        }

        public CHTTPAuthentification.HTTPAuthentification httpAuthentification {
			get { return m_HTTPAuthentification; }
		}
		

        // parses request header
        public void parse(string[] a_strHeader)
        {
            // Parse first line
            bool bFound = false;
            if(a_strHeader.Length == 0)
                throw new CHTTPException(CHTTPException.ErrorCodes.BadRequest400);

            // Trimmed so leading spaces do not shift the method prefix or the space positions used
            // below.
            string strLine1 = a_strHeader[0].Trim();

            // search for GET ----------------------------------------------
            if (strLine1.Substring(0, 3).ToUpperInvariant() == "GET")
            {
                bFound = true;
                m_HTTPCommand = HTTPCommands.GET;
            }

            // search for PUT ----------------------------------------------
            if (strLine1.Substring(0, 3).ToUpperInvariant() == "PUT")
            {
                bFound = true;
                m_HTTPCommand = HTTPCommands.PUT;
            }

            // search For POST ----------------------------------------------
            if (strLine1.Substring(0, 4).ToUpperInvariant() == "POST")
            {
                bFound = true;
                m_HTTPCommand = HTTPCommands.POST;
            }
            if (strLine1.Substring(0, 4).ToUpperInvariant() == "HEAD")
            {
                bFound = true;
                m_HTTPCommand = HTTPCommands.HEADER;
            }
            // Methods other than GET, PUT, POST and HEAD get 501, and HEAD is stored as HEADER.
            // The prefix tests are independent ifs, but the four prefixes differ, so only one of
            // them can set the command.
            if (!bFound)
                throw new CHTTPException(CHTTPException.ErrorCodes.NotImplemented501);


            // read url
            int nPosSpace1 = strLine1.IndexOf(' ');
            // The URI lies between the first and the last space, so GET /a b HTTP/1.1 gives /a b.
            // With only one space both positions are equal and the URI is empty.
            if (nPosSpace1 <= 0)
                throw new CHTTPException(CHTTPException.ErrorCodes.BadRequest400);
            int nPosSpace2 = strLine1.LastIndexOf(' ');
            if (nPosSpace2 <= 0)
                throw new CHTTPException(CHTTPException.ErrorCodes.BadRequest400);

            m_strURI = strLine1.Substring(nPosSpace1, nPosSpace2 - nPosSpace1).Trim();

            
            // Read http version
            string strHTTPVersion = strLine1.Substring(nPosSpace2 + 1).Trim().ToUpperInvariant();
            // The check runs after uppercasing, so http/1.1 is accepted too.
            if (strHTTPVersion.Substring(0, 5) != "HTTP/")
                throw new CHTTPException(CHTTPException.ErrorCodes.BadRequest400);

            // Get first version number
            int nPoint = strHTTPVersion.IndexOf(".");
            // For HTTP/1.1 the length is 8 - 6 - 1 = 1, so the major part is 1; the minor part is
            // everything after the dot.
            string strHTTPVersionBig = strHTTPVersion.Substring(5, strHTTPVersion.Length - nPoint - 1);
            int nHTTPVersionBig = System.Convert.ToInt32(strHTTPVersionBig);

            // Get second version number
            string strHTTPVersionSmall = strHTTPVersion.Substring(nPoint + 1);
            int nHTTPVersionSmall = System.Convert.ToInt32(strHTTPVersionSmall);
            
            // 1.1 and any later version count as HTTP/1.1, while 1.0 leaves the inherited default
            // of false.
            if (nHTTPVersionBig == 1 && nHTTPVersionSmall >= 1) HTTP1_1 = true;
            if (nHTTPVersionBig > 1) HTTP1_1 = true;

            // process further header lines
            for ( int i=1; i<a_strHeader.Length; i++ )
            {
                string strLine = a_strHeader[i].Trim();
                // Get token and parameter
                int nPosPointPoint = strLine.IndexOf(':');
                // A line without a colon, or with one at position 0, is a bad request. An empty
                // line such as the header terminator also fails here, so it must not be passed in.
                if ( nPosPointPoint <= 0 )
                    throw new CHTTPException(CHTTPException.ErrorCodes.BadRequest400);
                // Names are uppercased so they match regardless of case; unknown headers are
                // ignored.
                string strToken = strLine.Substring(0, nPosPointPoint).ToUpperInvariant();
                string strValue = strLine.Substring(nPosPointPoint + 1).Trim();

                switch(strToken)
                {
                    case "USER-AGENT":
                        // Get user agent
                        m_strUserAgent = strValue;
                        break;
                    case "CONNECTION":
                        // Check connection
                        if (strValue.ToUpperInvariant().IndexOf("KEEP-ALIVE") >= 0)
                        {
                            connection = CHTTPUtils.Connection.Keep_Alive;
                        }
                        // Checked after keep-alive, so a value naming both ends as Close.
                        if ( strValue.ToUpperInvariant().IndexOf("CLOSE") >= 0) 
                        {
                            connection = CHTTPUtils.Connection.Close;
                        }
                        break;
                    // A non-numeric value makes Convert.ToInt32 throw FormatException, which
                    // leaves parse as that exception rather than as a 400.
                    case "CONTENT-LENGTH":
                        // Check content length
                        m_nContentLength = System.Convert.ToInt32(strValue);							
                        break;
                    case "CONTENT-TYPE":
                        // Check for multipart form data
						m_bMultipart = false;
						// MULTIPART/FORM-DATA is 19 characters, so shorter values cannot match and
						// the Substring stays in range.
						if (strValue.Length >= 19) {
							m_bMultipart = strValue.ToUpperInvariant().Substring(0, 19) == "MULTIPART/FORM-DATA";
						}
						if ( m_bMultipart ) {
							// Without a boundary parameter the body cannot be split, so multipart
							// is switched off again.
							int nPos = strValue.ToLowerInvariant().IndexOf("boundary=");
							if ( nPos <= 0 )
							{
								m_bMultipart = false;
							}
							else 
							{
								// Skip the 9 characters of boundary=. The boundary is the rest of
								// the value, so multipart/form-data; boundary=xyz gives xyz.
								nPos += 9;
								m_strBoundary = strValue.Substring(nPos);
							}
						}
						break;
					case "AUTHORIZATION":
                        // Get authentification type
                        int nTypPos = strValue.IndexOf(" ");
                        // A value without a space after the scheme name is ignored, and the scheme
                        // stays as it was.
                        if ( nTypPos <= 0 )
                            break;

                        string strType = strValue.Substring(0, nTypPos).ToUpperInvariant();
                        switch(strType)
                        {
                            case "BASIC":
                                m_HTTPAuthentification = CHTTPAuthentification.HTTPAuthentification.Basic;
                                // Get base64 password
                                byte[] aBase64 = System.Convert.FromBase64String(strValue.Substring(nTypPos + 1));

                                // Create clear password
                                StringBuilder DecodeString = new StringBuilder(aBase64.Length);
                                // Each decoded byte becomes one char, so bytes above 127 map to
                                // the same Latin-1 code point instead of being read as UTF-8.
                                foreach(byte btNext in aBase64)
                                {
                                    DecodeString.Append((char)btNext);
                                }

                                // Split user name from password
                                string strDecodePassword = DecodeString.ToString();
                                // Splits at the first colon so the password may contain colons:
                                // user:a:b gives name user and password a:b. Without a colon, or
                                // with one in first place, name and password keep their previous
                                // values.
                                nPosPointPoint = strDecodePassword.IndexOf(":");
                                if ( nPosPointPoint > 0 )
                                {
                                    m_strUsername = strDecodePassword.Substring(0, nPosPointPoint);
                                    m_strPassword = strDecodePassword.Substring(nPosPointPoint + 1);
                                }
                                break;
                            case "DIGEST":
                                m_HTTPAuthentification = CHTTPAuthentification.HTTPAuthentification.Digest;
                                // Parameters are comma-separated name=value pairs. Each is split
                                // at its first equals sign and its surrounding quotes are removed,
                                // so nonce="abc" stores abc.
                                string[] strFields = strValue.Substring(nTypPos + 1).Split(',');
                                foreach (string strField in strFields)
                                {
                                    string strParam = strField.Substring(0, strField.IndexOf('=')).Trim().ToUpperInvariant();
                                    string strVal   = strField.Substring(strField.IndexOf('=') + 1).Trim().Trim('"');
                                    // Only the seven names below are kept; others such as realm or
                                    // opaque are ignored.
                                    switch(strParam)
                                    {
                                        case "USERNAME":
                                            m_strUsername = strVal;
                                            break;
                                        case "RESPONSE":
                                            m_strPassword = strVal;
                                            break;
                                        case "URI":
                                            m_strDigestURI = strVal;
                                            break;
                                        case "NONCE":
                                            m_strDigestNonce = strVal;
                                            break;
                                        case "CNONCE":
                                            m_strDigestCNonce = strVal;
                                            break;
                                        case "QOP":
                                            m_strDigestQOP = strVal;
                                            break;
                                        case "NC":
                                            m_strDigestNC = strVal;
                                            break;
                                    }
                                }
                                break;
                        }
                        break;
                }
            }
        }

        // converts URI to String
        public static string convertUriToString(string a_strUri)
        {
            // Change special characters like %3A to their real value
            int nPos = 0;
            // Plus signs become spaces before escapes are decoded, so an escaped %2B still yields
            // a literal plus.
            a_strUri = a_strUri.Replace('+', ' ');
            // nPos moves past each decoded piece, so text produced by decoding, including a
            // decoded %, is never decoded again.
            while (nPos < a_strUri.Length && (nPos = a_strUri.IndexOf("%", nPos)) != -1)
            {
                int n = nPos;
                List<byte> aBytes = new List<byte>();
                // Collects a run of consecutive %XX escapes, with Uri.HexUnescape advancing n past
                // each one. For %C3%A9 this gives the bytes C3 and A9 and moves n 6 places on.
                while (n < a_strUri.Length && Uri.IsHexEncoding(a_strUri, n))
                {
                    aBytes.Add((byte)Uri.HexUnescape(a_strUri, ref n));
                }
                string strDecoded;
                // A % not followed by two hex digits is not an escape. HexUnescape then returns
                // the % itself and advances n by one, so the % stays in the text.
                if (aBytes.Count == 0)
                    strDecoded = Uri.HexUnescape(a_strUri, ref n).ToString();
                else
                {
                    try
                    {
                        // The strict decoder throws on invalid UTF-8, so %C3%A9 becomes é while a
                        // lone %E9 falls through to the byte-per-char path below.
                        strDecoded = new UTF8Encoding(false, true).GetString(aBytes.ToArray());
                    }
                    catch (ArgumentException)
                    {
                        // not UTF-8: one char per byte as before
                        StringBuilder sb = new StringBuilder();
                        foreach (byte b in aBytes)
                            sb.Append((char)b);
                        strDecoded = sb.ToString();
                    }
                }
                // The escaped run from nPos up to n is replaced by its decoded text.
                a_strUri = a_strUri.Substring(0, nPos) + strDecoded + a_strUri.Substring(n);
                nPos += strDecoded.Length;
            }
            // A non-breaking space, whether from %A0 via the byte fallback or from %C2%A0, becomes
            // an ordinary space.
            a_strUri = a_strUri.Replace('\u00A0', ' ');
            return a_strUri;
        }

    }


}
