/*
 * Runs a worker loop that serves HART item reads and writes through a CHartThread, either as
 * one-off asynchronous lists or as a repeating cyclic queue. Callers hand a list to
 * readItemListWithTimeAsync or writeItemListAsync, which wait until the worker is idle, rebuild
 * m_items and switch m_threadState; workerMain then processes that list item by item and falls
 * back to idle, where it steps through the cyclic queue set by setCyclicQueue. Results are
 * signalled through resultEvent and collected with readResult, writeResult or fillCyclicQueue,
 * while errors are kept per item name and as one last error. Adjacent items sharing the
 * static_variables. or enums. prefix are joined with ':' into one request and the reply is split
 * back over them.
 */
namespace IXRIRIO.HARTSCM2_CS
{
    using System;
    using System.Collections;
    using System.Threading;
    using CommunicationUtils;
    using PureBaseTools;

    /// <summary>
    /// Holds one item's name, data, result code, timestamp and position in the caller's array; an
    /// instance also serves as the comparer that orders entries by name.
    /// </summary>
    internal class CItemEntry : IComparer
    {
        public string strItem;
        public string strData;
        public byte nResult;
        public int nTimeStamp;
        /// <summary>
        /// Position in the caller's input array, used to put results back in the caller's order
        /// after m_items has been sorted.
        /// </summary>
        public int nIndex;

        public CItemEntry()
        {
            this.strItem = "";
            this.strData = "";
            this.nResult = 0;
            this.nTimeStamp = 0;
            this.nIndex = 0;
        }

        /// <summary>
        /// Orders by strItem with string.CompareTo, so names with a common prefix such as enums.
        /// end up next to each other; both arguments must be CItemEntry or the casts throw.
        /// </summary>
        public int Compare(object x, object y)
        {
            return ((CItemEntry) x).strItem.CompareTo(((CItemEntry) y).strItem);
        }
    }

    public class CListThread : CMyWorkerThread
    {
        /// <summary>
        /// Entries of the current asynchronous read or write; rebuilt only by the two async start
        /// methods, after the worker has gone idle.
        /// </summary>
        private readonly ArrayList m_items = new ArrayList();
        /// <summary>
        /// Maps an item name to the latest error recorded for it; entries are replaced but never
        /// removed in this class, so a name keeps its last error even after a later successful
        /// read.
        /// </summary>
        private readonly Hashtable m_itemErrors = new Hashtable();
        /// <summary>
        /// Wakes the worker early from its 250 ms idle waits when a new list or cyclic queue is
        /// set.
        /// </summary>
        private AutoResetEvent m_threadStateChangeEvent = new AutoResetEvent(false);
        /// <summary>
        /// Set after every item or batch processed, not once per list, so a waiter can wake while
        /// the rest of the list is still pending.
        /// </summary>
        private AutoResetEvent m_resultEvent = new AutoResetEvent(false);
        /// <summary>
        /// Set when the worker returns from an async job to idle, releasing a caller blocked in one
        /// of the async start methods.
        /// </summary>
        private AutoResetEvent m_ThreadStateNothing = new AutoResetEvent(false);
        private CGetLastErrorException m_lastError;
        private TThreadState m_threadState;
        /// <summary>
        /// Guards m_threadState between caller threads and the worker.
        /// </summary>
        private readonly object m_stateLock = new object();
        private CHartThread m_hartThread;
        private CCyclicQueue m_CyclicQueue = new CCyclicQueue();

        #region Constructor/Destructor

        /// <summary>
        /// Stores the HART thread that every read and write in this class is delegated to.
        /// </summary>
        public CListThread(CHartThread a_hartThread)
        {
            this.m_hartThread = a_hartThread;
        }

        #endregion

        #region Main worker function

