/*
 * Shows a removal code read-only and accepts the typed response code only when it parses and
 * carries the same creation year and day of year as the displayed code. The delete button's click
 * handler closes the form with OK only then; on a CIllegalDeleteCodeException the form stays
 * open for another try. Both text boxes are limited to ten characters. The public m_deleteCode
 * field holds the code given to the constructor, and the handler compares against it.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace IXRIRIO.ProductAuthorization
{
	/// <summary>
	/// Summary description for CDeleteCDKeyForm.
	/// </summary>
	public class CDeleteCDKeyForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TextBox m_ctrlDeleteCodeRequestTextBox;
		private System.Windows.Forms.TextBox m_ctrlResponseDeleteCodeTextBox;
		private System.Windows.Forms.Button m_ctrlDeleteButton;
		private System.Windows.Forms.Button m_ctrlCancelButton;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		private System.Windows.Forms.Label m_ctrlDeleteText1;
		private System.Windows.Forms.Label m_ctrlDeleteText2;

		public CDeleteCode m_deleteCode;

		/// <summary>
		/// a_deleteCode must not be null, because ToString is called on it right away.
		/// </summary>
		public CDeleteCDKeyForm(CDeleteCode a_deleteCode)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// remember the delete code
			m_deleteCode=a_deleteCode;
			// set the text
			m_ctrlDeleteCodeRequestTextBox.Text=m_deleteCode.ToString();
			// initialize the resource manager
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
			this.m_ctrlDeleteCodeRequestTextBox = new System.Windows.Forms.TextBox();
			this.m_ctrlResponseDeleteCodeTextBox = new System.Windows.Forms.TextBox();
			this.m_ctrlDeleteButton = new System.Windows.Forms.Button();
			this.m_ctrlCancelButton = new System.Windows.Forms.Button();
			this.m_ctrlDeleteText1 = new System.Windows.Forms.Label();
			this.m_ctrlDeleteText2 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// m_ctrlDeleteCodeRequestTextBox
			// 
			this.m_ctrlDeleteCodeRequestTextBox.Location = new System.Drawing.Point(78, 56);
			this.m_ctrlDeleteCodeRequestTextBox.MaxLength = 10;
			this.m_ctrlDeleteCodeRequestTextBox.Name = "m_ctrlDeleteCodeRequestTextBox";
			this.m_ctrlDeleteCodeRequestTextBox.ReadOnly = true;
			this.m_ctrlDeleteCodeRequestTextBox.Size = new System.Drawing.Size(68, 20);
			this.m_ctrlDeleteCodeRequestTextBox.TabIndex = 0;
			this.m_ctrlDeleteCodeRequestTextBox.Text = "";
			// 
			// m_ctrlResponseDeleteCodeTextBox
			// 
			this.m_ctrlResponseDeleteCodeTextBox.Location = new System.Drawing.Point(78, 112);
			this.m_ctrlResponseDeleteCodeTextBox.MaxLength = 10;
			this.m_ctrlResponseDeleteCodeTextBox.Name = "m_ctrlResponseDeleteCodeTextBox";
			this.m_ctrlResponseDeleteCodeTextBox.Size = new System.Drawing.Size(68, 20);
			this.m_ctrlResponseDeleteCodeTextBox.TabIndex = 1;
			this.m_ctrlResponseDeleteCodeTextBox.Text = "";
			// 
			// m_ctrlDeleteButton
			// 
			this.m_ctrlDeleteButton.Location = new System.Drawing.Point(12, 160);
			this.m_ctrlDeleteButton.Name = "m_ctrlDeleteButton";
			this.m_ctrlDeleteButton.Size = new System.Drawing.Size(89, 26);
			this.m_ctrlDeleteButton.TabIndex = 2;
			this.m_ctrlDeleteButton.Text = "m_ctrlDeleteButton";
			this.m_ctrlDeleteButton.Click += new System.EventHandler(this.m_ctrlDeleteButton_Click);
			// 
			// m_ctrlCancelButton
			// 
			this.m_ctrlCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.m_ctrlCancelButton.Location = new System.Drawing.Point(124, 160);
			this.m_ctrlCancelButton.Name = "m_ctrlCancelButton";
			this.m_ctrlCancelButton.Size = new System.Drawing.Size(89, 26);
			this.m_ctrlCancelButton.TabIndex = 3;
			this.m_ctrlCancelButton.Text = "m_ctrlCancelButton";
			// 
			// m_ctrlDeleteText1
			// 
			this.m_ctrlDeleteText1.Location = new System.Drawing.Point(44, 24);
			this.m_ctrlDeleteText1.Name = "m_ctrlDeleteText1";
			this.m_ctrlDeleteText1.Size = new System.Drawing.Size(136, 32);
			this.m_ctrlDeleteText1.TabIndex = 4;
			this.m_ctrlDeleteText1.Text = "m_ctrlDeleteText1";
			this.m_ctrlDeleteText1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// m_ctrlDeleteText2
			// 
			this.m_ctrlDeleteText2.Location = new System.Drawing.Point(44, 80);
			this.m_ctrlDeleteText2.Name = "m_ctrlDeleteText2";
			this.m_ctrlDeleteText2.Size = new System.Drawing.Size(136, 32);
			this.m_ctrlDeleteText2.TabIndex = 5;
			this.m_ctrlDeleteText2.Text = "m_ctrlDeleteText2";
			this.m_ctrlDeleteText2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// CDeleteCDKeyForm
			// 
			this.AcceptButton = this.m_ctrlDeleteButton;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.m_ctrlCancelButton;
			this.ClientSize = new System.Drawing.Size(224, 200);
			this.Controls.Add(this.m_ctrlDeleteText2);
			this.Controls.Add(this.m_ctrlDeleteText1);
			this.Controls.Add(this.m_ctrlCancelButton);
			this.Controls.Add(this.m_ctrlDeleteButton);
			this.Controls.Add(this.m_ctrlResponseDeleteCodeTextBox);
			this.Controls.Add(this.m_ctrlDeleteCodeRequestTextBox);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CDeleteCDKeyForm";
			this.Text = "CDeleteCDKeyForm";
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// The response code is given the stored creation time before parsing. The checks then
		/// compare only the year and the day of year, so any response from the same calendar day
		/// passes whatever its time of day. For example, creation times of 02:00 and 23:00 on the
		/// same day count as equal. Exceptions other than CIllegalDeleteCodeException are not
		/// caught here.
		/// </summary>
		private void m_ctrlDeleteButton_Click(object sender, System.EventArgs e)
		{
			// create the delete code
			CDeleteCode deleteCode=new CDeleteCode(true);
			// set the creation time
			deleteCode.creationTime=m_deleteCode.creationTime;
			try
			{
				// parse the delete code in the textbox
				deleteCode.parse(m_ctrlResponseDeleteCodeTextBox.Text);
				// check the date and time
				if (deleteCode.creationTime.Year!=m_deleteCode.creationTime.Year)
				{
					// year not correct
					throw(new CIllegalDeleteCodeException());
				}
				// Year and DayOfYear together pin down a single calendar day. DayOfYear alone
				// would accept the same day number in any year.
				if (deleteCode.creationTime.DayOfYear!=m_deleteCode.creationTime.DayOfYear)
				{
					// day of year not correct
					throw(new CIllegalDeleteCodeException());
				}
				this.DialogResult=DialogResult.OK;
			}
			catch (CIllegalDeleteCodeException)
			{
				// tell the user about it
				MessageBox.Show(CProductAuthorizationManager.rm.getString("strIllegalDeleteCode"),
					CProductAuthorizationManager.rm.getString("strError"),
					MessageBoxButtons.OK,
					MessageBoxIcon.Error);
			}
		}
	}
}
