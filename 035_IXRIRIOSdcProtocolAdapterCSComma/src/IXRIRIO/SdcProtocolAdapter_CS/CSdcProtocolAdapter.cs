/*
 * Implements the client side of IfProtocolAdapter on top of a CSbcWrapper connection. Most public
 * methods create a command object from the Commands namespaces, fill its input fields, call
 * execute(this) and copy its result fields back out. connectToServer sets up the connection in a
 * fixed order: transport connect, the handshake in serverConnect, then receiveServerProperties,
 * then the speed test. The resulting m_sbc, m_ServerProperties and m_nTimeoutNormal are shared
 * state that commands reach through the internal sbc and timeoutNormal properties. Additional
 * services are loaded from assemblies at run time and tracked in two parallel lists that share a
 * local handle index. lock(this) guards the connection object and those handle lists.
 */
using System;
using System.Text;
using System.Collections; 
using System.Windows.Forms; 
using IXRIRIO.PureBaseTools;
using IXRIRIO.BaseInterfaces;
using IXRIRIO.CommunicationTools;
using IXRIRIO.CommunicationUtils;
using IXRIRIO.CommunicationUtils.Exceptions;
using IXRIRIO.IfAS;
using System.IO;
using System.Security.Cryptography;
using System.Threading;
using System.Reflection;
using System.Diagnostics;


namespace IXRIRIO.SdcProtocolAdapter_CS
{
    /// <summary>
    /// Settings kept in the fields below can be set before connecting; serverConnect sends them
    /// during the handshake, and several setters also push them to the server when a connection
    /// exists.
    /// </summary>
    public class CSdcProtocolAdapter : IfProtocolAdapter
    {
        /// <summary>
        /// Base per-command wait used by readBuffer in internalPing; receiveServerProperties adds
        /// the measured round trip and server delay on top of it.
        /// </summary>
        private const int DEFAULT_TIMEOUT = 10000;
        private string m_strServerAddress = "127.0.0.1";
        private int m_nServerPort = 55000;
        private string m_strTargetCLSID = "";
        /// <summary>
        /// Cached copy of the connection string; getConnection refreshes it from the server only
        /// while connected and otherwise returns the last value set.
        /// </summary>
        private string m_strConnection = "";
        private string[] m_strCommunicationParams = new string[0];
        private string[] m_strDeviceParams = new string[0];
        private string m_strLanguage = "eng";
        private int m_nTimeoutNormal = DEFAULT_TIMEOUT;

        /// <summary>
        /// Null whenever there is no connection; isServerConnectedInternal, disconnectFromServer
        /// and the failure path of connectToServer all reset it to null.
        /// </summary>
        private CSbcWrapper m_sbc = null;
        /// <summary>
        /// True only while connectToServer runs, so isServerConnectedInternal reports connected
        /// during the handshake and property exchange, before setup has finished.
        /// </summary>
        private volatile bool m_bServerConnecting = false;

        /// <summary>
        /// Filled by receiveServerProperties and testConnectionSpeed; requestAdditionalService
        /// reads the remote user and computer names from it.
        /// </summary>
        private TServerProperties m_ServerProperties;

        /// <summary>
        /// Slot index is the handle given to callers; a null entry marks a free slot that
        /// requestAdditionalService reuses.
        /// </summary>
        private ArrayList m_ServiceHandles = new ArrayList(); 
        /// <summary>
        /// Parallel to m_ServiceHandles: same index, holding the handle the server returned, reset
        /// to 0 when released.
        /// </summary>
        private ArrayList m_RemoteHandles = new ArrayList();

        /// <summary>
        /// The IfSdc wrappers that follow share one shape: one command object per call, inputs set,
        /// execute(this), outputs copied back.
        /// </summary>
        public void clearGroup(string a_strGroupName)
        {
            Commands.IfSdc.COMMAND_clearGroup command = new Commands.IfSdc.COMMAND_clearGroup();

            command.groupName = a_strGroupName;

            command.execute(this);
        }

        public void readGroupAsyncPrepare(string a_strGroupName)
        {
            Commands.IfSdc.COMMAND_readGroupAsyncPrepare command = new Commands.IfSdc.COMMAND_readGroupAsyncPrepare();

            command.groupName = a_strGroupName;

            command.execute(this);
        }

        /// <summary>
        /// Returns parallel arrays from the command, presumably one entry per changed item, with
        /// data, timestamp and status at the same index.
        /// </summary>
        public void readGroupCyclicChangedWithTime(string a_strGroupName, out string[] a_strItems, out string[] a_strData, out int[] a_nTimeStamps, out byte[] a_nResults)
        {
            Commands.IfSdc.COMMAND_readGroupCyclicChangedWithTime command = new Commands.IfSdc.COMMAND_readGroupCyclicChangedWithTime();

            command.groupName = a_strGroupName;

            command.execute(this);

            a_strItems = command.items;
            a_strData = command.data;
            a_nTimeStamps = command.timestamps;
            a_nResults = command.stati;
        }

        public void writeAsyncResult(string a_strItem, out byte a_pResult)
        {
            Commands.IfSdc.COMMAND_writeAsyncResult command = new Commands.IfSdc.COMMAND_writeAsyncResult();

            command.item = a_strItem;

            command.execute(this);

            a_pResult = command.result;
        }

        public void readItem(string a_strItem, out string a_strData, out byte a_pResult)
        {
            Commands.IfSdc.COMMAND_readItem command = new Commands.IfSdc.COMMAND_readItem();

            command.item = a_strItem;

            command.execute(this);
            a_strData = command.data;
            a_pResult = command.result;
        }

        public void disconnectFromDevice()
        {
            Commands.IfSdc.COMMAND_disconnectFromDevice command = new Commands.IfSdc.COMMAND_disconnectFromDevice();

            command.execute(this);
        }  

