/*
 * Runs a positioner initialization over an asynchronous read/write adapter and reports its
 * progress to a dialog. start subscribes to the adapter's read, write and error results and issues
 * the first device-info reads. Each result handler then requests the next item, and the
 * device-info getters block until that chain marks the info valid. startInit writes the dialog's
 * settings and then a start command. The write result of that command begins polling the
 * init-state item, which moves m_initState forward until endInit stores a final state and raises
 * endInitEvent. m_initState is shared by all handlers and decides whether a read result goes to
 * init tracking or to the pre-init handler.
 */
using System;
using System.Windows.Forms;
using System.Threading;

using IXRIRIO.BaseResourceManager;
using IXRIRIO.DeviceModule;

namespace IXRIRIO.Zenvitec373X_X_IBA
{
	/// <summary>
	/// Handlers compare these values with &lt; and &gt;=, so their numeric order is part of the
	/// logic. The run steps 0 to 7 lie below Abort_Init_User_GUI_Start (0x40), which lies below
	/// Init_OK (0x80), and the abort results start at 0x100; Init_OK and everything above it count
	/// as final.
	/// </summary>
	enum TInitState 
	{
		/// <summary>
		/// At -1 this sits below WriteConfig, so the closing check treats "not running" as outside
		/// the active range.
		/// </summary>
		NotRunning = -1,
		WriteConfig = 0,
		MechStops = 1,
		ZeroPoint = 2,
		MaxPoint = 3,
		ControlerOpt = 4,
		FineTuning = 5,
		D1 = 0x06,
		D2 = 0x07,
		Abort_Init_User_GUI_Start = 0x40,
        Init_OK = 0x80,
		Abort_Init_User = 0x100,
		Abort_Init_Error = 0x101,
        Abort_Ref_User = 0x102,
        Abort_Ref_Error = 0x103,
        Abort_Comm_Error = 0x104,
        Abort_Init_User_GUI = 0x105
	}

    /// <summary>
    /// Filled by casting the integer read from the fail-safe switch item, so a read value other
    /// than 0, 1 or 3 still casts without error into an unnamed value.
    /// </summary>
    enum FailSafePos
    {
        ATC = 0,
        ATO = 1,
        NoDef = 3
    }

	class CCommunicationManager
	{
        /// <summary>
        /// Item identifiers are passed to the adapter as strings, and the concatenated ones are
        /// single strings (for example "303" + "55" is "30355"). The read and write operating-mode
        /// items share "293", and the fail-safe switch read and the safe-position write share "75",
        /// so a result compared by Item cannot tell them apart.
        /// </summary>
        const String SSP_READ_VERSION           = "81";
        const String SSP_WRITE_CODE36           = "197";
        const String SSP_ABORT_DIAG_D1_D2       = "210" + "250";
        const String SSP_ABORT_DIAG_ALL         = "210" + "265";
        const String SSP_ABORT_DIAG_D1          = "210" + "270";
        const String SSP_ABORT_DIAG_D2          = "210" + "275";
        const String SSP_ABORT_DIAG_D3          = "210" + "280";
        const String SSP_ABORT_DIAG_D4          = "210" + "285";
        const String SSP_ABORT_DIAG_D5          = "210" + "260";
        const String SSP_ABORT_DIAG_D6          = "1" + "210" + "285";
        const String SSP_ABORT_INIT             = "303" + "55";
        const String SSP_RW_READING_DIRECTION   = "180";
        const String SSP_READ_INIT_YES_NO       = "130";
        const String SSP_READ_FAIL_SAFE_SWITCH  = "75";
        const String SSP_READ_SOLENOID_VALVE    = "76";
        const String SSP_WRITE_INIT_TYPE        = "181";
        const String SSP_WRITE_PIN_POSITION     = "30";
        const String SSP_WRITE_ACTUATOR_TYPE    = "30" + "334";
        const String SSP_WRITE_SAFE_POSITION    = "75";
        const String SSP_WRITE_PRESSURE_LIMIT   = "342";
        const String SSP_START_INIT             = "303";
        const String SSP_READ_OPERATINGMODE     = "293";
        const String SSP_WRITE_OPERATINGMODE    = "293";
        const String SSP_WRITE_EXPERT_REF       = "802" + "19";
		const String SSP_WRITE_BOOSTER          = "301" + "52";
        const String SSP_WRITE_STUFFING_BOX     = "301" + "59";
		const String SSP_WRITE_MAX_CYCLE_COUNTER= "1" + "0019" + "3";
        const String SSP_WRITE_NOM_RANGE        = "31";
        const String SSP_READ_INIT_STATE        = "294";

