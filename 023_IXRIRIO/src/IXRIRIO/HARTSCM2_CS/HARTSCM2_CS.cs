/*
 * Adapts the generic SCM interfaces to a HART device by delegating to two worker threads: a
 * CHartThread that does single synchronous reads and writes and holds the port, address, preamble
 * and retry settings, and a CListThread, built on the hart thread, that runs asynchronous list
 * reads and writes and the cyclic queue. The constructor starts both threads and turns on
 * monitoring from a registry value, and Dispose stops and joins them. Settings travel as string
 * arrays: the device params hold the address, and the communication params hold the preambles and
 * retries.
 */
using System;
using IXRIRIO.GenericSCM;
using IXRIRIO.CommunicationUtils.Exceptions;
using System.Windows.Forms;
using System.Threading;
using Microsoft.Win32;
using System.IO.Ports;
using AxWeltaVik;

namespace IXRIRIO.HARTSCM2_CS {
    public class HARTSCM2_CS : IXRIRIO.GenericSCM.IfSdcS, System.IDisposable
                                                              , IXRIRIO.GenericSCM.IfSdcSmallExCyclic
                                                              , IXRIRIO.GenericSCM.IfSdcSmallEx
                                                              , IXRIRIO.GenericSCM.IfSdcSmall
    {
        private CHartThread m_hartThread;
        private CListThread m_listThread;
        private bool            m_bHartMonitor = false;
        /// <summary>
        /// True only when the registry Monitor value was a positive integer at construction;
        /// nothing changes the flag afterwards.
        /// </summary>
        public bool hardMonitor
        {
            get { return m_bHartMonitor;  }
        }

        private string m_strLanguage = "eng";

        public HARTSCM2_CS()
        {
            m_hartThread = new CHartThread();

            //start communication thread
            m_hartThread.startThread();

            // The list thread is created with the hart thread, which is already started.
            m_listThread = new CListThread(m_hartThread);
            m_listThread.startThread();

            RegistryKey key;
            // The key is opened read-only, and a missing key leaves monitoring off.
            key = Registry.CurrentUser.OpenSubKey("Software\\IXRIRIO AG\\HARTSCM2_CS", false);
            if (key != null)
            {
                Object value = key.GetValue("Monitor");
                // Only an integer (DWORD) value above zero turns monitoring on; a string value
                // such as "1" fails the int check.
                if (value != null && value is int && (int)value > 0)
                {
                    m_hartThread.setMonitor(true);
                    m_bHartMonitor = true;
                }
                key.Close();
            }
        }

        public void setLanguage(string a_strLanguage)
        {
            m_strLanguage = a_strLanguage;
        }

        /// <summary>
        /// The hart thread's error takes precedence over the list thread's, and null means neither
        /// has one. Errors are formatted in the language from setLanguage, which is "eng" by
        /// default.
        /// </summary>
        public string getLastError()
        {
            if (m_hartThread.getLastError() == null)
            {
                if (m_listThread.getLastError() == null)
                    return null;

                return m_listThread.getLastError().ToString(m_strLanguage);
            }

            return m_hartThread.getLastError().ToString(m_strLanguage);
        }

        public void disconnectFromDevice()
        {
            m_hartThread.disconnectFromDevice();
        }

        public byte writeSync(string a_strItem, string a_strData)
        {
            byte nResult;
            // Returns the hart thread's result code; isDeviceConnected treats 0 as success.
            m_hartThread.writeOneItemSync(a_strItem, a_strData, out nResult);
            return nResult;
        }

        public string getModuleName()
        {
            return "HARTSCM2_CS";
        }

        public void connectToDevice()
        {
            m_hartThread.connectToDevice();
        }

        public bool isDeviceConnected()
        {
            byte nResult;
            try
            {
                string strData;
                int nTimeStamp;
                // Reading this identifier item serves as the connection probe: any exception or a
                // nonzero result code counts as not connected.
                m_hartThread.readOneItemSync("UNIQUE_IDENTIFIER.18", out strData, out nTimeStamp, out nResult, false);
            }
            catch
            {
                return false;
            }
            return nResult == 0;
        }

        public void readItemWithTime(string a_strItem, out string a_pData, out int a_pTimeStamp, out byte a_pResult)
        {
            m_hartThread.readOneItemSync(a_strItem, out a_pData, out a_pTimeStamp, out a_pResult, false);
        }

        public string getConnection()
        {
            // Returns the COM port number as text, the same form that setConnection parses.
            return m_hartThread.COMPort.ToString();
        }

        public void setConnection(string a_strConnection)
        {
            try
            {
                // Only a plain number is accepted, e.g. "3"; "COM3" fails int.Parse, and any
                // exception here becomes CIllegalPortException.
                m_hartThread.COMPort = int.Parse(a_strConnection);
            }
            catch (Exception)
            {
                throw new CIllegalPortException(this);
            }
        }

        /// <summary>
        /// Communication params are ignored, and only the first device param, the address, is
        /// compared. A missing or unparseable value counts as 0, and "2.0" also counts as 0 here,
        /// although setDeviceParams would accept it as 2.
        /// </summary>
        public bool isParamsetCompatible(string[] a_strCommunicationParams, string[] a_strDeviceParams)
        {
            int nAddress = 0;
            if (a_strDeviceParams.Length > 0)
            {
                try
                {
                    nAddress = int.Parse(a_strDeviceParams[0]);
                }
                catch
                {
                }
            }

            return (nAddress == m_hartThread.address);
        }

        public string[] getCommunicationParams()
        {
            string[] a_strCommunicationParams = new string[2];
            a_strCommunicationParams[0] = m_hartThread.preambles.ToString();
            a_strCommunicationParams[1] = m_hartThread.retries.ToString();
            return a_strCommunicationParams;
        }

        public string[] getDeviceParams()
        {
            string[] a_strDeviceParams = new string[1];
            a_strDeviceParams[0] = m_hartThread.address.ToString();
            return a_strDeviceParams;
        }

        public void setDeviceParams(string[] a_strParams)
        {
            // A null array changes nothing, and an empty array is also accepted without any
            // change.
            if (a_strParams == null)
                return;

            try
            {
                // Adding 0.5 and truncating rounds the parsed value: "3.6" gives 4 and "3.4" gives
                // 3.
                if(a_strParams.Length > 0) m_hartThread.address = (int)(double.Parse(a_strParams[0]) + 0.5);
            }
            catch
            {
                throw new CInvalidDeviceParamsException(this);
            }
        }

        public void setCommunicationParams(string[] a_strParams)
        {
            if (a_strParams == null)
                return;

            try
            {
                // Preambles are set before retries, so if only the retries value fails to parse,
                // the new preamble count is already applied when the exception is thrown.
                if (a_strParams.Length > 0) m_hartThread.preambles = int.Parse(a_strParams[0]);
                if (a_strParams.Length > 1) m_hartThread.retries = int.Parse(a_strParams[1]);
            }
            catch
            {
                throw new CInvalidCommunicationParamsException(this);
            }
        }


        #region IDisposable 멤버

        /// <summary>
        /// Each thread is told to stop and is then waited for before the next one is handled, with
        /// the hart thread first.
        /// </summary>
        public void Dispose()
        {
            //stop threads
            m_hartThread.stopThread();
            m_hartThread.waitForTerminate();

            m_listThread.stopThread();
            m_listThread.waitForTerminate();
        }

        #endregion

        #region IfListItemAsync 멤버

        public byte[] writeResult()
        {
            // The list thread holds the results, and this class keeps none of its own.
            return m_listThread.writeResult();
        }

        public void readResult(out string[] a_strData, out int[] a_nTimeStamps, out byte[] a_nResults)
        {
            m_listThread.readResult(out a_strData, out a_nTimeStamps, out a_nResults);
        }

        public void writeItemListAsync(string[] a_strItems, string[] a_strData)
        {
            m_listThread.writeItemListAsync(a_strItems, a_strData);
        }

        public void readItemListWithTimeAsync(string[] a_strItems)
        {
            m_listThread.readItemListWithTimeAsync(a_strItems);
        }

        public string getLastItemError(string a_strItem)
        {
            return m_listThread.getLastItemError(a_strItem, m_strLanguage);
        }
      
        /// <summary>
        /// Exposes the list thread's event; because it auto-resets, one completed wait consumes the
        /// signal for any other waiter.
        /// </summary>
        public AutoResetEvent resultEvent
        {
            get { return m_listThread.resultEvent; }
        }

        #endregion

        #region IfSdcSmallExCyclic 멤버

        public void fillCyclicQueue(out string[] a_strData, out int[] a_pTimeStamps, out byte[] a_nResults)
        {
            m_listThread.fillCyclicQueue(out a_strData, out a_pTimeStamps, out a_nResults);
            return;
        }

        public void setCyclicQueue(string[] a_strItems)
        {
            // Forwards to the list thread, and the item list is not checked here.
            m_listThread.setCyclicQueue(a_strItems);
            return;
        }

        #endregion
    }
}
