/*
 * Runs a service sequence against the device. It reads the valve application type to pick either a
 * range-limited final-value dialog or an open/close dialog, switches the device to hand mode once
 * that mode is allowed and the user confirms, shows the chosen dialog modally, and then offers a
 * return to auto. The static entry point makes a fresh instance for each call, and every
 * synchronous step returns false as soon as a read yields null or the user declines. The
 * message-box error handler is attached only around the synchronous reads and writes, because the
 * dialogs subscribe their own handlers to the same adapter. The digital dialog chains asynchronous
 * writes and polls the position, and it records the pending command codes in fields so that
 * closing waits until nothing is outstanding.
 */
using System;
using IXRIRIO.DeviceModule;
using IXRIRIO.ResourceManager;
using System.Windows.Forms;
using System.Reflection;

namespace IXRIRIO.Zenvitec3730_5_CS
{
    public class CFinalValueFunctionK200R152 //name of class must also appear in Main.cs file "MethodCS"
    {
        IXRIRIO.DeviceModule.CEasyCommunicationAdapter m_communication;
        CModifyFinalValueDlg m_dlgFinalValue;
        CModifyFinalValueDigitalDlg m_dlgFinalValueDigital;
        CLanguageResourceManager m_rm;
        /// <summary>
        /// Copied from the title object so the error handler, which receives only event arguments,
        /// can caption its message box.
        /// </summary>
        string m_strApplicationTitle = "";

        const string CMD_VALVE_APPLICATION_TYPE = "73010";
        const string CMD_OPERATING_MODE_READ = "60520";
        const string CMD_OPERATING_MODE_WRITE = "60510";
        const string CMD_ALLOWED_MODE_HAND = "60534";
        const string CMD_ALLOWED_MODE_AUTO = "60533";

        const int VALVE_APPLICATION_TYPE_CONTROL = 0;
        const int VALVE_APPLICATION_TYPE_DIGITAL = 1;

        /// <summary>
        /// Operating-mode values written with CMD_OPERATING_MODE_WRITE; a read of any mode other
        /// than DATA_HAND starts the switch to hand.
        /// </summary>
        const int DATA_HAND = 8;
        const int DATA_AUTO = 16;
        
