using System;
using System.Collections;
using System.Security.Permissions;
using System.Threading;

namespace IXRIRIO.SSPSCM_CS
{
    /// <summary>
    /// This Class contains the methods run by the communication
    /// thread of CSSP_SCM.
    /// </summary>
    /// <version version="1.1.5">Same as CSSP-Version</version>
    internal class CListThread : IXRIRIO.PureBaseTools.CMyWorkerThread
    {
        /// <summary>
        /// Busy bit in the status byte returned by the device
        /// </summary>
        private const byte BUSYBITMASK = 32;

        /// <summary>
        /// A Reference to the CSSP class.
        /// </summary>
        private CSSP m_pSSP;

        #region variables for new threading
        //AutoResetEvent Declarations on Module Level
        private AutoResetEvent m_IncommingActionEvent = new AutoResetEvent(false);

        private AutoResetEvent m_resultEvent = new AutoResetEvent(false);
        private AutoResetEvent m_ThreadIdleEvent = new AutoResetEvent(false);

        private ArrayList m_ItemArray = new ArrayList();
        private ArrayList m_DataArray = new ArrayList();
        private ArrayList m_ResultArray = new ArrayList();
        private ArrayList m_TimeArray = new ArrayList();

        private ArrayList m_readedCacheLines = new ArrayList();
        private ArrayList m_readedCacheLinesTimes = new ArrayList();

        private volatile bool m_bInuse = false;
        private volatile bool m_bIsDeviceConnected = false;

        private enum TCommand
        {
            CommandIdle = 0,
            CommandReadList = 1,
            CommandWriteList = 2,
            CommandIsDeviceConnected = 3,
        }

        private volatile TCommand m_nCommand = TCommand.CommandIdle;
        private volatile TCommand m_nLastCommand = TCommand.CommandIdle;
        #endregion

        #region cyclic queue
        private CCyclicQueue m_CyclicQueue = new CCyclicQueue();
        #endregion

        #region error infos
        /// <summary>
        /// Last error that has occured (for GetLastError returned exception)
        /// </summary>
        private volatile IXRIRIO.CommunicationUtils.CGetLastErrorException m_lastError = null;

        /// <summary>
        /// Item dependent error infos
        /// </summary>
        private Hashtable m_ItemErrorHashTable = new Hashtable();

        /// <summary>
        /// Set an item dependent error info
        /// Global CGetLastError error info should also
        /// be set
        /// </summary>
        /// <param name="ex"></param>
        /// <param name="a_nItem"></param>
        private void setLastError(IXRIRIO.CommunicationUtils.CGetLastErrorException ex, int a_nItem)
        {
            setLastError(ex, a_nItem.ToString());
        }

        /// <summary>
        /// Set an error for all items belonging to the given 
        /// CacheLine
        /// Global CGetLastError error info 
        /// should also be set
        /// </summary>
        /// <param name="ex"></param>
        /// <param name="a_nCacheLine"></param>
        private void setLastErrorCacheLine(IXRIRIO.CommunicationUtils.CGetLastErrorException ex, int a_nCacheLine)
        {
            // set errors for all items
            int[] ItemIdentifiers = this.m_pSSP.translateCacheLineToItems(a_nCacheLine);
            foreach (int item in ItemIdentifiers)
            {
                setLastError(ex, item);
            }
        }

        /// <summary>
        /// Set an item dependent error info
        /// Global CGetLastError error info should also
        /// be set
        /// </summary>
        /// <param name="ex"></param>
        /// <param name="a_strItem"></param>
        private void setLastError(IXRIRIO.CommunicationUtils.CGetLastErrorException ex, string a_strItem)
        {
            if (a_strItem != null)
            {
                lock (this.m_ItemErrorHashTable.SyncRoot)
                {
                    if (this.m_ItemErrorHashTable.ContainsKey(a_strItem))
                    {
                        this.m_ItemErrorHashTable.Remove(a_strItem);
                    }
                    this.m_ItemErrorHashTable.Add(a_strItem, ex);
                }
            }
            this.m_lastError = ex;
        }
        #endregion

        /// <summary>
        /// A Public Constructor, there si no use for it at the moment.
        /// </summary>
        public CListThread()
        {
        }

        /// <summary>
        /// Returns the name of the thread.
        /// </summary>
        /// <returns></returns>
        public override string getThreadName()
        {
            return "CListThread";
        }

        /// <summary>
        /// (STOPS the worker thread)
        /// </summary>
        public override void stopThread()
        {
            base.stopThread();
            m_IncommingActionEvent.Set();
        }

