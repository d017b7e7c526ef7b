/*
 * Fixed dialog showing a percentage as a bar and a label, with an Abort button. Its texts come
 * from the resource manager after the controls are built, and any close reports Abort as its
 * dialog result.
 */
using System;
using IXRIRIO.ResourceManager;

namespace IXRIRIO.ChatAS_CS
{
	/// <summary>
	/// Summary description for CProgressDlg.
	/// </summary>
	public class CProgressDlg : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ProgressBar m_ctrlProgressBar;
		private System.Windows.Forms.Label m_ctrlPercentLabel;
		private System.Windows.Forms.Button m_ctrlAbortButton;
		private System.ComponentModel.Container components;

		public CProgressDlg(CLanguageResourceManager a_rm)
		{
			InitializeComponent();
			// Runs after InitializeComponent, because the controls must exist before their texts
			// are set.
			a_rm.initForm(this);
		}

		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		public void setProgess(int a_nPercent)
		{
			// ProgressBar.Value throws outside its range, 0 to 100 by default, so callers must
			// pass a percent in that range.
			m_ctrlProgressBar.Value = a_nPercent;
			m_ctrlPercentLabel.Text = a_nPercent.ToString() + "%";
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.m_ctrlProgressBar = new System.Windows.Forms.ProgressBar();
			this.m_ctrlPercentLabel = new System.Windows.Forms.Label();
			this.m_ctrlAbortButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// m_ctrlProgressBar
			// 
			this.m_ctrlProgressBar.Location = new System.Drawing.Point(14, 24);
			this.m_ctrlProgressBar.Name = "m_ctrlProgressBar";
			this.m_ctrlProgressBar.Size = new System.Drawing.Size(264, 24);
			this.m_ctrlProgressBar.Step = 1;
			this.m_ctrlProgressBar.TabIndex = 0;
			// 
			// m_ctrlPercentLabel
			// 
			this.m_ctrlPercentLabel.Location = new System.Drawing.Point(96, 56);
			this.m_ctrlPercentLabel.Name = "m_ctrlPercentLabel";
			this.m_ctrlPercentLabel.Size = new System.Drawing.Size(100, 16);
			this.m_ctrlPercentLabel.TabIndex = 1;
			this.m_ctrlPercentLabel.Text = "0 %";
			this.m_ctrlPercentLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// m_ctrlAbortButton
			// 
			this.m_ctrlAbortButton.DialogResult = System.Windows.Forms.DialogResult.Abort;
			this.m_ctrlAbortButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_ctrlAbortButton.Location = new System.Drawing.Point(82, 80);
			this.m_ctrlAbortButton.Name = "m_ctrlAbortButton";
			this.m_ctrlAbortButton.Size = new System.Drawing.Size(128, 23);
			this.m_ctrlAbortButton.TabIndex = 2;
			this.m_ctrlAbortButton.Text = "m_ctrlAbortButton";
			this.m_ctrlAbortButton.Click += new System.EventHandler(this.m_ctrlAbortButton_Click);
			// 
			// CProgressDlg
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.m_ctrlAbortButton;
			this.ClientSize = new System.Drawing.Size(292, 110);
			this.Controls.Add(this.m_ctrlAbortButton);
			this.Controls.Add(this.m_ctrlPercentLabel);
			this.Controls.Add(this.m_ctrlProgressBar);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CProgressDlg";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "CProgressDlg";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.CProgressDlg_Closing);
			this.ResumeLayout(false);

		}
		#endregion

		#region Eventhandling
		private void m_ctrlAbortButton_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Set on every close, whether from the button, Escape or the window's close box.
		/// </summary>
		private void CProgressDlg_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			this.DialogResult = System.Windows.Forms.DialogResult.Abort;
		}
		#endregion
	}
}
