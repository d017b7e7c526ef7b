/*
 * Modal dialog that writes one value and keeps polling the final position while it is open.
 * Loading attaches the adapter's read, write and error events and starts a read. Each read result
 * shows the value and starts the 200 ms timer, whose tick issues the next read, so only one poll
 * is outstanding at a time. The write button checks the entry against the setRange limits, then
 * chains three async writes through writeAsyncResultEvent. The two queue fields record which
 * command is pending, and Closing is cancelled until both are CMD_NO; every completion handler
 * calls Close again once m_bClosing is set.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;

using IXRIRIO.DeviceModule;
using IXRIRIO.ResourceManager;

namespace IXRIRIO.Zenvitec3730_5_CS
{
	//-----------------------------------------------------------------------------
	public class CModifyFinalValueDlg : System.Windows.Forms.Form
	{
		/// <summary>
		/// Command ids sent as their decimal strings; CMD_NO marks that no command is pending in
		/// the queue fields.
		/// </summary>
		private const int CMD_NO                   = 0;
		private const int CMD_STATUS_QUALITY       = 61311;
		private const int CMD_LIMIT                = 61312;
		private const int CMD_FINAL_VALUE          = 61320;
		private const int CMD_FINAL_POSITION_VALUE = 61720;

		private const string DATA_NO   = "0";
		private const string DATA_YES  = "1";
		private const string DATA_BAD  = "28";
		private const string DATA_GOOD = "208";

		#region DESIGNER
		private System.Windows.Forms.Label m_ctrlValueCurLabel;
		private System.Windows.Forms.Label m_ctrlValueCur;
		private System.Windows.Forms.Button m_ctrlWriteButton;
		#endregion

		private string m_strApplicationTitle = "";

		/// <summary>
		/// Inclusive limits for the entry; before setRange is called they are 0 and 9999.
		/// </summary>
		private double m_rMin;
		private double m_rMax = 9999.0;

		private CLanguageResourceManager m_rm;
		private CEasyCommunicationAdapter m_Communication;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.PictureBox m_ctrlImageDevice;
		private System.Windows.Forms.PictureBox m_ctrlImageDeviceUpdate;
		private System.Windows.Forms.Timer m_ctrlTimer;
		private System.Windows.Forms.Button m_ctrlCloseButton;
		private System.Windows.Forms.Label m_ctrlValueLabel;
		private System.Windows.Forms.TextBox m_ctrlValue;
		private System.Windows.Forms.PictureBox m_ctrlImageDeviceError;

		/// <summary>
		/// Command awaiting a result, or CMD_NO; Closing checks both fields to decide whether the
		/// form may close yet.
		/// </summary>
		private int m_nReadCommandInQueue;
		private int m_nWriteCommandInQueue;
		private System.Windows.Forms.ToolTip m_ctrlToolTip;
		/// <summary>
		/// Set by the first close attempt; after that, the async handlers call Close instead of
		/// issuing further reads.
		/// </summary>
		private bool m_bClosing;

		//-----------------------------------------------------------------------------
		public CModifyFinalValueDlg(
			CEasyCommunicationAdapter a_Communication,
			CLanguageResourceManager a_rm,
			CApplicationTitle a_title)
		{
			InitializeComponent();
			m_strApplicationTitle = a_title.applicationTitle;
			m_rm = a_rm;
			m_rm.initForm(this);

			m_Communication = a_Communication;
		}

		//-----------------------------------------------------------------------------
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

		//-----------------------------------------------------------------------------
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CModifyFinalValueDlg)); 
			this.m_ctrlValueCurLabel = new System.Windows.Forms.Label();
			this.m_ctrlValueCur = new System.Windows.Forms.Label();
			this.m_ctrlWriteButton = new System.Windows.Forms.Button();
			this.m_ctrlImageDevice = new System.Windows.Forms.PictureBox();
			this.m_ctrlImageDeviceUpdate = new System.Windows.Forms.PictureBox();
			this.m_ctrlTimer = new System.Windows.Forms.Timer(this.components);
			this.m_ctrlImageDeviceError = new System.Windows.Forms.PictureBox();
			this.m_ctrlCloseButton = new System.Windows.Forms.Button();
			this.m_ctrlValueLabel = new System.Windows.Forms.Label();
			this.m_ctrlValue = new System.Windows.Forms.TextBox();
			this.m_ctrlToolTip = new System.Windows.Forms.ToolTip(this.components);
			((System.ComponentModel.ISupportInitialize)(this.m_ctrlImageDevice)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_ctrlImageDeviceUpdate)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_ctrlImageDeviceError)).BeginInit();
			this.SuspendLayout();
			// 
			// m_ctrlValueCurLabel
			// 
			this.m_ctrlValueCurLabel.Location = new System.Drawing.Point(7, 65);
			this.m_ctrlValueCurLabel.Name = "m_ctrlValueCurLabel";
			this.m_ctrlValueCurLabel.Size = new System.Drawing.Size(233, 24);
			this.m_ctrlValueCurLabel.TabIndex = 0;
			this.m_ctrlValueCurLabel.Text = "m_ctrlValueCurLabel";
			this.m_ctrlValueCurLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_ctrlValueCur
			// 
			this.m_ctrlValueCur.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.m_ctrlValueCur.Location = new System.Drawing.Point(32, 96);
			this.m_ctrlValueCur.Name = "m_ctrlValueCur";
			this.m_ctrlValueCur.Size = new System.Drawing.Size(206, 16);
			this.m_ctrlValueCur.TabIndex = 0;
			this.m_ctrlValueCur.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// m_ctrlWriteButton
			// 
			this.m_ctrlWriteButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_ctrlWriteButton.Location = new System.Drawing.Point(152, 26);
			this.m_ctrlWriteButton.Name = "m_ctrlWriteButton";
			this.m_ctrlWriteButton.Size = new System.Drawing.Size(88, 24);
			this.m_ctrlWriteButton.TabIndex = 2;
			this.m_ctrlWriteButton.Text = "m_ctrlWriteButton";
			this.m_ctrlWriteButton.Click += new System.EventHandler(this.m_ctrlWriteButton_Click);
			// 
			// m_ctrlImageDevice
			// 
			this.m_ctrlImageDevice.Image = ((System.Drawing.Image)(resources.GetObject("m_ctrlImageDevice.Image")));
			this.m_ctrlImageDevice.Location = new System.Drawing.Point(8, 96);
			this.m_ctrlImageDevice.Name = "m_ctrlImageDevice";
			this.m_ctrlImageDevice.Size = new System.Drawing.Size(16, 16);
			this.m_ctrlImageDevice.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.m_ctrlImageDevice.TabIndex = 3;
			this.m_ctrlImageDevice.TabStop = false;
			// 
			// m_ctrlImageDeviceUpdate
			// 
			this.m_ctrlImageDeviceUpdate.Image = ((System.Drawing.Image)(resources.GetObject("m_ctrlImageDeviceUpdate.Image")));
			this.m_ctrlImageDeviceUpdate.Location = new System.Drawing.Point(8, 96);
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
			this.m_ctrlImageDeviceError.Location = new System.Drawing.Point(8, 96);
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
			this.m_ctrlCloseButton.Location = new System.Drawing.Point(8, 119);
			this.m_ctrlCloseButton.Name = "m_ctrlCloseButton";
			this.m_ctrlCloseButton.Size = new System.Drawing.Size(232, 24);
			this.m_ctrlCloseButton.TabIndex = 3;
			this.m_ctrlCloseButton.Text = "m_ctrlCloseButton";
			// 
			// m_ctrlValueLabel
			// 
			this.m_ctrlValueLabel.Location = new System.Drawing.Point(5, 2);
			this.m_ctrlValueLabel.Name = "m_ctrlValueLabel";
			this.m_ctrlValueLabel.Size = new System.Drawing.Size(233, 24);
			this.m_ctrlValueLabel.TabIndex = 0;
			this.m_ctrlValueLabel.Text = "m_ctrlValueLabel";
			this.m_ctrlValueLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_ctrlValue
			// 
			this.m_ctrlValue.Location = new System.Drawing.Point(32, 29);
			this.m_ctrlValue.Name = "m_ctrlValue";
			this.m_ctrlValue.Size = new System.Drawing.Size(88, 20);
			this.m_ctrlValue.TabIndex = 0;
			this.m_ctrlValue.Text = "50";
			this.m_ctrlValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// CModifyFinalValueDlg
			// 
			this.AcceptButton = this.m_ctrlWriteButton;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.m_ctrlCloseButton;
			this.ClientSize = new System.Drawing.Size(250, 151);
			this.Controls.Add(this.m_ctrlValue);
			this.Controls.Add(this.m_ctrlCloseButton);
			this.Controls.Add(this.m_ctrlImageDeviceError);
			this.Controls.Add(this.m_ctrlImageDeviceUpdate);
			this.Controls.Add(this.m_ctrlImageDevice);
			this.Controls.Add(this.m_ctrlValueCurLabel);
			this.Controls.Add(this.m_ctrlValueCur);
			this.Controls.Add(this.m_ctrlWriteButton);
			this.Controls.Add(this.m_ctrlValueLabel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CModifyFinalValueDlg";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "CModifyFinalValueDlg";
			this.Load += new System.EventHandler(this.CModifyFinalValueDlg_Load);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.CModifyFinalValueDlg_Closing);
			((System.ComponentModel.ISupportInitialize)(this.m_ctrlImageDevice)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_ctrlImageDeviceUpdate)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_ctrlImageDeviceError)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		//-----------------------------------------------------------------------------
		public void setRange(double a_rMin, double a_rMax)
		{
			m_rMin = a_rMin;
			m_rMax = a_rMax;
		}

		//-----------------------------------------------------------------------------
		private void m_ctrlWriteButton_Click(object sender, System.EventArgs e)
		{
			double rValue;
			// Commas become dots and parsing uses invariant culture, so 12,5 and 12.5 both give
			// 12.5, while 1,234.5 turns into 1.234.5 and fails.
			bool isValid = Double.TryParse(m_ctrlValue.Text.Replace(",", "."),
				NumberStyles.Float, NumberFormatInfo.InvariantInfo, out rValue);

			// With range 0 to 100, both 0 and 100 pass and 100.1 is rejected.
			if (isValid == true) isValid = (rValue >= m_rMin) && (rValue <= m_rMax);

			if (isValid == false)
			{
				String strText = m_rm.getString("strOutOfRange");
				strText = strText.Replace("$VALUEMIN$", m_rMin.ToString());
				strText = strText.Replace("$VALUEMAX$", m_rMax.ToString());

				MessageBox.Show(
					strText,
					m_strApplicationTitle,
					MessageBoxButtons.OK,
					MessageBoxIcon.Warning);

				// Keeps the form open after the warning.
				this.DialogResult = DialogResult.None;

				return;
			}

			// The button and timer stay off until the write chain ends, so no new write or timed
			// poll starts in between.
			m_ctrlWriteButton.Enabled = false;
			m_ctrlTimer.Enabled = false;

			m_nWriteCommandInQueue = CMD_FINAL_VALUE;
			m_Communication.writeAsync(CMD_FINAL_VALUE.ToString(), rValue);
		}

		//-----------------------------------------------------------------------------
		private void Communication_writeAsyncResultEvent(object a_Sender, CWriteItemEventArg a_EventArgs)
		{
			// Each completion starts the next step: CMD_FINAL_VALUE, then CMD_STATUS_QUALITY with
			// DATA_GOOD, then CMD_LIMIT with 0. After the last step, the button and polling
			// resume.
			switch (m_nWriteCommandInQueue)
			{
				case CMD_FINAL_VALUE:
				{
					m_nWriteCommandInQueue = CMD_STATUS_QUALITY;
					m_Communication.writeAsync(CMD_STATUS_QUALITY.ToString(), DATA_GOOD);
				}
				break;

				case CMD_STATUS_QUALITY:
				{
					m_nWriteCommandInQueue = CMD_LIMIT;
					m_Communication.writeAsync(CMD_LIMIT.ToString(), 0);
				}
				break;

				case CMD_LIMIT:
				{
					m_nWriteCommandInQueue = CMD_NO;
					m_ctrlWriteButton.Enabled = true;
					m_ctrlTimer.Enabled = true;
				}
				break;
			}

			// A close requested during the chain is retried after each step and stays cancelled
			// while the next write is pending.
			if (m_bClosing == true) this.Close();
		}

		//-----------------------------------------------------------------------------
		private void Communication_errorResultEvent(object a_Sender, CErrorEventArg a_EventArgs)
		{
			// An error clears both pending markers, so a close attempt can succeed afterwards.
			m_nReadCommandInQueue = CMD_NO;
			m_nWriteCommandInQueue = CMD_NO;
			m_ctrlToolTip.SetToolTip(m_ctrlImageDeviceError, a_EventArgs.error);
			m_ctrlImageDevice.Visible = false;
			m_ctrlImageDeviceUpdate.Visible = false;
			m_ctrlImageDeviceError.Visible = true;

			if (m_bClosing == true)
			{
				this.Close();
			}
			else
			{
				m_ctrlWriteButton.Enabled = true;

				// Polling restarts here directly rather than through the timer; the button is
				// re-enabled because the error may have ended the write chain.
				m_nReadCommandInQueue = CMD_FINAL_POSITION_VALUE;
				m_Communication.readAsync(CMD_FINAL_POSITION_VALUE.ToString());
			}
		}

		//-----------------------------------------------------------------------------
		private void Communication_readAsyncResultEvent(object a_Sender, CReadItemEventArg a_ReadEventArgs)
		{
			m_nReadCommandInQueue = CMD_NO;

			m_ctrlValueCur.Text = a_ReadEventArgs.Value;
			m_ctrlImageDevice.Visible = false;
			m_ctrlImageDeviceError.Visible = false;
			// The update icon marks a fresh reading; the next timer tick swaps back to the normal
			// icon.
			m_ctrlImageDeviceUpdate.Visible = true;

			if (m_bClosing == true) 
			{
				this.Close();
			}
			else
			{
				m_ctrlTimer.Enabled = true;
			}
		}

		//-----------------------------------------------------------------------------
		private void m_ctrlTimer_Tick(object sender, System.EventArgs e)
		{
			// The timer fires once per reading: it is disabled here and re-enabled only by a read
			// result, so 200 ms pass between a result and the next read.
			m_ctrlTimer.Enabled = false;
			m_ctrlImageDeviceUpdate.Visible = false;
			m_ctrlImageDeviceError.Visible = false;
			m_ctrlImageDevice.Visible = true;

			if (m_bClosing == true)
			{
				this.Close();
			}
			else
			{
				m_nReadCommandInQueue = CMD_FINAL_POSITION_VALUE;
				m_Communication.readAsync(CMD_FINAL_POSITION_VALUE.ToString());
			}
		}

		//-----------------------------------------------------------------------------
		private void CModifyFinalValueDlg_Load(object sender, System.EventArgs e)
		{
			m_Communication.readAsyncResultEvent  += new CReadItemCommand.ReadResultEventHandler(Communication_readAsyncResultEvent);
			m_Communication.writeAsyncResultEvent += new CWriteItemCommand.WriteResultEventHandler(Communication_writeAsyncResultEvent);
			m_Communication.errorResultEvent      += new CEasyCommunicationThread.ErrorEventHandler(Communication_errorResultEvent);
			m_Communication.invokeForm = this;

			m_nReadCommandInQueue = CMD_FINAL_POSITION_VALUE;
			m_Communication.readAsync(CMD_FINAL_POSITION_VALUE.ToString());
		}

		//-----------------------------------------------------------------------------
		private void CModifyFinalValueDlg_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			m_bClosing = true;

			if ((m_nWriteCommandInQueue != CMD_NO) ||
				(m_nReadCommandInQueue != CMD_NO))
			{
				e.Cancel = true;
				return;
			}

			// Reached only when no command is pending; the handlers are removed so the shared
			// adapter no longer calls into this form after it closes.
			m_Communication.readAsyncResultEvent  -= new CReadItemCommand.ReadResultEventHandler(Communication_readAsyncResultEvent);
			m_Communication.writeAsyncResultEvent -= new CWriteItemCommand.WriteResultEventHandler(Communication_writeAsyncResultEvent);
			m_Communication.errorResultEvent      -= new CEasyCommunicationThread.ErrorEventHandler(Communication_errorResultEvent);
			m_Communication.invokeForm = null;
		}
	}
}