        protected override int workerMain()
        {
            try
            {
                while (!m_bTerminate)
                {
                    switch (this.m_nCommand)
                    {
                        case TCommand.CommandReadList:
                            m_pSSP.getSerialSSP().getLog().addLogLine("thread_ReadList begin", 1);
                            this.thread_ReadList();
                            m_pSSP.getSerialSSP().getLog().addLogLine("thread_ReadList end", 1);
                            m_nCommand = TCommand.CommandIdle;
                            m_ThreadIdleEvent.Set();
                            m_bInuse = false;
                            break;
                        case TCommand.CommandWriteList:
                            m_pSSP.getSerialSSP().getLog().addLogLine("thread_WriteList begin", 1);
                            this.thread_WriteList();
                            m_pSSP.getSerialSSP().getLog().addLogLine("thread_WriteList end", 1);
                            m_nCommand = TCommand.CommandIdle;
                            m_ThreadIdleEvent.Set();
                            m_bInuse = false;
                            break;
                        case TCommand.CommandIsDeviceConnected:
                            m_pSSP.getSerialSSP().getLog().addLogLine("thread_IsDeviceConnected begin", 1);
                            this.thread_IsDeviceConnected();
                            m_pSSP.getSerialSSP().getLog().addLogLine("thread_IsDeviceConnected end", 1);
                            m_nCommand = TCommand.CommandIdle;
                            m_ThreadIdleEvent.Set();
                            m_bInuse = false;
                            break;
                        case TCommand.CommandIdle:
                            m_pSSP.getSerialSSP().getLog().addLogLine("thread_CyclicExecute begin", 1);
                            this.thread_CyclicExecute();
                            m_pSSP.getSerialSSP().getLog().addLogLine("thread_CyclicExecute end", 1);
                            Thread.Sleep(0);
                            break;
                    }
                }
            }
            finally
            {
                m_nCommand = TCommand.CommandIdle;
                m_ThreadIdleEvent.Set();
            }
            return 0;
        }

		/// <summary>
		/// This function is called by the CSSP class to send a command to the thread.
		/// The thread will read a list of items and will return the results and the
		/// timestamps for each item.
		/// </summary>
		/// <param name="a_strItems">string[] of Items to read</param>
		public void readItemListWithTime(string[] a_strItems)
		{
			this.m_bInuse = true;

            if (this.m_pSSP.monitorThread != null)
            {
                this.m_pSSP.monitorThread.addQueue(new CQueueDataset(false, false, a_strItems));
            }

            int ItemCount = a_strItems.Length;

            CStatusRead pResult = new CStatusRead();
            pResult.Value = 0;
            pResult.error = true;
            pResult.asyncNotReady = true;

            // wait until a previous command has finished using the buffers
            while (this.m_nCommand != TCommand.CommandIdle)
            {
                m_ThreadIdleEvent.WaitOne(200, false);
            }

            // reset internal buffers for list reading
            this.m_ItemArray.Clear();
            this.m_DataArray.Clear();
            this.m_ResultArray.Clear();
            this.m_TimeArray.Clear();
            
            this.m_ItemArray.Capacity = ItemCount;
            this.m_DataArray.Capacity = ItemCount;
            this.m_ResultArray.Capacity = ItemCount;
            this.m_TimeArray.Capacity = ItemCount;

            // commit all requests to thread
            for (int count = 0; count < ItemCount; count++)
            {
                // transform requested Item Strings to item ints
                try
                {
                    this.m_ItemArray.Add(Convert.ToInt32(a_strItems[count]));
                }
                catch
                {
                    // cleanup internal buffers for list reading
                    this.m_ItemArray.Clear();
                    this.m_DataArray.Clear();
                    this.m_ResultArray.Clear();
                    this.m_TimeArray.Clear();

                    this.m_bInuse = false;
                    setLastError(new IXRIRIO.CommunicationUtils.Exceptions.CUnknownItemException(this), a_strItems[count]);
                    throw new IXRIRIO.CommunicationUtils.Exceptions.CUnknownItemException(this);
                }

                this.m_ResultArray.Add(pResult.Value);
                this.m_DataArray.Add("");
                this.m_TimeArray.Add(0);
            }                

			// wait until thread finished if called before with
            // a blocking thread call
            while (this.m_nCommand != TCommand.CommandIdle)
            {
                m_ThreadIdleEvent.WaitOne(200, false);
            }     

        	m_nCommand = TCommand.CommandReadList;

            this.m_nLastCommand = TCommand.CommandReadList;
			// execute commands
			m_IncommingActionEvent.Set();
		}

        /// <summary>
        /// Get result of the sent read command to the thread. The thread will
        /// return a string array of data and one of timestamps and one representing
        /// the result of the read action.
        /// Read these values from the thread memory!
        /// Do not call before thread execution finished!
        /// </summary>
        /// <param name="a_strData">Item data (strings)</param>
        /// <param name="a_nTimeStamps">Timestamps</param>
        /// <param name="a_nResults">Read results (bit fields)</param>
        public void readResult(out string[] a_strData, out int[] a_nTimeStamps, out byte[] a_nResults)
        {
            if (this.m_nLastCommand != TCommand.CommandReadList) throw new IXRIRIO.CommunicationUtils.Exceptions.CReadResultNotAllowedException(this);
            
            a_strData = new string[this.m_ItemArray.Count];
            a_nTimeStamps = new int[this.m_ItemArray.Count];
            a_nResults = new byte[this.m_ItemArray.Count];

            for (int count = 0; count < this.m_ItemArray.Count; count++)
            {
                a_strData[count] = (string)this.m_DataArray[count];
                a_nResults[count] = (byte)this.m_ResultArray[count];
                a_nTimeStamps[count] = (int)this.m_TimeArray[count];
            }

            if (this.m_pSSP.monitorThread != null)
            {
                ArrayList AsyncNotReadItems = new ArrayList();
                for (int count = 0; count < this.m_ItemArray.Count; count++)
                {
                    CStatusRead ReadResult = new CStatusRead();
                    ReadResult.Value = a_nResults[count];
                    if (ReadResult.asyncNotReady == true)
                    {
                        // item will be added, because it was not readable due to non ready data
                        AsyncNotReadItems.Add(this.m_ItemArray[count].ToString());
                    }
                }
                this.m_pSSP.monitorThread.addQueue(new CQueueDataset(false, false, (string[])AsyncNotReadItems.ToArray(typeof(string))));
            }
        }

