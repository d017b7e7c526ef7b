/*
 * Provides a COM-visible helper that returns the machine's special folder paths and decides
 * whether a host name or IP string refers to this computer. isLocalConnection returns 1 for local
 * and 0 otherwise, and it tries cheap string matches before any DNS lookup.
 */
using System;
using System.Runtime.InteropServices;
using System.Net;

namespace IXRIRIO.TVHelper
{
    /// <summary>
    /// AutoDual lets COM clients call these methods either by name or through the interface table,
    /// and the fixed Guid gives the class a constant identity when it is registered.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("1B524C63-8AB8-4026-810F-55E825673261")]
    public class CTVHelper
    {
        public string getApplicationDataPath()
        {
        	return Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
        }
        public string getPersonalPath()
        {
        	return Environment.GetFolderPath(Environment.SpecialFolder.Personal);
        }
        public string getLocalApplicationDataPath()
        {
        	return Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
        }
        public string getSystemPath()
        {
        	return Environment.GetFolderPath(Environment.SpecialFolder.System);
        }
        public string getCommonApplicationDataPath()
        {
        	return Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
        }

        public int isLocalConnection(string a_strUrlOrIP)
        {
            string localhostDNSName = Dns.GetHostName();

            //
            // Compare given Server name/IP address string with host name
            //
            // This is a performance optimization
            //
            if (localhostDNSName == a_strUrlOrIP)
                return 1;

            //
            // In case our scripts intended to connect to localhost
            //
            if (a_strUrlOrIP == "localhost")
                return 1;

            // The local address list comes from resolving the machine's own host name.
            IPAddress[] ipAddrListFromHostByName = Dns.GetHostByName(localhostDNSName).AddressList;
            IPAddress[] addressListFromParameters = null;

            //
            // Test & Resolve server name or Ip address from within SQL parameter
            //
            try
            {
                // A literal IP string parses into a one-element list. Any other string throws
                // FormatException and is resolved through DNS instead, and a name that cannot be
                // resolved gives 0.
                addressListFromParameters = new IPAddress[] { IPAddress.Parse(a_strUrlOrIP) };
            }
            catch (System.FormatException)
            {
                try
                {
                    addressListFromParameters = Dns.Resolve(a_strUrlOrIP).AddressList;
                }
                catch (System.Net.Sockets.SocketException)
                {
                    return 0;
                }
            }

            //
            // Compare resolved ip addresses first to catch shortest path
            // for both loopback and real connections
            //
            for (int a = 0; a < ipAddrListFromHostByName.Length; a++)
            {
                for (int i = 0; i < addressListFromParameters.Length; i++)
                {
                    if (addressListFromParameters[i].ToString() == "127.0.0.1")
                        return 1;

                    if (ipAddrListFromHostByName[a].ToString() == addressListFromParameters[i].ToString())
                        return 1;
                }
            }

            return 0;
        }
    }
}