        DeviceModule.CEasyCommunicationAdapter m_EasyCommunicationAdapter;
		IXRIRIO.ResourceManager.CLanguageResourceManager m_rm;
		CIBADlg m_dlg;

		/// <summary>
		/// Stays NotRunning until startInit; every adapter handler and the closing check branch on
		/// it.
		/// </summary>
		TInitState m_initState = TInitState.NotRunning;
		/// <summary>
		/// Set only by the error handler during a run, and readable through errorMessage only when
		/// the state is Abort_Comm_Error.
		/// </summary>
		String     m_strErrorMessage = "";

		int m_nFirmwareVersion;
        /// <summary>
        /// Becomes true only when the reading-direction read result arrives, the last link of the
        /// device-info chain; the blocking getters spin until then.
        /// </summary>
        bool m_bDeviceInfoValid = false;
        bool m_bHasATCSwitch = false;
        int m_nFirmwareVersion2;
        bool m_b3731 = false;
		char m_cDeviceType = '\0';
        int m_nReadingDirection = 0;
		bool m_bInitYesNo = false;
        FailSafePos m_ATO = FailSafePos.ATC;
		bool m_bSolenoidValveBuildIn = false;

        /// <summary>
        /// While true, each result for the matching item requests that item again, forming a
        /// polling loop that ends at the first result after the flag is cleared.
        /// </summary>
        bool m_bReadInitYesNo = false;
        bool m_bReadFailSafeSwitch = false;

		internal CCommunicationManager(DeviceModule.CEasyCommunicationAdapter a_EasyCommunicationAdapter, IXRIRIO.ResourceManager.CLanguageResourceManager a_rm)
		{
			this.m_EasyCommunicationAdapter = a_EasyCommunicationAdapter;
			this.m_rm = a_rm;
		}

        /// <summary>
        /// Like most device-info getters here, this blocks through waitForValidDeviceInfo. The
        /// value is true whenever the second version character is not '1'.
        /// </summary>
        internal bool hasATCSwitch
        {
            get
            {
                waitForValidDeviceInfo();
                return m_bHasATCSwitch;
            }
        }

        internal int firmwareVersion
        {
            get
            {
                waitForValidDeviceInfo();
                return m_nFirmwareVersion;
            }
        }

        internal int firmwareVersion2
        {
            get
            {
                waitForValidDeviceInfo();
                return m_nFirmwareVersion2;
            }
        }

        internal bool is3731
        {
            get
            {
                waitForValidDeviceInfo();
                return m_b3731;
            }
        }

		internal char deviceType
		{
			get
			{
				waitForValidDeviceInfo();
				return m_cDeviceType;
			}
		}

        internal int readingDirection
        {
            get
            {
                waitForValidDeviceInfo();
                return m_nReadingDirection;
            }
        }

		internal event EventHandler readingDirectionReadEvent;
		internal event EventHandler initYesNoReadEvent;
		internal event EventHandler failSafeSwitchReadEvent;

		/// <summary>
		/// Does not wait for device info; it changes only while polling started by
		/// startReadingInitYesNo runs, and stays false if polling never ran.
		/// </summary>
		internal bool initYesNo
		{
			get
			{
				return m_bInitYesNo;
			}
		}