        public void writeSync(string a_strItem, string a_strData, out byte a_pResult)
        {
            Commands.IfSdc.COMMAND_writeSync command = new Commands.IfSdc.COMMAND_writeSync();

            command.item = a_strItem;
            command.data = a_strData;

            command.execute(this);

            a_pResult = command.result;
        }

        public void writeGroupAsync(string a_strGroupName, string[] a_strData)
        {
            Commands.IfSdc.COMMAND_writeGroupAsync command = new Commands.IfSdc.COMMAND_writeGroupAsync();

            command.groupName = a_strGroupName;
            command.data = a_strData;

            command.execute(this);
        }

        public void readAsyncPrepare(string a_strItem)
        {
            Commands.IfSdc.COMMAND_readAsyncPrepare command = new Commands.IfSdc.COMMAND_readAsyncPrepare();

            command.item = a_strItem;

            command.execute(this);
        }

        public void getModuleName(out string a_strName)
        {
            Commands.IfSdc.COMMAND_getModuleName command = new Commands.IfSdc.COMMAND_getModuleName();

            command.execute(this);

            a_strName = command.name;
        }                

        /// <summary>
        /// The timestamp comes from the command's timestamp field and the status byte from its
        /// status field.
        /// </summary>
        public void readGroupItemWithTime(string a_strGroupName, string a_strItem, out string a_strData, out int a_pTimeStamp, out byte a_pResult)
        {
            Commands.IfSdc.COMMAND_readGroupItemWithTime command = new Commands.IfSdc.COMMAND_readGroupItemWithTime();

            command.groupName = a_strGroupName;
            command.item = a_strItem;

            command.execute(this);

            a_strData = command.data;
            a_pTimeStamp = command.timestamp;
            a_pResult = command.status;
        }

        public void removeItemListFromGroup(string a_strGroupName, string[] a_strItems, out int a_nCount)
        {
            Commands.IfSdc.COMMAND_removeItemListFromGroup command = new Commands.IfSdc.COMMAND_removeItemListFromGroup();

            command.groupName = a_strGroupName;
            command.itemList = a_strItems;

            command.execute(this);

            a_nCount = command.count;
        }

        public void getAsyncGroupState(string a_strGroupName, out byte a_pState, out byte a_pProgress)
        {
            Commands.IfSdc.COMMAND_getAsyncGroupState command = new Commands.IfSdc.COMMAND_getAsyncGroupState();

            command.groupName = a_strGroupName;

            command.execute(this);

            a_pState = command.status;
            a_pProgress = command.progress;
        }

        public bool isItemMemberOfGroup(string a_strGroupName, string a_strItem)
        {
            Commands.IfSdc.COMMAND_isItemMemberOfGroup command = new Commands.IfSdc.COMMAND_isItemMemberOfGroup();

            command.groupName = a_strGroupName;
            command.item = a_strItem;

            command.execute(this);

            return command.isMember;
        }

        public int getGroupCount(string a_strGroupName)
        {
            Commands.IfSdc.COMMAND_getGroupCount command = new Commands.IfSdc.COMMAND_getGroupCount();

            command.groupName = a_strGroupName;

            command.execute(this);

            return command.count;
        }

        public void readGroupCyclicRegister( string a_strGroupName )
        {
            Commands.IfSdc.COMMAND_readGroupCyclicRegister command = new Commands.IfSdc.COMMAND_readGroupCyclicRegister();

            command.groupName = a_strGroupName;

            command.execute(this);
        }

        public void readCyclicRegister(string a_strItem)
        {
            Commands.IfSdc.COMMAND_readCyclicRegister command = new Commands.IfSdc.COMMAND_readCyclicRegister();

            command.item = a_strItem;

            command.execute(this);
        }

        public void readGroupCyclicUnregister(string a_strGroupName)
        {
            Commands.IfSdc.COMMAND_readGroupCyclicUnregister command = new Commands.IfSdc.COMMAND_readGroupCyclicUnregister();

            command.groupName = a_strGroupName;

            command.execute(this);
        }

        /// <summary>
        /// Uses the same command as readGroupItemWithTime and drops the timestamp, so both methods
        /// send the same request.
        /// </summary>
        public void readGroupItem(string a_strGroupName, string a_strItem, out string a_strData, out byte a_pResult)
        {
            Commands.IfSdc.COMMAND_readGroupItemWithTime command = new Commands.IfSdc.COMMAND_readGroupItemWithTime();

            command.groupName = a_strGroupName;
            command.item = a_strItem;

            command.execute(this);

            a_strData = command.data;
            a_pResult = command.status;
        }

        public void writeGroupAsyncResults(string a_strGroupName, out byte[] a_nResults)
        {
            Commands.IfSdc.COMMAND_writeGroupAsyncResults command = new Commands.IfSdc.COMMAND_writeGroupAsyncResults();

            command.groupName = a_strGroupName;

            command.execute(this);

            a_nResults = command.stati;
        }

        public void clearAllGroups()
        {
            Commands.IfSdc.COMMAND_clearAllGroups command = new Commands.IfSdc.COMMAND_clearAllGroups();

            command.execute(this);
        }

        /// <summary>
        /// Same as readGroupCyclicChangedWithTime but without timestamps; items, data and stati are
        /// parallel arrays.
        /// </summary>
        public void readGroupCyclicChanged(string a_strGroupName, out string[] a_strItems, out string[] a_strData, out byte[] a_nResults)
        {
            Commands.IfSdc.COMMAND_readGroupCyclicChanged command = new Commands.IfSdc.COMMAND_readGroupCyclicChanged();

            command.groupName = a_strGroupName;

            command.execute(this);

            a_strData = command.data;
            a_strItems = command.items;
            a_nResults = command.stati;
        }

        public void connectToDevice()
        {
            Commands.IfSdc.COMMAND_connectToDevice command = new Commands.IfSdc.COMMAND_connectToDevice();

            command.execute(this);
        }