        /// <summary>
        /// This function is called by the CSSP class to send a command to the thread.
        /// The thread will write a list of items
        /// </summary>
        /// <param name="a_strItems">string[] of Items to write</param>
        /// <param name="a_strData">string[] data to write</param>
        public void writeItemListAsync(string[] a_strItems, string[] a_strData)
        {
            this.m_bInuse = true;

            if (this.m_pSSP.monitorThread != null)
            {
                this.m_pSSP.monitorThread.addQueue(new CQueueDataset(true, false, a_strItems));
            }

            // internal information for bit code
            CStatusWrite pResult = new CStatusWrite();
            pResult.Value = 0;
            pResult.error = true;
            pResult.asyncNotReady = true;

            int ItemCount = a_strItems.Length;

            // wait until a previous command has finished using the buffers
            while (this.m_nCommand != TCommand.CommandIdle)
            {
                m_ThreadIdleEvent.WaitOne(200, false);
            }

            // reset internal buffers for list writing
            this.m_ItemArray.Clear();
            this.m_DataArray.Clear();
            this.m_ResultArray.Clear();

            this.m_ItemArray.Capacity = ItemCount;
            this.m_DataArray.Capacity = ItemCount;
            this.m_ResultArray.Capacity = ItemCount;

            // commit all requests to thread
            for (int count = 0; count < ItemCount; count++)
            {
                // transform requested Item Strings to item ints
                try
                {
                    this.m_ItemArray.Add(Convert.ToInt32(a_strItems[count]));
                }
                catch (Exception)
                {
                    this.m_bInuse = false;
                    // cleanup internal buffers for list writing
                    this.m_ItemArray.Clear();
                    this.m_DataArray.Clear();
                    this.m_ResultArray.Clear();
                    setLastError(new IXRIRIO.CommunicationUtils.Exceptions.CUnknownItemException(this), a_strItems[count]);
                    throw new IXRIRIO.CommunicationUtils.Exceptions.CUnknownItemException(this);
                }

                this.m_ResultArray.Add(pResult.Value);
                this.m_DataArray.Add(a_strData[count]);
            }            

            // wait until thread finished if called before with
            // a blocking thread call
            while (this.m_nCommand != TCommand.CommandIdle)
            {
                m_ThreadIdleEvent.WaitOne(200, false);
            }

            // execute commands
            m_nCommand = TCommand.CommandWriteList;

			this.m_nLastCommand = TCommand.CommandWriteList;

            m_IncommingActionEvent.Set();
        }

        /// <summary>
        /// Get result of the sent write command to the thread. 
        /// Read these values from the thread memory
        /// Do not call before thread execution finished!
        /// </summary>
        /// <param name="a_nResults"></param>
        public void writeResult(out byte[] a_nResults)
        {
            if (this.m_nLastCommand != TCommand.CommandWriteList) throw new IXRIRIO.CommunicationUtils.Exceptions.CWriteResultNotAllowedException(this);

            a_nResults = new byte[this.m_ItemArray.Count];
            for (int count = 0; count < this.m_ItemArray.Count; count++)
            {
                a_nResults[count] = (byte)this.m_ResultArray[count];
            }

            if (this.m_pSSP.monitorThread != null)
            {
                ArrayList BusyItems = new ArrayList();
                for (int count = 0; count < this.m_ItemArray.Count; count++)
                {
                    CStatusWrite WriteResult = new CStatusWrite();
                    WriteResult.Value = a_nResults[count];
                    if (WriteResult.asyncNotReady == true)
                    {
                        BusyItems.Add(this.m_ItemArray[count].ToString());
                    }
                }
                this.m_pSSP.monitorThread.addQueue(new CQueueDataset(true, false, (string[])BusyItems.ToArray(typeof(string))));
            }
        }


        /// <summary>
        /// Set a cyclic queue for cyclic reading
        /// </summary>
        /// <param name="a_nCount"></param>
        /// <param name="a_pItems"></param>
        public void setCyclicQueue(int a_nCount, System.Array a_pItems)
        {
            // start worker thread if not alraedy done
            this.m_IncommingActionEvent.Set();

            this.m_CyclicQueue.cyclicQueueLock();
            try
			{
                try
                {
                    this.m_CyclicQueue.setCyclicQueue(a_nCount, a_pItems);
                }
                catch (IXRIRIO.CommunicationUtils.CGetLastErrorException ex)
                {
                    setLastError(ex, null);
                    throw ex;
                }
				// reinitialise cyclic read
                this.m_readedCacheLines.Clear();
                this.m_readedCacheLinesTimes.Clear();
			}
            finally
            {
                this.m_CyclicQueue.cyclicQueueUnlock();
            }
            
            // start worker thread
            this.m_IncommingActionEvent.Set();
        }