        /// <summary>
        /// Does not wait for device info; it changes only while fail-safe switch polling runs, and
        /// keeps its initial ATC value otherwise.
        /// </summary>
        internal FailSafePos ATO
        {
            get
            {
                return m_ATO;
            }
        }

        internal bool solenoidValveBuildIn
        {
            get
            {
                waitForValidDeviceInfo();
                return m_bSolenoidValveBuildIn;
            }
        }
        internal TInitState initState
        {
            get
            {
                return m_initState;
            }
        }

		/// <summary>
		/// Throws InvalidOperationException unless the run ended with Abort_Comm_Error, so callers
		/// must check initState first.
		/// </summary>
		internal String errorMessage
		{
			get
			{
				if (m_initState != TInitState.Abort_Comm_Error)
					throw new System.InvalidOperationException();
				return m_strErrorMessage;
			}
		}

		internal event EventHandler endInitEvent;
        internal event EventHandler initProgressEvent;

		/// <summary>
		/// Sets the dialog as invokeForm and attaches all handlers before readDeviceInfo issues the
		/// first reads, so that every result has a handler to reach.
		/// </summary>
		internal void start(CIBADlg a_Dlg)
		{
			this.m_dlg = a_Dlg;
			this.m_EasyCommunicationAdapter.invokeForm = a_Dlg;
			this.m_EasyCommunicationAdapter.errorResultEvent += new CEasyCommunicationThread.ErrorEventHandler(m_EasyCommunicationAdapter_errorResultEvent);
			this.m_EasyCommunicationAdapter.readAsyncResultEvent += new CReadItemCommand.ReadResultEventHandler(m_EasyCommunicationAdapter_readAsyncResultEvent);
			this.m_EasyCommunicationAdapter.writeAsyncResultEvent += new CWriteItemCommand.WriteResultEventHandler(m_EasyCommunicationAdapter_writeAsyncResultEvent);
		    // Closing the dialog calls stop, except during an active run.
		    this.m_dlg.FormClosing += new FormClosingEventHandler(m_dlg_FormClosing);
			readDeviceInfo();
		}

		/// <summary>
		/// Clearing invokeForm also ends any waitForValidDeviceInfo loop. Removing freshly created
		/// delegates works because delegate equality compares target and method.
		/// </summary>
		internal void stop()
		{
			this.m_EasyCommunicationAdapter.abortAllAsync();
            this.m_EasyCommunicationAdapter.invokeForm = null;
			this.m_EasyCommunicationAdapter.errorResultEvent -= new CEasyCommunicationThread.ErrorEventHandler(m_EasyCommunicationAdapter_errorResultEvent);
			this.m_EasyCommunicationAdapter.readAsyncResultEvent -= new CReadItemCommand.ReadResultEventHandler(m_EasyCommunicationAdapter_readAsyncResultEvent);
			this.m_EasyCommunicationAdapter.writeAsyncResultEvent -= new CWriteItemCommand.WriteResultEventHandler(m_EasyCommunicationAdapter_writeAsyncResultEvent);
		}

		/// <summary>
		/// Issues one read; readItemEventBeforeInit requests the item again on each result. That
		/// handler only sees results while no run is active, so the loop stops once startInit
		/// changes the state.
		/// </summary>
		internal void startReadingInitYesNo()
		{
			m_bReadInitYesNo = true;
			m_EasyCommunicationAdapter.readAsync(SSP_READ_INIT_YES_NO);
		}

		internal void stopReadingInitYesNo()
		{
			m_bReadInitYesNo = false;
		}

		internal void startReadingFailSafeSwitch()
		{
			m_bReadFailSafeSwitch = true;
			m_EasyCommunicationAdapter.readAsync(SSP_READ_FAIL_SAFE_SWITCH);
		}

