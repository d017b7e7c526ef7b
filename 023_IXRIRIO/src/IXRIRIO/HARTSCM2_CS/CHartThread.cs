/*
 * Runs every access to a device on one dedicated worker thread that owns a CHartDlg and its hart
 * object. Public members take lock(this), place their arguments in m_commandParams, name a
 * TThreadCommands value and signal m_CommandEvent, then block on m_CommandReadyEvent. workerMain
 * runs that command, replaces m_commandParams with the results or the caught exception, and
 * signals back. Item reads and writes use names of the form "COMMAND.sub:part…": getCommandID maps
 * the name to a numeric command, buildReadCommand or buildWriteCommand lay out request bytes,
 * doPolling sends them, and getResponseData or getDataCommand turn the response into a string.
 * Failures are kept in m_lastError and reported as result 1, and some reads reuse the previous
 * response instead of polling.
 */
using System;
using IXRIRIO.PureBaseTools;
using System.Threading;
using System.Windows.Forms;
using System.Globalization;
using IXRIRIO.CommunicationUtils.Exceptions;
using IXRIRIO.CommunicationUtils;

namespace IXRIRIO.HARTSCM2_CS
{
    /// <summary>
    /// Worker that serializes device access through a single command mailbox. The base
    /// CMyWorkerThread supplies the apartment setting, the m_bTerminate flag that ends the loop,
    /// and the workerMain hook this class overrides. Callers never touch m_HARTDlg directly. Each
    /// public member waits until the worker has finished, so every call is synchronous from the
    /// caller's side and only one command is in flight at a time.
    /// </summary>
    public class CHartThread : CMyWorkerThread 
    {
        /// <summary>
        /// Requests the worker can run. workerMain has one case for each of these 13 values, so its
        /// default branch is reached only by a value outside the enum.
        /// </summary>
        private enum TThreadCommands
        {
            setMonitor,
            setComPort,
            getComPort,
            connectToDevice,
            disconnectFromDevice,
            setPreambles,
            getPreambles,
            setRetries,
            getRetries, 
            getAddress,
            setAddress,
            readOneItemSync,
            writeOneItemSync
        }

        /// <summary>
        /// Written by the calling thread just before m_CommandEvent is set, and read by the worker
        /// once the wait returns. Its initial value does nothing until an event arrives.
        /// </summary>
        private volatile TThreadCommands m_ThreadCommand = TThreadCommands.setMonitor;
        /// <summary>
        /// Two-way mailbox shared by both threads. Before a command it holds the arguments, and
        /// afterwards it holds the results. A one-element array whose element is an Exception means
        /// the command failed. Its type layout per command must match on both sides, because values
        /// are boxed here and unboxed with exact casts.
        /// </summary>
        private object[] m_commandParams = new object[0];

        /// <summary>
        /// Changed only by the worker in the connect and disconnect cases. isConnected reads it
        /// without a round trip to the worker.
        /// </summary>
        private bool m_bConnected = false;
        /// <summary>
        /// Holds the most recent item-level error from readOneItemSyncInternal or
        /// writeOneItemSyncInternal. Those methods report only a result byte, so this is the way to
        /// learn why a read or write returned 1.
        /// </summary>
        private CGetLastErrorException m_lastError;

        /// <summary>
        /// Time in milliseconds of the last read whose poll returned 0, taken from
        /// CPerformanceCounter.getAbsoluteMS.
        /// </summary>
        private int m_nLastReadTimeStamp = 0;

        /// <summary>
        /// Created at the start of workerMain, so it exists only while the worker is running, and
        /// every access to hart happens on the worker thread.
        /// </summary>
        private CHartDlg m_HARTDlg;

        /// <summary>
        /// Auto-reset pair that hands control back and forth: the caller sets m_CommandEvent and
        /// the worker consumes it, then the worker sets m_CommandReadyEvent and the caller consumes
        /// it. Because both reset on release, each Set wakes exactly one wait.
        /// </summary>
        private AutoResetEvent m_CommandEvent = new AutoResetEvent(false);
        private AutoResetEvent m_CommandReadyEvent = new AutoResetEvent(false);

        /// <summary>
        /// Command ID whose response is still in the hart buffer and may be reused by an optimized
        /// read. The value -1 means nothing may be reused. It is set only after a successful poll,
        /// and cleared on connect, disconnect, CTRL reads, every write and every failure.
        /// </summary>
        private int m_nLastReadCommandID = -1;
        /// <summary>
        /// Subcommand that goes with m_nLastReadCommandID. It is set and cleared at the same
        /// points.
        /// </summary>
        private int m_nLastSubID = -1;
        // COMMANDS /////////////////
        private const string CMD_UNIQUE_IDENTIFIER = "UNIQUE_IDENTIFIER";
        /// <summary>
        /// Item name prefixes, meaning the text before the first '.' of an item. getCommandID
        /// compares them exactly and case-sensitively.
        /// </summary>
        private const string CMD_PRIMARY_VARIABLE = "PRIMARY_VARIABLE";
        private const string CMD_PV_CURRENT_AND_PERCENT_OF_RANGE = "PV_CURRENT_AND_PERCENT_OF_RANGE";
        private const string CMD_DYNAMIC_VARIABLES_AND_PV_CURRENT = "DYNAMIC_VARIABLES_AND_PV_CURRENT";
        private const string CMD_POLLING_ADDRESS = "POLLING_ADDRESS";
        private const string CMD_UNIQUE_IDENTIFIER_ASSOCIATED_WITH_TAG = "UNIQUE_IDENTIFIER_ASSOCIATED_WITH_TAG";
        private const string CMD_MESSAGE = "MESSAGE";
        private const string CMD_TAG_DESCRIPTOR_DATE = "TAG_DESCRIPTOR_DATE";
        private const string CMD_PRIMARY_VARIABLE_SENSOR_INFORMATION = "PRIMARY_VARIABLE_SENSOR_INFORMATION";
        private const string CMD_PRIMARY_VARIABLE_OUTPUT_INFORMATION = "PRIMARY_VARIABLE_OUTPUT_INFORMATION";
        private const string CMD_FINAL_ASSEMBLY_NUMBER = "FINAL_ASSEMBLY_NUMBER";
        // - Sub-Commands
        private const string SUB_TAG = "TAG";
        private const string SUB_DESCRIPTOR = "DESCRIPTOR";
        private const string SUB_DATE = "DATE";

        /// <summary>
        /// Maps to 38 for both read and write. buildReadCommand has no case for 38, so this item
        /// works only as a write.
        /// </summary>
        private const string CMD_CONFIGURATION_CHANGED_FLAG = "CONFIGURATION_CHANGED_FLAG";

        /// <summary>
        /// These map to 48, 50, 54 and 59 regardless of direction. Only 48, 50 and 54 have read
        /// layouts, and only 59 has a write layout.
        /// </summary>
        private const string CMD_ADDITIONAL_TRANSMITTER_STATUS = "ADDITIONAL_TRANSMITTER_STATUS";
        private const string CMD_DYNAMIC_VARIABLE_ASSIGNMENTS = "DYNAMIC_VARIABLE_ASSIGNMENTS";
        private const string CMD_TRANSMITTER_VARIABLE_INFORMATION = "TRANSMITTER_VARIABLE_INFORMATION";
        private const string CMD_NUMBER_OF_RESPONSE_PREAMBLES = "NUMBER_OF_RESPONSE_PREAMBLES";

        /// <summary>
        /// static_variables maps to 128 for reading and 129 for writing. enums maps to 130 and 131.
        /// </summary>
        private const string CMD_static_variables = "static_variables";
        private const string CMD_enums = "enums";

        /// <summary>
        /// These map to 132, 133 and 134 in order, and dev_ident_nr, all_dynamic and protocol map
        /// to 135, 136 and 137. Because 132 and 133 reach the throwing branch of buildReadCommand,
        /// start_action and abort_action can only be written.
        /// </summary>
        private const string CMD_action_start = "start_action";
        private const string CMD_action_abort = "abort_action";
        private const string CMD_action_status = "action_status";
        private const string CMD_dev_ident_nr = "dev_ident_nr";
        private const string CMD_all_dynamic = "all_dynamic";
        private const string CMD_protocol = "protocol";

        /// <summary>
        /// Maps to 138 for reading and 139 for writing.
        /// </summary>
        private const string CMD_text = "text";

        /// <summary>
        /// These map to 140 through 144 in order. 140 has only a write layout, and 141 through 144
        /// have only read layouts.
        /// </summary>
        private const string CMD_step_response_start = "step_response_start";
        private const string CMD_pulses = "pulses";
        private const string CMD_step_response = "step_response";
        private const string CMD_process = "process";
        private const string CMD_x_int = "x_int";

        /// <summary>
        /// Each controller item has a read ID and a write ID: int_communication 181/183,
        /// int_control 185/187, long_control 186/188.
        /// </summary>
        private const string CMD_int_communication = "int_communication";
        private const string CMD_int_control = "int_control";
        private const string CMD_long_control = "long_control";

        /// <summary>
        /// The apartment has to be set before the base class starts the thread. m_HARTDlg is
        /// created on the thread that runs workerMain, so it lives on an STA thread.
        /// </summary>
        public CHartThread()
        {
            base.apartment = ApartmentState.STA;
        }

