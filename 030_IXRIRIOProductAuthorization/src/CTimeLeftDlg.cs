/*
 * Shows the number of trial days left, in red, and closes with OK either directly or after the
 * user completes the key-change dialog opened from the second button. The application name and
 * product number are kept only so that button's handler can pass them on to CChangeCDKeyDlg.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace IXRIRIO.ProductAuthorization
{
	/// <summary>
	/// Summary description for CTimeLeftDlg.
	/// </summary>
	public class CTimeLeftDlg : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label m_ctrlDaysLabel;
		private System.Windows.Forms.Button m_ctrlOKButton;
		private System.Windows.Forms.Button m_ctrlChangeCDKeyButton;
		private System.Windows.Forms.Label m_ctrTimeLeftLabel1;
		private System.Windows.Forms.Label m_ctrlTimeLeftLabel2;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Not shown anywhere on this form; the only use is as an argument to CChangeCDKeyDlg in
		/// the click handler.
		/// </summary>
		private string m_strApplicationName;
		private int m_nProductNr;

		/// <summary>
		/// The day count is shown through ToString as is, so zero or a negative number appears
		/// unchanged and always replaces the designer placeholder.
		/// </summary>
		public CTimeLeftDlg(int a_nDaysLeft, string a_strApplicationName, int a_nProductNr)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			
			// set the time left
			m_ctrlDaysLabel.Text = a_nDaysLeft.ToString();
			// set the variables
			m_strApplicationName = a_strApplicationName;
			m_nProductNr=a_nProductNr;
			// initialize the form
			CProductAuthorizationManager.rm.initForm(this);
		}

		/// <summary>
		/// Clean up any resources being used.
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.m_ctrTimeLeftLabel1 = new System.Windows.Forms.Label();
			this.m_ctrlDaysLabel = new System.Windows.Forms.Label();
			this.m_ctrlTimeLeftLabel2 = new System.Windows.Forms.Label();
			this.m_ctrlOKButton = new System.Windows.Forms.Button();
			this.m_ctrlChangeCDKeyButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// m_ctrTimeLeftLabel1
			// 
			this.m_ctrTimeLeftLabel1.Location = new System.Drawing.Point(26, 16);
			this.m_ctrTimeLeftLabel1.Name = "m_ctrTimeLeftLabel1";
			this.m_ctrTimeLeftLabel1.Size = new System.Drawing.Size(240, 16);
			this.m_ctrTimeLeftLabel1.TabIndex = 0;
			this.m_ctrTimeLeftLabel1.Text = "m_ctrTimeLeftLabel1";
			this.m_ctrTimeLeftLabel1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// m_ctrlDaysLabel
			// 
			this.m_ctrlDaysLabel.ForeColor = System.Drawing.Color.Red;
			this.m_ctrlDaysLabel.Location = new System.Drawing.Point(26, 32);
			this.m_ctrlDaysLabel.Name = "m_ctrlDaysLabel";
			this.m_ctrlDaysLabel.Size = new System.Drawing.Size(240, 16);
			this.m_ctrlDaysLabel.TabIndex = 1;
			this.m_ctrlDaysLabel.Text = "XX";
			this.m_ctrlDaysLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// m_ctrlTimeLeftLabel2
			// 
			this.m_ctrlTimeLeftLabel2.Location = new System.Drawing.Point(26, 48);
			this.m_ctrlTimeLeftLabel2.Name = "m_ctrlTimeLeftLabel2";
			this.m_ctrlTimeLeftLabel2.Size = new System.Drawing.Size(240, 48);
			this.m_ctrlTimeLeftLabel2.TabIndex = 2;
			this.m_ctrlTimeLeftLabel2.Text = "m_ctrlTimeLeftLabel2";
			this.m_ctrlTimeLeftLabel2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// m_ctrlOKButton
			// 
			this.m_ctrlOKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.m_ctrlOKButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_ctrlOKButton.Location = new System.Drawing.Point(14, 112);
			this.m_ctrlOKButton.Name = "m_ctrlOKButton";
			this.m_ctrlOKButton.Size = new System.Drawing.Size(89, 26);
			this.m_ctrlOKButton.TabIndex = 3;
			this.m_ctrlOKButton.Text = "m_ctrlOKButton";
			// 
			// m_ctrlChangeCDKeyButton
			// 
			this.m_ctrlChangeCDKeyButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_ctrlChangeCDKeyButton.Location = new System.Drawing.Point(118, 112);
			this.m_ctrlChangeCDKeyButton.Name = "m_ctrlChangeCDKeyButton";
			this.m_ctrlChangeCDKeyButton.Size = new System.Drawing.Size(160, 26);
			this.m_ctrlChangeCDKeyButton.TabIndex = 4;
			this.m_ctrlChangeCDKeyButton.Text = "m_ctrlChangeCDKeyButton";
			this.m_ctrlChangeCDKeyButton.Click += new System.EventHandler(this.m_ctrlChangeCDKeyButton_Click);
			// 
			// CTimeLeftDlg
			// 
			this.AcceptButton = this.m_ctrlOKButton;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(292, 152);
			this.Controls.Add(this.m_ctrlChangeCDKeyButton);
			this.Controls.Add(this.m_ctrlOKButton);
			this.Controls.Add(this.m_ctrlTimeLeftLabel2);
			this.Controls.Add(this.m_ctrlDaysLabel);
			this.Controls.Add(this.m_ctrTimeLeftLabel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CTimeLeftDlg";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "CTimeLeftDlg";
			this.TopMost = true;
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// This button has no DialogResult of its own, so the form stays open unless the key-change
		/// dialog returns OK. Setting DialogResult then closes this modal form with the same OK
		/// result as the OK button, so the caller cannot tell the two paths apart by the result
		/// alone.
		/// </summary>
		private void m_ctrlChangeCDKeyButton_Click(object sender, System.EventArgs e)
		{
			// create the form
			CChangeCDKeyDlg dlg=new CChangeCDKeyDlg(m_strApplicationName, m_nProductNr);

			// show the dialog and check for an OK
			if (dlg.ShowDialog()==DialogResult.OK)
			{
				// set the result property
				this.DialogResult=DialogResult.OK;
			}
			dlg.Dispose();
		}
	}
}