		internal void stopReadingFailSafeSwitch()
		{
			m_bReadFailSafeSwitch = false;
		}

		/// <summary>
		/// The abort writes are issued before the code write.
		/// </summary>
		internal void sendCode36()
		{
			sendAllAbort();
            m_EasyCommunicationAdapter.writeAsync(SSP_WRITE_CODE36, "1");
		}

		/// <summary>
		/// Firmware above 150 also gets the diagnostic abort writes. For example, 151 issues nine
		/// writes, while 150, or 0 before the version is read, issues only the init abort.
		/// </summary>
		internal void sendAllAbort()
		{
            if (m_nFirmwareVersion > 150)
            {
                m_EasyCommunicationAdapter.writeAsync(SSP_ABORT_DIAG_D1, "");
                m_EasyCommunicationAdapter.writeAsync(SSP_ABORT_DIAG_D2, "");
                m_EasyCommunicationAdapter.writeAsync(SSP_ABORT_DIAG_D3, "");
                m_EasyCommunicationAdapter.writeAsync(SSP_ABORT_DIAG_D4, "");
                m_EasyCommunicationAdapter.writeAsync(SSP_ABORT_DIAG_D5, "");
                m_EasyCommunicationAdapter.writeAsync(SSP_ABORT_DIAG_D6, "");
                m_EasyCommunicationAdapter.writeAsync(SSP_ABORT_DIAG_D1_D2, "");
                m_EasyCommunicationAdapter.writeAsync(SSP_ABORT_DIAG_ALL, "");
            }
			m_EasyCommunicationAdapter.writeAsync(SSP_ABORT_INIT, "");
		}

        internal void writeReadingDirection(int a_nReadingDirection)
        {
            m_EasyCommunicationAdapter.writeAsync(SSP_RW_READING_DIRECTION, a_nReadingDirection);
        }

        /// <summary>
        /// The state is set before any write so that write results count as run progress. The abort
        /// writes issued here do not end the run, because only Abort_Init_User_GUI_Start makes an
        /// abort result final.
        /// </summary>
        internal void startInit()
        {
            m_initState = TInitState.WriteConfig;
            initProgress();

			sendAllAbort();

            // read operating mode
            string answer = m_EasyCommunicationAdapter.readSyncWithMessageQueue(SSP_READ_OPERATINGMODE);
            // A null answer from the blocking read stops the method before any configuration or
            // start write is issued.
            if (answer == null) return;

            // if "Actuator error" write ManIp
			if (answer == "7")
            {
				m_EasyCommunicationAdapter.writeAsync(SSP_WRITE_OPERATINGMODE, "5");
            }

            // write initialization type
			m_EasyCommunicationAdapter.writeAsync(SSP_WRITE_INIT_TYPE, m_dlg.initType);

            // write pin position
            m_EasyCommunicationAdapter.writeAsync(SSP_WRITE_PIN_POSITION, m_dlg.pinPosition);

            // write parameter for the setting of the nominal range
            if (m_dlg.initType == 1 && !initYesNo)
            {
                m_EasyCommunicationAdapter.writeAsync(SSP_WRITE_NOM_RANGE, m_dlg.nomRange);
            }

            // write actuator version
			m_EasyCommunicationAdapter.writeAsync(SSP_WRITE_ACTUATOR_TYPE, m_dlg.actuatorVersion);

			// write safe position
            if (!m_bHasATCSwitch)
            {
                // Reached only when the version's second character was '1', because that is the
                // only case where m_bHasATCSwitch is false.
                m_EasyCommunicationAdapter.writeAsync(SSP_WRITE_SAFE_POSITION, m_dlg.safePosition);
            }

			// write pressure limit
			m_EasyCommunicationAdapter.writeAsync(SSP_WRITE_PRESSURE_LIMIT, m_dlg.pressureLimit);
			// write expert ref
			m_EasyCommunicationAdapter.writeAsync(SSP_WRITE_EXPERT_REF, m_dlg.expertRefTest);
			// write booster
            if (m_dlg.expertRefTest > 0)
            {
                m_EasyCommunicationAdapter.writeAsync(SSP_WRITE_BOOSTER, m_dlg.booster);
            }
			// write stuffing box
			m_EasyCommunicationAdapter.writeAsync(SSP_WRITE_STUFFING_BOX, m_dlg.stuffingBox);

			// write max. cycle counter if needed
			if (m_dlg.stuffingBox == 254)
			{
				m_EasyCommunicationAdapter.writeAsync(SSP_WRITE_MAX_CYCLE_COUNTER, m_dlg.maxCycleCounter);
			}

			// write reading direction
            m_EasyCommunicationAdapter.writeAsync(SSP_RW_READING_DIRECTION, m_dlg.readingDirection);

            // start
            m_EasyCommunicationAdapter.writeAsync(SSP_START_INIT, "");
        }