        public bool isDeviceConnected()
        {
            Commands.IfSdc.COMMAND_isDeviceConnected command = new Commands.IfSdc.COMMAND_isDeviceConnected();

            command.execute(this);

            return command.isConnected;
        }    

        public void writeGroupSync(string a_strGroupName, string[] a_strData, out byte[] a_nResults)
        {
            Commands.IfSdc.COMMAND_writeGroupSync command = new Commands.IfSdc.COMMAND_writeGroupSync();

            command.groupName = a_strGroupName;
            command.data = a_strData;

            command.execute(this);

            a_nResults = command.stati;
        }

        public void readGroupWithTime(string a_strGroupName, out string[] a_strData, out int[] a_nTimeStamps, out byte[] a_nResults)
        {
            Commands.IfSdc.COMMAND_readGroupWithTime command = new Commands.IfSdc.COMMAND_readGroupWithTime();

            command.groupName = a_strGroupName;

            command.execute(this);

            a_strData = command.data;
            a_nTimeStamps = command.timestamps;
            a_nResults = command.stati;
        }

        public void writeAsync(string a_strItem, string a_strData)
        {
            Commands.IfSdc.COMMAND_writeAsync command = new Commands.IfSdc.COMMAND_writeAsync();

            command.item = a_strItem;
            command.data = a_strData;

            command.execute(this);
        }

        public void getGroupMembers(string a_strGroupName, out string[] a_strMembers)
        {
            Commands.IfSdc.COMMAND_getGroupMembers command = new Commands.IfSdc.COMMAND_getGroupMembers();

            command.groupName = a_strGroupName;

            command.execute(this);

            a_strMembers = command.items;
        }
        
        public void readGroup(string a_strGroupName, out string[] a_strData, out byte[] a_nResults)
        {
            Commands.IfSdc.COMMAND_readGroup command = new Commands.IfSdc.COMMAND_readGroup();

            command.groupName = a_strGroupName;

            command.execute(this);

            a_strData = command.data;
            a_nResults = command.stati;
        }

        public void addItemListToGroup(string a_strGroupName, string[] a_strItems)
        {
            Commands.IfSdc.COMMAND_addItemListToGroup command = new Commands.IfSdc.COMMAND_addItemListToGroup();

            command.groupName = a_strGroupName;
            command.itemList = a_strItems;

            command.execute(this);
        }

        public void readCyclicUnregisterAll()
        {
            Commands.IfSdc.COMMAND_readCyclicUnregisterAll command = new Commands.IfSdc.COMMAND_readCyclicUnregisterAll();

            command.execute(this);
        }

        public void readItemWithTime(string a_strItem, out string a_strData, out int a_pTimeStamp, out byte a_pResult)
        {
            Commands.IfSdc.COMMAND_readItemWithTime command = new Commands.IfSdc.COMMAND_readItemWithTime();

            command.item = a_strItem;

            command.execute(this);

            a_strData = command.data;
            a_pTimeStamp = command.timeStamp;
            a_pResult = command.result;
        }

        public void readCyclicUnregister(string a_strItem)
        {
            Commands.IfSdc.COMMAND_readCyclicUnregister command = new Commands.IfSdc.COMMAND_readCyclicUnregister();

            command.item = a_strItem;

            command.execute(this);
        } 

        /// <summary>
        /// Checks run under the lock so a handle cannot be released twice at the same time. An
        /// index past the list or an already freed slot raises CInvalidHandleException.
        /// </summary>
        public void releaseAdditonalService(int a_nHandle)
        {
            lock (this)
            {
                if (a_nHandle >= m_ServiceHandles.Count)     
                {
                    throw new CInvalidHandleException(this);
                } 
                if (m_ServiceHandles[a_nHandle] == null)
                {
                    throw new CInvalidHandleException(this);
                }

                ((IfAS.IfAS)m_ServiceHandles[a_nHandle]).stopService();

                // The remote handle is read before the slot is cleared, because clearing resets it
                // to 0.
                int nHandle = (int)m_RemoteHandles[a_nHandle];
                     
                // Clearing both entries makes the index reusable by the next
                // requestAdditionalService.
                m_ServiceHandles[a_nHandle] = null;
                m_RemoteHandles[a_nHandle] = 0;

                // Runs after the local service has been stopped; when the connection is gone only
                // the local cleanup happens.
                releaseAdditonalServiceInternal(nHandle);
            }
        }

        /// <summary>
        /// Sends the release command only while connected, so a service can still be freed locally
        /// after the link has dropped.
        /// </summary>
        private void releaseAdditonalServiceInternal( int a_nHandle )
        {
            if (isServerConnected()) 
            {
                Commands.Ifasr.COMMAND_releaseAdditionalService command = new Commands.Ifasr.COMMAND_releaseAdditionalService();

                command.handle = a_nHandle;

                command.execute(this);
            }
        }        