        /// <summary>
        /// Loops until m_bTerminate is set; in the idle state each pass does one cyclic step, while
        /// an async state runs its whole list once and then returns to idle.
        /// </summary>
        protected override int workerMain()
        {
            while (!this.m_bTerminate)
            {
                switch (this.m_threadState)
                {
                    case TThreadState.nothing:
                        this.readCyclicInternal();
                        break;

                    case TThreadState.writeAsync:
                        this.writeAsyncInternal();
                        // The state is reset under the lock before signalling, so a caller that
                        // wakes and re-checks the state finds nothing.
                        lock (this.m_stateLock)
                        {
                            this.m_threadState = TThreadState.nothing;
                        }

                        this.m_ThreadStateNothing.Set();
                        break;

                    case TThreadState.readAsync:
                        this.readAsyncInternal();
                        lock (this.m_stateLock)
                        {
                            this.m_threadState = TThreadState.nothing;
                        }

                        this.m_ThreadStateNothing.Set();
                        break;

                    default:
                        throw new Exception("Unbekannter Zustand im ListThread");
                }
            }

            return 0;
        }

        #endregion

        #region Public interface

        /// <summary>
        /// Read a list of items from the monitor.
        /// This function returns immidiatley !!!
        /// You have to wait for an Event wich signals that reading is finished.
        /// Before you can call this function you must locked the list thread object.
        /// </summary>
        /// <param name="a_strItems">List of item names</param>
        public void readItemListWithTimeAsync(string[] a_strItems)
        {
            // Polls the state under the lock, waiting up to 200 ms per round on
            // m_ThreadStateNothing; the timeout bounds the delay if the signal was consumed before
            // this wait began.
            while (true)
            {
                bool bDoLoop;
                lock (this.m_stateLock)
                {
                    bDoLoop = this.m_threadState == TThreadState.nothing;
                }

                if (bDoLoop)
                {
                    break;
                }

                this.m_ThreadStateNothing.WaitOne(200, false);
            }

            // Rebuilding here does not race the worker, because in the idle state it only touches
            // the cyclic queue, not m_items.
            this.m_items.Clear();
            this.m_items.Capacity = a_strItems.Length;

            int nIndex = 0;
            foreach (string strItem in a_strItems)
            {
                CItemEntry entry = new CItemEntry();
                entry.nIndex = nIndex;
                entry.strItem = strItem;
                // Every entry starts with result code 9 until the worker writes the real result.
                entry.nResult = 9;
                this.m_items.Add(entry);
                nIndex++;
            }

            // Sorting puts same-prefix names side by side for batching while nIndex keeps the
            // caller's order; e.g. [enums.b, static_variables.x, enums.a] becomes enums.a (nIndex
            // 2), enums.b (nIndex 0), static_variables.x (nIndex 1).
            this.m_items.Sort(new CItemEntry());

            lock (this.m_stateLock)
            {
                this.m_threadState = TThreadState.readAsync;
            }

            // The state is switched before the event is set, so the woken worker picks up
            // readAsync on its next pass.
            this.m_threadStateChangeEvent.Set();
        }

        /// <summary>
        /// Write a list of items to the monitor.
        /// This function returns immidiatley !!!
        /// You have to wait for an Event wich signals that writing is finished.
        /// Before you can call this function you must locked the list thread object.
        /// </summary>
        /// <param name="a_strItems">List of item names</param>
        /// <param name="a_strData">List of some data</param>
        public void writeItemListAsync(string[] a_strItems, string[] a_strData)
        {
            while (true)
            {
                bool bDoLoop;
                lock (this.m_stateLock)
                {
                    bDoLoop = this.m_threadState == TThreadState.nothing;
                }

                if (bDoLoop)
                {
                    break;
                }

                this.m_ThreadStateNothing.WaitOne(200, false);
            }
            
            // Unlike the read path this list is not sorted, so writes reach the device in the
            // caller's order and are never batched.
            this.m_items.Clear();
            this.m_items.Capacity = a_strItems.Length;

            int nIndex = 0;
            foreach (string strItem in a_strItems)
            {
                CItemEntry entry = new CItemEntry();
                entry.nIndex = nIndex;
                entry.strItem = strItem;
                entry.nResult = 9;
                // a_strData must be at least as long as a_strItems, otherwise this index throws.
                entry.strData = a_strData[nIndex];
                this.m_items.Add(entry);
                nIndex++;
            }

            lock (this.m_stateLock)
            {
                this.m_threadState = TThreadState.writeAsync;
            }

            this.m_threadStateChangeEvent.Set();
        }