        /// <summary>
        /// The read handler ignores results in this state, and the write result of the abort item
        /// ends the run with Abort_Init_User_GUI.
        /// </summary>
        internal void abortInit()
        {
            m_initState = TInitState.Abort_Init_User_GUI_Start;
            m_EasyCommunicationAdapter.writeAsync(SSP_ABORT_INIT, "");
        }

		private void m_EasyCommunicationAdapter_readAsyncResultEvent(Object a_Sender, CReadItemEventArg a_ReadEventArgs)
		{
            if (m_initState != TInitState.NotRunning)
            {
				// Results that arrive after a final state or after a GUI abort request are dropped
				// without any progress report.
				if (m_initState >= TInitState.Abort_Init_User)
					return;
				if (m_initState == TInitState.Abort_Init_User_GUI_Start)
					return;
                initProgress();
                if (a_ReadEventArgs.Item == SSP_READ_INIT_STATE)
				{
                    // Ranges map to steps, for example 55 gives ZeroPoint and 120 gives
                    // FineTuning. 400 or 500 ends with Init_OK, and 510 to 540 end with abort
                    // states. Values not listed, such as 450 or a negative value, leave the state
                    // unchanged and polling goes on.
                    if (0 <= a_ReadEventArgs.IntValue && a_ReadEventArgs.IntValue < 50)
                        m_initState = TInitState.MechStops;
					if (50 <= a_ReadEventArgs.IntValue && a_ReadEventArgs.IntValue < 60)
						m_initState = TInitState.ZeroPoint;
					if (60 <= a_ReadEventArgs.IntValue && a_ReadEventArgs.IntValue < 70)
						m_initState = TInitState.MaxPoint;
					if (70 <= a_ReadEventArgs.IntValue && a_ReadEventArgs.IntValue < 110)
						m_initState = TInitState.ControlerOpt;
					if (110 <= a_ReadEventArgs.IntValue && a_ReadEventArgs.IntValue < 400)
						m_initState = TInitState.FineTuning;
					if (a_ReadEventArgs.IntValue == 400 || a_ReadEventArgs.IntValue == 500)
					{
						endInit(TInitState.Init_OK);
					}
					if (a_ReadEventArgs.IntValue == 510)
					{
						endInit(TInitState.Abort_Init_User);
					}
                    if (a_ReadEventArgs.IntValue == 520)
                    {
                        endInit(TInitState.Abort_Ref_User);
                    }
                    if (a_ReadEventArgs.IntValue == 530)
                    {
                        endInit(TInitState.Abort_Init_Error);
                    }
                    if (a_ReadEventArgs.IntValue == 540)
                    {
                        endInit(TInitState.Abort_Ref_Error);
                    }
					if (550 == a_ReadEventArgs.IntValue)
					{
						m_initState = TInitState.D1;
					}
					if (560 == a_ReadEventArgs.IntValue)
					{
                        m_initState = TInitState.D2;
					}
                    // Polling continues below Init_OK, including in D1 and D2, and stops once
                    // endInit has stored a final state.
                    if (m_initState < TInitState.Init_OK)
						m_EasyCommunicationAdapter.readAsync(SSP_READ_INIT_STATE);
				}
			}
			else
			{
				readItemEventBeforeInit(a_ReadEventArgs);
			}
		}