        /// <summary>
        /// Thread-Main
        /// </summary>
        /// <returns></returns>
        protected override int workerMain()
        {
            // The dialog is built here rather than in the constructor so that it belongs to the
            // worker thread. The next two assignments start with monitoring off, since
            // setMonitor(true) writes 1 to the same property, and with the same address mode that
            // connect sets.
            m_HARTDlg = new CHartDlg();
            m_HARTDlg.hart.cFrameAlyst = 0;
            m_HARTDlg.hart.cAddrMode = 0;

            // m_bTerminate belongs to the base worker. It is checked once per pass, so shutdown
            // waits for any running command plus at most one 250 ms wait.
            while (!m_bTerminate)
            {
                // A bounded wait instead of WaitOne, so the loop keeps pumping messages and keeps
                // checking m_bTerminate when no commands arrive.
                if (WaitHandle.WaitAny(new WaitHandle[] { m_CommandEvent }, 250, false) != WaitHandle.WaitTimeout)
                {
                    try
                    {

                        // Every case either consumes m_commandParams as arguments or replaces it
                        // with a new result array. No case edits the caller's array in place.
                        switch (m_ThreadCommand)
                        {
                            case TThreadCommands.setMonitor:
                                {
                                    // The cast unboxes, so the argument must be a boxed byte.
                                    // setMonitor supplies exactly that. A boxed int here would
                                    // throw InvalidCastException and come back to the caller.
                                    m_HARTDlg.hart.cFrameAlyst = (byte)m_commandParams[0];
                                    break;
                                }
                            case TThreadCommands.setComPort:
                                {
                                    // The boxed int from the COMPort setter is narrowed to Int16.
                                    // In the default unchecked context, values outside the short
                                    // range wrap around, for example 70000 becomes 4464.
                                    m_HARTDlg.hart.cComPort = (System.Int16)((int)m_commandParams[0]);
                                    break;
                                }
                            case TThreadCommands.getComPort:
                                {
                                    // The getters build a new one-element array holding a boxed
                                    // int. executeCommand rethrows only when that single element
                                    // is an Exception, so an int result passes through.
                                    m_commandParams = new object[1] { (int)m_HARTDlg.hart.cComPort };
                                    break;
                                }
                            case TThreadCommands.connectToDevice:
                                {
                                    // A second connect throws. The catch below turns this into the
                                    // caller's exception, and m_bConnected stays true.
                                    if (m_bConnected) throw new CAlreadyConnectedToDeviceException(this);

                                    // Clearing the reuse cache means the first read after
                                    // connecting always polls the device instead of reading a
                                    // buffer left from an earlier session.
                                    m_nLastReadCommandID = -1;
                                    m_nLastSubID = -1;

                                    m_HARTDlg.hart.cComMode = 0; // 0=auto, 1=continual, 2=slow1, 3=slow2, 4=add communications												
                                    m_HARTDlg.hart.cAddrMode = 0; // Short				
                                    // Setting cComState to 1 asks the dialog to open the
                                    // connection, and cComError is checked immediately afterwards.
                                    // On an error the state is put back to 0 before throwing, so
                                    // the dialog and m_bConnected both stay disconnected.
                                    m_HARTDlg.hart.cComState = 1; // 0=disconnect, 1=connect, 2=idle, 3=catch up (not for cComMode=slow2)

                                    if (m_HARTDlg.hart.cComError != 0)
                                    {
                                        m_HARTDlg.hart.cComState = 0; // 0=disconnect, 1=connect, 2=idle, 3=catch up (not for cComMode=slow2)
                                        throw new CUnableToOpenComException(this);
                                    }
                                    m_bConnected = true;
                                    break;
                                }
                            case TThreadCommands.disconnectFromDevice:
                                {
                                    // Disconnecting while not connected throws
                                    // CNotConnectedToDeviceException without changing any state.
                                    if (!m_bConnected) throw new CNotConnectedToDeviceException(this);

                                    m_nLastReadCommandID = -1;
                                    m_nLastSubID = -1;

                                    // State 0 closes the connection. The flag is cleared after it,
                                    // so isConnected turns false only once the dialog has been
                                    // told to disconnect.
                                    m_HARTDlg.hart.cComState = 0;
                                    m_bConnected = false;
                                    break;
                                }
                            case TThreadCommands.setPreambles:
                                {
                                    // Same narrowing to Int16 as the COM port. These settings are
                                    // written straight to the dialog and work whether or not a
                                    // device is connected.
                                    m_HARTDlg.hart.cNoPreambles = (System.Int16)((int)m_commandParams[0]);
                                    break;
                                }
                            case TThreadCommands.getPreambles:
                                {
                                    m_commandParams = new object[1] { (int)m_HARTDlg.hart.cNoPreambles };
                                    break;
                                }
                            case TThreadCommands.setRetries:
                                {
                                    // The retry count is written straight to the dialog, like the
                                    // preamble count.
                                    m_HARTDlg.hart.cNoRetries = (System.Int16)((int)m_commandParams[0]);
                                    break;
                                }
                            case TThreadCommands.getRetries:
                                {
                                    m_commandParams = new object[1] { (int)m_HARTDlg.hart.cNoRetries };
                                    break;
                                }
                            case TThreadCommands.setAddress:
                                {
                                    // The poll address set here is used by later polls.
                                    m_HARTDlg.hart.cPollAddress = (System.Int16)((int)m_commandParams[0]);
                                    break;
                                }
                            case TThreadCommands.getAddress:
                                {
                                    m_commandParams = new object[1] { (int)m_HARTDlg.hart.cPollAddress };
                                    break;
                                }
                            case TThreadCommands.readOneItemSync:
                                {
                                    // Argument layout: [0] is the item name as a string and [1] is
                                    // the optimize flag as a bool, matching what readOneItemSync
                                    // packs.
                                    string strItem = (string)m_commandParams[0];
                                    bool bOptimize = (bool)m_commandParams[1];
                                    string strData;
                                    int nTimeStamp;
                                    byte nResult;

                                    readOneItemSyncInternal(strItem, out strData, out nTimeStamp, out nResult, bOptimize);

                                    // Result layout: data as a string, timestamp as an int, and
                                    // result as a byte. This is the exact order and boxed types
                                    // that readOneItemSync unboxes. readOneItemSyncInternal
                                    // catches its own item errors, so this case usually finishes
                                    // with a result rather than an exception.
                                    m_commandParams = new object[3] { strData, nTimeStamp, nResult };
                                    break;
                                }
                            case TThreadCommands.writeOneItemSync:
                                {
                                    // Argument layout: [0] is the item name and [1] is the value
                                    // text.
                                    string strItem = (string)m_commandParams[0];
                                    string strData = (string)m_commandParams[1];
                                    byte nResult;

                                    writeOneItemSyncInternal(strItem, strData, out nResult);

                                    // A single boxed byte. It is not an Exception, so
                                    // executeCommand does not rethrow, and writeOneItemSync
                                    // unboxes it as byte.
                                    m_commandParams = new object[1] { nResult };
                                    break;
                                }
                            default:
                                // Reached only by a value outside TThreadCommands. The message is
                                // caught below and returned to the caller like any other failure.
                                throw new Exception("Unbekannter Befehl für Thread!");
                        }
                    }
                    catch (Exception e)
                    {
                        // Any exception becomes the only element of the mailbox. executeCommand
                        // recognizes failure by exactly this shape, one element of type Exception,
                        // and rethrows it on the calling thread.
                        m_commandParams = new object[1] { e };
                    }

                    // Set on both success and failure. A caller blocked in executeCommand is
                    // released after every command the worker takes, even one that threw.
                    m_CommandReadyEvent.Set();
                }
                // Pumps window messages on every pass, after a command or a timeout, so the dialog
                // on this STA thread keeps processing messages between commands.
                Application.DoEvents();
            }
            // The dialog is disposed on the thread that created it once the loop ends. The
            // thread's return value is always 0.
            m_HARTDlg.Dispose();
            return 0;
        }

        /// <summary>
        /// Precondition: the caller holds lock(this) and has already put the arguments in
        /// m_commandParams. WaitOne has no timeout, so the worker must be running or the caller
        /// blocks forever. The command field is written before the event is set, so the worker
        /// never sees a stale command.
        /// </summary>
        private void executeCommand(TThreadCommands a_Command)
        {
            m_ThreadCommand = a_Command;
            m_CommandEvent.Set();
            m_CommandReadyEvent.WaitOne();
            // Only the exception shape triggers a rethrow. Every successful result either has a
            // different length or a non-Exception element, as in the get cases.
            if (m_commandParams.Length == 1 && m_commandParams[0] is Exception)
                throw (Exception)m_commandParams[0];
        }

        public void setMonitor(bool a_bEnable)
        {
            // Holding the lock across executeCommand keeps another caller from overwriting
            // m_commandParams between packing the arguments and reading the results.
            lock(this)
            {
                // The dialog property takes a byte, so true becomes 1 and false becomes 0. It is
                // boxed as a byte to match the unboxing cast in the worker.
                byte nEnable = 0;
                if (a_bEnable)
                    nEnable = 1;
                m_commandParams = new object[1] { nEnable };
                executeCommand(TThreadCommands.setMonitor);
            }
        }

