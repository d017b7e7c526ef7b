/*
 * Connects a CSSP serial device link to the generic communication interfaces. The public methods
 * configure the CSSP object and pass item reads and writes to a CListThread, which runs them
 * asynchronously and returns results through out arrays and an AutoResetEvent. An optional
 * CMonitorThread, created from a per-user registry value, is told about each settings change and
 * each item queued for reading or writing. Setting the connection to SSP_DETECT switches to a
 * detect mode: connecting does nothing, and every read returns a list of local ports instead of
 * device data. Callers set parameters and the connection, call connectToDevice, queue reads or
 * writes and collect the results; Dispose stops both threads.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using IXRIRIO.PureBaseTools;
using IXRIRIO.CommunicationUtils;
using IXRIRIO.CommunicationUtils.Exceptions;
using IXRIRIO.GenericSCM;
using Microsoft.Win32;

namespace IXRIRIO.SSPSCM_CS
{
  public class SSPSCM_CS : IfSdcS, IDisposable, IfSdcSmallEx, IfSdcSmallExCyclic, IfSdcLogging
  {
    private CSSP                m_SSP;
    /// <summary>
    /// Stays null unless the registry value "Monitor" is a positive Int32, so every use below is
    /// null-checked. Dispose also sets it back to null.
    /// </summary>
    private CMonitorThread      m_sspMonitorThread;
    /// <summary>
    /// Created with the adapter and given m_SSP in the constructor. It is only started by the first
    /// connectToDevice call.
    /// </summary>
    private CListThread         m_ListThread         = new CListThread();
    private CGetLastErrorException m_LastError;
    private string              m_strLanguage        = "eng";
    private CLogging            m_Log                = new CLogging("SSPSCM_CS");
    /// <summary>
    /// Set by setConnection("SSP_DETECT"). While true, connect and disconnect do nothing, and reads
    /// return getLocalPorts() output.
    /// </summary>
    private bool                m_bSSPDetectMode;
    /// <summary>
    /// Item count from the last readItemListWithTimeAsync call in detect mode. readResult uses it
    /// to size its arrays.
    /// </summary>
    private int                 m_nSSPDetectModeItemCount;

    public SSPSCM_CS()
    {
      // The key is optional; without it, or without a positive DWORD "Monitor" value, no monitor
      // thread is created.
      RegistryKey rkMyKey = Registry.CurrentUser.OpenSubKey(@"Software\IXRIRIO AG\SSPSCM_CS");

      if (rkMyKey != null)
      {
        Object regValue = rkMyKey.GetValue("Monitor");
        if (regValue != null)
          if (regValue is Int32)
          {
            if ((int)regValue > 0)
              m_sspMonitorThread = new CMonitorThread((int)regValue);
          }
        rkMyKey.Close();
      }

      // The CSSP is built before the threads are wired to it, and the monitor (possibly null) is
      // passed in. The monitor gets the SSP before it is started, so it never runs without one.
      m_SSP = new CSSP(m_sspMonitorThread);
      m_ListThread.setSSP(m_SSP);
      m_SSP.getSerialSSP().setLog(m_Log);
      if (m_sspMonitorThread != null)
      {
        m_sspMonitorThread.setSSP(m_SSP);
        m_sspMonitorThread.startThread();
      }
    }

    public void disconnectFromDevice()
    {
      lock (this)
      {
        // In detect mode there is no device link, so this call is ignored instead of touching the
        // serial port.
        if (m_bSSPDetectMode)
          return;
        m_SSP.disconnectFromDevice();
        if (m_sspMonitorThread != null)
          m_sspMonitorThread.newSettings();
      }
    }

    public byte writeSync(string a_strItem, string a_strData)
    {
      throw new NotSupportedException("Verwenden sie das Ex Interface !");
    }

    public string getModuleName()
    {
      return "SSPSCM_CS V1.00 - SSP IXRIRIO COMMUNICATION MODULE (C#)";
    }

    public void connectToDevice()
    {
      lock (this)
      {
        if (m_bSSPDetectMode)
          return;
        m_SSP.connectToDevice();
        // The list thread is started lazily and only once. Reconnecting after a disconnect reuses
        // the running thread.
        if (!m_ListThread.isRunning)
          m_ListThread.startThread();
        if (m_sspMonitorThread != null)
          m_sspMonitorThread.newSettings();
      }
    }

    public bool isDeviceConnected()
    {
      // Detect mode always reports connected so that callers go on to read the port list.
      // Otherwise both the SSP link and the list thread must report a connection.
      if (m_bSSPDetectMode)
        return true;
      if ((m_SSP.isConnected) && (m_ListThread.isDeviceConnected()))
        return true;
      return false;
    }

    public void readItemWithTime(string a_strItem, out string a_strData, out int a_nTimeStamp, out byte a_nResult)
    {
      if (m_bSSPDetectMode)
      {
        a_strData = getLocalPorts();
        a_nTimeStamp = (int)CPerformanceCounter.getAbsoluteMS();
        a_nResult = 0;
        return;
      }

      string[] strDatas;
      int[] nTimeStamps;
      byte[] nResults;
      bool noMoreBusy;

      // A synchronous read built on the asynchronous path: it queues a one-item list, then polls
      // for results.
      readItemListWithTimeAsync(new string[] { a_strItem });
      strDatas = null;
      nTimeStamps = null;
      nResults = null;
      noMoreBusy = false;
      while (noMoreBusy == false)
      {
        // Waits at most 50 ms per round. readResult is called whether or not the event was
        // signalled, so a missed signal only delays the loop by one timeout.
        resultEvent.WaitOne(50, false);
        readResult(out strDatas, out nTimeStamps, out nResults);
       
        // Polling continues while bits 1 and 8 of the result are both set. Any other status ends
        // the wait. For example, 9 keeps looping, while 0 or 1 returns the data.
        if ((nResults[0] & 9) != 9)
          noMoreBusy = true; 
      }
      a_strData = strDatas[0];
      a_nTimeStamp = nTimeStamps[0];
      a_nResult = nResults[0];
    }

    public void setLanguage(string a_strLanguage)
    {
      m_strLanguage = a_strLanguage;
      m_SSP.language = a_strLanguage;
      if (m_sspMonitorThread != null)
        m_sspMonitorThread.newSettings();
    }

    public string getLastError()
    {
      if (m_LastError == null)
      {
        // The adapter's own error takes precedence. When it is null, the list thread's last error
        // is used, formatted in the current language.
        if (m_ListThread.getLastError() == null)
          return null;
        return m_ListThread.getLastError().ToString(m_strLanguage);
      }
      return m_LastError.ToString(m_strLanguage);    
    }

    public string getConnection()
    {
      if (m_bSSPDetectMode)
        return "SSP_DETECT";
      return m_SSP.getSerialSSP().connection;
    }
    public void setConnection(string a_strConnection)
    {
      try
      {
        // The SSP_DETECT pseudo-connection only sets the flag; the serial connection and the
        // monitor settings stay unchanged. Any other value clears detect mode. If setting that
        // connection throws, a CIllegalPortException is raised instead.
        if (a_strConnection == "SSP_DETECT")
        {
          m_bSSPDetectMode = true;
          return;
        }
        m_bSSPDetectMode = false;
        m_SSP.getSerialSSP().connection = a_strConnection;
        if (m_sspMonitorThread != null)
          m_sspMonitorThread.newSettings();
      }
      catch ( Exception ){throw new CIllegalPortException((object)this);}
    }

    public bool isParamsetCompatible(string[] a_strCommunicationParams, string[] a_strDeviceParams)
    {
      try
      {
        bool retCode = true;
        // Device params need at least name, version and type. Parse or convert failures anywhere
        // below fall into the catch and report incompatible.
        if (a_strDeviceParams.Length < 3)
          return false;
        
        // When no baud is given, the default 9600 is compared against the configured baud.
        string baud = "9600";
        if (a_strCommunicationParams.Length >= 1)
          baud = a_strCommunicationParams[0];
        String devname = a_strDeviceParams[0];
        int    version = Int32.Parse(a_strDeviceParams[1]);
        String typestr = a_strDeviceParams[2];
        // A missing serial number counts as -1. It matches a serialNr of uint.MaxValue, because
        // the cast below turns that into -1 in an unchecked context.
        String serialstr = "-1";

        if (a_strDeviceParams.Length >= 4)
          serialstr = a_strDeviceParams[3];

        // compare
        if (m_SSP.getSerialSSP().baud != System.Convert.ToUInt32(baud))
          retCode = false;
        if (m_SSP.deviceFileName != devname)
          retCode = false;
        if (m_SSP.deviceType != Convert.ToUInt16(typestr))
          retCode = false;

        if ((int)m_SSP.serialNr != Convert.ToInt32(serialstr))
          retCode = false;

        // A non-negative loadedVersion must be at least the requested version (loaded 5 accepts a
        // request for 3 but not 7). Without a loaded version, the request must equal
        // requiredVersion exactly.
        if (m_SSP.loadedVersion >= 0)
        {
          if (m_SSP.loadedVersion < version)
            retCode = false;
        }
        else
        {
          if (version != m_SSP.requiredVersion)
            retCode = false;
        }
        return retCode;
      }
      catch (Exception )
      {
        return false;
      }
    }

    public string[] getDeviceParams()
    {
      string[] retStrings = new string[4];
      retStrings[0] = m_SSP.deviceFileName;
      retStrings[1] = m_SSP.requiredVersion.ToString();
      retStrings[2] = m_SSP.deviceType.ToString();
      retStrings[3] = m_SSP.serialNr.ToString();
      // uint.MaxValue is reported as "-1", the same spelling that isParamsetCompatible and
      // setDeviceParams accept for "no serial number".
      if (m_SSP.serialNr == uint.MaxValue)
        retStrings[3] = "-1";
      return retStrings;
    }

    public string[] getCommunicationParams()
    {
      string[] retStrings = new string[10];
      retStrings[0] = m_SSP.getSerialSSP().baud.ToString();
      retStrings[1] = m_SSP.getSerialSSP().timeout.ToString();
      retStrings[2] = m_SSP.timeoutRetries.ToString();
      retStrings[3] = m_SSP.busyRetries.ToString();
      retStrings[4] = m_SSP.busyWait.ToString();
      retStrings[5] = m_SSP.getSerialSSP().manualCommandDelay.ToString();
      // Index 6 holds the reopen flag as "1" or "0". The order of all ten entries matches the
      // indices read by setCommunicationParams.
      retStrings[6] = "0";
      if (m_SSP.reopen)
        retStrings[6] = "1";
      retStrings[7] = m_SSP.getSerialSSP().openWaitTime.ToString();
      retStrings[8] = m_SSP.getSerialSSP().writeTimeout.ToString();
      retStrings[9] = m_SSP.isDeviceConnectedRetries.ToString();
      return retStrings;
    }

    public void setCommunicationParams(string[] a_strParams)
    {
      lock (this)
      {
        try
        {
          // Entries are applied in order, and only as many as the array holds. A conversion error
          // at entry n leaves entries before n already applied before the exception is rethrown as
          // CInvalidCommunicationParamsException.
          if (a_strParams.Length >= 1)
          { m_SSP.getSerialSSP().baud = System.Convert.ToUInt32(a_strParams[0]); }
          if (a_strParams.Length >= 2)
            m_SSP.getSerialSSP().timeout = System.Convert.ToUInt32(a_strParams[1]);
          if (a_strParams.Length >= 3)
            m_SSP.timeoutRetries = System.Convert.ToInt32(a_strParams[2]);
          if (a_strParams.Length >= 4)
            m_SSP.busyRetries = System.Convert.ToInt32(a_strParams[3]);
          if (a_strParams.Length >= 5)
            m_SSP.busyWait = System.Convert.ToInt32(a_strParams[4]);
          if (a_strParams.Length >= 6)
            m_SSP.getSerialSSP().manualCommandDelay = System.Convert.ToInt32(a_strParams[5]);
          // Only the exact string "1" enables reopen; any other text disables it.
          if (a_strParams.Length >= 7)
            m_SSP.reopen = (a_strParams[6] == "1");
          if (a_strParams.Length >= 8)
            m_SSP.getSerialSSP().openWaitTime = uint.Parse(a_strParams[7]);
          if (a_strParams.Length >= 9)
            m_SSP.getSerialSSP().writeTimeout = System.Convert.ToUInt32(a_strParams[8]);
          if (a_strParams.Length >= 10)
            m_SSP.isDeviceConnectedRetries = System.Convert.ToInt32(a_strParams[9]);
        }
        catch (System.FormatException){throw new CInvalidCommunicationParamsException((object)this);}
        catch (System.ArgumentException) { throw new CInvalidCommunicationParamsException((object)this); }
        catch (System.OverflowException) { throw new CInvalidCommunicationParamsException((object)this); }
        finally
        {
          // Runs on success and on failure, so the monitor also sees any entries that were partly
          // applied.
          if (m_sspMonitorThread != null)
            m_sspMonitorThread.newSettings();
        }
      } 
    }

    public void setDeviceParams(string[] a_strParams)
    {
      lock (this)
      {
        // Fewer than three entries is rejected before anything is changed.
        if (a_strParams.Length < 3)
          throw new CInvalidDeviceParamsException((object)this);
        try
        {
          if (a_strParams.Length >= 1)
            m_SSP.deviceFileName = a_strParams[0];
          if (a_strParams.Length >= 2)
            m_SSP.requiredVersion = System.Int32.Parse(a_strParams[1]);
          if (a_strParams.Length >= 3)
            m_SSP.deviceType = System.Convert.ToUInt16(a_strParams[2]);
          // Parsed as a signed int and cast, so "-1" is stored as uint.MaxValue in an unchecked
          // context.
          if (a_strParams.Length >= 4)
            m_SSP.serialNr = (UInt32)System.Convert.ToInt32(a_strParams[3]);
        }
        catch (System.FormatException){throw new CInvalidDeviceParamsException((object)this);}
        catch (System.ArgumentException) { throw new CInvalidDeviceParamsException((object)this); }
        catch (System.OverflowException) { throw new CInvalidDeviceParamsException((object)this); }
        finally
        {
          if (m_sspMonitorThread != null)
            m_sspMonitorThread.newSettings();
        }
      }
    }

    public void startLogging()
    {
      m_Log.logging = true;
    }

    public void stopLogging()
    {
      m_Log.logging = false;
    }

    public void getLog(out string[] a_strModules, out string[] a_strEvents, out int[] a_nPriorities, out long[] a_nTimes)
    {
      m_Log.getLog(out a_strModules, out a_strEvents, out a_nPriorities, out a_nTimes);
    }

    public string getLastItemError(string a_strItem)
    {
      if (m_ListThread.getLastItemError(a_strItem) == null) 
        return null;
      return m_ListThread.getLastItemError(a_strItem).ToString(m_strLanguage);      
    }

    public byte[] writeResult()
    {
      byte[] results;
      m_ListThread.writeResult(out results);
      return results;
    }

    public void readResult(out string[] a_strData, out int[] a_nTimeStamps, out byte[] a_nResults)
    {
      if (m_bSSPDetectMode)
      {
        // Each result entry holds the full port list with status 0. The count comes from the last
        // list read request.
        a_strData = new string[m_nSSPDetectModeItemCount];
        a_nTimeStamps = new int[m_nSSPDetectModeItemCount];
        a_nResults = new byte[m_nSSPDetectModeItemCount];
        for (int i = 0; i < m_nSSPDetectModeItemCount; i++)
        {
          a_strData[i] = getLocalPorts();
          a_nTimeStamps[i] = (int)CPerformanceCounter.getAbsoluteMS();
          a_nResults[i] = 0;
        }
        return;
      }

      m_ListThread.readResult(out a_strData, out a_nTimeStamps, out a_nResults);
    }

    public void writeItemListAsync(string[] a_strItems, string[] a_strData)
    {
      foreach (String itemname in a_strItems)
        addWrite(itemname);

      m_ListThread.writeItemListAsync(a_strItems, a_strData);
    }

    public void readItemListWithTimeAsync(string[] a_strItems)
    {
      if (m_bSSPDetectMode)
      {
        // Only the count is remembered; no request reaches the list thread in detect mode.
        m_nSSPDetectModeItemCount = a_strItems.Length;
        return;
      }

      foreach (String itemname in a_strItems)
        addRead(itemname);

      m_ListThread.readItemListWithTime(a_strItems);
    }

    public AutoResetEvent resultEvent
    {
      get
      {
        return m_ListThread.resultEvent;
      }
    }
    public void fillCyclicQueue(out string[] a_strData, out int[] a_nTimeStamps, out byte[] a_nResults)
    {
      m_ListThread.fillCyclicQueue(out a_strData, out a_nTimeStamps, out a_nResults);
    }
    public void setCyclicQueue(string[] a_strItems)
    {
      // Each item is registered with the monitor before the list thread gets the queue. A null
      // list clears the queue, with count 0, and sends the monitor an empty list.
      if (a_strItems != null)
      {
        foreach (String itemname in a_strItems)
          addRead(itemname);

        m_ListThread.setCyclicQueue(a_strItems.Length, a_strItems);
        if (m_sspMonitorThread != null)
          m_sspMonitorThread.addQueue(new CQueueDataset(false, true, a_strItems));
      }
      else
      {
        m_ListThread.setCyclicQueue(0, null);
        if (m_sspMonitorThread != null)
          m_sspMonitorThread.addQueue(new CQueueDataset(false, true, new string[0]));
      }
    }

    void internalReadItemWithTime(string a_strItem, out string a_pData, out int a_pTimeStamp, out byte a_pResult)
    {
      CStatusRead status = new CStatusRead();
      if (!m_SSP.isConnected)
      {
        a_pData = "";
        status.Value = 0;
        status.error = true;
        status.notConnected = true;
        a_pResult = status.Value;
        a_pTimeStamp = (int)CPerformanceCounter.getAbsoluteMS();
        return;
      }

      // The item name must be numeric; a non-numeric name makes Convert throw. A negative cache
      // line means the item is unknown to the loaded device description.
      int itemnum = Convert.ToInt32(a_strItem);
      int itemind = m_SSP.translateItemToCacheLine(itemnum);

      if (itemind < 0)
        throw new CUnknownItemException((object)this);

      int timeoutCount = 0;
      int busyCount = 0;
      CGetLastErrorException caughtException = null;
        
      // Runs at least once. It retries until the status has no error bit, or until the number of
      // non-busy errors reaches timeoutRetries or the number of busy errors (bit 32) reaches
      // busyRetries. With timeoutRetries 3, three non-busy errors end the loop.
      do
      {
        try
        {
          m_SSP.readFromDeviceToCache(itemind, out a_pResult);
        }
        catch (CGetLastErrorException catchException)
        {
          // A thrown read error is turned into result 1 so the loop can retry. It is kept and
          // rethrown only if the final status is still an error.
          a_pResult = 1;
          caughtException = catchException;
        }

        status.Value = a_pResult;
        if (!status.error)
          break;
        // Busy results wait busyWait milliseconds before the next try; sleepUs takes microseconds,
        // hence the factor 1000.
        if ((status.Value & 32) == 32)
        {
          busyCount++;
          m_SSP.getSerialSSP().sleepUs(m_SSP.busyWait * 1000);
        }
        else
          timeoutCount ++;

      } while ((timeoutCount < m_SSP.timeoutRetries) && (busyCount < m_SSP.busyRetries));
      a_pTimeStamp = (int)CPerformanceCounter.getAbsoluteMS();
      status.Value = a_pResult;
      if ((status.Value & 32) == 32)
        throw new CBusyException((object)this);
      // A busy final status has already thrown CBusyException. Other errors return empty data, or
      // rethrow the last caught exception if there was one.
      if (status.error)
      {
        a_pResult = status.Value;
        a_pData = "";
        if (caughtException != null)
          throw caughtException;
        return;
      }
      a_pData = m_SSP.readCacheData(itemnum);
    }

    void internalWriteItemWithTime(string a_strItem, string a_strData, out byte a_pResult)
    {
      CStatusWrite status = new CStatusWrite();

      if (!m_SSP.isConnected)
      {
        status.Value = 0;
        status.error = true;
        status.notConnected = true;
        a_pResult = status.Value;
        return;
      }

      int itemnum = Convert.ToInt32(a_strItem);
      int itemind = m_SSP.translateItemToCacheLine(itemnum);

      if (itemind < 0)
        throw new CUnknownItemException((object)this);

      byte readStatus;
      // For an item inside a structure, the cache line is first refreshed from the device, and
      // only then is this item's data written into it. A nonzero read status aborts the write and
      // is returned as the write result.
      if (m_SSP.isItemPartOfStructure(itemind))
      {
        m_SSP.readFromDeviceToCache(itemind, out readStatus);
        if (readStatus != 0)
        {
          a_pResult = readStatus;
          return;
        }
      }

      string sendData = a_strData;
      // The data is stored in the cache by item number, but sent to the device by cache line
      // index.
      m_SSP.writeCacheData(itemnum, sendData);
      int timeoutCount = 0;
      int busyCount = 0;
      // Uses the same retry rules as the read loop, but takes the busy condition from status.busy
      // and does not catch exceptions.
      do
      {
        m_SSP.writeFromCacheToDevice(itemind, out a_pResult);
        status.Value = a_pResult;
        if (!status.error)
          break;
        if (status.busy)
        {
          busyCount++;
          m_SSP.getSerialSSP().sleepUs(m_SSP.busyWait * 1000);
        }
        else
          timeoutCount++;

      } while ((timeoutCount < m_SSP.timeoutRetries) && (busyCount < m_SSP.busyRetries));

      status.Value = a_pResult;
      if (status.busy)
        throw new CBusyException((object)this);
    }

    void addWrite(string a_strItem)
    {
      try
      {
        // Item names that do not parse as integers are silently left out of monitoring. The
        // request itself still goes to the list thread.
        if (m_sspMonitorThread != null)
          m_sspMonitorThread.writeItem(int.Parse(a_strItem));
      }
      catch 
      { }
    }

    void addRead(string a_strItem)
    {
      try
      {
        if (m_sspMonitorThread != null)
          m_sspMonitorThread.readItem(int.Parse(a_strItem));
      }
      catch 
      {
        return;
      }
    }

    public void Dispose()
    {
      lock (this)
      {
        // The list thread is stopped and joined before the monitor, and both under the lock, so
        // connect and setters cannot race with shutdown.
        if (m_ListThread.isRunning)
        {
          m_ListThread.stopThread();
          m_ListThread.waitForTerminate();
        }
        if (m_sspMonitorThread != null)
        {
          m_sspMonitorThread.stopThread();
          m_sspMonitorThread.waitForTerminate();
          // Cleared so later calls skip the monitor through their null checks.
          m_sspMonitorThread = null;
        }
        return;
      }
    }

    private string getLocalPorts()
    {
      // Fallback returned when the serial-port registry map is missing: the entries "0 USB0"
      // through "255 USB255", followed by EMULATOR.
      string ret = "";
      for (int i = 0; i < 256; i++)
        ret += i.ToString() + " USB" + i.ToString() + " ";
      ret += "EMULATOR";

      List<int> comPorts = new List<int>();

      RegistryKey rkMyKey = Registry.LocalMachine.OpenSubKey(@"HARDWARE\DEVICEMAP\SERIALCOMM");
      if (rkMyKey == null)
      {
        return ret;
      }
      String[] SerialPorts = rkMyKey.GetValueNames();
      foreach (string test in SerialPorts)
      {
        // Only values whose text starts with COM are used. The number after it is parsed, so
        // "COM12" adds 12. A value that does not parse shows a message box and is skipped.
        String strVal = rkMyKey.GetValue(test).ToString();
        if (strVal.StartsWith("COM"))
        {
          try
          {
            comPorts.Add(Int32.Parse(strVal.Substring(3)));
          }
          catch (Exception caught)
          {
            System.Windows.Forms.MessageBox.Show("Reg-String:" + strVal + " throw an Exception:" + caught.Message);
          }
        }
      }
      rkMyKey.Close();
      // Sorted numerically, so COM3 comes before COM12 in the output.
      comPorts.Sort();
      {
        List<String> USBPorts = new List<string>();
        {
          try
          {
            UInt32 ftdevcount = 0;
            Int32 usbcount = 0;
            // Counts FT232 devices whose description, uppercased, equals the expected text, and
            // names them USB0, USB1, and so on in enumeration order. Any exception from these
            // calls leaves the USB list as collected so far.
            CFT232RPInvoke.FT_STATUS ftResult = CFT232RPInvoke.FT_CreateDeviceInfoList(out ftdevcount);
            if (ftResult == CFT232RPInvoke.FT_STATUS.FT_OK)
            {
              for (uint i = 0; i < ftdevcount; i++)
              {
                System.Text.StringBuilder ftDescription = new System.Text.StringBuilder(128);
                UInt32 ftFlags = 0;
                UInt32 ftId = 0;
                UInt32 ftLocId = 0;
                UInt32 ftType = 0;
                IntPtr ftHandle;
                System.Text.StringBuilder ftSerial = new System.Text.StringBuilder(128);
                ftResult = CFT232RPInvoke.FT_GetDeviceInfoDetail(i, out ftFlags, out ftId, out ftLocId, out ftType, ftSerial, ftDescription, out ftHandle);
                if ((ftResult == CFT232RPInvoke.FT_STATUS.FT_OK) && (ftDescription.ToString().ToUpper() == "IXRIRIO USB DEVICE"))
                {
                  USBPorts.Add("USB" + usbcount.ToString());
                  usbcount++;
                }
              }
            }
          }
          catch
          { }

          {
            bool emulatorenable = false;
            // The emulator entries depend only on whether this registry key exists; its values are
            // not read.
            rkMyKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\IXRIRIO AG\SDE");
            if (rkMyKey != null)
            {
              emulatorenable = true;
              rkMyKey.Close();
            }
            // The fallback text is discarded. The result lists USB ports first, then COM numbers,
            // then optionally EMULATOR0 through EMULATOR9, separated by spaces; for example, "USB0
            // 3 12".
            ret = "";
            foreach (string usbPort in USBPorts)
              ret = ret + usbPort + " ";
            for (int i = 0; i < comPorts.Count; i++)
              ret = ret + comPorts[i].ToString() + " ";

            if (emulatorenable)
              for (int i = 0; i < 10; i++)
                ret = ret + "EMULATOR" + i.ToString() + " ";

            // Trim removes the trailing separator. With no ports and no emulator, the result is an
            // empty string.
            return ret.Trim();
          }
        }
      }
    }
  }
}