        /// <summary>
        /// fill in the values which were asynchronously read in the cyclic queue
        /// during idle times from the communication thread
        /// </summary>
        /// <param name="a_strData"></param>
        /// <param name="a_nTimeStamps"></param>
        /// <param name="a_nResults"></param>
        public void fillCyclicQueue(out string[] a_strData, out int[] a_nTimeStamps, out byte[] a_nResults)
        {
            this.m_CyclicQueue.cyclicQueueLock();

            ArrayList strData;
            ArrayList nResults;
            ArrayList nTimeStamps;

            this.m_CyclicQueue.getCyclicQueue(out strData, out nResults, out nTimeStamps);
            // return strData, nTimeStamps and nResults
            a_strData = new string[strData.Count];
            a_nTimeStamps = new int[strData.Count];
            a_nResults = new byte[strData.Count];
            for (int count = 0; count < a_strData.Length; count++)
            {
                a_strData[count] = (string)strData[count];
                a_nTimeStamps[count] = (int)nTimeStamps[count];
                a_nResults[count] = (byte)nResults[count];
                nResults[count] = (byte)0;
            }

            this.m_CyclicQueue.cyclicQueueUnlock();
        }


        /// <summary>
        /// Check wether the device is responding to actions
        /// </summary>
        public bool isDeviceConnected()
        {
            // wait until thread finished if called before with
            // a blocking thread call
            while (this.m_bInuse)
            {
                Thread.Sleep(20);
            }
            this.m_bInuse = true;
            
            while (this.m_nCommand != TCommand.CommandIdle)
            {
                m_ThreadIdleEvent.WaitOne(200, false);
            }

            m_nCommand = TCommand.CommandIsDeviceConnected;

            this.m_nLastCommand = TCommand.CommandIsDeviceConnected;
            // execute commands
            m_IncommingActionEvent.Set();

            while (this.m_bInuse)
            {
                Thread.Sleep(20);
            }
            return this.m_bIsDeviceConnected;
        }

        /// <summary>
        /// Get the last error that has occured
        /// </summary>
        public IXRIRIO.CommunicationUtils.CGetLastErrorException getLastError()
        {
            return this.m_lastError;
        }

        /// <summary>
        /// Set a reference to the host object
        /// </summary>
        /// <param name="a_pSSP"></param>
        public void setSSP(CSSP a_pSSP)
        {
            this.m_pSSP = a_pSSP;
        }

        internal IXRIRIO.CommunicationUtils.CGetLastErrorException getLastItemError(string a_strItem)
        {
            return ((IXRIRIO.CommunicationUtils.CGetLastErrorException)this.m_ItemErrorHashTable[a_strItem]);
        }

        /// <summary>
        /// Get the readResultEvent
        /// </summary>
        public AutoResetEvent resultEvent
        {
            get { return m_resultEvent; }
        }

        #region thread handling methods
        
        /// <summary>
        /// Do the actions that are needed for execute the commands
        /// </summary>
        private void thread_ReadList()
        {
            // buffer read cache lines for doing the reads fast
            ArrayList ReadCacheLines = new ArrayList();
            
            // iterate over all items 
            for (int count = 0; count < this.m_ItemArray.Count; count++)
            {		
                IXRIRIO.CommunicationUtils.CGetLastErrorException ex = null;
                
                // get current Item to read
                int CurrentItem = (int)this.m_ItemArray[count];

                CStatusRead CurrentResult = new CStatusRead();
                CurrentResult.Value = 0;
                CurrentResult.newRead = true;

                if (m_pSSP.isConnected == false)
                {
                    CurrentResult.error = true;
                    CurrentResult.notConnected = true;
                    this.m_ResultArray[count] = CurrentResult.Value;
                    this.m_TimeArray[count] = (int)IXRIRIO.PureBaseTools.CPerformanceCounter.getAbsoluteMS();
                    this.m_resultEvent.Set();
                    continue;
                }

                // translate item to cacheLine                    
                int LineToRead = this.m_pSSP.translateItemToCacheLine(CurrentItem);
                if (LineToRead < 0)
                {
                    // there seems to be an error in the ssp-tab file                        
                    // unknown item (item not found in ssp-tab file)
                    CurrentResult.error = true;
                    this.m_ResultArray[count] = CurrentResult.Value;
                    this.m_TimeArray[count] = (int)IXRIRIO.PureBaseTools.CPerformanceCounter.getAbsoluteMS();

                    setLastError(new IXRIRIO.CommunicationUtils.Exceptions.CUnknownItemException(this), CurrentItem);
                    this.m_resultEvent.Set();
                    continue;
                }

                // buffer of read CacheLines                                
                bool LineAlreadyRead = false;
                for (int read = 0; read < ReadCacheLines.Count; read++)
                {
                    if ((int)ReadCacheLines[read] == LineToRead)
                    {
                        LineAlreadyRead = true;
                        break;
                    }
                }
                if (!LineAlreadyRead)
                {
                    int retryCount = 0;
                    int retryBusyCount = 0;
                    // ByteCodeRead
                    byte readResultCodeRead = (byte)1;
                    
                    // try the POWER-1000 until he is available
                    // give him some time, if he is busy
                    try
                    {
                        do
                        {
                            this.m_pSSP.readFromDeviceToCache(LineToRead, out readResultCodeRead);

                            CurrentResult.Value = readResultCodeRead;
                            CurrentResult.newRead = true;

                            if (CurrentResult.error == false)
                            {
                                // no error return immediately
                                break;
                            }
                            else if ((CurrentResult.Value & BUSYBITMASK) == BUSYBITMASK)
                            {
                                // device busy increase retryBusyCount
                                retryBusyCount++;
                                this.m_pSSP.getSerialSSP().sleepUs(this.m_pSSP.busyWait * 1000);
                            }
                            else
                            {
                                // other error increase retrycount
                                retryCount++;
                            }
                        } while ((retryCount < this.m_pSSP.timeoutRetries) && (retryBusyCount < this.m_pSSP.busyRetries));
                    }
                    catch (IXRIRIO.CommunicationUtils.CGetLastErrorException ex2)
                    {
                        ex = ex2;
                        readResultCodeRead = (byte)1;
                    }
                    
                    CurrentResult.Value = readResultCodeRead;
                    CurrentResult.newRead = true;

                    if ((CurrentResult.Value & BUSYBITMASK) == BUSYBITMASK)
                    {
                        CurrentResult.Value = (byte)((int)CurrentResult.Value & ~BUSYBITMASK);
                        ex = new IXRIRIO.CommunicationUtils.Exceptions.CBusyException(this);
                    }
                    if (ex != null)
                    {
                        setLastError(ex, CurrentItem);
                    }

                    if ((readResultCodeRead != 0) || (ex != null))
                    {
                        CurrentResult.error = true;
                        this.m_ResultArray[count] = CurrentResult.Value;
                        this.m_resultEvent.Set();
                        // an error occured, so continue immediately;
                        continue;
                    }
                    ReadCacheLines.Add(LineToRead);
                }

                // read item from cacheLine
                string strData;
                try
                {
                    strData = this.m_pSSP.readCacheData(CurrentItem);
                }
                catch (IXRIRIO.CommunicationUtils.CGetLastErrorException ex2)
                {
                    setLastError(ex2, CurrentItem);
                    CurrentResult.error = true;
                    this.m_ResultArray[count] = CurrentResult.Value;
                    this.m_resultEvent.Set();
                    continue;
                }

                // store the result
                this.m_TimeArray[count] = (int)IXRIRIO.PureBaseTools.CPerformanceCounter.getAbsoluteMS();
                this.m_ResultArray[count] = CurrentResult.Value;
                this.m_DataArray[count] = strData;
                this.m_resultEvent.Set();
            }
        }