        /// <summary>
        /// Each access makes a round trip to the worker. The getter reads the value the dialog
        /// currently holds, not a cached copy.
        /// </summary>
        public int COMPort
        {
            get 
            { 
                int iPort;
                lock(this)
                {
                    executeCommand(TThreadCommands.getComPort);
                    // Read while still inside the lock, before another caller can replace the
                    // mailbox.
                    iPort = (int)m_commandParams[0];
                }
                return iPort;
            }
            set 
            {
                lock (this)
                {
                    m_commandParams = new object[1] { value };
                    executeCommand(TThreadCommands.setComPort);
                }
            }
        }
        /// <summary>
        /// Connects to device
        /// </summary>
        public void connectToDevice()
        {
            // Blocks until the worker has tried to open the port. A failure reaches the caller as
            // CAlreadyConnectedToDeviceException or CUnableToOpenComException.
            lock (this)
            {
                executeCommand(TThreadCommands.connectToDevice);
            }
        }
        /// <summary>
        /// Disconnects from device
        /// </summary>
        public void disconnectFromDevice()
        {
            // Throws CNotConnectedToDeviceException if no connection is open.
            lock (this)
            {
                executeCommand(TThreadCommands.disconnectFromDevice);
            }
        }
        /// <summary>
        /// Number of preambles the dialog uses. The getter and setter each make a worker round
        /// trip, as COMPort does.
        /// </summary>
        public int preambles
        {
            get 
            {
                int nPreambles;
                lock(this)
                {
                    executeCommand(TThreadCommands.getPreambles);
                    nPreambles = (int)m_commandParams[0];
                }
                return nPreambles;
            }
            set 
            {
                lock (this)
                {
                    m_commandParams = new object[1] { value };
                    executeCommand(TThreadCommands.setPreambles);
                }
            }
        }
        /// <summary>
        /// Retry count held by the dialog. The int is narrowed to Int16 on the worker side.
        /// </summary>
        public int retries
        {
            get 
            { 
                int nRetries;
                lock(this)
                {
                    executeCommand(TThreadCommands.getRetries);
                    nRetries = (int)m_commandParams[0];
                }
                return nRetries;
            }
            set 
            {
                lock(this)
                {
                    m_commandParams = new object[1] {value};
                    executeCommand(TThreadCommands.setRetries);
                }
            }
        }
        /// <summary>
        /// Poll address held by the dialog, narrowed to Int16 when set.
        /// </summary>
        public int address
        {
            get
            {
                int nAddress;
                lock (this)
                {
                    executeCommand(TThreadCommands.getAddress);
                    nAddress = (int)m_commandParams[0];
                }
                return nAddress;
            }
            set
            {
                lock (this)
                {
                    m_commandParams = new object[1] { value };
                    executeCommand(TThreadCommands.setAddress);
                }
            }
        }
        /// <summary>
        /// Reads the flag under the same lock, but without waiting for the worker, so a command
        /// already queued by another caller finishes first.
        /// </summary>
        public bool isConnected
        {
            get 
            {
                bool bRetVal;
                lock (this)
                {
                    bRetVal = m_bConnected;
                }
                return bRetVal;
            }
        }

        /// <summary>
        /// Reads an item from the device and returns its data, timestamp 
        /// and result.
        /// </summary>
        /// <param name="a_strItem">Item</param>
        /// <param name="a_pData">Data</param>
        /// <param name="a_pTimeStamp">time stamp</param>
        /// <param name="a_pResult">0 if read was successfull, 
        /// otherwise not 0.</param>
        /// <param name="a_bOptimize">reuse the last response if possible</param>
        public void readOneItemSync(
            string a_strItem,
            out string a_pData,
            out int a_pTimeStamp,
            out byte a_pResult,
            bool a_bOptimize)
        {
            // Blocks until the device has been polled, or until the cached response has been
            // decoded. a_pResult is 0 on success and 1 on failure, with the reason available from
            // getLastError. Exceptions raised outside the item handling, for example from a worker
            // that is gone, still propagate.
            lock (this)
            {
                // The two-element array is what the worker's readOneItemSync case expects: item
                // name first, then the optimize flag.
                m_commandParams = new object[2] { a_strItem, a_bOptimize };

                executeCommand(TThreadCommands.readOneItemSync);
                // Unboxed in the order and types the worker stored them: string, int, byte.
                a_pData = (string)m_commandParams[0];
                a_pTimeStamp = (int)m_commandParams[1];
                a_pResult = (byte)m_commandParams[2];
            }
        }

        /// <summary>
        /// Unlike a read, a write always sends to the device and never uses the cached response.
        /// a_pResult is 0 when both building and polling succeed, and nonzero otherwise.
        /// </summary>
        public void writeOneItemSync(string a_strItem, string a_strData, out byte a_pResult)
        {
            lock (this)
            {
                m_commandParams = new object[2] { a_strItem, a_strData };

                executeCommand(TThreadCommands.writeOneItemSync);
                // The write result is the only element of the returned array.
                a_pResult = (byte)m_commandParams[0];
            }
        }

        /// <summary>
        /// Returns the error left by the last failed item read or write, or null if none has failed
        /// yet. It is not cleared by later successes.
        /// </summary>
        public CGetLastErrorException getLastError()
        {
            CGetLastErrorException retValue;
            lock (this)
            {
                retValue = m_lastError;
            }
            return retValue;
        }
        /// <summary>
        /// Runs on the worker thread. The item is split into a command name and a subcommand.
        /// "CTRL" items are answered from the dialog's control values without polling. Any other
        /// name is mapped to a command ID, sent unless a cached response can be reused, and decoded
        /// into a_pData. Every item-level failure is caught here and turned into a_pResult = 1 with
        /// m_lastError set, so the caller sees a result byte and not an exception.
        /// </summary>
        private void readOneItemSyncInternal(
            string a_strItem,
            out string a_pData,
            out int a_pTimeStamp,
            out byte a_pResult,
            bool a_bOptimize)
        {
            bool bDoPolling = true;

            // Defaults that every path overwrites or keeps on failure: empty data, the current
            // time, and result 1. A reused response therefore reports the time of this call, not
            // the time of the poll that filled the buffer.
            a_pData = "";
            a_pTimeStamp = (int)CPerformanceCounter.getAbsoluteMS();
            a_pResult = 1;

            // decode command and subcommand
            int nPos = a_strItem.IndexOf('.');
            string strCommand;

            if (nPos < 0) strCommand = a_strItem;
            else strCommand = a_strItem.Substring(0, nPos);

            string strSubCommand = "";
            if (nPos >= 0) strSubCommand = a_strItem.Substring(nPos + 1);
            // use control
            if (strCommand == "CTRL")
            {
                a_pResult = 0; // S_OK;
                m_nLastReadCommandID = -1;
                m_nLastSubID = -1;
                try
                {
                    getCtrl(strSubCommand, out a_pData);
                }
                catch (CGetLastErrorException e)
                {
                    m_lastError = e;
                    a_pResult = 1; // S_FALSE;
                }
                return;
            }
            try
            {
                // An unknown name gives -1, which fails later in buildReadCommand with
                // CUnknownItemException.
                short nCommand = getCommandID(false, strCommand);
                // Parsed before anything is sent. A non-numeric subcommand throws FormatException
                // here, which the last catch turns into CUnknownItemException.
                short nSubCmd = getSubCommandID(a_strItem);

                // Check if we already have the command executed and the value is up-to-date
                if (a_bOptimize && m_nLastReadCommandID >= 0 && m_nLastReadCommandID == nCommand)
                {
                    // Only these IDs are served from the cached response. Any other command is
                    // polled again even when it matches the last one.
                    switch (m_nLastReadCommandID)
                    {
                        case 0:    // Universal command --> don't poll
                        case 1:
                        case 2:
                        case 3:
                        case 13:
                        case 14:
                        case 15:
                        case 136:
                        case 141:
                        case 143:
                            bDoPolling = false;
                            break;
                        case 48:    // Add. transmitter status --> don't poll
                            bDoPolling = false;
                            break;
                        default:    // Unknown read...
                            break;
                    }
                }
                if (bDoPolling)
                {
                    // The request bytes must be written into the dialog before doPolling, because
                    // doPolling sends what the hart object currently holds for nCommand.
                    buildReadCommand(nCommand, strSubCommand);

                    m_HARTDlg.doPolling(nCommand, out a_pResult); 

                    // The timestamp is taken after the poll returns, so it marks when the response
                    // arrived.
                    a_pTimeStamp = (int)CPerformanceCounter.getAbsoluteMS();

                    if (a_pResult == 0)  // Command success?
                    {
                        m_nLastReadTimeStamp = a_pTimeStamp;

                        // Decoded before the cache fields are updated. If decoding throws, the
                        // catch clears the cache, so a response that could not be decoded is never
                        // reused.
                        getResponseData(nCommand, strSubCommand, out a_pData);
                        // store nCommand/subcommand as last command to recognize if it can be reused 
                        m_nLastReadCommandID = nCommand;
                        m_nLastSubID = nSubCmd;
                    }
                    else
                    {
                        // Command failed!
                        m_nLastReadCommandID = -1;
                        m_nLastSubID = -1;
                        // A failed item containing ':' after its first character gets ":::", which
                        // is four empty fields in the colon-separated form that combined reads
                        // return. The result stays nonzero.
                        if (a_strItem.IndexOf(":") > 0)     // This is a combined tag
                            a_pData = ":::";
                    }
                }
                else
                {
                    // Get the command values from response buffer --> no real polling...
                    a_pResult = 0;  // Make it good
                    // No request is sent: the result is forced to 0 and the data comes from the
                    // response buffer of the previous poll of this command.
                    getResponseData(nCommand, strSubCommand, out a_pData);  // And get the values
                }
            }
            catch (CGetLastErrorException e)
            {
                // Item errors of the known family are kept as they are, and the cache is cleared
                // so the next read polls.
                m_nLastReadCommandID = -1;
                m_nLastSubID = -1;
                a_pResult = 1;  // = Bad quality
                m_lastError = e;
            }
            catch (Exception)
            {
                // Any other exception, such as a parse failure on the subcommand or on the
                // response selector, is reported as CUnknownItemException. The original exception
                // is not kept.
                m_nLastReadCommandID = -1;
                m_nLastSubID = -1;
                a_pResult = 1;  // = Bad quality
                m_lastError = new CUnknownItemException(this);
            }
        }

