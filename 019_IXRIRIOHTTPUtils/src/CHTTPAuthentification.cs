/*
 * Keeps a process-wide list of Digest nonces and checks request credentials against
 * caller-supplied name/password pairs. CHTTPAccessDeniedException issues a nonce through addKey
 * when it sends a Digest challenge. The client's next request is parsed and passed to
 * authentificate, which for Digest looks the nonce up with getKey before accepting the computed
 * response. Basic compares the decoded name and password directly. Every failure surfaces as an
 * exception that the caller sends back as an HTTP answer, so a normal return means access is
 * granted.
 */
using System;
using System.Collections;
using System.Text;
using System.Security.Cryptography;

namespace IXRIRIO.HTTPUtils
{
    public class CHTTPAuthentification
    {
        /// <summary>
        /// Nonces issued in Digest challenges. Index i here belongs with index i in m_Dates, so
        /// both lists must only change together under the lock on m_Keys.
        /// </summary>
        public static ArrayList m_Keys = new ArrayList();
        /// <summary>
        /// Issue time of each nonce, which getKey uses to drop entries older than five minutes.
        /// </summary>
        public static ArrayList m_Dates = new ArrayList();
        /// <summary>
        /// Time of the last expiry sweep. A sweep only happens inside getKey, and only when more
        /// than ten seconds have passed since this time.
        /// </summary>
        public static DateTime m_lastCheck = DateTime.Now;

        public static void addKey(string a_strKey)
        {
            // Both lists are appended under one lock so their indexes stay paired.
            lock (m_Keys)
            {
                m_Keys.Add(a_strKey);
                m_Dates.Add(System.DateTime.Now);
            }
        }

        /// <summary>
        /// Returns whether the nonce is currently known, after first pruning expired ones. A found
        /// key is not removed, so the same nonce is accepted again until it ages out.
        /// </summary>
        public static bool getKey(string a_strKey)
        {
            lock (m_Keys)
            {
                // remove old keys
                if ((DateTime.Now - m_lastCheck).TotalSeconds > 10)
                {
                    for (int i = 0; i < m_Dates.Count; i++)
                    {
                        TimeSpan TS = DateTime.Now - (DateTime)m_Dates[i];
                        // Example: a key added 330 seconds ago is 5.5 minutes old and is removed,
                        // while one added 290 seconds ago stays.
                        if (TS.TotalMinutes > 5)
                        {
                            m_Keys.RemoveAt(i);
                            m_Dates.RemoveAt(i);
                            // Step back because RemoveAt shifted the next entry into slot i;
                            // without this, that entry would be skipped.
                            i--;
                        }
                    }
                    m_lastCheck = DateTime.Now;
                }

                // test if key is available
                if (m_Keys.IndexOf(a_strKey) >= 0) return true;
            }
            return false;
        }

        public enum HTTPAuthentification
        {
            None,
            Basic,
            Digest
        }