        private void thread_WriteList()
        {
            // buffer write cache lines and their data masks
            ArrayList WriteCacheLines = new ArrayList();
            ArrayList WriteCacheLinesDataMask = new ArrayList();

            // find all cache lines, which are affected by the request
            // and buffer them: WriteCacheLines and WriteCacheLineDataMask

            // outer loop over all items
            int item, cacheLine;
            CStatusWrite pSmallResult;
            bool found;
            int index;
            // loop for buffering all cachlines and initial data masks
            for (item = 0; item < this.m_ItemArray.Count; item++)
            {
                // translate item to cacheLine                    
                cacheLine = this.m_pSSP.translateItemToCacheLine((int)this.m_ItemArray[item]);
                if (cacheLine < 0)
                {
                    // there seems to be an error in the ssp-tab file                        
                    // unknown item (item not found in ssp-tab file)
                    pSmallResult = new CStatusWrite();
                    setLastError(new IXRIRIO.CommunicationUtils.Exceptions.CUnknownItemException(this), (int)this.m_ItemArray[item]);
                    pSmallResult.Value = 0;
                    pSmallResult.error = true;
                    this.m_ResultArray[item] = pSmallResult.Value;
                    this.m_resultEvent.Set();
                    continue;
                }

                                    
                found = false;
                // buffer cacheLines only one time because two items
                // might have the same cacheLine
                for (index = 0; index < WriteCacheLines.Count; index++)
                {
                    if ((int)WriteCacheLines[index] == cacheLine)
                    {
                        found = true;
                        break;
                    }
                }
                if (found == false)
                {
                    WriteCacheLines.Add(cacheLine);
                    WriteCacheLinesDataMask.Add((byte)0x00);
                }                                    
            }

            //
            //  NOTE!!!: The data mask is made for a cachline which is 
            //  part of a structure (e.g. for QWORDs some of the Bytes 
            //  will not be available in item map of es2600.tab!
            //
            // So in this case a read operation in the whole structure is needed
            // because it is transfered as a block       
            // we do not need to complete the data mask that way we
            // we read the cacheline to fill in the whole structure
            //
            // buffer read cache lines for doing the reads fast
            bool[] WriteCacheLineIsPartOfStructure = new bool[WriteCacheLines.Count];

            // loop for deciding, which cachlines might be not complete filled with items.
            // read the cache line if they are structure cachlines ( SetFloat cycleTime)
            for (int i = 0; i < WriteCacheLines.Count; i++)
            {
                int WriteCacheLine = (int)WriteCacheLines[i];
                if (this.m_pSSP.isItemPartOfStructure(WriteCacheLine))
                {
                    WriteCacheLineIsPartOfStructure[i] = false;
                    int cacheLineSize = this.m_pSSP.getCacheLineSize(WriteCacheLine);
                    if (cacheLineSize < 0)
                    {
                        WriteCacheLineIsPartOfStructure[i] = true;
                    }
                    else
                    {
                        // get datamask of all items belonging to the current structure	
                        bool[] newlyAddedItems = new bool[cacheLineSize];
                        for (int counter = 0; counter < cacheLineSize; counter++)
                        {
                            newlyAddedItems[counter] = false;
                        }

                        for (int count = 0; count < this.m_ItemArray.Count; count++)
                        {
                            this.m_pSSP.structureUsage((int)this.m_ItemArray[count], WriteCacheLine, ref newlyAddedItems);
                        }

                        // test, if there are items missing in newly added items
                        // read structure (cacheLine) in that case from device
                        for (int count = 0; count < cacheLineSize; count++)
                        {
                            if (newlyAddedItems[count] == false)
                            {
                                WriteCacheLineIsPartOfStructure[i] = true;
                                break;
                            }
                        }
                    }
                }
                else
                {
                    WriteCacheLineIsPartOfStructure[i] = false;
                }
            }

            // loop for reading all marked cachelines
            for (int i = 0; i < WriteCacheLines.Count; i++)
            {
                int WriteCacheLine = (int)WriteCacheLines[i];
                if (WriteCacheLineIsPartOfStructure[i])
                {
                    // Get read result infos from the communication returns
                    CStatusRead readResult = new CStatusRead();
                    readResult.Value = 0;         // all flags at 0

                    int retryCount = 0;
                    int retryBusyCount = 0;

                    IXRIRIO.CommunicationUtils.CGetLastErrorException ex = null;

                    // try the POWER-1000 until he is available
                    // give him some time, if he is busy
                    try
                    {
                        do
                        {
                            byte ResultCodeRead;
                            this.m_pSSP.readFromDeviceToCache(WriteCacheLine, out ResultCodeRead);
                        	readResult.Value = ResultCodeRead;

                        	if (readResult.error == false)
                            {
                                //no error! Finish read loop
                                break;
                            }
                            else if ((readResult.Value & BUSYBITMASK) == BUSYBITMASK)
                            {
                                // device busy increase retryBusyCount
                                retryBusyCount++;
                                this.m_pSSP.getSerialSSP().sleepUs(this.m_pSSP.busyWait * 1000);
                            }
                            else
                            {
                                // other error increase retrycount
                                retryCount++;
                            }
                        } while ((retryCount < this.m_pSSP.timeoutRetries) &&
                            (retryBusyCount < this.m_pSSP.busyRetries));
                    }
                    catch (IXRIRIO.CommunicationUtils.CGetLastErrorException ex2)
                    {
                        ex = ex2;
                    }

                    if (ex != null)
                    {
                        setLastErrorCacheLine(ex, WriteCacheLine);
                        readResult.error = true;
                    }

                    if (readResult.error)
                    {
                        if ((readResult.Value & BUSYBITMASK) == BUSYBITMASK)
                        {
                            readResult.Value = (byte)((int)readResult.Value & (~BUSYBITMASK));
                            setLastErrorCacheLine(new IXRIRIO.CommunicationUtils.Exceptions.CBusyException(this), WriteCacheLine);
                        }

                        // set error flags for all items concerned
                        for (item = 0; item < this.m_ItemArray.Count; item++)
                        {
                            int identCacheLine = this.m_pSSP.translateItemToCacheLine((int)this.m_ItemArray[item]);
                            if (identCacheLine == WriteCacheLine)
                            {
                                this.m_ResultArray[item] = readResult.Value;
                            }
                        }

                        // set flag in cacheLine because rest of values
                        // in CyclicQueue are not allowed
                        WriteCacheLinesDataMask[i] = readResult.Value;
                    }
                }
            }

            //////////////////////////////////////////////////////
            // write all specified items (e.g. not the whole cacheLine)
            int ItemCount = this.m_ItemArray.Count;
            for (item = 0; item < ItemCount; item++)
            {
                CStatusWrite writeStatus = new CStatusWrite();
                writeStatus.Value = 0;         // all flags at 0
                writeStatus.error = true;
                writeStatus.asyncNotReady = true;

                IXRIRIO.CommunicationUtils.CGetLastErrorException ex = null;

                if ((byte)this.m_ResultArray[item] != writeStatus.Value)
                {
                    this.m_resultEvent.Set();
                    continue;
                }
                
                // write Data to cache
                try
                {
                    this.m_pSSP.writeCacheData((int)this.m_ItemArray[item], (string)this.m_DataArray[item]);
                }
                catch (IXRIRIO.CommunicationUtils.CGetLastErrorException ex1)
                {
                    ex = ex1;
                }
                if (ex != null)
                {
                    int CacheLine = this.m_pSSP.translateItemToCacheLine((int)this.m_ItemArray[item]);
                    
                    int writeCacheLine = -1;
                    for (int cats = 0; cats < WriteCacheLines.Count; cats++)
                    {
                        if ((int)WriteCacheLines[cats] == CacheLine)
                        {
                            writeCacheLine = cats;
                            break;
                        }
                    }
                    
                    // Some error occured during the writing
                    setLastErrorCacheLine(ex, CacheLine);
                    
                    writeStatus.Value = 0;         // all flags at 0
                    writeStatus.error = true;
                    
                    // set error flags for all items concerned
                    for (int itemCt = 0; itemCt < ItemCount; itemCt++)
                    {
                        int identCacheLine = this.m_pSSP.translateItemToCacheLine((int)this.m_ItemArray[itemCt]);
                        if (identCacheLine == CacheLine)
                        {
                            this.m_ResultArray[itemCt] = writeStatus.Value;
                        }
                    }
                    
                    // set flag in cacheLine because rest of values
                    // in CyclicQueue are not allowed
                    WriteCacheLinesDataMask[writeCacheLine] = writeStatus.Value;

                    this.m_CyclicQueue.restart();
                    continue;
                }
            }

            /////////////////////////////////////////////
            // patch cacheLines back into device
            // only if nobody set a bit mask in the
            // communciation lists above
            for (int wc = 0; wc < WriteCacheLines.Count; wc++)
            {
                if ((byte)WriteCacheLinesDataMask[wc] == 0)
                {
                    // get current write CacheLine
                    int WriteCacheLine = (int)WriteCacheLines[wc];
                    
                    int retryCount = 0;
                    int retryBusyCount = 0;
                    CStatusWrite writeStatus = new CStatusWrite();
                    
                    // try the POWER-1000 until he is available
                    // give him some time, if he is busy
                    do
                    {
                        IXRIRIO.CommunicationUtils.CGetLastErrorException ex = null;
                        try
                        {
                            long sta = IXRIRIO.PureBaseTools.CPerformanceCounter.getAbsoluteMS();
                            byte ws;
                            this.m_pSSP.writeFromCacheToDevice(WriteCacheLine, out ws);
                            long sto = IXRIRIO.PureBaseTools.CPerformanceCounter.getAbsoluteMS();
                            writeStatus.Value = ws;

                        }
                        catch (IXRIRIO.CommunicationUtils.CGetLastErrorException ex2)
                        {
                            ex = ex2;
                            writeStatus.Value = 0;
                            writeStatus.error = true;
                        }

                        if (ex != null)
                        {
                            CStatusWrite errorStatus = new CStatusWrite();
                            errorStatus.Value = 0;         // all flags at 0
                            errorStatus.error = true;
                            for (int c = 0; c < ItemCount; c++)
                            {
                                int tmpCacheLine = this.m_pSSP.translateItemToCacheLine((int)this.m_ItemArray[c]);
                                if (tmpCacheLine == WriteCacheLine)
                                {
                                    this.m_ResultArray[c] = errorStatus.Value;
                                }
                            }
                            setLastErrorCacheLine(ex, WriteCacheLine);

                            //Restart because a Problem occured...
                            this.m_CyclicQueue.restart();
                            break;
                        }

                        if (writeStatus.error == false)
                        {
                            //no Error => break!
                            break;
                        }
                        else if (writeStatus.busy)
                        {
                            //Device busy
                            retryBusyCount++;
                            this.m_pSSP.getSerialSSP().sleepUs(this.m_pSSP.busyWait * 1000);
                        }
                        else
                        {
                            //Other Error
                            retryCount++;
                        }
                    }
                    while ((retryCount < this.m_pSSP.timeoutRetries) && (retryBusyCount < this.m_pSSP.busyRetries));

                    if (writeStatus.busy)
                    {
                        writeStatus.busy = false;
                        setLastErrorCacheLine(new IXRIRIO.CommunicationUtils.Exceptions.CBusyException(this), WriteCacheLine);
                    }

                    for (int itemCt = 0; itemCt < ItemCount; itemCt++)
                    {
                        int identCacheLine = this.m_pSSP.translateItemToCacheLine((int)this.m_ItemArray[itemCt]);
                        if (identCacheLine == WriteCacheLine)
                        {
                            this.m_ResultArray[itemCt] = writeStatus.Value;
                        }
                    }

                    this.m_resultEvent.Set();
                }
            }
        }

       
        private void thread_CyclicExecute()
        {
            if (this.m_CyclicQueue.getSize() == 0)
            {
                // wait for incomming actions
                m_IncommingActionEvent.WaitOne();
                return;
            }
            
            // lock until value is read;
            this.m_CyclicQueue.cyclicQueueLock();
            try
            {
                IXRIRIO.CommunicationUtils.CGetLastErrorException ex = null;

                if (this.m_CyclicQueue.getSize() == 0)
                {
                    //Safety
                    return;
                }
                
                // get current Item to read
                int CurrentItem = this.m_CyclicQueue.getItem();

                // Get read result infos from the communication returns
                CStatusRead CurrentResult = new CStatusRead();
                CurrentResult.Value = 0;         // all flags at 0
                CurrentResult.newRead = true;

                if (m_pSSP.isConnected == false)
                {
                    CurrentResult.error = true;
                    CurrentResult.notConnected = true;
                    this.m_CyclicQueue.setResult("",
                        CurrentResult.Value,
                        (int)IXRIRIO.PureBaseTools.CPerformanceCounter.getAbsoluteMS());
                    this.m_CyclicQueue.moveNext();
                    this.m_resultEvent.Set();
                    Thread.Sleep(100);
                    return;
                }

                // translate item to cacheLine                    
                int LineToRead = this.m_pSSP.translateItemToCacheLine(CurrentItem);
                if (LineToRead < 0)
                {
                    // there seems to be an error in the ssp-tab file   
                    // unknown item (item not found in ssp-tab file)
                    CurrentResult.error = true;
                    setLastError(new IXRIRIO.CommunicationUtils.Exceptions.CUnknownItemException(this), CurrentItem);
                    this.m_CyclicQueue.setResult("",
                        CurrentResult.Value,
                        (int)IXRIRIO.PureBaseTools.CPerformanceCounter.getAbsoluteMS());
                    this.m_CyclicQueue.moveNext();
                    this.m_resultEvent.Set();
                    return;
                }

                // initialize times if a new cyclic queue definition was set
                if (this.m_CyclicQueue.needRestart())
                {
                    this.m_readedCacheLines.Clear();
                    this.m_readedCacheLinesTimes.Clear();
                    // just read the first Item. If seems to be more intuitive, to get 
                    // the values from the queue as soon as possible...
                }

                // check if data is up to date
                bool found = false;
                int time = 0;
                
                for (int index = 0; index < this.m_readedCacheLines.Count; index++)
                {
                    if ((int)this.m_readedCacheLines[index] == LineToRead)
                    {
                        found = true;
                        time = (int)this.m_readedCacheLinesTimes[index];
                        break;
                    }
                }
                if (found == false)
                {
                    // read value and timestamp
                    int retryCount = 0;
                    int retryBusyCount = 0;

                    byte readResultCodeRead = 1;
                    
                    // try the POWER-1000 until he is available
                    // give him some time, if he is busy
                    do
                    {
                        try
                        {
                            this.m_pSSP.readFromDeviceToCache(LineToRead, out readResultCodeRead);
                        }
                        catch (IXRIRIO.CommunicationUtils.CGetLastErrorException ex2)
                        {
                            ex = ex2;
                        }
                        time = (int)IXRIRIO.PureBaseTools.CPerformanceCounter.getAbsoluteMS();

                        if (ex != null)
                        {
                            // error
                            break;
                        }

                        CurrentResult.Value = readResultCodeRead;
                        CurrentResult.newRead = true;

                        if (CurrentResult.error == false)
                        {
                            //no Error => Finish loop
                            break;
                        }
                        else if ((CurrentResult.Value & BUSYBITMASK) == BUSYBITMASK)
                        {
                            // device busy increase retryBusyCount
                            retryBusyCount++;
                            this.m_pSSP.getSerialSSP().sleepUs(this.m_pSSP.busyWait * 1000);
                        }
                        else
                        {
                            // other error increase retrycount
                            retryCount++;
                        }


                    } while ((retryCount < this.m_pSSP.timeoutRetries) && (retryBusyCount < this.m_pSSP.busyRetries));

                    CurrentResult.Value = readResultCodeRead;
                    CurrentResult.newRead = true;

                    if ((CurrentResult.Value & BUSYBITMASK) == BUSYBITMASK)
                    {
                        //Remove the busy-bit from the status block
                        CurrentResult.Value = (byte)((int)CurrentResult.Value & (~BUSYBITMASK));
                        ex = new IXRIRIO.CommunicationUtils.Exceptions.CBusyException(this);
                    }
                    if (ex != null)
                    {
                        setLastErrorCacheLine(ex, LineToRead);
                    }

                    if ((readResultCodeRead != 0) || (ex != null))
                    {
                        CurrentResult.error = true;
                        this.m_CyclicQueue.setResult("",
                            CurrentResult.Value,
                            time);
                        this.m_CyclicQueue.moveNext();
                        Thread.Sleep(100);
                        return;
                    }
                    this.m_readedCacheLines.Add(LineToRead);
                    this.m_readedCacheLinesTimes.Add(time);
                }

                // read item from cacheLine
                string strData = "";
                try
                {
                    strData = this.m_pSSP.readCacheData(CurrentItem);
                }
                catch (IXRIRIO.CommunicationUtils.CGetLastErrorException ex2)
                {
                    ex = ex2;
                }
                if (ex != null)
                {
                    setLastErrorCacheLine(ex, LineToRead);
                    CurrentResult.error = true;
                    this.m_CyclicQueue.setResult("",
                        CurrentResult.Value,
                        time);
                    this.m_CyclicQueue.moveNext();
                    this.m_resultEvent.Set();
                    return;
                }

                this.m_CyclicQueue.setResult(strData, CurrentResult.Value, time);
                this.m_CyclicQueue.moveNext();
                this.m_resultEvent.Set();

            }
            finally
            {
                this.m_CyclicQueue.cyclicQueueUnlock();
            }
        }