        /// <summary>
        /// Runs on the worker. A write needs the write-direction command ID, a request layout in
        /// buildWriteCommand, and a successful poll. The result is 0 only if both steps succeed.
        /// Any exception becomes result 1 with m_lastError set.
        /// </summary>
        private void writeOneItemSyncInternal(string a_strItem, string a_strData, out byte a_nResult)
        {
            // Cleared before sending, because a write can change values held in any cached
            // response. The next optimized read therefore always polls.
            m_nLastReadCommandID = -1;
            m_nLastSubID = -1;
            // Starts at 0 so that buildWriteCommand only has to set it when it does its own poll,
            // which command 18 does.
            a_nResult = 0;  // = Success

            // decode command and subcommand
            int nPos = a_strItem.IndexOf('.');
            string strCommand;

            if (nPos < 0) strCommand = a_strItem;
            else strCommand = a_strItem.Substring(0, nPos);

            string strSubCommand = "";
            if (nPos >= 0) strSubCommand = a_strItem.Substring(nPos + 1);

            try
            {
                // Passing true selects the write IDs, for example MESSAGE gives 17 instead of 12.
                // Names without a write ID return their read ID, which buildWriteCommand usually
                // rejects.
                short nCommand = getCommandID(true, strCommand);
                // Evaluated only for its parsing: a non-numeric subcommand throws here, and the
                // write fails with CUnknownItemException before anything is sent.
                short nSubCmd = getSubCommandID(a_strItem);

                // prepare and send command
                // -----------------------------------------------------------------
                buildWriteCommand(nCommand, strSubCommand, a_strData, ref a_nResult);
                if (a_nResult != 0)
                    return;

                // The result of this poll is the result of the write.
                m_HARTDlg.doPolling(nCommand, out a_nResult);
                if (a_nResult != 0)
                    return;
            }
            catch (CGetLastErrorException e)
            {
                m_lastError = e;
                a_nResult = 1;  // = Bad quality
            }
            catch (Exception)
            {
                m_lastError = new CUnknownItemException(this);
                a_nResult = 1;  // = Bad quality
            }
        }
        /// <summary>
        /// Fills the request for a read. For each byte, xOffset is set first and then one of the
        /// typed properties is assigned, so the value lands at that offset. xReqLen gives the
        /// request length in bytes. Commands without parameters only set xReqLen to 0. Unsupported
        /// IDs throw, and the caller turns that into result 1.
        /// </summary>
        private void buildReadCommand(int a_nCommand, string a_strSubCmd)
        {
            int nPos;
            int nTemp;
            bool bRight;
            string strRight;
            short nVarID;

            // select command
            switch (a_nCommand)
            {

            // These commands have no request data, so the length is set to zero for each of them.
            case 0:  // Read unique identifier
                    m_HARTDlg.hart.xReqLen = 0;
                    break;
            case 1:  // Read primary variable
                    m_HARTDlg.hart.xReqLen = 0;
                    break;
            case 2:  // Read primary value and percent of range
                    m_HARTDlg.hart.xReqLen = 0;
                    break;
            case 3:  // Read dynamic vars and primary var current
                    m_HARTDlg.hart.xReqLen = 0;
                    break;
                case 11: // Read unique identifier associated with tag
                    m_HARTDlg.hart.xReqLen = 0;
                    break;
                case 12: // Read message
                    m_HARTDlg.hart.xReqLen = 0;
                    break;
                case 13: // Read tag, descript, date
                    m_HARTDlg.hart.xReqLen = 0;
                    break;
                case 14: //Primary var sensor info
                    m_HARTDlg.hart.xReqLen = 0;
                    break;
                case 15: //Primary var output info
                    m_HARTDlg.hart.xReqLen = 0;
                    break;
                case 16: //Read final assembly
                    m_HARTDlg.hart.xReqLen = 0;
                    break;

                // Sequences
                case 48: // Read add transmitter status
                    m_HARTDlg.hart.xReqLen = 0;
                    break;

                //Read and write dynamic variables
                case 50:  // Read dynamic variable assignments
                    m_HARTDlg.hart.xReqLen = 0;
                    break;

                case 54: // Read transf. variable information
                    m_HARTDlg.hart.xReqLen = 0;
                    break;

                //Instrument-specific commands
                case 128: //read_static_variables  // Command 128, Read float array
                // The subcommand is read as up to four ':'-separated bytes at offsets 0 to 3. For
                // "1:2:3:4", the loop writes 1, 2 and 3 and leaves "4", which is then written at
                // offset 3. For a plain "5", each pass parses the whole string, so all four
                // offsets get 5. Any non-numeric part throws FormatException.
                case 130: //Read_enums()  // Command 130, Read byte array
                    strRight = a_strSubCmd;
                    for (short i = 0; i < 3; i++)
                    {
                        bRight = strRight.IndexOf(':') >= 0;
                        m_HARTDlg.hart.xOffset = i;
                        if (bRight)
                        {
                            nPos = strRight.IndexOf(':');
                            nTemp = Int32.Parse(strRight.Substring(0, nPos));
                            strRight = strRight.Substring(nPos + 1);
                        }
                        else
                        {
                            nTemp = Int32.Parse(strRight);
                        }
                        m_HARTDlg.hart.xInt8 = (short)nTemp;
                    }
                    // Whatever text is left after the three passes is the fourth byte.
                    nTemp = Int32.Parse(strRight);
                    m_HARTDlg.hart.xOffset = 3;// Sourceoffset
                    m_HARTDlg.hart.xInt8 = (short)nTemp;

                    // Four parameter bytes in total, at offsets 0 through 3.
                    m_HARTDlg.hart.xReqLen = 4;
                    break;
                case 134: //Read_action_status() //Command 134, Action status()
                    // The subcommand is the only parameter: one byte at offset 0.
                    nVarID = Int16.Parse(a_strSubCmd);
                    m_HARTDlg.hart.xOffset = 0; m_HARTDlg.hart.xInt8 = nVarID;
                    m_HARTDlg.hart.xReqLen = 1;
                    break;
                case 135: //Read_dev_ident_nr() //Command 135, Read device identication number
                case 136: //Read_all_dynamic() //Command 136, Read all dynamic variables
                case 137: //Read_protocol() //Command 137, Read protocol
                case 141: //Read_pulses()//Command 141, Read Pulses
                case 143: //Read_process() //Command 143, Read process
                    // Parameterless reads. The subcommand is used only when decoding the response.
                    m_HARTDlg.hart.xReqLen = 0;
                    break;
                // These require a parameter
                case 138: //read_text() //Command 138, Read text
                case 142://read_step_response() //Command 142, Read step response
                    // The numeric subcommand is sent as a one-byte parameter at offset 0.
                    nVarID = Int16.Parse(a_strSubCmd);
                    m_HARTDlg.hart.xOffset = 0; m_HARTDlg.hart.xInt8 = nVarID;
                    m_HARTDlg.hart.xReqLen = 1;
                    break;

                // Special commands
                case 144: //read_x_int()
                    // No request data for this read.
                    m_HARTDlg.hart.xReqLen = 0;
                    break;
                case 181: // Read X-bytes, using Int16
                case 185: // Read X int8s
                case 186: // Read X int16s
                    // The subcommand is sent as a two-byte Int16 at offset 0, so xReqLen is 2. The
                    // response value is decoded from offset 2.
                    nVarID = Int16.Parse(a_strSubCmd);
                    m_HARTDlg.hart.xOffset = 0;
                    m_HARTDlg.hart.xInt16 = nVarID;
                    m_HARTDlg.hart.xReqLen = 2;
                    break;
                // These IDs have no read layout and throw CUnknownItemException. The same happens
                // for any ID not listed, including -1 for an unknown name.
                case 4:  // Read analog primary variable
                case 5:  // Read analog the other dynamic values
                case 6:  // Read polling address
                case 7:
                case 8:
                case 9:
                case 10:
                case 49:
                case 129:    // Write: static variables
                case 131:
                case 132: //read_action_start()
                case 133: //read_action_abort()
                case 139:   // Text write
                case 140:   // Step response start
                default:
                        throw new CUnknownItemException(this);
            }
        }

        /// <summary>
        /// Cuts the text at the first '.' or ',', so "12.7" becomes "12" and "3,0" becomes "3". No
        /// rounding is done. Text that starts with a separator becomes empty and then fails to
        /// parse.
        /// </summary>
        private void makeIntString(ref string a_strString)
        {
            int nPos = a_strString.IndexOfAny(new char[] { '.', ',' }); 
            if (nPos >= 0)
                a_strString = a_strString.Substring(0, nPos);
        }

