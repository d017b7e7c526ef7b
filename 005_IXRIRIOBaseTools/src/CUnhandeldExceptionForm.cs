/*
 * Reports an unhandled exception. On construction it raises the current thread's priority to
 * Highest, builds a report with CErrorReportHelper, shows it, writes a copy to the user's Personal
 * folder and captures a screenshot file. The email button opens CEmailForm; on OK, a separate STA
 * thread sends the report and, optionally, the screenshot through MAPI. On close, the handler
 * restores the thread priority, waits for the mail thread, deletes the screenshot and kills the
 * process unless continuing was allowed. If additionalActionText is non-null, the Load handler
 * adds an extra button that runs additionalAction.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;
using System.Diagnostics;
using System.IO;
using IXRIRIO.Win32Mapi;
using IXRIRIO.PureBaseTools;

namespace IXRIRIO.BaseTools {
    public class CUnhandeldExceptionForm : System.Windows.Forms.Form {
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.LinkLabel linkLabel1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox m_ctrlExceptionTextBox;
        private System.Windows.Forms.Button m_ctrlCloseButton;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button m_ctrlEMailButton;
		private System.Windows.Forms.Label label6;
		/// <summary>
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// m_bAllowContinue is assigned before init because init reads it to relabel the close
		/// button.
		/// </summary>
		public CUnhandeldExceptionForm(Exception a_Exception, bool a_bAllowContinue) {
            m_bAllowContinue = a_bAllowContinue;
            init(a_Exception);
		}

		/// <summary>
		/// Leaves m_bAllowContinue false, so closing this form kills the process.
		/// </summary>
		public CUnhandeldExceptionForm(Exception a_Exception) {
            init(a_Exception);
		}

        /// <summary>
        /// Read in the Load handler, so it must be set before the form is shown.
        /// </summary>
        public String additionalActionText {
            get;
            set;
        }

        public EventHandler additionalAction {
            get;
            set;
        }

        private void init(Exception a_Exception)
        {
            // Saves the previous priority so the Closed handler can restore it.
            m_ePrevPriority = Thread.CurrentThread.Priority;
            Thread.CurrentThread.Priority = ThreadPriority.Highest;
            //
			// Erforderlich für die Windows Form-Designerunerstützung.
			//
			InitializeComponent();

            // Only the label changes; the button still carries DialogResult.Cancel.
            if(m_bAllowContinue)
                m_ctrlCloseButton.Text = "OK";

            m_strErrorMessage = CErrorReportHelper.generateErrorReport(a_Exception);

            m_ctrlExceptionTextBox.Text = m_strErrorMessage;

            try {
                // The "N" GUID format gives 32 hex digits without hyphens, so each crash gets its
                // own file; any write failure is ignored and the form still opens.
                StreamWriter sw = File.CreateText(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\Crash_" + Guid.NewGuid().ToString("N") + ".txt");
                sw.WriteLine(m_strErrorMessage);
                sw.Close();
            } catch (Exception) {}

            // The screenshot path is attached by the mail thread and deleted when the form closes.
            m_strScreenshoot = CErrorReportHelper.generateScreenShotFile();
        }
		/// <summary>
		/// Die verwendeten Ressourcen bereinigen.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Vom Windows Form-Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung. 
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CUnhandeldExceptionForm));
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.label4 = new System.Windows.Forms.Label();
            this.m_ctrlExceptionTextBox = new System.Windows.Forms.TextBox();
            this.m_ctrlCloseButton = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.m_ctrlEMailButton = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(8, 8);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(100, 99);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.Red;
            this.label1.Location = new System.Drawing.Point(168, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(196, 24);
            this.label1.TabIndex = 1;
            this.label1.Text = "An exception occured.";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(8, 136);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(160, 23);
            this.label2.TabIndex = 2;
            this.label2.Text = "If this error appears frequently";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(8, 200);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(112, 23);
            this.label3.TabIndex = 3;
            this.label3.Text = "- contact IXRIRIO at ";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // linkLabel1
            // 
            this.linkLabel1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.linkLabel1.Location = new System.Drawing.Point(120, 200);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(88, 23);
            this.linkLabel1.TabIndex = 4;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "www.vendor.example";
            this.linkLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(8, 168);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(168, 23);
            this.label4.TabIndex = 5;
            this.label4.Text = "- try to reinstall the application";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_ctrlExceptionTextBox
            // 
            this.m_ctrlExceptionTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_ctrlExceptionTextBox.Location = new System.Drawing.Point(9, 232);
            this.m_ctrlExceptionTextBox.Multiline = true;
            this.m_ctrlExceptionTextBox.Name = "m_ctrlExceptionTextBox";
            this.m_ctrlExceptionTextBox.ReadOnly = true;
            this.m_ctrlExceptionTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.m_ctrlExceptionTextBox.Size = new System.Drawing.Size(399, 120);
            this.m_ctrlExceptionTextBox.TabIndex = 6;
            this.m_ctrlExceptionTextBox.WordWrap = false;
            // 
            // m_ctrlCloseButton
            // 
            this.m_ctrlCloseButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.m_ctrlCloseButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_ctrlCloseButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_ctrlCloseButton.Location = new System.Drawing.Point(157, 368);
            this.m_ctrlCloseButton.Name = "m_ctrlCloseButton";
            this.m_ctrlCloseButton.Size = new System.Drawing.Size(104, 23);
            this.m_ctrlCloseButton.TabIndex = 7;
            this.m_ctrlCloseButton.Text = "Close application";
            // 
            // label5
            // 
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.label5.Location = new System.Drawing.Point(120, 64);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(288, 48);
            this.label5.TabIndex = 8;
            this.label5.Text = "We apologize for the trouble caused.";
            // 
            // m_ctrlEMailButton
            // 
            this.m_ctrlEMailButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_ctrlEMailButton.Location = new System.Drawing.Point(232, 200);
            this.m_ctrlEMailButton.Name = "m_ctrlEMailButton";
            this.m_ctrlEMailButton.Size = new System.Drawing.Size(96, 23);
            this.m_ctrlEMailButton.TabIndex = 9;
            this.m_ctrlEMailButton.Text = "send an EMail...";
            this.m_ctrlEMailButton.Click += new System.EventHandler(this.m_ctrlEMailButton_Click);
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(208, 200);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(16, 23);
            this.label6.TabIndex = 10;
            this.label6.Text = "or";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // CUnhandeldExceptionForm
            // 
            this.AcceptButton = this.m_ctrlCloseButton;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.m_ctrlCloseButton;
            this.ClientSize = new System.Drawing.Size(418, 409);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.m_ctrlEMailButton);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.m_ctrlCloseButton);
            this.Controls.Add(this.m_ctrlExceptionTextBox);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.linkLabel1);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.pictureBox1);
            this.MinimumSize = new System.Drawing.Size(426, 443);
            this.Name = "CUnhandeldExceptionForm";
            this.Text = "Unhandled Exception";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.CUnhandeldExceptionForm_Load);
            this.Closed += new System.EventHandler(this.CUnhandeldExceptionForm_Closed);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		#endregion

        private String m_strErrorMessage;

        private bool m_bAllowContinue;

        private String m_strScreenshoot;

        private ThreadPriority m_ePrevPriority;

        /// <summary>
        /// Set only when a mail thread starts; the Closed handler joins it before deleting the
        /// screenshot that the thread may attach.
        /// </summary>
        private Thread m_MailThread;

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The process starts on a separate thread, so the click handler returns immediately.
            Thread subthread = new Thread(new ThreadStart(webStart));
            subthread.Start();
        }
        
        private void webStart()
        {
            Process p = new Process();
            p.StartInfo.FileName = "www.vendor.example";
            p.StartInfo.Arguments = "";
            // UseShellExecute lets the shell resolve a name that is not an executable; start
            // failures are swallowed below.
            p.StartInfo.UseShellExecute = true;
            p.StartInfo.RedirectStandardOutput = false;
            try
            {
                p.Start();
            }
            catch (Exception)
            {
            }
        }

        private void CUnhandeldExceptionForm_Closed(object sender, EventArgs e)
        {
            Thread.CurrentThread.Priority = m_ePrevPriority;
            // Joining first means the screenshot is deleted only after sending has finished.
            if (m_MailThread != null && m_MailThread.IsAlive)
                m_MailThread.Join();
            if (File.Exists(m_strScreenshoot))
            {
                try
                {
                    File.Delete(m_strScreenshoot);
                }
                catch (Exception)
                {
                }
            }
            // Kill ends the process at once, without returning to the caller of this form.
            if (!m_bAllowContinue)
                Process.GetCurrentProcess().Kill();
        }

        private void m_ctrlEMailButton_Click(object sender, EventArgs e)
        {
            CEmailForm ef = new CEmailForm();
            // Values are copied only on OK; Cancel leaves the mail thread unstarted.
            if (ef.ShowDialog() == DialogResult.OK)
            {
                m_strAddEmailText = ef.addText;
                m_bSendScreenShot = ef.screenShoot;
                // TopMost is cleared before sending, so the mail client's windows are not held
                // beneath this dialog.
                TopMost = false;
                Thread subthread = new Thread(new ThreadStart(sendMailThread));
                // The apartment must be set before Start; the STAThread attribute on
                // sendMailThread has no effect on a thread created this way.
                subthread.SetApartmentState(ApartmentState.STA);
                m_MailThread = subthread;
                subthread.Start();
            }
        }


        [STAThread]
        private void sendMailThread()
        {
            CMapi mapi = new CMapi();
            // If logon fails, the MAPI error is shown and no temp file is created.
            if (!mapi.Logon(IntPtr.Zero)) {
                MessageBox.Show(mapi.Error());
                return;
            }

            mapi.AddRecip("software_feedback@vendor.example", null, false);
            String strTempFile = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\exception" + Guid.NewGuid().ToString("N") + ".html";

            // build text file;
            String text = "User Description of the problem:\r\n" + m_strAddEmailText;
            text += "\r\n\r\n" + m_strErrorMessage;
            // The combined plain text is converted with convertToHTMLString and wrapped in an HTML
            // 4.01 document.
            String html = "<!DOCTYPE html PUBLIC \"-//W3C//DTD HTML 4.01 Transitional//EN\">"
                + "<html><head></head><body>";
            html += IXRIRIO.Win32Mapi.CMapi.convertToHTMLString(text);
            html += "</body></html>";

            StreamWriter fileWriter = File.CreateText(strTempFile);
            fileWriter.Write(html);
            fileWriter.Close();

            mapi.Attach(strTempFile);

            // The screenshot is attached only if the checkbox was left checked.
            if (m_bSendScreenShot) {
                mapi.Attach(m_strScreenshoot);
            }

            if (!mapi.Send("Error Report:" + Application.ProductName, null)) {
                MessageBox.Show("Unable to send the EMail." + mapi.Error(), "Error",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            } else {
                String str = "Thank you for helping us to improve our applications.\r\n";
                str += "\r\n";
                MessageBox.Show(str +
                    "An EMail was send with your default EMail client application.\r\nSome applications store generated EMails in their outbox.\r\n\r\n"+
                    "Please ensure that the generated EMail will be send.\r\n"
                    , "Thank you",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
            }
            // The temp file is deleted whether or not sending succeeded.
            File.Delete(strTempFile);

            mapi.Logoff();
        }

        private string m_strAddEmailText = "";

        private bool m_bSendScreenShot;

        private void CUnhandeldExceptionForm_Load(object sender, EventArgs e)
        {
            if (additionalActionText != null) {
                Button b = new Button();
                b.Text = additionalActionText;
                b.AutoSize = true;
                this.Controls.Add(b);

                // The text box shrinks and the form grows by the button height plus 10; for
                // example, a 23 px button takes a 120 px text box to 87 and adds 33 to the form
                // height.
                m_ctrlExceptionTextBox.Height -= b.Height + 10;
                this.Height += b.Height+10;
                // The button is centred horizontally and placed 10 px above the close button.
                b.Location = new System.Drawing.Point(ClientSize.Width/2-b.Width/2, m_ctrlCloseButton.Top - 10 -b.Height);
                b.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));

                b.Click += new EventHandler(actionButton_Click);
                // The extra button replaces the close button as AcceptButton, so Enter runs the
                // extra action.
                AcceptButton = b;
            }
        }

        private void actionButton_Click(object sender, EventArgs e)
        {
            try {
                // Exceptions thrown by the action are shown in a message box instead of escaping
                // the click handler.
                additionalAction.Invoke(sender,e);
            } catch (Exception eh) {
                MessageBox.Show(eh.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }
	}
}