        private void thread_IsDeviceConnected()
        {
            this.m_bIsDeviceConnected = false;
            int cacheitem = 0;
            byte resultCodeRead = 1;
            try
            {
                for (int i = 0; i < m_pSSP.isDeviceConnectedRetries; i++)
                {

                    cacheitem = m_pSSP.getAReadCacheLine();
                    m_pSSP.readFromDeviceToCache(cacheitem, out resultCodeRead);

                    if (resultCodeRead == 0)
                    {
                        // everything is ok
                        this.m_bIsDeviceConnected = true;
                        return;
                    }
                    else if ((resultCodeRead & BUSYBITMASK) == BUSYBITMASK)
                    {
                        // busy bit is set so it is everything ok, device is only busy
                        this.m_bIsDeviceConnected = true;
                        return;
                    }
                    else if (resultCodeRead == 5)
                    {
                        // illegal action on item, continue trying
                    }
                    else
                    {
                        // all other error codes indicate a device not connected
                        break;
                    }
                }
            }
            catch (IXRIRIO.CommunicationUtils.Exceptions.CIllegalActionForItemException)
            {
                // message sent fine and the device answered,
                // so the device is connected
                this.m_bIsDeviceConnected = true;
                return;
            }
            catch (IXRIRIO.CommunicationUtils.Exceptions.CUnknownCommandException)
            {
                // message sent fine and the device answered,
                // so the device is connected
                this.m_bIsDeviceConnected = true;
                return;
            }
            catch (IXRIRIO.CommunicationUtils.Exceptions.CIllegalAnswerFromDeviceException)
            {
                // message sent fine and the device answered,
                // so the device is connected
                this.m_bIsDeviceConnected = true;
                return;
            }
            catch (Exception)
            {
                this.m_bIsDeviceConnected = false;
                return;
            }
        }
        #endregion
    }
}