        #region AUTHENTIFICATE
        /// <summary>
        /// Returns normally when access is granted and throws otherwise. It throws CHTTPException
        /// 500 when the credential arrays are inconsistent, and CHTTPAccessDeniedException carrying
        /// the required scheme when the request used another scheme or its credentials don't match.
        /// a_strEntity is the request body and is only read for qop auth-int.
        /// </summary>
        public static void authentificate(string[] a_strUsernames, string[] a_strPasswords, CHTTPServerHeaderParser a_ServerHeaderParser, string a_strEntity, CHTTPAuthentification.HTTPAuthentification a_HTTPAuthentification)
        {
            // A required scheme of None grants access without looking at the header.
            if (a_HTTPAuthentification == CHTTPAuthentification.HTTPAuthentification.None) return;
            //
            // if we have no entitie to check, the empty list is always granted.
            // 
            if (a_strUsernames == null) return; // everything allowed

            // including empty lists
            if (a_strPasswords == null) throw new Exceptions.CHTTPException(Exceptions.CHTTPException.ErrorCodes.InternalServerError500);

            // Names and passwords are paired by index, so both arrays must have the same length; a
            // mismatch is reported as 500 rather than as a client error.
            if (a_strPasswords.Length != a_strUsernames.Length) throw new Exceptions.CHTTPException(Exceptions.CHTTPException.ErrorCodes.InternalServerError500);

            // if there is no http authentification we send an access denied exception
            if (a_ServerHeaderParser.httpAuthentification != a_HTTPAuthentification) throw new Exceptions.CHTTPAccessDeniedException(a_HTTPAuthentification);

            // Ok... do your work
            if (a_HTTPAuthentification == CHTTPAuthentification.HTTPAuthentification.Basic)
            {
                // A non-null but empty array leaves this false, so the request is denied.
                bool bUserOk = false;
                // for all pairs of name/passwords
                for (int i = 0; i < a_strUsernames.Length; i++)
                {
                    // Plain string comparison of the decoded Basic credentials; the first pair
                    // matching both name and password grants access.
                    if (a_strUsernames[i] == a_ServerHeaderParser.username &&
                        a_strPasswords[i] == a_ServerHeaderParser.password)
                    {
                        bUserOk = true;
                        break;
                    }
                }

                // check results
                if (!bUserOk) throw new Exceptions.CHTTPAccessDeniedException(a_HTTPAuthentification);
            }
            else
            {
                // Unlike the Basic loop, this one does not break, so if a name appears more than
                // once the last matching entry decides the result.
                bool bUserOk = false;
                // for all pairs of name/passwords
                for (int i = 0; i < a_strUsernames.Length; i++)
                {
                    if (a_strUsernames[i] == a_ServerHeaderParser.username)
                    {
                        MD5 md5 = new MD5CryptoServiceProvider();
                        // HA1 is MD5(username:realm:password). The realm Passwordprotected must
                        // equal the one sent in the challenge by CHTTPAccessDeniedException, or no
                        // client response will match.
                        string strRespons = a_strUsernames[i] + ":Passwordprotected:" + a_strPasswords[i];
                        Byte[] temp = md5.ComputeHash(System.Text.Encoding.ASCII.GetBytes(strRespons));
                        // Turns the 16 hash bytes into 32 lowercase hex characters, the textual
                        // form the digest scheme hashes in the next steps.
                        string strMD = String.Format("{0:x2}{1:x2}{2:x2}{3:x2}{4:x2}{5:x2}{6:x2}{7:x2}{8:x2}{9:x2}{10:x2}{11:x2}{12:x2}{13:x2}{14:x2}{15:x2}",
                                        temp[0], temp[1], temp[2], temp[3],
                                        temp[4], temp[5], temp[6], temp[7],
                                        temp[8], temp[9], temp[10], temp[11],
                                        temp[12], temp[13], temp[14], temp[15]);
                        string strA2 = "";
                        // HA2 input is method:uri. The enum name HEADER is mapped to HEAD, while
                        // PUT and POST are used by their enum names unchanged.
                        if (a_ServerHeaderParser.HTTPCommand == CHTTPUtils.HTTPCommands.GET)
                        {
                            strA2 = "GET:" + a_ServerHeaderParser.digestURI;
                        }
                        else
                        {
                            strA2 = (a_ServerHeaderParser.HTTPCommand == CHTTPUtils.HTTPCommands.HEADER ? "HEAD" : a_ServerHeaderParser.HTTPCommand.ToString()) + ":" + a_ServerHeaderParser.digestURI;
                        }
                        // With qop auth-int the hash of the body is appended, so HA2 becomes
                        // MD5(POST:/form:MD5(body)).
                        if (a_ServerHeaderParser.digestQOP.ToLowerInvariant() == "auth-int")
                        {
                            temp = md5.ComputeHash(System.Text.Encoding.ASCII.GetBytes(a_strEntity));
                            string strHash = String.Format("{0:x2}{1:x2}{2:x2}{3:x2}{4:x2}{5:x2}{6:x2}{7:x2}{8:x2}{9:x2}{10:x2}{11:x2}{12:x2}{13:x2}{14:x2}{15:x2}",
                                            temp[0], temp[1], temp[2], temp[3],
                                            temp[4], temp[5], temp[6], temp[7],
                                            temp[8], temp[9], temp[10], temp[11],
                                            temp[12], temp[13], temp[14], temp[15]);
                            strA2 += ":" + strHash;
                        }
                        temp = md5.ComputeHash(System.Text.Encoding.ASCII.GetBytes(strA2));
                        string strA22 = String.Format("{0:x2}{1:x2}{2:x2}{3:x2}{4:x2}{5:x2}{6:x2}{7:x2}{8:x2}{9:x2}{10:x2}{11:x2}{12:x2}{13:x2}{14:x2}{15:x2}",
                                        temp[0], temp[1], temp[2], temp[3],
                                        temp[4], temp[5], temp[6], temp[7],
                                        temp[8], temp[9], temp[10], temp[11],
                                        temp[12], temp[13], temp[14], temp[15]);
                        // The response input is HA1:nonce:[nc:cnonce:qop:]HA2, and the bracketed
                        // part is added only when the client sent a qop.
                        string strKD = strMD + ":" + a_ServerHeaderParser.digestNonce + ":";
                        // The nonce must be one issued by addKey and not yet expired; otherwise
                        // the thrown exception's answer carries a fresh nonce for a new attempt.
                        if (!getKey(a_ServerHeaderParser.digestNonce))
                        {
                            // no key for us ... try another login ...
                            throw new Exceptions.CHTTPAccessDeniedException(a_HTTPAuthentification);
                        }
                        // With an empty qop the shorter form MD5(HA1:nonce:HA2) is used.
                        if (a_ServerHeaderParser.digestQOP.Length > 0)
                        {
                            strKD += a_ServerHeaderParser.digestNC + ":" + a_ServerHeaderParser.digestCNonce + ":" + a_ServerHeaderParser.digestQOP + ":";
                        }
                        strKD += strA22;
                        temp = md5.ComputeHash(System.Text.Encoding.ASCII.GetBytes(strKD));
                        string strKD2 = String.Format("{0:x2}{1:x2}{2:x2}{3:x2}{4:x2}{5:x2}{6:x2}{7:x2}{8:x2}{9:x2}{10:x2}{11:x2}{12:x2}{13:x2}{14:x2}{15:x2}",
                                        temp[0], temp[1], temp[2], temp[3],
                                        temp[4], temp[5], temp[6], temp[7],
                                        temp[8], temp[9], temp[10], temp[11],
                                        temp[12], temp[13], temp[14], temp[15]);
                        // The parser stores the client's response field as password, so this
                        // compares the expected digest with the received one.
                        bUserOk = strKD2 == a_ServerHeaderParser.password;
                    }

                }

                // check results
                if (!bUserOk) throw new Exceptions.CHTTPAccessDeniedException(a_HTTPAuthentification);
            }
        }
        #endregion


    }
}