        /// <summary>
        /// Fills the request for a write from the subcommand and value text. It sets xOffset and
        /// then a typed property for each field, and ends with xReqLen. Command 18 polls first and
        /// may return early with a_nResult nonzero. Parse errors and unsupported IDs throw, and
        /// writeOneItemSyncInternal maps them to result 1.
        /// </summary>
        private void buildWriteCommand(
            short a_nCommand,
            string a_strSubCmd,
            string a_strData, 
            ref byte a_nResult)
        {
            string strDate;
            string s;
            short nVarID;
            short nTemp;
            int nPos;
            short nTemp2;
            short nTemp3;

            // select command
            switch (a_nCommand)
            {
            // byte.Parse accepts only whole numbers from 0 to 255, without the makeIntString cut,
            // so "3.0" fails.
            case 6:     // Send polling addr
                m_HARTDlg.hart.xOffset = 0;
                m_HARTDlg.hart.xInt8 = byte.Parse(a_strData);

                m_HARTDlg.hart.xReqLen = 1;
                break;

            case 17:    // Write Message
                m_HARTDlg.hart.xOffset = 0;
                // The padded text always has at least 32 characters for 24 bytes. Every packed
                // field here uses this 4:3 ratio: 32 to 24, 8 to 6 and 16 to 12.
                m_HARTDlg.hart.xPackedASCIILen = 24;
                m_HARTDlg.hart.xPackedASCII = a_strData.PadRight(32);

                m_HARTDlg.hart.xReqLen = 24;
                break;

            // Command 18 writes tag, descriptor and date together. To change one field, the
            // current values are fetched first with command 13, then only the field chosen by the
            // subcommand is replaced, and all 21 bytes are sent.
            case 18:    // Write Descriptor, Date, Tag
                m_HARTDlg.hart.xReqLen = 0;
                // xReqLen 0 gives the read of command 13 an empty request. If that poll fails,
                // a_nResult is nonzero and the caller returns without sending command 18.
                m_HARTDlg.doPolling(13, out a_nResult);
                if (a_nResult != 0)
                    return;

                {
                    // We need to read the old values first to avoid them from getting erased!
                    string strTag = m_HARTDlg.hart.p13TagName;
                    string strDescript = m_HARTDlg.hart.p13Descriptor;
                    short nDateDay = m_HARTDlg.hart.p13DateDay;
                    short nDateMonth = m_HARTDlg.hart.p13DateMonth;
                    short nDateYear = m_HARTDlg.hart.p13DateYear;

                    // The subcommand numbers match the field numbers getDataCommand uses for
                    // reading: 33 day, 34 month, 35 year, 36 descriptor, 37 tag, and 160 the whole
                    // date as text.
                    switch (Int32.Parse(a_strSubCmd))
                    {
                        case 33:
                            nDateDay = Int16.Parse(a_strData);
                            break;
                        case 34:
                            nDateMonth = Int16.Parse(a_strData);
                            break;
                        case 35:
                            // The year is stored as an offset from 1900, and getDataCommand adds
                            // 1900 back when reading fields 35 and 160.
                            nDateYear = (short)(Int16.Parse(a_strData) - 1900);
                            break;
                        case 36:
                            strDescript = a_strData;
                            break;
                        case 37:
                            strTag = a_strData;
                            break;
                        // Day, month and year separated by '.', the same shape getDataCommand
                        // produces for field 160. A missing first or second '.' throws
                        // CUnknownItemException, and non-numeric parts throw FormatException.
                        case 160:
                            strDate = a_strData;
                            nPos = strDate.IndexOf('.');
                            if (nPos < 0) throw new CUnknownItemException(this);

                            nDateDay = Int16.Parse(strDate.Substring(0, nPos));
                            strDate = strDate.Substring(nPos + 1);
                            nPos = strDate.IndexOf('.');
                            if (nPos < 0) throw new CUnknownItemException(this);
                            nDateMonth = Int16.Parse(strDate.Substring(0, nPos));
                            nDateYear = (short)(Int16.Parse(strDate.Substring(nPos + 1)) - 1900);
                            break;
                        default:
                            throw new CUnknownItemException(this);
                    }
                    // Request layout: tag in 6 bytes at offset 0, descriptor in 12 bytes at offset
                    // 6, then day, month and year as single bytes at offsets 18, 19 and 20, for 21
                    // bytes in total.
                    m_HARTDlg.hart.xOffset = 0;
                    m_HARTDlg.hart.xPackedASCIILen = 6;
                    m_HARTDlg.hart.xPackedASCII = strTag.PadRight(8);

                    m_HARTDlg.hart.xOffset = 6;
                    m_HARTDlg.hart.xPackedASCIILen = 12;
                    m_HARTDlg.hart.xPackedASCII = strDescript.PadRight(16);


                    m_HARTDlg.hart.xOffset = 18;
                    m_HARTDlg.hart.xInt8 = nDateDay;

                    m_HARTDlg.hart.xOffset = 19;
                    m_HARTDlg.hart.xInt8 = nDateMonth;
                    m_HARTDlg.hart.xOffset = 20;

                    m_HARTDlg.hart.xInt8 = nDateYear;

                    m_HARTDlg.hart.xReqLen = 21;
                    break;
                }

            case 19:    // Write Final Assembly
                // Fractions are cut off first, then the value is written as a 3-byte integer at
                // offset 0.
                makeIntString(ref a_strData);
                m_HARTDlg.hart.xOffset = 0;

                m_HARTDlg.hart.xInt24 = Int32.Parse(a_strData);
                m_HARTDlg.hart.xReqLen = 3;
                break;

            case 38:    // Configure changed flag
                // No request data for this command.
                m_HARTDlg.hart.xReqLen = 0;
            break;

            case 59:    // Number of response preambles
                // Cut to an integer, then limited to one byte from 0 to 255.
                makeIntString(ref a_strData);
                m_HARTDlg.hart.xOffset = 0;
                m_HARTDlg.hart.xInt8 = byte.Parse(a_strData);
                m_HARTDlg.hart.xReqLen = 1;
                break;

            case 129: //  Static variables     // Write Primary variable(s)
                // The subcommand is the variable number, one byte at offset 0. The value follows
                // as a 4-byte float at offset 1, so the request is 5 bytes.
                nVarID = Int16.Parse(a_strSubCmd);
                m_HARTDlg.hart.xOffset = 0;
                m_HARTDlg.hart.xInt8 = nVarID;  //Variable-ID

                m_HARTDlg.hart.xOffset = 1; 
                // Both '.' and ',' are replaced by the current culture's decimal separator, so
                // "1.5" and "1,5" parse to the same float on any system. Text that uses a
                // thousands separator ends up with two decimal separators and fails to parse.
                m_HARTDlg.hart.xFloat = float.Parse(a_strData.Replace(".", 
                            CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator).Replace(",",
                            CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator));
                m_HARTDlg.hart.xReqLen = 5; // var id, var value
            break;

            case 131: //Write Enums
                // The subcommand is the variable number and the value is the enum code, each one
                // byte, at offsets 0 and 1.
                makeIntString(ref a_strData);
                nVarID = Int16.Parse(a_strSubCmd);
                m_HARTDlg.hart.xOffset = 0;
                m_HARTDlg.hart.xInt8 = nVarID;

                m_HARTDlg.hart.xOffset = 1; 
                m_HARTDlg.hart.xInt8 = short.Parse(a_strData);
                m_HARTDlg.hart.xReqLen = 2; // VarID+value
                break;

            case 132: // read_action_start()
            case 133: // read_action_abort()
                // The action number comes from the value text, not from the subcommand. It is cut
                // to an integer and sent as one byte.
                makeIntString(ref a_strData);
                nVarID = Int16.Parse(a_strData);
                m_HARTDlg.hart.xOffset = 0;
                m_HARTDlg.hart.xInt8 = nVarID;
                m_HARTDlg.hart.xReqLen = 1;
                break;

            case 139:	// text
                // The subcommand selects the text, as one byte at offset 0, and the 24 packed
                // bytes of text follow at offset 1. That makes 25 bytes in total.
                nVarID = Int16.Parse(a_strSubCmd);
                m_HARTDlg.hart.xOffset = 0;
                m_HARTDlg.hart.xInt8 = nVarID;
                m_HARTDlg.hart.xOffset = 1;
                m_HARTDlg.hart.xPackedASCIILen = 24;
                m_HARTDlg.hart.xPackedASCII = a_strData.PadRight(32);
                m_HARTDlg.hart.xReqLen = 25;
                break;

            case 140: // Step response start
                // The value must look like "a:b:c". For "300:2:7", 300 is written as an Int16 at
                // offset 0, 2 as a byte at offset 2 and 7 as a byte at offset 3. A missing ':'
                // makes Substring throw. makeIntString runs first, so any '.' or ',' cuts off the
                // rest.
                makeIntString(ref a_strData);
                s = a_strData;

                m_HARTDlg.hart.xOffset = 0;

                nPos = s.IndexOf(':');
                nTemp = Int16.Parse(s.Substring(0, nPos));
                m_HARTDlg.hart.xInt16 = nTemp;
                s = s.Substring(nPos + 1);
                m_HARTDlg.hart.xOffset = 2;

                nPos = s.IndexOf(':');
                nTemp = Int16.Parse(s.Substring(0, nPos));
                m_HARTDlg.hart.xInt8 = nTemp;
                s = s.Substring(nPos + 1);
                m_HARTDlg.hart.xOffset = 3;

                nTemp = Int16.Parse(s);
                m_HARTDlg.hart.xInt8 = nTemp;

                m_HARTDlg.hart.xReqLen = 4;
                break;

            // Special commands
            case 183: // write_int_communication()
            case 187: // write_int_control()
                makeIntString(ref a_strData);
                // The subcommand is sent as an Int16 at offset 0 and the value as one byte at
                // offset 2, for 3 bytes in total.
                nTemp = Int16.Parse(a_strSubCmd);
                nTemp2 = Int16.Parse(a_strData);

                m_HARTDlg.hart.xOffset = 0;// Target and Source offset
                m_HARTDlg.hart.xInt16 = nTemp;

                m_HARTDlg.hart.xOffset = 2;
                m_HARTDlg.hart.xInt8 = nTemp2;

                m_HARTDlg.hart.xReqLen = 3;
                break;

            case 188: //Write_int_control_long(a_strSubCmd, a_strData);
                makeIntString(ref a_strData);
                // Both the subcommand and the value are sent as Int16, at offsets 0 and 2, for 4
                // bytes in total.
                nTemp2 = Int16.Parse(a_strSubCmd);
                nTemp3 = Int16.Parse(a_strData);

                m_HARTDlg.hart.xOffset = 0;// Target and Source offset
                m_HARTDlg.hart.xInt16 = nTemp2;
                m_HARTDlg.hart.xOffset = 2;
                m_HARTDlg.hart.xInt16 = nTemp3;

                m_HARTDlg.hart.xReqLen = 4;
                break;

            default:
                    // Any ID without a write layout ends here, including read-only items and -1
                    // for unknown names.
                    throw new CUnknownItemException(this);
            }
        }

