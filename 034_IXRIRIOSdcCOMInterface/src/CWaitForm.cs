/*
 * Shows a topmost wait window that plays an embedded animation and follows an operation in the
 * parent wrapper by polling it from a timer. On each tick the timer checks the parent's done flag
 * to close the window. When the parent sets newWaitPhase, the tick resets the progress bar from
 * the parent's waitDlgTimeout and status text, then clears the flag itself. Between phases the bar
 * moves up one step per tick until it reaches its maximum.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using IXRIRIO.SdcProtocolAdapter_CS;
using IXRIRIO.ResourceManager;

namespace IXRIRIO.SdcCOMInterface
{
	public class CWaitForm : System.Windows.Forms.Form
	{
		private   IXRIRIO.AnimateControl.CAnimateControl	m_ctrlAnimateControl;


		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ProgressBar m_ctrlProgressBar;
		private System.Windows.Forms.Label m_ctrlStateLabel;
		private System.Windows.Forms.Label m_ctrlPleaseWaitLabel;
		private System.Windows.Forms.Timer m_ctrlProgressTimer;

		private IXRIRIO.ResourceManager.CLanguageResourceManager m_rm;

		private CGenericCOMWrapper	m_parent = null;

		public CWaitForm(CGenericCOMWrapper a_parent, 
						 CLanguageResourceManager a_rm)
		{
			//
			// Erforderlich für die Unterstützung des Windows Form-Designers
			//
			InitializeComponent();

			m_parent = a_parent;

			// The whole embedded resource is read into one buffer of the stream's length and
			// handed to the animation control, which then plays it from memory.
			System.IO.Stream s = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("SdcCOMInterface.IXRIRIO_ALPHA_128x128_8Bit_.rmv");

			byte[] data = new byte[s.Length];

			s.Read(data, 0, (int) s.Length);

			s.Close();

			m_ctrlAnimateControl.setData(data);

			m_ctrlAnimateControl.play(true, 20);
	
			m_rm = a_rm;
			m_rm.initForm(this);
		}


		private void setTimeout(int a_nTimeout, string a_strText)
		{
			m_ctrlProgressBar.Value = 0;

			// The timer keeps its default 100 ms interval, so dividing by 100 gives one bar step
			// per tick: a timeout of 5000 gives a maximum of 50 steps, or about five seconds.
			m_ctrlProgressBar.Maximum = a_nTimeout/100;

			m_ctrlStateLabel.Text = a_strText;
		}

		/// <summary>
		/// Die verwendeten Ressourcen bereinigen.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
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
            this.components = new System.ComponentModel.Container();
            this.m_ctrlAnimateControl = new IXRIRIO.AnimateControl.CAnimateControl();
            this.m_ctrlProgressBar = new System.Windows.Forms.ProgressBar();
            this.m_ctrlStateLabel = new System.Windows.Forms.Label();
            this.m_ctrlPleaseWaitLabel = new System.Windows.Forms.Label();
            this.m_ctrlProgressTimer = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // m_ctrlAnimateControl
            // 
            this.m_ctrlAnimateControl.fileName = null;
            this.m_ctrlAnimateControl.Location = new System.Drawing.Point(33, 16);
            this.m_ctrlAnimateControl.Name = "m_ctrlAnimateControl";
            this.m_ctrlAnimateControl.Size = new System.Drawing.Size(128, 128);
            this.m_ctrlAnimateControl.TabIndex = 4;
            this.m_ctrlAnimateControl.TabStop = false;
            this.m_ctrlAnimateControl.Text = "m_ctrlAnimateControl";
            // 
            // m_ctrlProgressBar
            // 
            this.m_ctrlProgressBar.Location = new System.Drawing.Point(9, 216);
            this.m_ctrlProgressBar.Name = "m_ctrlProgressBar";
            this.m_ctrlProgressBar.Size = new System.Drawing.Size(176, 23);
            this.m_ctrlProgressBar.TabIndex = 5;
            // 
            // m_ctrlStateLabel
            // 
            this.m_ctrlStateLabel.Location = new System.Drawing.Point(9, 152);
            this.m_ctrlStateLabel.Name = "m_ctrlStateLabel";
            this.m_ctrlStateLabel.Size = new System.Drawing.Size(176, 40);
            this.m_ctrlStateLabel.TabIndex = 6;
            this.m_ctrlStateLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_ctrlPleaseWaitLabel
            // 
            this.m_ctrlPleaseWaitLabel.Location = new System.Drawing.Point(8, 200);
            this.m_ctrlPleaseWaitLabel.Name = "m_ctrlPleaseWaitLabel";
            this.m_ctrlPleaseWaitLabel.Size = new System.Drawing.Size(160, 16);
            this.m_ctrlPleaseWaitLabel.TabIndex = 7;
            this.m_ctrlPleaseWaitLabel.Text = "Bitte warten ...";
            this.m_ctrlPleaseWaitLabel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // m_ctrlProgressTimer
            // 
            this.m_ctrlProgressTimer.Enabled = true;
            this.m_ctrlProgressTimer.Tick += new System.EventHandler(this.m_ctrlProgressTimer_Tick);
            // 
            // CWaitForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(194, 248);
            this.ControlBox = false;
            this.Controls.Add(this.m_ctrlPleaseWaitLabel);
            this.Controls.Add(this.m_ctrlStateLabel);
            this.Controls.Add(this.m_ctrlProgressBar);
            this.Controls.Add(this.m_ctrlAnimateControl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CWaitForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "CWaitForm";
            this.TopMost = true;
            this.ResumeLayout(false);

		}
		#endregion

		private void m_ctrlProgressTimer_Tick(object sender, System.EventArgs e)
		{
			if (m_parent.done)
			{
				this.Close();
			}

			if (m_parent.newWaitPhase == true)
			{
				setTimeout(m_parent.waitDlgTimeout, m_parent.waitDlgItem);
				// Clearing the flag here makes the reset happen once per phase and not on every
				// tick.
				m_parent.newWaitPhase = false;
			}

			if (m_ctrlProgressBar.Value < m_ctrlProgressBar.Maximum)
				m_ctrlProgressBar.Value +=1;

		}
	}
}