        /// <summary>
        /// Loads an additional-service assembly, starts its first IfAS class locally, asks the
        /// server for the matching remote service, and stores both in the handle tables. Null
        /// parameter arrays become empty arrays. The connection check happens before the lock, so a
        /// disconnected adapter fails early with CNotConnectedException.
        /// </summary>
        public void requestAdditionalService(string a_strCLSID, byte a_bBinaryService, string[] a_strLocalParams, string[] a_strRemoteParams, out int a_pHandle)
        {
            if (a_strLocalParams == null)
            {
                a_strLocalParams = new string[0];
            }
            if (a_strRemoteParams == null)
            {
                a_strRemoteParams = new string[0];
            }

            a_pHandle=0;

            IfAS.IfAS ifAS = null;

            if (!isServerConnected())
            {
                throw new CNotConnectedException(this);
            }

            lock(this)
            {
                Assembly assembly = null; 

                // The CLSID is taken as a file name; the extension is stripped for Assembly.Load,
                // which expects an assembly name, e.g. "Service.dll" becomes "Service".
                string strDLLName = a_strCLSID; 
                // remove .dll or .exe 
                if (strDLLName.ToLowerInvariant().EndsWith(".dll"))
                {
                    strDLLName = strDLLName.Substring(0, strDLLName.Length - 4);
                }
                if (strDLLName.ToLowerInvariant().EndsWith(".exe"))
                {
                    strDLLName = strDLLName.Substring(0, strDLLName.Length - 4); 
                }
                // Only IOException, which includes FileNotFoundException, leads to the fallback
                // search; other load errors propagate.
                try
                {
                    assembly = Assembly.Load(strDLLName);
                }
                catch (IOException)
                {
                    assembly = null;
                }

                if (assembly == null)
                {
                    // that is a little bit strange, but I think it is nessecary 
                    ProcessModuleCollection modules = System.Diagnostics.Process.GetCurrentProcess().Modules;

                    // The Hashtable collects each distinct directory of the modules loaded in this
                    // process, so each directory is probed only once.
                    Hashtable htPaths = new Hashtable();
                  
                    string strPath = "";

                    foreach (ProcessModule module in modules)
                    {
                        // Keeps everything before the last backslash, i.e. the directory of the
                        // module file.
                        string strFilePath = module.FileName.Substring(0, module.FileName.LastIndexOf("\\")); 
                        if (!htPaths.ContainsKey(strFilePath)) 
                        {
                            htPaths.Add(strFilePath, strFilePath); 
                        }
                    }


                    // Probes each directory for the full CLSID file name, extension included.
                    // Hashtable order is unspecified, so if the file exists in several
                    // directories, which one is chosen is not defined.
                    foreach (DictionaryEntry de in htPaths)
                    {
                        if (File.Exists((string)de.Value + "\\" + a_strCLSID))
                        {
                            strPath = (string)de.Value + "\\";
                            break;
                        }
                    }

                    // If no directory matched, strPath is still empty and LoadFrom gets the bare
                    // file name, which resolves against the current directory.
                    assembly = Assembly.LoadFrom(strPath + a_strCLSID);                                        
                }
               

                // Takes the first class in the assembly whose interfaces include one named "IfAS".
                // Any exception from GetTypes or CreateInstance becomes CServiceNotFoundException.
                try
                {
                    ifAS = null;
                    Type[] types = assembly.GetTypes();
                    foreach (Type type in types)
                    {
                        if ((type.IsClass) && (type.GetInterface("IfAS") != null))
                        {
                            // found correct class so break  
                            ifAS = (IfAS.IfAS)Activator.CreateInstance(type);
                            break; 
                        }
                    }
                }
                catch
                {
                    throw new CServiceNotFoundException(this);
                }
                
                if (ifAS == null)
                {
                    throw new CServiceNotFoundException(this);
                }

                // Replaces placeholders in each local parameter with remote names from the last
                // receiveServerProperties and local names from Environment. For example,
                // "user=$LocalUserName" becomes "user=" followed by the current Windows user name.
                string[] localServiceParams = new string[a_strLocalParams.Length]; 
                for (int nParamIndex=0; nParamIndex < a_strLocalParams.Length; nParamIndex++)
                {
                    string strTmp = (string)a_strLocalParams.GetValue(nParamIndex); 
                    strTmp = strTmp.Replace("$RemoteUserName", m_ServerProperties.strUserName);
                    strTmp = strTmp.Replace("$RemoteComputerName", m_ServerProperties.strComputerName);
                    strTmp = strTmp.Replace("$LocalUserName", System.Environment.UserName);
                    strTmp = strTmp.Replace("$LocalComputerName", System.Environment.MachineName); 
                    localServiceParams[nParamIndex] = strTmp; 
                }
                // The local service is started on the same underlying sbc before the remote side
                // is requested.
                ifAS.startService( m_sbc.sbc, localServiceParams, m_strLanguage);                 

                int nRemote = 0;
                // If the server refuses with CGetLastErrorException, the local service that was
                // just started is stopped, and the caller sees CServiceNotStartException instead.
                try
                {
                    requestAdditionalServiceInternal(a_strCLSID, a_strRemoteParams, out nRemote);
                }
                catch (CGetLastErrorException)
                {
                    // Don't forget to stop the service in this case
                    ifAS.stopService();
                    throw new CServiceNotStartException(this);
                }
                
                // Reuses the lowest free slot, or appends one. With slots [A, null, C] the new
                // service gets handle 1; with [A, B] it gets handle 2.
                a_pHandle = -1;
                for (int nIndex=0; nIndex < m_ServiceHandles.Count; nIndex++)
                {
                    if (m_ServiceHandles[nIndex] == null)	
                    {
                        a_pHandle = nIndex; 
                        break; 
                    }
                }
                if (a_pHandle == -1)	
                {
                    m_ServiceHandles.Add(ifAS);
                    m_RemoteHandles.Add(nRemote);
                    a_pHandle = m_ServiceHandles.Count -1 ;
                }
                else 
                {
                    m_ServiceHandles[a_pHandle] = ifAS;
                    m_RemoteHandles[a_pHandle] = nRemote;
                }        
            }
        }

        /// <summary>
        /// Sends the CLSID and remote parameters to the server and returns the handle the server
        /// assigned.
        /// </summary>
        private void requestAdditionalServiceInternal(string a_strCLSID, string[] a_strRemoteParams, out int a_nRemoteHandle)
        {
            Commands.Ifasr.COMMAND_requestAdditionalService command = new Commands.Ifasr.COMMAND_requestAdditionalService();

            command.remoteParams = a_strRemoteParams;
            command.clsid = a_strCLSID;

            command.execute(this);

            a_nRemoteHandle = command.handle;
        }
  
        /// <summary>
        /// Reads the protocol number from the live sbc; throws CNotConnectedException when there is
        /// none.
        /// </summary>
        public int getProtocol()
        {
            if (isServerConnected())
            {
                return m_sbc.sbc.getProtocolNumber();
            }
            else
            {
                throw new CNotConnectedException(this); 
            }
        }
       