        /// <summary>
        /// get sub-command ID
        /// </summary>
        /// <param name="a_strCommand">string</param>
        /// <returns></returns>
        private short getSubCommandID(string a_strCommand)
        {

            int nPos = a_strCommand.IndexOf('.');
            if (nPos <= 0)
                return -1;

            string s = a_strCommand.Substring(nPos + 1);

            int nPos2 = s.IndexOf(':');
            if (nPos2 > 0)
                s = s.Substring(0, nPos2);

            return short.Parse(s);
        }

        /// <summary>
        /// Maps an item prefix to its command number. The checks are independent ifs, but the names
        /// are all different, so at most one matches. Names with a write form return the write ID
        /// when a_bWrite is true. Unknown names return -1.
        /// </summary>
        private short getCommandID(bool a_bWrite, string a_strCommand)
        {
            short nCommand = -1;
            if (a_strCommand == CMD_UNIQUE_IDENTIFIER)
                nCommand = 0;
            if (a_strCommand == CMD_PRIMARY_VARIABLE)
                nCommand = 1;
            if (a_strCommand == CMD_PV_CURRENT_AND_PERCENT_OF_RANGE)
                nCommand = 2;
            if (a_strCommand == CMD_DYNAMIC_VARIABLES_AND_PV_CURRENT)
                nCommand = 3;
            if (a_strCommand == CMD_POLLING_ADDRESS)
                nCommand = 6;

            if (a_strCommand == CMD_UNIQUE_IDENTIFIER_ASSOCIATED_WITH_TAG)
                nCommand = 11;

            // MESSAGE reads with 12 and writes with 17. The write case in buildWriteCommand sends
            // 24 packed bytes.
            if (a_strCommand == CMD_MESSAGE)	// write
            {
                nCommand = 12;
                if (a_bWrite)
                    nCommand = 17;
            }
            // The read ID 13 is also polled inside the write ID 18 to keep the fields that are not
            // being changed.
            if (a_strCommand == CMD_TAG_DESCRIPTOR_DATE)	// write
            {
                nCommand = 13; // Read_Tag_Descr_Date()
                if (a_bWrite)
                    nCommand = 18;
            }
            if (a_strCommand == CMD_PRIMARY_VARIABLE_SENSOR_INFORMATION)
                nCommand = 14;
            if (a_strCommand == CMD_PRIMARY_VARIABLE_OUTPUT_INFORMATION)
                nCommand = 15;
            // Read 16 returns a 3-byte integer, and write 19 sends one in the same form.
            if (a_strCommand == CMD_FINAL_ASSEMBLY_NUMBER)   // write
            {
                nCommand = 16; // Read_Final_Ass_Nr()
                if (a_bWrite)
                    nCommand = 19;	// Write_Final_Ass_Nr(string a_strData)
            }
            if (a_strCommand == CMD_CONFIGURATION_CHANGED_FLAG)
            {
                nCommand = 38; // Read_Conf_Chang_Flg()
            }
            if (a_strCommand == CMD_ADDITIONAL_TRANSMITTER_STATUS)
                nCommand = 48;
            if (a_strCommand == CMD_DYNAMIC_VARIABLE_ASSIGNMENTS)
                nCommand = 50;

            if (a_strCommand == CMD_TRANSMITTER_VARIABLE_INFORMATION)
                nCommand = 54;

            if (a_strCommand == CMD_NUMBER_OF_RESPONSE_PREAMBLES)
                nCommand = 59;

            // Read 128 takes up to four variable numbers and returns up to four floats. Write 129
            // sets one variable.
            if (a_strCommand == CMD_static_variables)   // write
            {
                nCommand = 128; // Read_static_variables(string a_strSubCmd)
                if (a_bWrite)
                    nCommand = 129;	// Write_static_variables(string a_strSubCmd, string a_strData)
            }
            if (a_strCommand == CMD_enums)	// write
            {
                nCommand = 130;		// Read_Enums(string a_strSubCmd)
                if (a_bWrite)
                    nCommand = 131;		// Write_Enums
            }
            // Start and abort have only write layouts, so reading these names always fails.
            if (a_strCommand == CMD_action_start)   // virtual write
                nCommand = 132; // read_action_start()
            if (a_strCommand == CMD_action_abort)	// virtual write
                nCommand = 133; //read_action_abort()
            if (a_strCommand == CMD_action_status)
                nCommand = 134; //Read_action_status() //Read action status()
            if (a_strCommand == CMD_dev_ident_nr)
                nCommand = 135; //Read_dev_ident_nr() //Read device identication number
            if (a_strCommand == CMD_all_dynamic)
                nCommand = 136; //Read_all_dynamic() //Read all dynamic variables
            if (a_strCommand == CMD_protocol)
                nCommand = 137; //Read_protocol() //Read protocol
            // text    command 138, Read text
            if (a_strCommand == CMD_text)	//write
            {
                nCommand = 138; //read_text()
                if (a_bWrite)
                    nCommand = 139; //write_text() // Command 139, Write text
            }
            // 140 has only a write layout. step_response with ID 142 is the matching read.
            if (a_strCommand == CMD_step_response_start)	// virtual write
                nCommand = 140; //Read_StepResp()
            if (a_strCommand == CMD_pulses)
                nCommand = 141; //Read_pulses() // Command 141, Read Pulses
            if (a_strCommand == CMD_step_response)
                nCommand = 142; //read_step_response() //Command 142, Read step response
            if (a_strCommand == CMD_process)
                nCommand = 143; //Read_process() //Command 143, Read process
            if (a_strCommand == CMD_x_int)
                nCommand = 144; //read_x_int()

            // Controller extensions
            if (a_strCommand == CMD_int_communication)   // write
            {
                nCommand = 181; //Read_x_byte_int16()   Command 181, Read X-bytes, using Int16
                if (a_bWrite)
                    nCommand = 183; //Write_int_communication()
            }
            if (a_strCommand == CMD_int_control)  // write
            {
                nCommand =  185; //Read_int_control() Command 185, Read X int8s
                if (a_bWrite)
                    nCommand = 187; //write_int_control()
            }
            if (a_strCommand == CMD_long_control) // write
            {
                nCommand = 186;	//read_int_control_long() Command 186, Read X int16s
                if (a_bWrite)
                    nCommand = 188; //Write_int_control_long()
            }
            return nCommand;
        }

