/*
 * Hosts the HART ActiveX control on a hidden form and turns its asynchronous Result events into a
 * blocking call. doPolling writes a command to the control, records it as the pending command, and
 * pumps messages in 250 ms waits until the Result handler signals a shared auto-reset event. The
 * handler stores the outcome in a field that doPolling reads once the wait succeeds, and pumping
 * messages is what lets that event arrive. The hart property exposes the control so callers can
 * configure it before polling.
 */
using System;
using System.Drawing;
using System.Threading;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace IXRIRIO.HARTSCM2_CS {
    /// <summary>
    /// Summary description for CHartDlg.
    /// </summary>
    public class CHartDlg : System.Windows.Forms.Form {
        /// <summary>
        /// Used instead of a plain wait so the thread also wakes for window messages. A return of 0
        /// means the event was signalled; any other value, whether input or the timeout, sends the
        /// loop back to pump messages.
        /// </summary>
        [DllImport("User32.dll", CharSet = CharSet.Auto, ExactSpelling = true)]
        private static extern uint MsgWaitForMultipleObjects(uint count, IntPtr[] pHandles, bool bWaitAll, uint dwMilliseconds, uint dwWaitMask);
        
        /// <summary>
        /// These values match e.iResult from the Result event. The handler ignores any other value,
        /// so the wait continues.
        /// </summary>
        private const int NO_DRIVER_RESPONSE    = 0;
        private const int HAVE_RESPONSE         = 1;
        private const int NO_DEVICE_RESPONSE    = 2;
        
        private int m_nLastEventResult  = -1;
        /// <summary>
        /// Holds the command being awaited, or -1 when none is. A response counts only if its
        /// command matches, so a late answer to an earlier command cannot end the next poll.
        /// </summary>
        private int m_nPollingCommand   = -1;
        /// <summary>
        /// Starts unsignalled and resets itself, so each Set releases exactly one wait.
        /// </summary>
        private AutoResetEvent m_PollingEvent           = new AutoResetEvent(false);
        
        private System.ComponentModel.Container components;
        private AxWeltaVik.AxActiveHART20    m_ctrlHART;

        //=================================================================================
        public CHartDlg() {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        //=================================================================================
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (components != null)
                    components.Dispose();
                m_PollingEvent.Close();
            }
            base.Dispose(disposing);
        }
        
        //=================================================================================
        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(CHartDlg));
            this.m_ctrlHART = new AxWeltaVik.AxActiveHART20();
            ((System.ComponentModel.ISupportInitialize)(this.m_ctrlHART)).BeginInit();
            this.SuspendLayout();
            // 
            // m_ctrlHART
            // 
            this.m_ctrlHART.Enabled = true;
            this.m_ctrlHART.Location = new System.Drawing.Point(40, 24);
            this.m_ctrlHART.Name = "m_ctrlHART";
            this.m_ctrlHART.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("m_ctrlHART.OcxState")));
            this.m_ctrlHART.Size = new System.Drawing.Size(32, 32);
            this.m_ctrlHART.TabIndex = 0;
            this.m_ctrlHART.Result += new AxWeltaVik._DActiveHART20Events_ResultEventHandler(this.m_ctrlHART_Result);
            // 
            // CHartDlg
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(115, 54);
            this.Controls.Add(this.m_ctrlHART);
            this.Name = "CHartDlg";
            this.Text = "CHartDlg";
            ((System.ComponentModel.ISupportInitialize)(this.m_ctrlHART)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        //=================================================================================
        #region Properties HART
        //=================================================================================
        public AxWeltaVik.AxActiveHART20 hart {
            get {
                return m_ctrlHART;
            }
        }
        #endregion
        
        //=================================================================================
        #region Event Handler
        //=================================================================================
        private void m_ctrlHART_Result(object sender, AxWeltaVik._DActiveHART20Events_ResultEvent e) {
            switch(e.iResult) {
                case HAVE_RESPONSE : {
                    if(e.iCommand == m_nPollingCommand) {
                        m_nLastEventResult  = e.iResult;
                        m_PollingEvent.Set();
                    }
                    break;
                }
                case NO_DRIVER_RESPONSE :
                // Both failure kinds signal whatever the pending command is, so any waiting poll
                // ends on them. cAction is set to 11 before the signal.
                case NO_DEVICE_RESPONSE : {
                    m_ctrlHART.cAction  = 11;
                    m_nLastEventResult  = e.iResult;
                    m_PollingEvent.Set();
                    break;
                }
            }
        }
        #endregion

        //=================================================================================
        // function : doPolling
        /// <summary>
        /// Polling the device for device data
        /// </summary>
        //=================================================================================
        public void doPolling(short a_nCommand, out byte a_nResult) {
            uint    dwResult;
            short   nResponse;
            int     i       = 0;
            
            a_nResult   = 0x00;
            // The loop allows cNoRetries + 1 attempts. For example, with cNoRetries = 2, busy
            // replies at i = 0, 1 and 2 lead to the exception on the third.
            while(i <= m_ctrlHART.cNoRetries) {
                a_nResult   = 0x00;
                m_PollingEvent.Reset();
                m_ctrlHART.cDoCommand   = a_nCommand;
                m_nPollingCommand       = a_nCommand;
                while(true) {
                    // This is checked before every 250 ms wait, so a zero communication state ends
                    // the poll with 0x03 even while a command is outstanding.
                    if(m_ctrlHART.cComState == 0) {
                        a_nResult   = 0x03;
                        m_nPollingCommand   = -1;
                        return;
                    }
                    dwResult    = MsgWaitForMultipleObjects(1, new IntPtr[] {m_PollingEvent.Handle}, false, 250, 0x04FF);
                    if(dwResult == 0x00) {
                        break;
                    }
                    Application.DoEvents();
                }
                
                m_nPollingCommand   = -1;
                if(m_nLastEventResult == HAVE_RESPONSE) {
                    // The top bit is dropped before matching. For example, 0x90 & 0x7F gives 16,
                    // which takes the retry path.
                    nResponse   = (short)(m_ctrlHART.cResponse1 & 0x7F);
                    switch(nResponse) {
                        case 0 : {
                            // On success a_nResult stays 0, and pushing i past the limit ends the
                            // retry loop.
                            i   = m_ctrlHART.cNoRetries + 1;
                            break;
                        }
                        case 7 : {
                            a_nResult   = 0x11;
                            return;
                        }
                        case 16 :
                        // Each of these codes uses one attempt and then sleeps one second before
                        // the command is sent again.
                        case 32 : {
                            i++;
                            if(i > m_ctrlHART.cNoRetries) {
                                throw new IXRIRIO.CommunicationUtils.Exceptions.CBusyException(this);
                            } else {
                                System.Threading.Thread.Sleep(1000);
                            }
                            break;
                        }
                        case 64 : {
                            throw new IXRIRIO.CommunicationUtils.Exceptions.CUnknownItemException(this);
                        }
                        default : {
                            a_nResult   = 0x05;
                            return;
                        }
                    }
                } else {
                    // A result without a response, from either the driver or the device, returns
                    // 0x05 at once with no retry.
                    a_nResult   = 0x05;
                    return;
                }
            }
        }
    }
}