        public string getServerAddress()
        {
            return m_strServerAddress;
        }

        public int getServerPort()
        {
            return m_nServerPort;
        }

        public string getConnection()
        {
            if (isServerConnected())
            {
                Commands.IfSNameService.COMMAND_getConnection command = new Commands.IfSNameService.COMMAND_getConnection();

                command.execute(this);
                m_strConnection = command.connection;
            }
            return m_strConnection;
        }

        /// <summary>
        /// Takes the lock because isServerConnectedInternal can tear down m_sbc as a side effect.
        /// </summary>
        public bool isServerConnected()
        {
            bool bConnected = false;
            lock (this)
            {
                bConnected = isServerConnectedInternal();
            }
            return bConnected;
        }

        internal bool isServerConnecting()
        {
            return m_bServerConnecting;
        }

        /// <summary>
        /// Returns true during connectToServer without touching m_sbc. Otherwise it checks the
        /// wrapper. A lost link is turned into CConnectionLostException so that it, and any other
        /// exception from the check, goes through the same teardown: dispose, close, stop all local
        /// services, clear m_sbc, then return false.
        /// </summary>
        private bool isServerConnectedInternal()
        {
            if (m_bServerConnecting)
            {
                return true;
            }

            try
            {
                if (m_sbc != null)
                {
                    if (m_sbc.sbc.isConnected)
                    {
                        return true;
                    }
                    else
                    {
                        throw new CConnectionLostException(this);
                    }
                }
                
                return false;
            }
            catch (Exception)
            {
                if (m_sbc != null)
                {
                    ((CProtocolSbcWrapper)m_sbc).dispose();
                    m_sbc.closeAll();
                    releaseAllAS();
                }

                // Monitor locks are reentrant in .NET, so this does not block when the caller,
                // such as isServerConnected, already holds the lock.
                lock (this)
                {
                    m_sbc = null;
                }
                return false; 
            }
        }

        /// <summary>
        /// Stores the value first so a later connectToServer sends it. When connected it is pushed
        /// to the server now and the server properties and command timeout are read again.
        /// </summary>
        public void setConnection(string a_strConnection)
        {
            m_strConnection = a_strConnection;
            if (isServerConnected())
            {
                Commands.IfSNameService.COMMAND_setConnection command = new Commands.IfSNameService.COMMAND_setConnection();

                command.connection = a_strConnection;

                command.execute(this);
                receiveServerProperties();
            }
        }

        public int getUserCount()
        {
            Commands.IfSdc.COMMAND_getUserCount command = new Commands.IfSdc.COMMAND_getUserCount();

            command.execute(this);

            return command.count;
        }

        public string[] getUsers()
        {
            Commands.IfSdc.COMMAND_getUsers command = new Commands.IfSdc.COMMAND_getUsers();

            command.execute(this);

            return command.users;
        } 

        /// <summary>
        /// Only stored; serverConnect sends it in the handshake, so a change takes effect on the
        /// next connect.
        /// </summary>
        public void setTargetCoClass(string a_strCLSID)
        {
            m_strTargetCLSID = a_strCLSID;
        }

        public TServerProperties getServerProperties()
        {
            return m_ServerProperties;
        }

        /// <summary>
        /// Stops and frees every local service slot. m_RemoteHandles entries and the server side
        /// are left as they are.
        /// </summary>
        private void releaseAllAS()
        {
            for (int nIndex=0; nIndex<m_ServiceHandles.Count;nIndex++)
            {
                if (m_ServiceHandles[nIndex] != null)                
                {
                    ((IfAS.IfAS)m_ServiceHandles[nIndex]).stopService();
                    m_ServiceHandles[nIndex]=null;
                }
            }
        }
        
        /// <summary>
        /// Local services are stopped even when there is no connection. Then, if still connected,
        /// command byte 255 is sent before the wrapper is closed and disposed. If the link was
        /// already down, the cleanup still runs and CNotConnectedException is thrown after the lock
        /// is released.
        /// </summary>
        public void disconnectFromServer()
        {
            bool bConnected = false;

            lock (this)
            {
                releaseAllAS();

                if (m_sbc == null)
                {
                    throw new CNotConnectedException(this);
                }

                bConnected = m_sbc.sbc.isConnected;

                if (bConnected)
                {
                    m_sbc.clearWriteBuffer();
                    m_sbc.writeBYTEToSendBuffer((Byte)255, "Command");
                    m_sbc.writeBuffer();
                }

                m_sbc.closeAll();
                ((CProtocolSbcWrapper)m_sbc).dispose();
                m_sbc = null;
            }
            if (!bConnected)
            {
                throw new CNotConnectedException(this);
            }
        }    

        /// <summary>
        /// Accepts 0 through 65535 inclusive; the value is only stored and is used by the next
        /// connectToServer.
        /// </summary>
        public void setServerPort(int a_nPort)
        {
            if ((a_nPort < 0) || (a_nPort > 65535))
            {
                throw new CIllegalPortException(this); 
            }
            m_nServerPort = a_nPort;            
        }
    
        /// <summary>
        /// Refreshes the cache from the server when connected and returns a copy, so callers cannot
        /// change the cached array.
        /// </summary>
        public string[] getDeviceParams()
        {
            if (isServerConnected())
            {
                Commands.IfSNameService.COMMAND_getDeviceParams command = new Commands.IfSNameService.COMMAND_getDeviceParams();

                command.execute(this);
                m_strDeviceParams = command.deviceParams;
            }

            return (string[])m_strDeviceParams.Clone();
        }

        public string[] getCommunicationParams()
        {
            if (isServerConnected())
            {
                Commands.IfSNameService.COMMAND_getCommunicationParams command = new Commands.IfSNameService.COMMAND_getCommunicationParams();
 
                command.execute(this);
                m_strCommunicationParams = command.communicationParams;
            }

            return (string[])m_strCommunicationParams.Clone();
        }