        /// <summary>
        /// Decodes the response of a_nCommand from the hart object into text. For some commands the
        /// subcommand picks a field number for getDataCommand, for others it picks a byte offset in
        /// the response. A few commands join several values with ':'. Commands without response
        /// data leave a_strData empty.
        /// </summary>
        private void getResponseData(short a_nCommand, string a_strSubCmd, out string a_strData)
        {
            a_strData = "";
            string s;
            short i;
            int nPos;
            short nVarID;
            short nTemp;
            int nTemp2;
            short nPV, nSubCmd;
            bool bRight;
            short j;


            switch (a_nCommand)
            {
                // First generic commands for reading whole answer
                case 0:
                case 1:
                case 2:
                case 3:
                case 11:
                case 13:
                case 14:
                case 15:
                    // For these commands the subcommand is a field number handled by
                    // getDataCommand, for example "PRIMARY_VARIABLE.19". An empty subcommand makes
                    // short.Parse throw, so these items need a field number.
                    getDataCommand(short.Parse(a_strSubCmd), out a_strData);
                    break;
                case 12: // MESSAGE - allow 24 chars
                    // The subcommand is ignored and field 32, the message text, is always
                    // returned.
                    getDataCommand(32, out a_strData);
                    break;
                case 16: // Serial number
                    // The 3-byte integer at offset 0 of the response.
                    m_HARTDlg.hart.xOffset = 0;// Source offset
                    a_strData = m_HARTDlg.hart.xInt24.ToString();
                    break;
                // No data for these commands
                case 4:
                case 5:
                case 6:
                case 7:
                case 8:
                case 9:
                case 10:
                case 49:
                    break;

                // SPECIFIC COMMANDS
                // 48 - special - bits!
                case 48: // Common poll
                    // With no subcommand, the bytes at offsets 0 to 3 are joined, for example
                    // "1:0:4:0".
                    if (a_strSubCmd.Length == 0)
                    {
                        m_HARTDlg.hart.xOffset = 0;// Target offset
                        nPV = m_HARTDlg.hart.xInt8;
                        a_strData = nPV.ToString();

                        for (i = 1; i <= 3; i++)
                        {
                            m_HARTDlg.hart.xOffset = i;// Target offset
                            nSubCmd = m_HARTDlg.hart.xInt8;
                            s = nSubCmd.ToString();
                            a_strData = a_strData + ":" + s;
                        }
                    }
                    else
                    {
                        // With "n", the byte at offset n is returned. With "n:b", only bit b of
                        // that byte is returned as "1" or "0". For example, if the byte at offset
                        // 2 is 5 (binary 101), "2:2" tests 5 & 4 and gives "1", and "2:1" tests 5
                        // & 2 and gives "0".
                        nPos = a_strSubCmd.IndexOf(':');
                        if (nPos >= 0)
                            nTemp = Int16.Parse(a_strSubCmd.Substring(0, nPos));
                        else
                            nTemp = Int16.Parse(a_strSubCmd);

                        if (nPos >= 0)
                            nTemp2 = Int32.Parse(a_strSubCmd.Substring(nPos + 1));
                        else
                            nTemp2 = -1;

                        m_HARTDlg.hart.xOffset = nTemp;// Target and Source offset
                        nPV = m_HARTDlg.hart.xInt8;
                        if (nTemp2 >= 0)
                        {
                            // bit index
                            if ((nPV & (1 << nTemp2)) > 0)
                                a_strData = "1";
                            else
                                a_strData = "0";
                        }
                        else
                        {
                            a_strData = nPV.ToString();
                        }

                    }
                    break;
                case 50: // Dynamic variable assignments
                    // The subcommand is used directly as the byte offset to read.
                    m_HARTDlg.hart.xOffset = short.Parse(a_strSubCmd);// Source offset
                    a_strData = m_HARTDlg.hart.xInt8.ToString();
                    break;
                case 54: // Transmitter variable information
                    m_HARTDlg.hart.xOffset = 0;// Source offset
                    // Always the byte at offset 0, whatever the subcommand.
                    a_strData = m_HARTDlg.hart.xInt8.ToString();
                    break;
                case 128: // Read static variables
                    // The request of the single form sent the same variable number four times, and
                    // the combined form "a:b:c:d" sent four different ones. The first float is at
                    // offset 1. Only when the subcommand has a ':' are the floats at 6, 11 and 16
                    // added, which gives four ':'-separated values. "r" formatting keeps full
                    // round-trip precision.
                    bRight = a_strSubCmd.IndexOf(':') >= 0;
                    m_HARTDlg.hart.xOffset = 1;
                    a_strData = m_HARTDlg.hart.xFloat.ToString("r");
                    if (!bRight)
                        break;
                    for (j = 6; j <= 16; j += 5)
                    {
                        m_HARTDlg.hart.xOffset = j;// Target offset
                        s = m_HARTDlg.hart.xFloat.ToString("r");
                        a_strData = a_strData + ":" + s;
                    }
                    break;
                case 130: // Read enums
                    // Same scheme as 128, but with single bytes at offsets 1, 3, 5 and 7.
                    bRight = a_strSubCmd.IndexOf(':') >= 0;
                    m_HARTDlg.hart.xOffset = 1;
                    a_strData = m_HARTDlg.hart.xInt8.ToString();
                    if (!bRight)
                        break;
                    for (j = 3; j <= 7; j += 2)
                    {
                        m_HARTDlg.hart.xOffset = j;// Target offset
                        s = m_HARTDlg.hart.xInt8.ToString();
                        a_strData = a_strData + ":" + s;
                    }
                    break;

                // Write and action commands return no data for the caller.
                case 129:
                case 131:
                case 132:		// startup
                case 133:		// abort
                case 139:
                case 140:	// step resp
                    break;

                case 134:	// action status
                    // A single status byte at offset 0.
                    m_HARTDlg.hart.xOffset = 0;// Target and Source offset
                    a_strData = m_HARTDlg.hart.xInt8.ToString();
                    break;


                case 135:		// device ID
                    m_HARTDlg.hart.xOffset = 0;// Target and Source offset
                    // 12 packed bytes from offset 0 are read as text with trailing spaces removed.
                    m_HARTDlg.hart.xPackedASCIILen = 12;
                    a_strData = m_HARTDlg.hart.xPackedASCII.TrimEnd(' ');
                    break;

                case 136: //Read all dynvars
                    // The subcommand is the byte offset into the response. Offsets 0, 5, 9, 13, 17
                    // and 25 are read as floats, and 4 and 21 to 24 as bytes. Any other offset
                    // returns an empty string without an error.
                    nVarID = Int16.Parse(a_strSubCmd);
                    m_HARTDlg.hart.xOffset = nVarID;// Target and Source offset
                    switch (nVarID)
                    {
                        case 0:
                        case 5:
                        case 9:
                        case 13:
                        case 17:
                        case 25:
                            a_strData = m_HARTDlg.hart.xFloat.ToString("r"); // Always in SI, u
                            break;
                        case 4:
                        case 21:
                        case 22:
                        case 23:
                        case 24:
                            a_strData = m_HARTDlg.hart.xInt8.ToString();
                            break;
                    }
                    break;
                case 138:	// text
                    // The text follows the one-byte selector, so its 24 packed bytes start at
                    // offset 1.
                    m_HARTDlg.hart.xOffset = 1;
                    m_HARTDlg.hart.xPackedASCIILen = 24;
                    a_strData = m_HARTDlg.hart.xPackedASCII.TrimEnd(' ');
                    break;
                case 137:	// protocol
                    // Same offset scheme as 136: floats at 0 and 4, bytes at 8 to 16, and an empty
                    // string elsewhere.
                    nVarID = Int16.Parse(a_strSubCmd);
                    m_HARTDlg.hart.xOffset = nVarID;// Target and Source offset
                    switch (nVarID)
                    {
                        case 0:
                        case 4:
                            a_strData = m_HARTDlg.hart.xFloat.ToString("r"); // Always in SI, u
                            break;
                        case 8:
                        case 9:
                        case 10:
                        case 11:
                        case 12:
                        case 13:
                        case 14:
                        case 15:
                        case 16:
                            a_strData = m_HARTDlg.hart.xInt8.ToString();
                            break;
                    }
                    break;

                case 142:	// step response
                    // Eleven Int16 values from offsets 1, 3 and so on up to 21, joined by ':'.
                    // That is the first value plus ten from the loop.
                    m_HARTDlg.hart.xOffset = 1;
                    a_strData = m_HARTDlg.hart.xInt16.ToString();
                    for (j = 3; j <= 21; j += 2)
                    {
                        m_HARTDlg.hart.xOffset = j;// Target offset
                        s = m_HARTDlg.hart.xInt16.ToString();
                        a_strData = a_strData + ":" + s;
                    }
                    break;
                case 141:	// pulses
                    // The subcommand is the byte offset to read.
                    nSubCmd = Int16.Parse(a_strSubCmd);
                    m_HARTDlg.hart.xOffset = nSubCmd;// Target offset
                    a_strData = m_HARTDlg.hart.xInt8.ToString();
                    break;
                case 143:	// process
                    // Floats at 0, 4, 8 and 16 and bytes at 12 to 15 and 20. Any other offset
                    // gives an empty string.
                    nVarID = Int16.Parse(a_strSubCmd);
                    m_HARTDlg.hart.xOffset = nVarID;// Target and Source offset
                    switch (nVarID)
                    {
                        case 0:
                        case 4:
                        case 8:
                        case 16:
                            a_strData = m_HARTDlg.hart.xFloat.ToString("r"); // Always in SI, u
                            break;
                        case 12:
                        case 13:
                        case 14:
                        case 15:
                        case 20:
                            a_strData = m_HARTDlg.hart.xInt8.ToString();
                            break;
                    }
                    break;
                case 144:	// x_int
                    // One float at offset 0.
                    m_HARTDlg.hart.xOffset = 0;// Target and Source offset
                    a_strData = m_HARTDlg.hart.xFloat.ToString("r");
                    break;
                // Controller cmds
                case 181:
                case 185:
                    // The value follows the 2-byte Int16 sent in the request, so it is read from
                    // offset 2 as a byte.
                    m_HARTDlg.hart.xOffset = 2;// Target offset
                    a_strData = m_HARTDlg.hart.xInt8.ToString();
                    break;
                case 186: // control procedure
                    // The same offset 2 as 181 and 185, but read as an Int16.
                    m_HARTDlg.hart.xOffset = 2;// Target offset
                    a_strData = m_HARTDlg.hart.xInt16.ToString();
                    break;
                // Unlisted IDs give an empty string and no error.
                default:
                    break;
            }
        }