		private void m_EasyCommunicationAdapter_writeAsyncResultEvent(Object a_Sender, CWriteItemEventArg a_EventArgs)
		{
			if (m_initState == TInitState.NotRunning)
				return;
			// Write results before a run or after its end are ignored.
			if (m_initState >= TInitState.Abort_Init_User)
				return;
            initProgress();
			if (a_EventArgs.Item == SSP_START_INIT)
			{
                // Set before polling starts; endInit resets it to 0.
                m_EasyCommunicationAdapter.readCommandDistance = 1000;
                m_EasyCommunicationAdapter.readAsync(SSP_READ_INIT_STATE);
            }
			if (a_EventArgs.Item == SSP_ABORT_INIT && m_initState == TInitState.Abort_Init_User_GUI_Start)
			{
				endInit(TInitState.Abort_Init_User_GUI);
			}
		}

		/// <summary>
		/// Before a run, an error closes the dialog with Abort. Once a run has started, even after
		/// a final state, it stores the message and ends with Abort_Comm_Error.
		/// </summary>
		private void m_EasyCommunicationAdapter_errorResultEvent(Object a_Sender, CErrorEventArg a_EventArgs)
		{
            if (m_initState == TInitState.NotRunning)
            {
                showError(a_EventArgs.error);
            }
            else
            {
			m_strErrorMessage = a_EventArgs.error;			
			endInit(TInitState.Abort_Comm_Error);
            }
		}

		/// <summary>
		/// Only the version result calls for the reading direction indirectly, through the
		/// solenoid-valve read issued after it.
		/// </summary>
		void readDeviceInfo()
		{
			m_EasyCommunicationAdapter.readAsync(SSP_READ_VERSION);
            m_EasyCommunicationAdapter.readAsync(SSP_READ_SOLENOID_VALVE); // solenoid valve build-in			
		}

        /// <summary>
        /// The active range WriteConfig..Init_OK includes D1, D2 and Abort_Init_User_GUI_Start.
        /// Returning here does not cancel the close; it only leaves the adapter attached.
        /// </summary>
        void m_dlg_FormClosing(Object sender, FormClosingEventArgs e)
        {
            if (m_initState >= TInitState.WriteConfig
                && m_initState < TInitState.Init_OK)
            {
                return;
            }
            stop();
        }

		/// <summary>
		/// Keeps the dialog's message loop running in 100 ms steps while the read chain completes.
		/// It returns early, with fields still at their defaults, once stop has cleared invokeForm.
		/// </summary>
		void waitForValidDeviceInfo()
		{
			while (!m_bDeviceInfoValid)
			{
				Application.DoEvents();
				Thread.Sleep(100);

				if (m_EasyCommunicationAdapter.invokeForm == null)
					return;
			}
		}

		/// <summary>
		/// Closing with DialogResult.Abort makes startIBA's ShowDialog check fail, so it returns
		/// false.
		/// </summary>
		void showError(String a_strMessage)
		{
			MessageBox.Show(a_strMessage, m_rm.getString("strError"), MessageBoxButtons.OK, MessageBoxIcon.Error);
			m_dlg.DialogResult = System.Windows.Forms.DialogResult.Abort;
			m_dlg.Close();
		}