        /// <summary>
        /// Stores the caller's array itself, not a copy. When connected it also sends the array and
        /// reads the server properties again.
        /// </summary>
        public void setDeviceParams(string[] a_strParams)
        {
            m_strDeviceParams = a_strParams;
            if (isServerConnected())
            {
                Commands.IfSNameService.COMMAND_setDeviceParams command = new Commands.IfSNameService.COMMAND_setDeviceParams();

                command.deviceParams = m_strDeviceParams;

                command.execute(this);

                receiveServerProperties();
            }
        }

        /// <summary>
        /// Resets the timeout to the default so the handshake does not use a value derived from an
        /// earlier server. The order matters: receiveServerProperties measures nPing, which
        /// speedTest subtracts.
        /// </summary>
        public void connectToServer(int a_nTimeout, byte a_bReconnect, byte a_nProtocol)
        {
            m_nTimeoutNormal = DEFAULT_TIMEOUT;
            try
            {
                if ((m_sbc != null) && (m_sbc.sbc != null) && (m_sbc.sbc.isConnected))
                {
                    throw new CAlreadyConnectedException(this);
                }

                // From here on isServerConnected returns true, which lets receiveServerProperties
                // and internalPing run before setup has finished.
                m_bServerConnecting = true; 

                m_sbc = new CProtocolSbcWrapper(this); 

                m_sbc.sbc = CGenericClient.connectToServer(m_strServerAddress, m_nServerPort, a_nProtocol, a_nTimeout, false, "Client->SCS_CS");

                serverConnect(a_bReconnect);

                receiveServerProperties();

                testConnectionSpeed();
            }
            catch (CAlreadyConnectedException aex)
            {
                throw aex; 
            }
            catch (Exception ex)
            {
                if (m_sbc != null)
                {
                    m_sbc.closeAll(); 
                    ((CProtocolSbcWrapper)m_sbc).dispose();
                    m_sbc = null;
                }
                throw ex;
            }
            finally
            {
                m_bServerConnecting = false; 
            }
        }

        /// <summary>
        /// Times one ping carrying the given payload, subtracts the empty-ping round trip, and
        /// converts the result to bytes per second. For 4096 bytes taking 30 ms with nPing 10:
        /// 4096*1000/20 = 204800. A non-positive difference is clamped to 1 to avoid division by
        /// zero.
        /// </summary>
        private int speedTest(int a_nSendSize, int a_nReceiveSize)
        {
            CPerformanceCounter cPerfCounter = new CPerformanceCounter();

            cPerfCounter.start(); 

            internalPing(a_nSendSize, a_nReceiveSize); 

            int nPing = (int)cPerfCounter.endms() - m_ServerProperties.nPing;

            if (nPing <= 0)
            {
                nPing = 1;
            }

            return (((a_nSendSize + a_nReceiveSize) * 1000) / nPing) ;
        }

        /// <summary>
        /// Each direction is first measured with 4 KiB. When that result exceeds 16, it is replaced
        /// by a 16 KiB measurement.
        /// </summary>
        private void testConnectionSpeed()
        {
            m_ServerProperties.nSendSpeed = speedTest(4*1024, 0);
            if (m_ServerProperties.nSendSpeed > 16)
            {
                m_ServerProperties.nSendSpeed = speedTest(16*1024, 0);
            }
            m_ServerProperties.nReceiveSpeed = speedTest(0, 4*1024);
            if (m_ServerProperties.nReceiveSpeed > 16)
            {
                m_ServerProperties.nReceiveSpeed = speedTest(0, 16*1024);
            }
        }

        /// <summary>
        /// Copies the server's reported capabilities and identity into m_ServerProperties and times
        /// an empty ping under the lock. It then derives the per-command timeout, e.g. nPing 15 and
        /// serverCommandDelay 100 give 15*2+100+10000 = 10130.
        /// </summary>
        private void receiveServerProperties()
        {
            Commands.IfSNameService.COMMAND_receiveServerProperties command = new Commands.IfSNameService.COMMAND_receiveServerProperties();

            command.execute(this);  

            m_ServerProperties.bAdditionalServices = command.additionalServices;
            m_ServerProperties.bMultiSCM = command.multiSCM;
            m_ServerProperties.bMultiThreaded = command.isMultithreaded;
            m_ServerProperties.bReadOnly = command.readOnly;
            m_ServerProperties.bWebServer = command.webServer;
            m_ServerProperties.nMaxGroups = command.maxGroups;
            m_ServerProperties.nMaxItems = command.maxItems;

            CPerformanceCounter cPerfCounter = new CPerformanceCounter();

            lock (this)
            {
                cPerfCounter.start(); 
                internalPing(0, 0);
                m_ServerProperties.nPing = (int)cPerfCounter.endms();
            }

            m_ServerProperties.nServerCommandDelay = command.serverCommandDelay;
            m_ServerProperties.nSize = 56;
            m_ServerProperties.nSyncTimeout = command.syncTimeout;
            m_ServerProperties.strComputerName = command.computerName;
            m_ServerProperties.strServer = command.server;
            m_ServerProperties.strUserName = command.userName;

            // compute timeout for every command
            m_nTimeoutNormal = m_ServerProperties.nPing * 2 + m_ServerProperties.nServerCommandDelay + DEFAULT_TIMEOUT;
        }

