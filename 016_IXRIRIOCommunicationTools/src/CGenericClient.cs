using System;
using IXRIRIO.sbcTcp;
using IXRIRIO.CommunicationUtils.Exceptions;
using IXRIRIO.BaseInterfaces;
using IXRIRIO.SbcSELF;
using IXRIRIO.SbcXML;
using IXRIRIO.allSbcModules;

namespace IXRIRIO.CommunicationTools
{
    public class CGenericClient
    {
        /// <summary>
        /// Connects to a server.
        /// </summary>
        /// <param name="a_strServerAddress">The server address, can be host or IP. To use connection via HTTP proxy a_strServerAddress=server:proxy:proxyport, e.g. server:127.0.0.1:2025 denotes proxy host 127.0.0.1, proxy port 2025, should be used</param>
        /// <param name="a_nPort">The server port.</param>
        /// <param name="a_nTimeout">Max. milliseconds to wait for the server to respond.</param>
        /// <param name="a_bKeepAlive">whether to send keep alive pings</param>
        /// <param name="a_strConnectionName">The connection name displayed in IXRIRIO - e.g. "Filesystem Connection" if a CFilesystemProcess is connected to IXRIRIO</param>
        /// <param name="a_nProtocol">with 0=SELF, 1=XML/HTTP has to be used</param>
        /// <returns>The created connection object or null on error.</returns>
        /// <exception cref="CNoAnswerException">The server did not respond.</exception>
        /// <exception cref="Exception">Any other TCP exception.</exception>
        public static IfSbc connectToServer(string a_strServerAddress, int a_nPort, int a_nProtocol, int a_nTimeout, bool a_bKeepAlive, string a_strConnectionName)
        {
            string strHTTPProxy = null;
            int nHTTPProxyPort = 8080;
            if ((a_nProtocol == 1) && (a_strServerAddress.IndexOf(":") > 0))
            {
                int nTempEnd = a_strServerAddress.IndexOf(":");
                int nProxyPortEnd = a_strServerAddress.IndexOf(":", nTempEnd + 1);
                strHTTPProxy = a_strServerAddress.Substring(nTempEnd + 1, nProxyPortEnd - nTempEnd - 1);
                nHTTPProxyPort = int.Parse(a_strServerAddress.Substring(nProxyPortEnd + 1));
                a_strServerAddress = a_strServerAddress.Substring(0, nTempEnd);
            }

            CScTCP scTCP = new CScTCP();
            try
            {
                if (strHTTPProxy == null)
                {
                    scTCP.client(a_strServerAddress + ":" + a_nPort);
                }
                else
                {
                    scTCP.client(strHTTPProxy + ":" + nHTTPProxyPort);
                }

                DateTime startTime = DateTime.Now;
                while ((DateTime.Now - startTime).TotalMilliseconds < a_nTimeout)
                {
                    if (scTCP.isConnectedEx(false))
                    {
                        break;
                    }
                    System.Threading.Thread.Sleep(20);
                }
                
                if (!scTCP.isConnectedEx(false))
                {
                    scTCP.close();
                    throw new CNoAnswerException(scTCP);
                }

                CFramer serverConn;
                if (a_nProtocol == 0)
                {
                    serverConn = new CBinaryFramer(new CSELFFormatter(), scTCP, a_strConnectionName);
                }
                else
                {
                    serverConn = new CHTTPFramer(new CXmlFormatter(), scTCP, a_strServerAddress, a_nPort, a_strConnectionName);
                }
                
                serverConn.keepAlivePing = a_bKeepAlive;
                serverConn.openStream(0, false, -1, 20);
                return serverConn;
            }
            catch (Exception)
            {
                scTCP.close();
                throw;
            }
        }
    }
}