        /// <summary>
        /// Read the result of the asynchronous operation
        /// </summary>
        /// <param name="a_strData">this array is filled with data</param>
        /// <param name="a_nTimeStamps">this array is filled with timestamps</param>
        /// <param name="a_nResults">this array is filled with result codes</param>
        public void readResult(out string[] a_strData, out int[] a_nTimeStamps, out byte[] a_nResults)
        {
            // Arrays are sized from the current list and filled by nIndex, giving results in the
            // order the caller passed the names; each entry is read under its own lock to pair
            // with the worker's locked updates.
            a_strData = new string[this.m_items.Count];
            a_nTimeStamps = new int[this.m_items.Count];
            a_nResults = new byte[this.m_items.Count];

            foreach (CItemEntry entry in this.m_items)
            {
                lock (entry)
                {
                    a_strData[entry.nIndex] = entry.strData;
                    a_nTimeStamps[entry.nIndex] = entry.nTimeStamp;
                    a_nResults[entry.nIndex] = entry.nResult;
                }
            }
        }

        /// <summary>
        /// Read the result of a write operation
        /// </summary>
        /// <returns>array of result codes</returns>
        public byte[] writeResult()
        {
            // Returns one code per item in caller order; entries the worker has not reached yet
            // still show 9.
            byte[] a_nResults = new byte[this.m_items.Count];

            foreach (CItemEntry entry in this.m_items)
            {
                lock (entry)
                {
                    a_nResults[entry.nIndex] = entry.nResult;
                }
            }

            return a_nResults;
        }

        public string getLastItemError(string a_strItem, string a_strLanguage)
        {
            // Returns null when no error was ever stored for this name; otherwise renders the
            // stored exception in the requested language.
            var lastError = (CGetLastErrorException) this.m_itemErrors[a_strItem];
            if (lastError == null)
            {
                return null;
            }

            return lastError.ToString(a_strLanguage);
        }

        public CGetLastErrorException getLastError()
        {
            // Holds whichever error was stored last, from any item and any path, including the
            // cyclic reader.
            return this.m_lastError;
        }

        /// <summary>
        /// Configure the cyclic queue
        /// </summary>
        /// <param name="a_strItems">List of items</param>
        public void setCyclicQueue(string[] a_strItems)
        {
            // Replaces the queue contents under the queue's own lock, then wakes the worker so it
            // leaves an idle wait without the full 250 ms.
            this.m_CyclicQueue.cyclicQueueLock();
            try
            {
                this.m_CyclicQueue.setCyclicQueue(a_strItems); 
            }
            finally
            {
                this.m_CyclicQueue.cyclicQueueUnlock();
            }

            this.m_threadStateChangeEvent.Set();
        }