		/// <summary>
		/// The version must be exactly 9 characters. Character 0 is the device type, character 1
		/// equal to '1' sets m_b3731, characters 2–4 give the firmware version and 5–7 the second
		/// version, and character 8 is not read. For example, a value whose characters 2–4 are
		/// "152" gives firmware 152, which passes the below-150 check. A non-numeric part makes
		/// Int32.Parse throw into the catch block.
		/// </summary>
		void readItemEventBeforeInit(CReadItemEventArg a_ReadEventArgs)
		{
			if (a_ReadEventArgs.Item == SSP_READ_VERSION)
			{
				String version = a_ReadEventArgs.Value;
                if (version.Length != 9)
                {
                    showError("Unknown/Unsupported Firmware :" + a_ReadEventArgs.Value + " !");
                    return;
                }

				try
				{
					this.m_cDeviceType = version[0];
					this.m_b3731 = version[1] == '1';
                    this.m_bHasATCSwitch = !this.m_b3731;
					this.m_nFirmwareVersion = Int32.Parse(version.Substring(2, 3));
					this.m_nFirmwareVersion2 = Int32.Parse(version.Substring(5, 3));
					if (m_nFirmwareVersion < 150)
					{
						showError("Unknown/Unsupported Firmware :" + a_ReadEventArgs.Value + " !");
						return;
					}
					m_EasyCommunicationAdapter.readAsync(SSP_READ_SOLENOID_VALVE);
				}
				catch (Exception)
				{
					showError("Unknown/Unsupported Firmware :" + a_ReadEventArgs.Value + " !");
				}
			}
			if (a_ReadEventArgs.Item == SSP_READ_SOLENOID_VALVE)
			{
				// 0 stops with a message that depends on the device variant. Any value below 2,
				// for example 1, marks the valve as built in, and 2 or above does not.
				if (a_ReadEventArgs.IntValue == 0)
				{
					if (m_b3731)
					{
						showError(m_rm.getString("strSolenoidActive3731"));
						return;
					}
					showError(m_rm.getString("strSolenoidActive3730"));
					return;
				}
				this.m_bSolenoidValveBuildIn = (a_ReadEventArgs.IntValue < 2);
				// reading direction
				m_EasyCommunicationAdapter.readAsync(SSP_RW_READING_DIRECTION);
			}

            if (a_ReadEventArgs.Item == SSP_RW_READING_DIRECTION)
            {
                // Setting the valid flag here releases every blocking getter.
                m_nReadingDirection = a_ReadEventArgs.IntValue;
                m_bDeviceInfoValid = true;
                if (readingDirectionReadEvent != null)
                    readingDirectionReadEvent(this, EventArgs.Empty);
            }

			if (a_ReadEventArgs.Item == SSP_READ_INIT_YES_NO && m_bReadInitYesNo)
			{
				m_EasyCommunicationAdapter.readAsync(SSP_READ_INIT_YES_NO);
				// The next read is requested before the value is stored and the event raised.
				this.m_bInitYesNo = a_ReadEventArgs.IntValue != 0;

				if (initYesNoReadEvent != null)
					initYesNoReadEvent(this, EventArgs.Empty);
			}

			if (a_ReadEventArgs.Item == SSP_READ_FAIL_SAFE_SWITCH && m_bReadFailSafeSwitch)
            {
                m_EasyCommunicationAdapter.readAsync(SSP_READ_FAIL_SAFE_SWITCH);
                this.m_ATO = (FailSafePos)a_ReadEventArgs.IntValue;

				if (failSafeSwitchReadEvent != null)
					failSafeSwitchReadEvent(this, EventArgs.Empty);
			}
		}

        void endInit(TInitState a_initState)
        {
            // The state is stored before endInitEvent is raised, so subscribers already see the
            // final state. For communication errors the message is also set first, so errorMessage
            // is readable inside the event.
            m_EasyCommunicationAdapter.readCommandDistance = 0;
            m_initState = a_initState;
            if (this.endInitEvent != null)
                endInitEvent(this, EventArgs.Empty);
        }

        private void initProgress()
        {
            if (this.initProgressEvent != null)
                initProgressEvent(this, EventArgs.Empty);
        }
    }
}