        /// <summary>
        /// Returns one field of the last response by field number. Numbers 14 to 75 and 160 each
        /// name a property of the hart object, and strings lose their trailing spaces. Floats use
        /// "r" formatting. Any other number throws CUnknownItemException, which the read turns into
        /// result 1.
        /// </summary>
        private void getDataCommand(short a_nCommand, out string a_strData)
        {
            short i = a_nCommand;

            // SPECIAL CASES
            switch (i)
            {
                case 14:	// ID
                    a_strData = m_HARTDlg.hart.p00DeviceID.ToString();
                    break;

                // HART rev
                case 16:	// Hardware revision
                    a_strData = m_HARTDlg.hart.p00HardwRev.ToString();
                    break;
                case 59:	// HART flags
                    a_strData = m_HARTDlg.hart.p00HartFlags.ToString();
                    break;
                case 17:	// Software rev
                    a_strData = m_HARTDlg.hart.p00SoftwRev.ToString();
                    break;

                case 18:		// Vendor ID
                    a_strData = m_HARTDlg.hart.p00VendorID.ToString();
                    break;
                  
                // HART: Unit code
                case 20: // Unit code
                    a_strData = m_HARTDlg.hart.p01PvUnit.ToString();
                    break;

                // Descriptor, date, long tag
                case 33:	// Date day
                    a_strData = m_HARTDlg.hart.p13DateDay.ToString();
                    break;
                case 34:	// Date month
                    a_strData = m_HARTDlg.hart.p13DateMonth.ToString();
                    break;
                case 35: // Date year
                    // Adds 1900 back to the stored year, the reverse of the subtraction in
                    // buildWriteCommand.
                    a_strData = (m_HARTDlg.hart.p13DateYear + 1900).ToString();
                    break;

                // Sensor limit and sensor units
                case 40:	// Sensor limit unit code
                    a_strData = m_HARTDlg.hart.p14SensLimUnit.ToString();
                    break;
                // range
                case 43:	// Alarm select code (Inactive, low, high)
                    a_strData = m_HARTDlg.hart.p15AlmSelCode.ToString();
                    break;

                // labels
                case 45:	// Label dist code (NonDist, Distant)
                    a_strData = m_HARTDlg.hart.p15LabDistCode.ToString();
                    break;

                case 47:	// Range unit code (inch, mm, cm, m)
                    a_strData = m_HARTDlg.hart.p15RangeUnit.ToString();
                    break;

                case 51:	// Write protect code (Protected, NonProt)
                    a_strData = m_HARTDlg.hart.p15WriteProtCode.ToString();
                    break;
                case 49:	// Xfer function code (Square root, Linear)
                    a_strData = m_HARTDlg.hart.p15XferFuncCode.ToString();
                    break;
                case 60:	// Device revision
                    a_strData = m_HARTDlg.hart.p00DevRev.ToString();
                    break;

                case 61:
                    // Fields 61 to 65, 69 and 71 report the current state of the generic access
                    // properties. Their values depend on the xOffset left by the last request or
                    // decode.
                    a_strData = m_HARTDlg.hart.xReqLen.ToString();
                    break;
                case 62:
                    a_strData = m_HARTDlg.hart.xOffset.ToString();
                    break;
                case 64:
                    a_strData = m_HARTDlg.hart.xPackedASCIILen.ToString();
                    break;
                case 65:
                    a_strData = m_HARTDlg.hart.xStringLen.ToString();
                    break;
                case 69:
                    a_strData = m_HARTDlg.hart.xInt16.ToString();
                    break;
                case 71:
                    a_strData = m_HARTDlg.hart.xInt8.ToString();
                    break;


                // STATIC LOOKUPS
                case 15:	// ID
                    a_strData = m_HARTDlg.hart.p00DeviceNumber.ToString();
                    break;
                case 41:	// Sensor serial number
                    a_strData = m_HARTDlg.hart.p14SensSerNum.ToString();
                    break;

                // INTEGERS
                case 70:
                    // Fields 70 and 72 read the 3-byte and 4-byte integer views at whatever
                    // xOffset is current.
                    a_strData = m_HARTDlg.hart.xInt24.ToString();
                    break;

                case 72:
                    a_strData = m_HARTDlg.hart.xInt32.ToString();
                    break;

                // STRING-FORMATED
                case 52:	// Vendor manufacturer short name
                    a_strData = m_HARTDlg.hart.p00sVendor.TrimEnd(' ');
                    break;
                case 53:	// Primary variable unit
                    a_strData = m_HARTDlg.hart.p01sPvUnit.TrimEnd(' ');
                    break;
                case 54:
                    a_strData = m_HARTDlg.hart.p03sPv1Unit.TrimEnd(' '); // Primary
                    break;
                case 55:
                    a_strData = m_HARTDlg.hart.p03sPv2Unit.TrimEnd(' ');	// Second
                    break;
                case 56:
                    a_strData = m_HARTDlg.hart.p03sPv3Unit.TrimEnd(' ');		// Third
                    break;
                case 63:
                    a_strData = m_HARTDlg.hart.p03sPv4Unit.TrimEnd(' ');	// Fourth
                    break;
                case 32:		// Message
                    a_strData = m_HARTDlg.hart.p12Message.TrimEnd(' ');
                    break;
                case 36:	// Descriptor
                    a_strData = m_HARTDlg.hart.p13Descriptor.TrimEnd(' ');
                    break;
                case 37:	// "Tag"
                    a_strData = m_HARTDlg.hart.p13TagName.TrimEnd(' ');
                    break;
                case 57:	// Sensor limit unit
                    a_strData = m_HARTDlg.hart.p14sSensLimUnit.TrimEnd(' ');
                    break;
                case 58:	// Range unit
                    a_strData = m_HARTDlg.hart.p15sRangeUnit.TrimEnd(' ');
                    break;

                case 73:	// Pad ascii!
                    // Fields 73 to 75 return the generic text properties, with trailing spaces
                    // removed like the other strings.
                    a_strData = m_HARTDlg.hart.xPackedASCII.TrimEnd(' ');
                    break;
                case 74:	// String
                    a_strData = m_HARTDlg.hart.xString.TrimEnd(' ');
                    break;
                case 75:
                    a_strData = m_HARTDlg.hart.xUnitString.TrimEnd(' ');
                    break;

                // NUMERIC
                // FLOATS
                case 19:	// Primary variable value
                    // Floats are formatted with "r", so the text parses back to the same value.
                    a_strData = m_HARTDlg.hart.p01Pv.ToString("r");
                    break;
                case 22:	// Primary variable current
                    a_strData = m_HARTDlg.hart.p02Current.ToString("r");
                    break;
                case 23:	// output percent
                    a_strData = m_HARTDlg.hart.p02Percent.ToString("r");
                    break;
                case 24:	// primary variable value
                    a_strData = m_HARTDlg.hart.p03Pv1.ToString("r");
                    break;
                case 25:	// Primary variable unit code
                    a_strData = m_HARTDlg.hart.p03Pv1Unit.ToString();
                    break;
                case 26:	// Secondary variable value
                    a_strData = m_HARTDlg.hart.p03Pv2.ToString("r");
                    break;
                case 27:	// Secondary variable unit
                    a_strData = m_HARTDlg.hart.p03Pv2Unit.ToString();
                    break;
                case 28:	// Third variable value
                    a_strData = m_HARTDlg.hart.p03Pv3.ToString("r");
                    break;
                case 29:	// Third variable unit
                    a_strData = m_HARTDlg.hart.p03Pv3Unit.ToString();
                    break;
                case 30:	// Fourth variable value
                    a_strData = m_HARTDlg.hart.p03Pv4.ToString("r");
                    break;
                case 31:	// Fourth variable unit
                    a_strData = m_HARTDlg.hart.p03Pv4Unit.ToString();
                    break;
                // NOTE LIMITS COMMAND RETURNS FLOATS IN SI UNITS!
                case 38:	// Lower sensor limit
                    // These limits are formatted in the same way as the other float fields.
                    a_strData = m_HARTDlg.hart.p14LoSensLimit.ToString("r");
                    break;
                case 39:	// Minimum span
                    a_strData = m_HARTDlg.hart.p14MinSpan.ToString("r");
                    break;
                case 42:	// Upper sensor limit
                    a_strData = m_HARTDlg.hart.p14UpSensLimit.ToString("r");
                    break;

                // range
                case 44:	// Damping value
                    a_strData = m_HARTDlg.hart.p15Damping.ToString("r");
                    break;
                case 46:	// Lower range value
                    a_strData = m_HARTDlg.hart.p15LoRange.ToString("r");
                    break;
                case 48:	// Upper range value
                    a_strData = m_HARTDlg.hart.p15UpRange.ToString("r");
                    break;
                case 68:
                    // Field 68 is the generic float at whatever xOffset is current.
                    a_strData = m_HARTDlg.hart.xFloat.ToString("r");
                    break;

                // SPECIAL CASES
                case 160: // Date in dd.mm.yyyy -format
                    {
                        int nDay = m_HARTDlg.hart.p13DateDay;
                        int nMonth = m_HARTDlg.hart.p13DateMonth;
                        int nYear = m_HARTDlg.hart.p13DateYear + 1900;

                        // Day and month are zero-padded to two digits and the year is written in
                        // full, so day 5 becomes "05". The result uses the same dotted layout that
                        // buildWriteCommand parses for field 160.
                        a_strData = string.Format("{0:00}", nDay) + "." + 
                                                    string.Format("{0:00}", nMonth) + "." + 
                                                    nYear.ToString();
                        break;
                    }
                default:
                        // Field numbers with no case, including the -1 a failed parse never
                        // reaches, throw CUnknownItemException.
                        throw new CUnknownItemException(this);
            }
        }


        /// <summary>
        /// Get control value
        /// </summary>
        /// <param name="a_strSubCmd">Command line</param>
        /// <param name="a_strData">OUTPUT DATA</param>
        private void getCtrl(string a_strSubCmd, out string a_strData)
        {
            short nControl = 0;
            bool bKnown = false;
            // The name is split from the bit number at the first '.', the same way items are split
            // from subcommands.
            int nPos = a_strSubCmd.IndexOf('.');
            string strCtrl;

            if (nPos >= 0) strCtrl = a_strSubCmd.Substring(0, nPos);
            else strCtrl = a_strSubCmd;

            string strBit = "";
            if (nPos >= 0) strBit = a_strSubCmd.Substring(nPos + 1);

            if (strCtrl == "RESPONSE1")
            {
                nControl = m_HARTDlg.hart.cResponse1;
                bKnown = true;
            }

            if (strCtrl == "RESPONSE2")
            {
                nControl = m_HARTDlg.hart.cResponse2;
                bKnown = true;
            }

            if (!bKnown)
                throw new CUnknownItemException(this);

            // No bit part, so the whole control value is returned as a decimal number.
            if (strBit.Length == 0)
            {	// Return data
                a_strData = nControl.ToString();
                return;
            }

            // Return individual bit value from the data
            int nBitPos = int.Parse(strBit);
            if ((nControl & (1 << nBitPos)) != 0)
                a_strData = "1";
            else
                a_strData = "0";
        }
    }
}
