/*
 * Shows a month calendar limited to one selected day, with week numbers, beside OK and Cancel. The
 * dialog keeps no date of its own, so callers read and preset the date through the calendar
 * property.
 */
namespace IXRIRIO.CommonTools2
{
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	/// <summary>
	/// Summary description for CDateEditDlg.
	/// </summary>
	public class CDateEditDlg : Form
	{
		private System.Windows.Forms.Button m_ctrlOKButton;
		private System.Windows.Forms.Button m_ctrlCancelButton;
		private System.Windows.Forms.MonthCalendar m_ctrlMonthCalendar;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components;

		/// <summary>
		/// Returns the control itself, so a date set here before the dialog is shown is what the
		/// dialog opens on.
		/// </summary>
		internal MonthCalendar calendar
		{
			get
			{
				return m_ctrlMonthCalendar;
			}
		}

		public CDateEditDlg()
		{
			InitializeComponent();

			CStaticLanguage.rm.initForm(this);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.m_ctrlOKButton = new System.Windows.Forms.Button();
			this.m_ctrlCancelButton = new System.Windows.Forms.Button();
			this.m_ctrlMonthCalendar = new System.Windows.Forms.MonthCalendar();
			this.SuspendLayout();
			// 
			// m_ctrlOKButton
			// 
			this.m_ctrlOKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.m_ctrlOKButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_ctrlOKButton.Location = new System.Drawing.Point(256, 8);
			this.m_ctrlOKButton.Name = "m_ctrlOKButton";
			this.m_ctrlOKButton.Size = new System.Drawing.Size(89, 26);
			this.m_ctrlOKButton.TabIndex = 0;
			this.m_ctrlOKButton.Text = "m_ctrlOKButton";
			// 
			// m_ctrlCancelButton
			// 
			this.m_ctrlCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.m_ctrlCancelButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_ctrlCancelButton.Location = new System.Drawing.Point(256, 40);
			this.m_ctrlCancelButton.Name = "m_ctrlCancelButton";
			this.m_ctrlCancelButton.Size = new System.Drawing.Size(89, 26);
			this.m_ctrlCancelButton.TabIndex = 1;
			this.m_ctrlCancelButton.Text = "m_ctrlCancelButton";
			// 
			// m_ctrlMonthCalendar
			// 
			this.m_ctrlMonthCalendar.Location = new System.Drawing.Point(16, 8);
			this.m_ctrlMonthCalendar.MaxSelectionCount = 1;
			this.m_ctrlMonthCalendar.Name = "m_ctrlMonthCalendar";
			this.m_ctrlMonthCalendar.ShowWeekNumbers = true;
			this.m_ctrlMonthCalendar.TabIndex = 2;
			// 
			// CDateEditDlg
			// 
			this.AcceptButton = this.m_ctrlOKButton;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.m_ctrlCancelButton;
			this.ClientSize = new System.Drawing.Size(354, 176);
			this.Controls.Add(this.m_ctrlMonthCalendar);
			this.Controls.Add(this.m_ctrlCancelButton);
			this.Controls.Add(this.m_ctrlOKButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CDateEditDlg";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "CDateEditDlg";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