        /// <summary>
        /// Runs the login handshake. It sends language, target CLSID and the reconnect flag, plus
        /// the connection string and both parameter arrays only when not reconnecting, then loops
        /// on the server's answers. Answer 1 accepts and installs the password, or an empty string
        /// if none was asked, as shared secret. Answer 0 carries an error text that is thrown as
        /// CGetLastErrorException. Answer 2 carries a challenge. Any other value just reads the
        /// next answer.
        /// </summary>
        private void serverConnect(byte a_bReconnect)
        {
            m_sbc.clearWriteBuffer();
            m_sbc.writeStringToSendBuffer(m_strLanguage, "Language");
            m_sbc.writeStringToSendBuffer(m_strTargetCLSID, "TargetCLSID");
            m_sbc.writeBYTEToSendBuffer(a_bReconnect, "Reconnect");
            if (a_bReconnect == 0)
            {
                m_sbc.writeStringToSendBuffer(m_strConnection, "ConnectionParameter");
                m_sbc.writeStringArrayToSendBuffer(m_strCommunicationParams, "CommunicationParams");
                m_sbc.writeStringArrayToSendBuffer(m_strDeviceParams, "DeviceParams");
              
            }
            m_sbc.writeBuffer();

            string strPassword = "";

            while (true)
            {
                m_sbc.readBuffer(20000);

                byte nAnswer = m_sbc.readBYTEFromInputBuffer("ServerAnswer");

                if (nAnswer == 1)
                {
                    m_sbc.sbc.setSharedSecrect(0, strPassword);
                    return;
                }
                else
                {
                    if (nAnswer == 0)
                    {
                        string strError = m_sbc.readStringFromInputBuffer("Error");
                        throw new CGetLastErrorException(this, strError);
                    }
                    else
                    {
                        // The challenge reply is an MD5 hash of the ASCII text
                        // "challenge:password", e.g. challenge "abc" with password "pw" hashes
                        // "abc:pw". After sending it the loop waits for the next answer, so a
                        // wrong password can lead to another challenge.
                        if (nAnswer == 2)
                        {
                            string strChallenge = m_sbc.readStringFromInputBuffer("Challenge");
                          
                            // Both flags are reset before each dialog so an earlier result is not
                            // reused.
                            m_passwordDialogThread_bReady = false; 
                            m_passwordDialogThread_strPassword = null;
                            // The dialog runs on its own thread while this thread polls every 20
                            // ms until passwordDialogThread sets the ready flag.
                            Thread dialogThread = new Thread(passwordDialogThread);
                            dialogThread.Start(); 
                            while (m_passwordDialogThread_bReady == false)
                            {
                                Thread.Sleep(20);
                            }
                            
                            // A null password means the dialog was not confirmed; this ends the
                            // connect with CPasswordCancelException.
                            if (m_passwordDialogThread_strPassword == null)
                            {                                
                                throw new CPasswordCancelException(this);
                            }
                            strChallenge += ":" + m_passwordDialogThread_strPassword;                            
                            strPassword = m_passwordDialogThread_strPassword;

                            MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider(); 
                            byte[] hash = md5.ComputeHash(Encoding.ASCII.GetBytes(strChallenge));

                            m_sbc.clearWriteBuffer();
                            m_sbc.writeBYTEArrayToSendBuffer(hash, "Password");
                            m_sbc.writeBuffer();

                        }
                    }
                }
            }
        }
    
        public void setServerAddress(string a_strAddr)
        {
            m_strServerAddress = a_strAddr;
        }

        /// <summary>
        /// Like setDeviceParams, stores the caller's array and, when connected, pushes it and reads
        /// the server properties again.
        /// </summary>
        public void setCommunicationParams(string[] a_strParams)
        {
            m_strCommunicationParams = a_strParams;
            if (isServerConnected())
            {
                Commands.IfSNameService.COMMAND_setCommunicationParams command = new Commands.IfSNameService.COMMAND_setCommunicationParams();

                command.communicationParams = m_strCommunicationParams;

                command.execute(this);
                receiveServerProperties();
            }
        }

        public void getDevicesFromNameService(string a_strNameServerAddr, int a_nNameServerPort, string a_strUserName, string a_strPassword, string[] a_strDevices, Array a_pLastUpdateTimes)
        {
        }

        public void connectToServerThroughNameService(string a_strNameServerAddr, int a_nNameServerPort, string a_strUserName, string a_strPassword, string a_strReqDeviceName, int a_nTimeout, byte a_bReconnect, byte a_nProtocol)
        {
        }

        public void getDeviceCountFromNameSericve(string a_strNameServerAddr, int a_nNameServerPort, string a_strUserName, string a_strPassword, out int a_pCount)
        {
            a_pCount = 0;
        }

        public void getDeviceServerAddressFromNameService(string a_strNameServerAddr, int a_nNameServerPort, string a_strUserName, string a_strPassword, string a_strReqDeviceName, out string a_pDeviceAddr, out int a_nDeviceServerPort, out int a_pTimeLastUpdated)
        {
            a_pDeviceAddr = null;
            a_nDeviceServerPort = 0;
            a_pTimeLastUpdated = 0;
        }

        /// <summary>
        /// Uses the unlocked check, sends the language to the server only when connected, and
        /// always stores it for the next handshake and password dialog. Each local service is then
        /// told the new language. Freed slots hold null, and the resulting exception, like any
        /// other from a service, is swallowed, so the loop always reaches every slot.
        /// </summary>
        public void setLanguage(string a_strLanguage)
        {
            if (isServerConnectedInternal())
            {
                Commands.IfSdcError.COMMAND_setLanguage command = new Commands.IfSdcError.COMMAND_setLanguage();

                command.language = a_strLanguage;

                command.execute(this);
            }
            m_strLanguage = a_strLanguage;

            foreach(IfAS.IfAS ifAS in m_ServiceHandles)
            {
                try
                {
                    ifAS.setLanguage(m_strLanguage);
                }
                catch { }
            }
        }

        public string getLastError()
        {
            Commands.IfSdcError.COMMAND_getLastError command = new Commands.IfSdcError.COMMAND_getLastError();

            command.execute(this);

            return command.error;
        }

        public string getLastItemError(string a_strItem)
        {
            Commands.IfSdc.COMMAND_getLastItemError command = new Commands.IfSdc.COMMAND_getLastItemError();

            command.item = a_strItem; 

            command.execute(this);

            return command.error;
        }