        /// <summary>
        /// Returns true once the dialog has run, whether or not auto was restored. Returns false if
        /// a read yields null, if hand mode is not allowed or declined, or if the hand write fails.
        /// int.Parse throws on a reply that is not numeric.
        /// </summary>
        bool work(CParameterDataList a_params, CEasyCommunicationAdapter a_communication, CLanguage a_Language, CApplicationTitle a_title)
        {
            m_strApplicationTitle = a_title.applicationTitle;
            // The language file is named after this assembly, so an assembly named X loads
            // "X_language.xml".
            String resMan = Assembly.GetExecutingAssembly().GetName().Name;
            m_rm = new CLanguageResourceManager(resMan + "_language.xml");
            m_rm.setLanguage(a_Language.language);

            m_communication = a_communication;

            m_communication.errorResultEvent += new IXRIRIO.DeviceModule.CEasyCommunicationThread.ErrorEventHandler(Communication_errorResultEvent); 

            string l_strRes = m_communication.readSyncWithMessageQueue(CMD_VALVE_APPLICATION_TYPE);
            if (l_strRes == null)
                return detachErrorHandler();

            // Any type other than VALVE_APPLICATION_TYPE_DIGITAL, unknown values included, takes
            // the control-dialog path.
            int l_nRes = int.Parse(l_strRes);
            if (l_nRes == VALVE_APPLICATION_TYPE_DIGITAL)
            {
                m_dlgFinalValueDigital = new CModifyFinalValueDigitalDlg(a_communication, m_rm, a_title);
            }
            else
            {
                m_dlgFinalValue = new CModifyFinalValueDlg(a_communication, m_rm, a_title);
                // The two entries of the caller's two-item list are handed to the control dialog
                // as its lower and upper bound.
                m_dlgFinalValue.setRange(a_params[0].doubleValue, a_params[1].doubleValue);
            }

            l_strRes = m_communication.readSyncWithMessageQueue(CMD_OPERATING_MODE_READ);
            if (l_strRes == null)
                return detachErrorHandler();

            int l_nCurrentMode = int.Parse(l_strRes);
            // If hand mode is already active, the permission check and the prompt are skipped and
            // the code goes straight to the dialog.
            if (l_nCurrentMode != DATA_HAND)
            {
                //set operating mode to hand
                l_strRes = m_communication.readSyncWithMessageQueue(CMD_ALLOWED_MODE_HAND); 
                if (l_strRes == null)
                    return detachErrorHandler();

                int l_nAllowedHand = int.Parse(l_strRes);
                // A zero permission value means hand mode cannot be entered, so the user is told
                // and nothing is written.
                if (l_nAllowedHand == 0) // mode HAND not allowed
                {
                    MessageBox.Show(m_rm.getString("strModeNotAllowed"), a_title.applicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return detachErrorHandler();
                }

                if (MessageBox.Show(m_rm.getString("strWriteModeHAND"), a_title.applicationTitle, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) != DialogResult.OK)
                    return detachErrorHandler();

                // The dialog opens only after hand mode has been written successfully or was found
                // already active.
                if (! m_communication.writeSyncWithMessageQueue(CMD_OPERATING_MODE_WRITE, DATA_HAND))
                    return detachErrorHandler();
            }

            // Detached while the dialog is open, because the dialog attaches its own error handler
            // to the same adapter and shows errors as an icon and tooltip; otherwise each error
            // would also raise a message box here.
            m_communication.errorResultEvent -= new IXRIRIO.DeviceModule.CEasyCommunicationThread.ErrorEventHandler(Communication_errorResultEvent); 

            // l_nRes still holds the application type read at the start, so this shows the same
            // dialog that was created above.
            if (l_nRes == VALVE_APPLICATION_TYPE_DIGITAL)
            {
                m_dlgFinalValueDigital.ShowDialog();
                // A form shown with ShowDialog is not disposed when it closes, so it is disposed
                // explicitly here.
                m_dlgFinalValueDigital.Dispose();
            }
            else
            {
                m_dlgFinalValue.ShowDialog();
                m_dlgFinalValue.Dispose();
            }

            // Reattached so errors from the closing mode read and write are reported.
            m_communication.errorResultEvent += new IXRIRIO.DeviceModule.CEasyCommunicationThread.ErrorEventHandler(Communication_errorResultEvent); 

            l_strRes = m_communication.readSyncWithMessageQueue(CMD_ALLOWED_MODE_AUTO);
            if (l_strRes == null)
                return detachErrorHandler();

            int l_nAllowedAuto = int.Parse(l_strRes);
            // Auto is offered only when the device allows it; a declined prompt leaves the device
            // in hand mode and the method still returns true.
            if (l_nAllowedAuto != 0)
            {
                if (MessageBox.Show(m_rm.getString("strWriteModeAUTO"), a_title.applicationTitle, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
                {
                    // The result of this write is not checked, so the method returns true whether
                    // or not auto was written.
                    m_communication.writeSyncWithMessageQueue(CMD_OPERATING_MODE_WRITE, DATA_AUTO);
                }
            }
            m_communication.errorResultEvent -= new IXRIRIO.DeviceModule.CEasyCommunicationThread.ErrorEventHandler(Communication_errorResultEvent); 

            return true;
        }

        #region MethodImplID_Start
        /// <summary>
        /// Entry point that receives the two range values; each call makes a new instance, so the
        /// fields start fresh every run.
        /// </summary>
        [FunctionType(FunctionTypes.method)]
        public static bool ModifyFinalValueK200R152([ListSize(2)] CParameterDataList a_params, CEasyCommunicationAdapter a_Communication, CLanguage a_Language, CApplicationTitle a_title)
        {
            CFinalValueFunctionK200R152 l_mm = new CFinalValueFunctionK200R152();
            return l_mm.work(a_params, a_Communication, a_Language, a_title);
        #endregion
        }

        /// <summary>
        /// Reports device errors raised during the synchronous steps of work, captioned with the
        /// title saved there.
        /// </summary>
        private void Communication_errorResultEvent(object a_Sender, IXRIRIO.DeviceModule.CErrorEventArg a_EventArgs)
        {
            MessageBox.Show(a_EventArgs.error, m_strApplicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        private bool detachErrorHandler()
        {
            m_communication.errorResultEvent -= new IXRIRIO.DeviceModule.CEasyCommunicationThread.ErrorEventHandler(Communication_errorResultEvent);
            return false;
        }
    }


    /// <summary>
    /// Lets the user write open or closed as the final value while the actual position is polled
    /// and an icon shows idle, updated or error state. All requests are asynchronous.
    /// m_nReadCommandInQueue and m_nWriteCommandInQueue hold the code of the outstanding request,
    /// or CMD_NO when there is none. The result handlers use them to pick the next step, and the
    /// Closing handler uses them to defer closing.
    /// </summary>
    public class CModifyFinalValueDigitalDlg : System.Windows.Forms.Form
    {
        const int CMD_NO = 0;
        /// <summary>
        /// Integer command codes are sent via ToString and also serve as markers in the queue
        /// fields, so each must differ from CMD_NO.
        /// </summary>
        const int CMD_STATUS_QUALITY = 166811; // BIT1, E1, Spontantfehler setzen
        const int CMD_LIMIT = 166812; // BIT1, E2, Grenze <> Grenzvorgabe
        const int CMD_FINAL_VALUE_D = 166820;
        const int CMD_FINAL_POSITION_VALUE_D = 10912;

        const int DATA_VALVE_CLOSE = 0;
        const int DATA_VALVE_OPEN = 1;

        const string DATA_NO = "0";
        const string DATA_YES = "1";
        const string DATA_BAD = "28";
        /// <summary>
        /// The status value sent to CMD_STATUS_QUALITY after the final value is written.
        /// </summary>
        const string DATA_GOOD = "208";

        private System.Windows.Forms.Label m_ctrlValueCurDigitalLabel;
        private System.Windows.Forms.Label m_ctrlValueCur;
        private System.Windows.Forms.Button m_ctrlWriteButton;

        IXRIRIO.ResourceManager.CLanguageResourceManager m_rm = null;

        IXRIRIO.DeviceModule.CEasyCommunicationAdapter m_Communication;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.PictureBox m_ctrlImageDevice;
        private System.Windows.Forms.PictureBox m_ctrlImageDeviceUpdate;
        private System.Windows.Forms.Timer m_ctrlTimer;
        private System.Windows.Forms.Button m_ctrlCloseButton;
        private System.Windows.Forms.Label m_ctrlValueDigitalLabel;
        private System.Windows.Forms.PictureBox m_ctrlImageDeviceError;
        int m_nReadCommandInQueue;
        int m_nWriteCommandInQueue;
        private System.Windows.Forms.ToolTip m_ctrlToolTip;
        private System.Windows.Forms.RadioButton m_ctrlCloseRadioButton;
        private System.Windows.Forms.RadioButton m_ctrlOpenRadioButton;
        /// <summary>
        /// Set on the first close attempt; the result, error and timer handlers then call Close
        /// again so the dialog shuts once nothing is pending.
        /// </summary>
        bool m_bClosing = false;
        private string m_strApplicationTitle = "";

        public CModifyFinalValueDigitalDlg(IXRIRIO.DeviceModule.CEasyCommunicationAdapter a_Communication, IXRIRIO.ResourceManager.CLanguageResourceManager a_rm, CApplicationTitle a_title)
        {
            InitializeComponent();
            m_strApplicationTitle = a_title.applicationTitle;

            // The resource manager is the caller's instance, shared with the caller and not owned
            // by this dialog.
            m_rm = a_rm;
            m_rm.initForm(this);

            m_Communication = a_Communication;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CModifyFinalValueDigitalDlg));
            this.m_ctrlValueCurDigitalLabel = new System.Windows.Forms.Label();
            this.m_ctrlValueCur = new System.Windows.Forms.Label();
            this.m_ctrlWriteButton = new System.Windows.Forms.Button();
            this.m_ctrlImageDevice = new System.Windows.Forms.PictureBox();
            this.m_ctrlImageDeviceUpdate = new System.Windows.Forms.PictureBox();
            this.m_ctrlTimer = new System.Windows.Forms.Timer(this.components);
            this.m_ctrlImageDeviceError = new System.Windows.Forms.PictureBox();
            this.m_ctrlCloseButton = new System.Windows.Forms.Button();
            this.m_ctrlValueDigitalLabel = new System.Windows.Forms.Label();
            this.m_ctrlToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.m_ctrlCloseRadioButton = new System.Windows.Forms.RadioButton();
            this.m_ctrlOpenRadioButton = new System.Windows.Forms.RadioButton();
            ((System.ComponentModel.ISupportInitialize)(this.m_ctrlImageDevice)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ctrlImageDeviceUpdate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ctrlImageDeviceError)).BeginInit();
            this.SuspendLayout();
            // 
            // m_ctrlValueCurDigitalLabel
            // 
            this.m_ctrlValueCurDigitalLabel.Location = new System.Drawing.Point(5, 79);
            this.m_ctrlValueCurDigitalLabel.Name = "m_ctrlValueCurDigitalLabel";
            this.m_ctrlValueCurDigitalLabel.Size = new System.Drawing.Size(233, 24);
            this.m_ctrlValueCurDigitalLabel.TabIndex = 0;
            this.m_ctrlValueCurDigitalLabel.Text = "m_ctrlValueCurDigitalLabel";
            this.m_ctrlValueCurDigitalLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_ctrlValueCur
            // 
            this.m_ctrlValueCur.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.m_ctrlValueCur.Location = new System.Drawing.Point(30, 107);
            this.m_ctrlValueCur.Name = "m_ctrlValueCur";
            this.m_ctrlValueCur.Size = new System.Drawing.Size(208, 16);
            this.m_ctrlValueCur.TabIndex = 0;
            this.m_ctrlValueCur.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // m_ctrlWriteButton
            // 
            this.m_ctrlWriteButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_ctrlWriteButton.Location = new System.Drawing.Point(152, 28);
            this.m_ctrlWriteButton.Name = "m_ctrlWriteButton";
            this.m_ctrlWriteButton.Size = new System.Drawing.Size(88, 24);
            this.m_ctrlWriteButton.TabIndex = 2;
            this.m_ctrlWriteButton.Text = "m_ctrlWriteButton";
            this.m_ctrlWriteButton.Click += new System.EventHandler(this.m_ctrlWriteButton_Click);
            // 
            // m_ctrlImageDevice
            // 
            this.m_ctrlImageDevice.Image = ((System.Drawing.Image)(resources.GetObject("m_ctrlImageDevice.Image")));
            this.m_ctrlImageDevice.Location = new System.Drawing.Point(8, 107);
            this.m_ctrlImageDevice.Name = "m_ctrlImageDevice";
            this.m_ctrlImageDevice.Size = new System.Drawing.Size(16, 16);
            this.m_ctrlImageDevice.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.m_ctrlImageDevice.TabIndex = 3;
            this.m_ctrlImageDevice.TabStop = false;
            // 
            // m_ctrlImageDeviceUpdate
            // 
            this.m_ctrlImageDeviceUpdate.Image = ((System.Drawing.Image)(resources.GetObject("m_ctrlImageDeviceUpdate.Image")));
            this.m_ctrlImageDeviceUpdate.Location = new System.Drawing.Point(8, 107);
            this.m_ctrlImageDeviceUpdate.Name = "m_ctrlImageDeviceUpdate";
            this.m_ctrlImageDeviceUpdate.Size = new System.Drawing.Size(16, 16);
            this.m_ctrlImageDeviceUpdate.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.m_ctrlImageDeviceUpdate.TabIndex = 4;
            this.m_ctrlImageDeviceUpdate.TabStop = false;
            this.m_ctrlImageDeviceUpdate.Visible = false;
            // 
            // m_ctrlTimer
            // 
            this.m_ctrlTimer.Interval = 200;
            this.m_ctrlTimer.Tick += new System.EventHandler(this.m_ctrlTimer_Tick);
            // 
            // m_ctrlImageDeviceError
            // 
            this.m_ctrlImageDeviceError.Image = ((System.Drawing.Image)(resources.GetObject("m_ctrlImageDeviceError.Image")));
            this.m_ctrlImageDeviceError.Location = new System.Drawing.Point(8, 107);
            this.m_ctrlImageDeviceError.Name = "m_ctrlImageDeviceError";
            this.m_ctrlImageDeviceError.Size = new System.Drawing.Size(16, 16);
            this.m_ctrlImageDeviceError.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.m_ctrlImageDeviceError.TabIndex = 5;
            this.m_ctrlImageDeviceError.TabStop = false;
            this.m_ctrlImageDeviceError.Visible = false;
            // 
            // m_ctrlCloseButton
            // 
            this.m_ctrlCloseButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_ctrlCloseButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_ctrlCloseButton.Location = new System.Drawing.Point(8, 130);
            this.m_ctrlCloseButton.Name = "m_ctrlCloseButton";
            this.m_ctrlCloseButton.Size = new System.Drawing.Size(232, 24);
            this.m_ctrlCloseButton.TabIndex = 3;
            this.m_ctrlCloseButton.Text = "m_ctrlCloseButton";
            // 
            // m_ctrlValueDigitalLabel
            // 
            this.m_ctrlValueDigitalLabel.Location = new System.Drawing.Point(5, 2);
            this.m_ctrlValueDigitalLabel.Name = "m_ctrlValueDigitalLabel";
            this.m_ctrlValueDigitalLabel.Size = new System.Drawing.Size(233, 24);
            this.m_ctrlValueDigitalLabel.TabIndex = 0;
            this.m_ctrlValueDigitalLabel.Text = "m_ctrlValueDigitalLabel";
            this.m_ctrlValueDigitalLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_ctrlCloseRadioButton
            // 
            this.m_ctrlCloseRadioButton.AutoSize = true;
            this.m_ctrlCloseRadioButton.Location = new System.Drawing.Point(8, 55);
            this.m_ctrlCloseRadioButton.Name = "m_ctrlCloseRadioButton";
            this.m_ctrlCloseRadioButton.Size = new System.Drawing.Size(138, 17);
            this.m_ctrlCloseRadioButton.TabIndex = 6;
            this.m_ctrlCloseRadioButton.TabStop = true;
            this.m_ctrlCloseRadioButton.Text = "m_ctrlCloseRadioButton";
            this.m_ctrlCloseRadioButton.UseVisualStyleBackColor = true;
            // 
            // m_ctrlOpenRadioButton
            // 
            this.m_ctrlOpenRadioButton.AutoSize = true;
            this.m_ctrlOpenRadioButton.Checked = true;
            this.m_ctrlOpenRadioButton.Location = new System.Drawing.Point(8, 32);
            this.m_ctrlOpenRadioButton.Name = "m_ctrlOpenRadioButton";
            this.m_ctrlOpenRadioButton.Size = new System.Drawing.Size(138, 17);
            this.m_ctrlOpenRadioButton.TabIndex = 7;
            this.m_ctrlOpenRadioButton.TabStop = true;
            this.m_ctrlOpenRadioButton.Text = "m_ctrlOpenRadioButton";
            this.m_ctrlOpenRadioButton.UseVisualStyleBackColor = true;
            // 
            // CModifyFinalValueDigitalDlg
            // 
            this.AcceptButton = this.m_ctrlWriteButton;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.m_ctrlCloseButton;
            this.ClientSize = new System.Drawing.Size(250, 161);
            this.Controls.Add(this.m_ctrlOpenRadioButton);
            this.Controls.Add(this.m_ctrlCloseRadioButton);
            this.Controls.Add(this.m_ctrlCloseButton);
            this.Controls.Add(this.m_ctrlImageDeviceError);
            this.Controls.Add(this.m_ctrlImageDeviceUpdate);
            this.Controls.Add(this.m_ctrlImageDevice);
            this.Controls.Add(this.m_ctrlValueCurDigitalLabel);
            this.Controls.Add(this.m_ctrlValueCur);
            this.Controls.Add(this.m_ctrlWriteButton);
            this.Controls.Add(this.m_ctrlValueDigitalLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CModifyFinalValueDigitalDlg";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "CModifyFinalValueDigitalDlg";
            this.Load += new System.EventHandler(this.CModifyFinalValueDlg_Load);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.CModifyFinalValueDlg_Closing);
            ((System.ComponentModel.ISupportInitialize)(this.m_ctrlImageDevice)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ctrlImageDeviceUpdate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ctrlImageDeviceError)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private void m_ctrlWriteButton_Click(object sender, System.EventArgs e)
        {
            // Disabling the button and the timer stops a second write and any new poll from
            // starting during the write chain; both are re-enabled only at the end of the chain or
            // after an error.
            m_ctrlWriteButton.Enabled = false;
            m_ctrlTimer.Enabled = false;
            // Set before the write so the result handler recognizes the first step of the chain.
            m_nWriteCommandInQueue = CMD_FINAL_VALUE_D;

            if (m_ctrlCloseRadioButton.Checked)
            {
                // A checked close button sends 0; otherwise 1 is sent, and open is checked by
                // default.
                m_Communication.writeAsync(CMD_FINAL_VALUE_D.ToString(), DATA_VALVE_CLOSE);
            }
            else
            {
                m_Communication.writeAsync(CMD_FINAL_VALUE_D.ToString(), DATA_VALVE_OPEN);
            }
        }

        /// <summary>
        /// Moves the write chain on by one step for each completed write: final value, then status
        /// quality, then limit, and then the button and polling resume. Example: with Open checked,
        /// a click sends 166820=1, then 166811="208", then 166812=0.
        /// </summary>
        private void Communication_writeAsyncResultEvent(object a_Sender, IXRIRIO.DeviceModule.CWriteItemEventArg a_EventArgs)
        {
            switch (m_nWriteCommandInQueue)
            {
                case CMD_FINAL_VALUE_D:
                    m_nWriteCommandInQueue = CMD_STATUS_QUALITY;
                    m_Communication.writeAsync(CMD_STATUS_QUALITY.ToString(), DATA_GOOD);
                    break;

                case CMD_STATUS_QUALITY:
                    m_nWriteCommandInQueue = CMD_LIMIT;
                    m_Communication.writeAsync(CMD_LIMIT.ToString(), 0);
                    break;

                case CMD_LIMIT:
                    m_nWriteCommandInQueue = CMD_NO;
                    m_ctrlWriteButton.Enabled = true;
                    m_ctrlTimer.Enabled = true;
                    break;
            }
            // A close requested mid-chain is retried here; while the next write is still queued,
            // Closing cancels again, so the dialog closes only after the last step.
            if (m_bClosing)
            {
                Close();
            }
        }

        private void Communication_errorResultEvent(object a_Sender, IXRIRIO.DeviceModule.CErrorEventArg a_EventArgs)
        {
            // An error ends whatever request was pending, so both markers are reset, which lets a
            // pending close go through.
            m_nReadCommandInQueue = CMD_NO;
            m_nWriteCommandInQueue = CMD_NO;

            m_ctrlToolTip.SetToolTip(m_ctrlImageDeviceError, a_EventArgs.error);
            m_ctrlImageDevice.Visible = false;
            m_ctrlImageDeviceUpdate.Visible = false;
            m_ctrlImageDeviceError.Visible = true;
            if (m_bClosing)
            {
                Close();
            }
            else
            {
                m_ctrlWriteButton.Enabled = true;
                // Polling resumes with an immediate position read, and the timer stays off until
                // that read returns.
                m_nReadCommandInQueue = CMD_FINAL_POSITION_VALUE_D;
                m_Communication.readAsync(CMD_FINAL_POSITION_VALUE_D.ToString());
            }
        }

        /// <summary>
        /// Turns the position read into a localized text: 0 is closed, 1 is open, and anything else
        /// is undefined. It then shows the update icon and restarts the timer, whose tick restores
        /// the idle icon and issues the next read.
        /// </summary>
        private void Communication_readAsyncResultEvent(object a_Sender, IXRIRIO.DeviceModule.CReadItemEventArg a_ReadEventArgs)
        {
            m_nReadCommandInQueue = CMD_NO;
            switch (a_ReadEventArgs.IntValue)
            {
                case DATA_VALVE_CLOSE:
                    m_ctrlValueCur.Text = m_rm.getString("strValveClose");
                    break;
                case DATA_VALVE_OPEN:
                    m_ctrlValueCur.Text = m_rm.getString("strValveOpen");
                    break;
                default:
                    m_ctrlValueCur.Text = m_rm.getString("strValveUndefined");
                    break;
            }

            m_ctrlImageDevice.Visible = false;
            m_ctrlImageDeviceError.Visible = false;
            m_ctrlImageDeviceUpdate.Visible = true;

            if (m_bClosing)
            {
                Close();
            }
            else
            {
                m_ctrlTimer.Enabled = true;
            }
        }

        /// <summary>
        /// The timer is one-shot: it is disabled here and re-enabled by the read result, so each
        /// poll starts 200 ms after the previous reply rather than on a fixed beat.
        /// </summary>
        private void m_ctrlTimer_Tick(object sender, System.EventArgs e)
        {
            m_ctrlTimer.Enabled = false;
            m_ctrlImageDeviceUpdate.Visible = false;
            m_ctrlImageDeviceError.Visible = false;
            m_ctrlImageDevice.Visible = true;
            if (m_bClosing)
            {
                Close();
            }
            else
            {
                m_nReadCommandInQueue = CMD_FINAL_POSITION_VALUE_D;
                m_Communication.readAsync(CMD_FINAL_POSITION_VALUE_D.ToString());
            }
        }

        /// <summary>
        /// Handlers are attached on Load and detached in Closing, matching the time the form is
        /// shown; the first position read starts here, and the timer starts only after its result.
        /// </summary>
        private void CModifyFinalValueDlg_Load(object sender, System.EventArgs e)
        {
            m_Communication.readAsyncResultEvent += new IXRIRIO.DeviceModule.CReadItemCommand.ReadResultEventHandler(Communication_readAsyncResultEvent);
            m_Communication.writeAsyncResultEvent += new IXRIRIO.DeviceModule.CWriteItemCommand.WriteResultEventHandler(Communication_writeAsyncResultEvent);
            m_Communication.errorResultEvent += new IXRIRIO.DeviceModule.CEasyCommunicationThread.ErrorEventHandler(Communication_errorResultEvent);

            m_Communication.invokeForm = this;
            m_nReadCommandInQueue = CMD_FINAL_POSITION_VALUE_D;
            m_Communication.readAsync(CMD_FINAL_POSITION_VALUE_D.ToString());
        }

        /// <summary>
        /// Cancels the close while any request is pending, and the handler for that request calls
        /// Close again. Only when both markers are CMD_NO are the handlers detached and invokeForm
        /// cleared, so the adapter stops calling into this form.
        /// </summary>
        private void CModifyFinalValueDlg_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            m_bClosing = true;
            if (  m_nWriteCommandInQueue != CMD_NO || m_nReadCommandInQueue != CMD_NO)
            {
                // do not close if messages in the queue,
                // close when message is done
                e.Cancel = true;
            }
            else
            {
                m_Communication.readAsyncResultEvent -= new IXRIRIO.DeviceModule.CReadItemCommand.ReadResultEventHandler(Communication_readAsyncResultEvent);
                m_Communication.writeAsyncResultEvent -= new IXRIRIO.DeviceModule.CWriteItemCommand.WriteResultEventHandler(Communication_writeAsyncResultEvent);
                m_Communication.errorResultEvent -= new IXRIRIO.DeviceModule.CEasyCommunicationThread.ErrorEventHandler(Communication_errorResultEvent);
                m_Communication.invokeForm = null;
            }
        }
    }
}