        /// <summary>
        /// Fill arrays with results
        /// </summary>
        /// <param name="a_strData">this array is filled with data</param>
        /// <param name="a_nTimeStamps">this array is filled with timestamps</param>
        /// <param name="a_nResults">this array is filled with result codes</param>
        public void fillCyclicQueue(out string[] a_strData, out int[] a_nTimeStamps, out byte[] a_nResults)
        {
            // Copies each queued entry into the arrays at its nIndex, so the entries must carry
            // indexes 0 to Count-1.
            this.m_CyclicQueue.cyclicQueueLock();
            try
            {
                ArrayList items;
                this.m_CyclicQueue.getCyclicQueue(out items);

                a_strData = new string[items.Count];
                a_nTimeStamps = new int[items.Count];
                a_nResults = new byte[items.Count];

                for (int i = 0; i < a_strData.Length; i++)
                {
                    CItemEntry entry = (CItemEntry) items[i];
                    a_strData[entry.nIndex] = entry.strData;
                    a_nTimeStamps[entry.nIndex] = entry.nTimeStamp;
                    a_nResults[entry.nIndex] = entry.nResult;
                    // Because the code is zeroed after copying, a later call returns 0 for any
                    // entry the worker has not refreshed since.
                    entry.nResult = 0; // Mark entry as read !
                }
            }
            finally
            {
                this.m_CyclicQueue.cyclicQueueUnlock();
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Shared by the async and cyclic paths; being auto-reset, several Set calls before a wait
        /// release only one waiter once.
        /// </summary>
        public AutoResetEvent resultEvent
        {
            get
            {
                return this.m_resultEvent;
            }
        }

        #endregion

        #region Private Thread States

        /// <summary>
        /// nothing is the idle state that drives the cyclic queue; the other two each run one list.
        /// </summary>
        private enum TThreadState
        {
            nothing,
            readAsync,
            writeAsync
        } ;

        #endregion

        #region Private member functions

        // Call this function from synchronous complete list thread function
        private void setLastError(CGetLastErrorException a_lastError, string a_strItem)
        {
            // A null item name updates only the global last error; an existing key is removed
            // first because Hashtable.Add throws on a duplicate key.
            if (a_strItem != null)
            {
                if (this.m_itemErrors.ContainsKey(a_strItem))
                {
                    this.m_itemErrors.Remove(a_strItem);
                }

                this.m_itemErrors.Add(a_strItem, a_lastError);
            }

            this.m_lastError = a_lastError;
        }

        /// <summary>
        /// Writes each entry synchronously in list order; a reported result of 1 and a thrown
        /// CGetLastErrorException both end as result 1 with the error stored under the item name.
        /// </summary>
        private void writeAsyncInternal()
        {
            for (int i = 0; i < this.m_items.Count; i++)
            {
                var entry = (CItemEntry) this.m_items[i];
                string strItem = entry.strItem;
                string strData = entry.strData;
                byte nResult;
                try
                {
                    // 1. Write the item
                    this.m_hartThread.writeOneItemSync(strItem, strData, out nResult);
                    if (nResult == 1)
                    {
                        this.setLastError(this.m_hartThread.getLastError(), strItem);
                    }
                }
                catch (CGetLastErrorException ex)
                {
                    this.setLastError(ex, strItem);
                    nResult = 1;
                }

                // Fill results into item list
                lock (entry)
                {
                    // Taken under the entry lock to pair with the lock in writeResult on the
                    // reading thread.
                    entry.nResult = nResult;
                }

                // Signalled per item so a consumer can collect partial progress.
                this.m_resultEvent.Set();
            }
        }

        /// <summary>
        /// Reads entries in sorted order; didReadOneItem is false for the first request of the list
        /// and true once any read has returned without throwing, and it is passed on to
        /// readOneItemSync.
        /// </summary>
        private void readAsyncInternal()
        {
            bool didReadOneItem = false;

            for (int i = 0; i < this.m_items.Count; i++)
            {
                var entry = (CItemEntry) this.m_items[i];
                CItemEntry entry1 = null;
                CItemEntry entry2 = null;
                CItemEntry entry3 = null;
                string strItem = entry.strItem;

                bool bSpeedUp = false;
                // A batch needs the current entry plus three more; with 6 entries, index 2 is the
                // last that can start one.
                if (i + 3 < this.m_items.Count)
                {
                    entry1 = (CItemEntry) this.m_items[i + 1];
                    entry2 = (CItemEntry) this.m_items[i + 2];
                    entry3 = (CItemEntry) this.m_items[i + 3];

                    // 17 and 6 are the lengths of "static_variables." and "enums.", so
                    // static_variables.a, .b, .c and .d become the single request
                    // "static_variables.a:b:c:d".
                    if (entry.strItem.StartsWith("static_variables.") && entry1.strItem.StartsWith("static_variables.") &&
                        entry2.strItem.StartsWith("static_variables.") && entry3.strItem.StartsWith("static_variables."))
                    {
                        strItem = strItem + ":" + entry1.strItem.Substring(17) + ":" + entry2.strItem.Substring(17) + ":" + entry3.strItem.Substring(17);
                        bSpeedUp = true;
                    }

                    if (entry.strItem.StartsWith("enums.") && entry1.strItem.StartsWith("enums.") &&
                        entry2.strItem.StartsWith("enums.") && entry3.strItem.StartsWith("enums."))
                    {
                        strItem = strItem + ":" + entry1.strItem.Substring(6) + ":" + entry2.strItem.Substring(6) + ":" + entry3.strItem.Substring(6);
                        bSpeedUp = true;
                    }
                }

                try
                {
                    string strData;
                    int nTimeStamp;
                    byte nResult;
                    this.m_hartThread.readOneItemSync(strItem, out strData, out nTimeStamp, out nResult, didReadOneItem);

                    lock (entry)
                    {                    
                        entry.nResult = nResult;
                        entry.nTimeStamp = nTimeStamp;
                        entry.strData = strData;
                        if (nResult == 1)
                        {
                            this.setLastError(this.m_hartThread.getLastError(), entry.strItem);
                        }

                        if (bSpeedUp)
                        {
                            lock (entry1)
                            {
                                lock (entry2)
                                {
                                    lock (entry3)
                                    {
                                        if (nResult == 0)
                                        {
                                            // A successful batched reply is split at ':'; reply
                                            // "1:2:3:4" gives a 1, b 2, c 3, d 4, and missing
                                            // parts leave the later entries with an empty string.
                                            string[] parts = strData.Split(':');
                                            entry.strData = parts[0];
                                            entry1.strData = parts.Length > 1 ? parts[1] : "";
                                            entry2.strData = parts.Length > 2 ? parts[2] : "";
                                            entry3.strData = parts.Length > 3 ? parts[3] : "";
                                        }

                                        // On result 1 the first entry's error was stored above;
                                        // the three followers get the same last error here.
                                        if (entry.nResult == 1)
                                        {
                                            this.setLastError(this.m_hartThread.getLastError(), entry1.strItem);
                                            this.setLastError(this.m_hartThread.getLastError(), entry2.strItem);
                                            this.setLastError(this.m_hartThread.getLastError(), entry3.strItem);
                                        }

                                        entry1.nResult = nResult;
                                        entry2.nResult = nResult;
                                        entry3.nResult = nResult;

                                        entry1.nTimeStamp = nTimeStamp;
                                        entry2.nTimeStamp = nTimeStamp;
                                        entry3.nTimeStamp = nTimeStamp;

                                        // Together with the loop increment this moves past the
                                        // three entries just filled, advancing by four.
                                        i = i + 3; // action done to 3 items !
                                    }
                                }
                            }
                        }

                        didReadOneItem = true;
                    }

                }
                catch (CGetLastErrorException ex)
                {
                    // A thrown error marks the entry and, in a batch, all three followers as
                    // failed with the same exception; i is not advanced here, so the followers are
                    // processed again by the following iterations.
                    entry.nResult = 1;
                    this.setLastError(ex, entry.strItem);

                    if (bSpeedUp)
                    {
                        entry1.nResult = 1;
                        this.setLastError(ex, entry1.strItem);
                        entry2.nResult = 1;
                        this.setLastError(ex, entry2.strItem);
                        entry3.nResult = 1;
                        this.setLastError(ex, entry3.strItem);
                    }
                }

                // One signal per request, whether single or batched.
                this.m_resultEvent.Set();
            }
        }

        /// <summary>
        /// Does one step of the cyclic queue per call: reads the current item, or a batch starting
        /// at it, stores the result and advances the queue.
        /// </summary>
        private void readCyclicInternal()
        {
            // If the quque is empty wait some time
            if (this.m_CyclicQueue.getSize() == 0)
            {
                // With an empty queue it waits up to 250 ms or until setCyclicQueue signals, then
                // returns so workerMain can check termination and state changes.
                this.m_threadStateChangeEvent.WaitOne(250, false);
                return;
            }

            lock (this.m_CyclicQueue)
            {
                // Checked again after taking the lock, since the queue can change between the
                // unlocked check and here.
                if (this.m_CyclicQueue.getSize() == 0)
                {
                    return;
                }

                string strItem = this.m_CyclicQueue.getItem();

                // Without a connection the item gets code 3 and the current time, the queue
                // advances by one, and the worker pauses up to 250 ms; no batching is tried.
                if (!this.m_hartThread.isConnected)
                {
                    this.m_CyclicQueue.setResult("", 3, (int) CPerformanceCounter.getAbsoluteMS()); // 3 -> no connection
                    this.m_CyclicQueue.moveNext();
                    this.m_threadStateChangeEvent.WaitOne(250, false);
                    return;
                }

                // The flag handed to readOneItemSync is the negation of needRestart, not whether a
                // batch is formed.
                bool bSpeedUp = !this.m_CyclicQueue.needRestart();
                int nSpeedUpCount = 0;
                // items32 is treated as starting with the current item: element 0 serves as that
                // item's name for errors, and elements from 1 on are appended to the request.
                string[] items32 = this.m_CyclicQueue.peek2to4();
                try
                {
                    if (items32 != null)
                    {
                        // Example: items32 [static_variables.a, static_variables.b,
                        // static_variables.c] with current item static_variables.a gives request
                        // "static_variables.a:b:c" and nSpeedUpCount 3; a batch needs at least the
                        // first two to match.
                        if (items32[0].StartsWith("static_variables.") && items32[1].StartsWith("static_variables."))
                        {
                            nSpeedUpCount = 2;
                            strItem = strItem + ":" + items32[1].Substring(17);
                            for (int i = 2; i < items32.Length; i++)
                            {
                                if (items32[i].StartsWith("static_variables."))
                                {
                                    nSpeedUpCount = i + 1;
                                    strItem = strItem + ":" + items32[i].Substring(17);
                                }
                            }
                        }

                        if (items32[0].StartsWith("enums.") && items32[1].StartsWith("enums."))
                        {
                            nSpeedUpCount = 2;
                            strItem = strItem + ":" + items32[1].Substring(6);
                            for (int i = 2; i < items32.Length; i++)
                            {
                                if (items32[i].StartsWith("enums."))
                                {
                                    nSpeedUpCount = i + 1;
                                    strItem = strItem + ":" + items32[i].Substring(6);
                                }
                            }
                        }
                    }

                    string strData;
                    int nTimeStamp;
                    byte nResult;
                    this.m_hartThread.readOneItemSync(strItem, out strData, out nTimeStamp, out nResult, bSpeedUp);

                    if (nResult == 1)
                    {
                        // For a failed batch the error is stored under each of the nSpeedUpCount
                        // names taken from items32.
                        this.setLastError(this.m_hartThread.getLastError(), nSpeedUpCount > 0 ? items32[0] : strItem);
                        if (nSpeedUpCount > 0)
                        {
                            for (int i = 1; i < nSpeedUpCount; i++)
                            {
                                this.setLastError(this.m_hartThread.getLastError(), items32[i]);
                            }
                        }
                    }

                    // Speedup
                    if (nSpeedUpCount > 0)
                    {
                        // The reply is split and handed to the next nSpeedUpCount queue positions,
                        // each followed by moveNext; positions beyond the returned parts get an
                        // empty string.
                        string[] result = strData.Split(':');
                        for (int i = 0; i < nSpeedUpCount; i++)
                        {
                            if (result.Length > i)
                            {
                                // Bit 7 is ORed in on this path, so result 0 is stored as 128 and
                                // result 1 as 129.
                                this.m_CyclicQueue.setResult(result[i], (byte) (nResult | 128), nTimeStamp);
                            }
                            else
                            {
                                this.m_CyclicQueue.setResult("", (byte)(nResult | 128), nTimeStamp); // bit 7 set -> use slow mode
                            }

                            this.m_CyclicQueue.moveNext();
                        }
                    }
                    else
                    {
                        this.m_CyclicQueue.setResult(strData, (byte) (nResult | 128), nTimeStamp); // bit 7 set -> use slow mode
                        this.m_CyclicQueue.moveNext();
                    }
                }
                catch (CGetLastErrorException ex)
                {
                    // On an exception every item of the batch gets code 1, without bit 7, and the
                    // current time; setResult and moveNext alternate so exactly nSpeedUpCount
                    // positions, or one without a batch, are passed.
                    this.setLastError(ex, nSpeedUpCount > 0 ? items32[0] : strItem);
                    this.m_CyclicQueue.setResult("", 1, (int) CPerformanceCounter.getAbsoluteMS());

                    if (nSpeedUpCount > 0)
                    {
                        for (int i = 1; i < nSpeedUpCount; i++)
                        {
                            this.setLastError(ex, items32[i]);
                            this.m_CyclicQueue.moveNext();
                            this.m_CyclicQueue.setResult("", 1, (int) CPerformanceCounter.getAbsoluteMS());
                        }
                    }

                    this.m_CyclicQueue.moveNext();
                }

                // Signalled once per cyclic step, however many items the step covered.
                this.m_resultEvent.Set();
            }
        }

        #endregion
    }
}