        public int getMonitorFunctionCount()
        {
            Commands.IfSdOMon.COMMAND_getMonitorFunctionCount command = new Commands.IfSdOMon.COMMAND_getMonitorFunctionCount();

            command.execute(this);

            return command.count;
        }

        public string[] getNotificationMethod()
        {
            Commands.IfSdOMon.COMMAND_getNotificationMethod command = new Commands.IfSdOMon.COMMAND_getNotificationMethod();

            command.execute(this);

            return command.notifyParams;
        }

        /// <summary>
        /// Reads back the definition of one monitor function by the handle that
        /// registerMonitorFunction returned.
        /// </summary>
        public void getMonitorFunction(int a_nHandle, out string a_strFunctionName, out string a_strFunction, out string a_strErrorMessage, out string[] a_strItems, out int a_nFlags)
        {
            Commands.IfSdOMon.COMMAND_getMonitorFunction command = new Commands.IfSdOMon.COMMAND_getMonitorFunction();

            command.handle = a_nHandle; 

            command.execute(this);

            a_strFunctionName = command.functionName;
            a_strFunction = command.function;
            a_strErrorMessage = command.errorMessage;
            a_nFlags = command.flags;
            a_strItems = command.items;
        }

        public void setNotificationMethod(string[] a_strParams)
        {
            Commands.IfSdOMon.COMMAND_setNotificationMethod command = new Commands.IfSdOMon.COMMAND_setNotificationMethod();

            command.notifyParams = a_strParams; 

            command.execute(this);
        }

        public void unregisterMonitorFunction(int a_nHandle)
        {
            Commands.IfSdOMon.COMMAND_unregisterMonitorFunction command = new Commands.IfSdOMon.COMMAND_unregisterMonitorFunction();

            command.handle = a_nHandle; 

            command.execute(this);
        }

        public int[] getMonitorFunctions()
        {
            Commands.IfSdOMon.COMMAND_getMonitorFunctions command = new Commands.IfSdOMon.COMMAND_getMonitorFunctions();

            command.execute(this);

            return command.handles;
        }

        /// <summary>
        /// The returned handle is the key for getMonitorFunction and unregisterMonitorFunction;
        /// getMonitorFunctions lists the handles.
        /// </summary>
        public void registerMonitorFunction(string a_strFunctionName, string a_strFunction, string a_strErrorMessage, string[] a_strItems, int a_nFlags, out int a_nHandle)
        {
            Commands.IfSdOMon.COMMAND_registerMonitorFunction command = new Commands.IfSdOMon.COMMAND_registerMonitorFunction();

            command.functionName = a_strFunctionName;
            command.function = a_strFunction;
            command.errorMessage = a_strErrorMessage;
            command.items = a_strItems;
            command.flags = a_nFlags;

            command.execute(this);

            a_nHandle = command.handle;
        }

        public void testNotification()
        {
            Commands.IfSdOMon.COMMAND_testNotification command = new Commands.IfSdOMon.COMMAND_testNotification();

            command.execute(this);
        }

        /// <summary>
        /// Sends command byte 50 with both sizes and a random payload of a_nBytesToSend bytes, then
        /// waits up to m_nTimeoutNormal for the answer. It reads the return byte, plus the echo
        /// array when data was requested. The payload content does not matter, only its size. It
        /// takes no lock itself; ping and receiveServerProperties wrap it in one.
        /// </summary>
        private void internalPing(int a_nBytesToSend, int a_nBytesToReceive)
        {
            m_sbc.clearWriteBuffer();
            m_sbc.writeBYTEToSendBuffer((byte)50, "Command");
            m_sbc.writeInt32ToSendBuffer(a_nBytesToSend, "BytesToSend");
            m_sbc.writeInt32ToSendBuffer(a_nBytesToReceive, "BytesToReceive");
            if (a_nBytesToSend > 0)
            {
                byte[] dummy = new byte[a_nBytesToSend];
                Random rnd = new Random();
                rnd.NextBytes(dummy);
                m_sbc.writeBYTEArrayToSendBuffer(dummy, "DummyData");
            }

            m_sbc.writeBuffer();
            m_sbc.readBuffer(m_nTimeoutNormal);

            m_sbc.readBYTEFromInputBuffer("ReturnValue");
            if (a_nBytesToReceive > 0)
            {
                m_sbc.readBYTEArrayFromInputBuffer("DummyData");
            } 
        }
        
        /// <summary>
        /// Public, locked entry point to internalPing, so a ping does not interleave with other
        /// traffic on m_sbc that uses the same lock.
        /// </summary>
        public void ping(int a_nBytesToSend, int a_nBytesToReceive)
        {
            lock (this)
            {
                internalPing(a_nBytesToSend, a_nBytesToReceive);
            }
        }

        /// <summary>
        /// Exposes the current wrapper to the command objects through execute(this); it is null
        /// when disconnected.
        /// </summary>
        internal CSbcWrapper sbc
        {
            get
            {
                return m_sbc;
            }
        }

        /// <summary>
        /// Per-command read timeout; receiveServerProperties recalculates it, and connectToServer
        /// resets it to the default.
        /// </summary>
        internal int timeoutNormal
        {
            get
            {
                return m_nTimeoutNormal; 
            }
            set 
            {
                m_nTimeoutNormal = value;
            }
        }

        // Password dialog synchronization
        private volatile bool m_passwordDialogThread_bReady = false;
        /// <summary>
        /// Both fields are written by the dialog thread and polled by serverConnect; volatile makes
        /// each poll read the current value.
        /// </summary>
        private volatile string m_passwordDialogThread_strPassword = null;
        /// <summary>
        /// Leaves the password null unless the user confirms with OK. The ready flag is set
        /// afterwards in both cases, so the waiting loop always ends.
        /// </summary>
        private void passwordDialogThread()
        {
            CPasswordDialog dlg = new CPasswordDialog(m_strLanguage);
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                m_passwordDialogThread_strPassword = dlg.password; 
            }
            m_passwordDialogThread_bReady = true; 
        } 
    }
}
