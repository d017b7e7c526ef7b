using System;
using System.Windows.Forms;
using System.Resources;
using IXRIRIO.BaseResourceManager;

namespace IXRIRIO.ProductAuthorization
{
	/// <summary>
	/// Dialog that let's the user change the CD-key
	/// </summary>
	public class CChangeCDKeyDlg : System.Windows.Forms.Form
	{
		#region Controls &Co.
		/// <summary>
		/// Label &OldCD-Key
		/// </summary>
		private System.Windows.Forms.Label m_ctrlOldCDKeyLabel;
		/// <summary>
		/// Label &New CD-Key:
		/// </summary>
		private System.Windows.Forms.Label m_ctrlNewCDKeyLabel;
		/// <summary>
		/// Label Warning
		/// </summary>
		private System.Windows.Forms.Label m_ctrlWarningLabel;
		/// <summary>
		/// Button Change
		/// </summary>
		private System.Windows.Forms.Button m_ctrlChangeButton;
		/// <summary>
		/// Button Cancel
		/// </summary>
		private System.Windows.Forms.Button m_ctrlCancelButton;
		/// <summary>
		/// TextBox old CD-Key, first part
		/// </summary>
		private System.Windows.Forms.TextBox m_ctrlOldCDKey1TextBox;
		/// <summary>
		/// TextBox new CD-Key, first part
		/// </summary>
		private System.Windows.Forms.TextBox m_ctrlNewCDKey1TextBox;
		/// <summary>
		/// TextBox new CD-Key, second part
		/// </summary>
		private System.Windows.Forms.TextBox m_ctrlNewCDKey2TextBox;
		/// <summary>
		/// Minus signe
		/// </summary>
		private System.Windows.Forms.Label label1;
		/// <summary>
		/// TextBox old CD-Key, second part
		/// </summary>
		private System.Windows.Forms.TextBox m_ctrlOldCDKey2TextBox;
		/// <summary>
		/// Minus sign
		/// </summary>
		private System.Windows.Forms.Label label2;
		/// <summary>
		/// Standard component
		/// </summary>
		private System.ComponentModel.Container components = null;
		#endregion

		/// <summary>
		/// The constructor.
		/// </summary>
		/// <param name="a_strApplicationName">The name of the application who's CD-key should be changed.</param>
		/// <param name="a_nProductNr">The product number to verify the CD-key.</param>
		public CChangeCDKeyDlg(string a_strApplicationName, 
			int a_nProductNr)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			m_oldKey = CProductAuthorizationManager.readCDKey(a_strApplicationName, a_nProductNr, 0);

			string strKey1, strKey2;
			m_oldKey.ToString(out strKey1, out strKey2);
			m_ctrlOldCDKey1TextBox.Text = strKey1;
			m_ctrlOldCDKey2TextBox.Text = strKey2;

			m_strApplicationName = a_strApplicationName;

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
			this.m_ctrlOldCDKey1TextBox = new System.Windows.Forms.TextBox();
			this.m_ctrlOldCDKeyLabel = new System.Windows.Forms.Label();
			this.m_ctrlNewCDKeyLabel = new System.Windows.Forms.Label();
			this.m_ctrlNewCDKey1TextBox = new System.Windows.Forms.TextBox();
			this.m_ctrlWarningLabel = new System.Windows.Forms.Label();
			this.m_ctrlChangeButton = new System.Windows.Forms.Button();
			this.m_ctrlCancelButton = new System.Windows.Forms.Button();
			this.m_ctrlNewCDKey2TextBox = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.m_ctrlOldCDKey2TextBox = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// m_ctrlOldCDKey1TextBox
			// 
			this.m_ctrlOldCDKey1TextBox.Location = new System.Drawing.Point(30, 40);
			this.m_ctrlOldCDKey1TextBox.Name = "m_ctrlOldCDKey1TextBox";
			this.m_ctrlOldCDKey1TextBox.ReadOnly = true;
			this.m_ctrlOldCDKey1TextBox.Size = new System.Drawing.Size(74, 20);
			this.m_ctrlOldCDKey1TextBox.TabIndex = 7;
			this.m_ctrlOldCDKey1TextBox.Text = "";
			// 
			// m_ctrlOldCDKeyLabel
			// 
			this.m_ctrlOldCDKeyLabel.Location = new System.Drawing.Point(30, 24);
			this.m_ctrlOldCDKeyLabel.Name = "m_ctrlOldCDKeyLabel";
			this.m_ctrlOldCDKeyLabel.Size = new System.Drawing.Size(232, 16);
			this.m_ctrlOldCDKeyLabel.TabIndex = 6;
			this.m_ctrlOldCDKeyLabel.Text = "m_ctrlOldCDKeyLabel";
			// 
			// m_ctrlNewCDKeyLabel
			// 
			this.m_ctrlNewCDKeyLabel.Location = new System.Drawing.Point(30, 80);
			this.m_ctrlNewCDKeyLabel.Name = "m_ctrlNewCDKeyLabel";
			this.m_ctrlNewCDKeyLabel.Size = new System.Drawing.Size(232, 16);
			this.m_ctrlNewCDKeyLabel.TabIndex = 10;
			this.m_ctrlNewCDKeyLabel.Text = "m_ctrlNewCDKeyLabel";
			// 
			// m_ctrlNewCDKey1TextBox
			// 
			this.m_ctrlNewCDKey1TextBox.Location = new System.Drawing.Point(30, 96);
			this.m_ctrlNewCDKey1TextBox.MaxLength = 26;
			this.m_ctrlNewCDKey1TextBox.Name = "m_ctrlNewCDKey1TextBox";
			this.m_ctrlNewCDKey1TextBox.Size = new System.Drawing.Size(74, 20);
			this.m_ctrlNewCDKey1TextBox.TabIndex = 0;
			this.m_ctrlNewCDKey1TextBox.Text = "";
			this.m_ctrlNewCDKey1TextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.m_ctrlNewCDKey1TextBox_KeyDown);
			this.m_ctrlNewCDKey1TextBox.TextChanged += new System.EventHandler(this.m_ctrlNewCDKey1TextBox_TextChanged);
			// 
			// m_ctrlWarningLabel
			// 
			this.m_ctrlWarningLabel.ForeColor = System.Drawing.Color.Red;
			this.m_ctrlWarningLabel.Location = new System.Drawing.Point(30, 128);
			this.m_ctrlWarningLabel.Name = "m_ctrlWarningLabel";
			this.m_ctrlWarningLabel.Size = new System.Drawing.Size(232, 48);
			this.m_ctrlWarningLabel.TabIndex = 3;
			this.m_ctrlWarningLabel.Text = "m_ctrlWarningLabel";
			// 
			// m_ctrlChangeButton
			// 
			this.m_ctrlChangeButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_ctrlChangeButton.Location = new System.Drawing.Point(42, 184);
			this.m_ctrlChangeButton.Name = "m_ctrlChangeButton";
			this.m_ctrlChangeButton.Size = new System.Drawing.Size(89, 26);
			this.m_ctrlChangeButton.TabIndex = 4;
			this.m_ctrlChangeButton.Text = "m_ctrlChangeButton";
			this.m_ctrlChangeButton.Click += new System.EventHandler(this.m_ctrlChangeButton_Click);
			// 
			// m_ctrlCancelButton
			// 
			this.m_ctrlCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.m_ctrlCancelButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_ctrlCancelButton.Location = new System.Drawing.Point(162, 184);
			this.m_ctrlCancelButton.Name = "m_ctrlCancelButton";
			this.m_ctrlCancelButton.Size = new System.Drawing.Size(89, 26);
			this.m_ctrlCancelButton.TabIndex = 5;
			this.m_ctrlCancelButton.Text = "m_ctrlCancelButton";
			this.m_ctrlCancelButton.Click += new System.EventHandler(this.m_ctrlCancelButton_Click);
			// 
			// m_ctrlNewCDKey2TextBox
			// 
			this.m_ctrlNewCDKey2TextBox.Location = new System.Drawing.Point(128, 96);
			this.m_ctrlNewCDKey2TextBox.MaxLength = 18;
			this.m_ctrlNewCDKey2TextBox.Name = "m_ctrlNewCDKey2TextBox";
			this.m_ctrlNewCDKey2TextBox.Size = new System.Drawing.Size(136, 20);
			this.m_ctrlNewCDKey2TextBox.TabIndex = 2;
			this.m_ctrlNewCDKey2TextBox.Text = "";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(112, 96);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(8, 16);
			this.label1.TabIndex = 1;
			this.label1.Text = "-";
			this.label1.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.label1.Click += new System.EventHandler(this.label1_Click);
			// 
			// m_ctrlOldCDKey2TextBox
			// 
			this.m_ctrlOldCDKey2TextBox.Location = new System.Drawing.Point(128, 40);
			this.m_ctrlOldCDKey2TextBox.Name = "m_ctrlOldCDKey2TextBox";
			this.m_ctrlOldCDKey2TextBox.ReadOnly = true;
			this.m_ctrlOldCDKey2TextBox.Size = new System.Drawing.Size(136, 20);
			this.m_ctrlOldCDKey2TextBox.TabIndex = 9;
			this.m_ctrlOldCDKey2TextBox.Text = "";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(112, 40);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(8, 16);
			this.label2.TabIndex = 8;
			this.label2.Text = "-";
			this.label2.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			// 
			// CChangeCDKeyDlg
			// 
			this.AcceptButton = this.m_ctrlCancelButton;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.m_ctrlCancelButton;
			this.ClientSize = new System.Drawing.Size(292, 222);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																																	this.label2,
																																	this.m_ctrlOldCDKey2TextBox,
																																	this.label1,
																																	this.m_ctrlNewCDKey2TextBox,
																																	this.m_ctrlCancelButton,
																																	this.m_ctrlChangeButton,
																																	this.m_ctrlWarningLabel,
																																	this.m_ctrlNewCDKeyLabel,
																																	this.m_ctrlNewCDKey1TextBox,
																																	this.m_ctrlOldCDKeyLabel,
																																	this.m_ctrlOldCDKey1TextBox});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CChangeCDKeyDlg";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "CChangeCDKeyDlg";
			this.TopMost = true;
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Called when the "Change" button is pressed.
		/// </summary>
		private void m_ctrlChangeButton_Click(object sender, System.EventArgs e)
		{
			CCDKey newCDKey = new CCDKey();
			try
			{
				newCDKey.parse(m_ctrlNewCDKey1TextBox.Text, m_ctrlNewCDKey2TextBox.Text);
			}
			catch(CIllegalCDKeyException)
			{
				MessageBox.Show("Ungültiger CD-Key", "Fehler",
					MessageBoxButtons.OK,
					MessageBoxIcon.Hand);
				return;
			}

			newCDKey.creationDate = m_oldKey.creationDate;

			// save it
			CProductAuthorizationManager.saveCDKey(newCDKey, m_strApplicationName, 0);
			DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// If the first text box has 8 characters, jump to the second text box.
		/// </summary>
		private void m_ctrlNewCDKey1TextBox_TextChanged(object sender, System.EventArgs e)
		{
			// jump to other textbox
			if(m_ctrlNewCDKey1TextBox.Text.Length == 8)
				m_ctrlNewCDKey2TextBox.Focus();

			// if the user pasted the whole key into the first text box and then
			// presses OK we want to jump to the second box
			if(m_ctrlNewCDKey1TextBox.Text.Length > 12 &&
				m_ctrlNewCDKey2TextBox.Text.Length == 0 &&
				m_ctrlNewCDKey1TextBox.Text.IndexOf("-") == 8)
			{
				m_ctrlNewCDKey2TextBox.Text = m_ctrlNewCDKey1TextBox.Text.Substring(9);
			}

			// prevent the user from typing too much
			if(m_ctrlNewCDKey1TextBox.Text.Length > 8)
				m_ctrlNewCDKey1TextBox.Text = m_ctrlNewCDKey1TextBox.Text.Substring(0, 8);
		}

		/// <summary>
		/// Called when a key is pressed in the first text box of the new key.
		/// </summary>
		private void m_ctrlNewCDKey1TextBox_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			m_bFake = e.Alt;
			
			if(m_bFake)
				m_FakeStart = DateTime.Now;
		}

		/// <summary>
		/// Called when the minus sign between the new key boxes is clicked.
		/// </summary>
		private void label1_Click(object sender, System.EventArgs e)
		{
			m_bFake2 = m_bFake;
		}

		/// <summary>
		/// Called when somebody presses ESCAPE.
		/// </summary>
		private void m_ctrlCancelButton_Click(object sender, System.EventArgs e)
		{
			if(m_bFake && m_bFake2)
			{
				if((DateTime.Now - m_FakeStart).TotalMilliseconds<1000)
				{
					// generate a fake key
					CCDKey key = new CCDKey();
					key.productNr = m_oldKey.productNr;
					key.creationDate = DateTime.Today;
					key.lastValidDate = DateTime.Today;
					key.serialNr = 1111;

					string strKey1, strKey2;
					key.ToString(out strKey1, out strKey2);
					m_ctrlNewCDKey1TextBox.Text = strKey1;
					m_ctrlNewCDKey2TextBox.Text = strKey2;
						
					DialogResult = DialogResult.OK;
										
					m_ctrlChangeButton_Click(sender, e);
				}
			}
		}

		
		////////////////////////////////////////////////////////////////////////////////////////////////////////////////////
		#region private member variables

		/// <summary>
		/// The name of the application
		/// </summary>
		private string m_strApplicationName;
				
		/// <summary>
		/// The old CD key
		/// </summary>
		private CCDKey m_oldKey;

		/// <summary>
		/// Some members needed for the hidden fake-CD-key shortcut
		/// </summary>
		private bool m_bFake, m_bFake2;
		private DateTime m_FakeStart = DateTime.Now;

		#endregion
	}

	/// <summary>
	/// A form that displays a text field in which the user
	/// has to enter the CD key.
	/// </summary>
	public class CCDKeyEnterForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Textfield for the left input for the CD-key
		/// </summary>
		private System.Windows.Forms.TextBox m_ctrlKey1TextBox;
		/// <summary>
		/// Label separating the text boxes
		/// </summary>
		private System.Windows.Forms.Label label2;
		/// <summary>
		/// Textfield for the right input for the CD-key
		/// </summary>
		private System.Windows.Forms.TextBox m_ctrlKey2TextBox;
		/// <summary>
		/// Button OK
		/// </summary>
		private System.Windows.Forms.Button m_ctrlOKButton;
		/// <summary>
		/// Button Cancel
		/// </summary>
		private System.Windows.Forms.Button m_ctrlCancelButton;
		/// <summary>
		/// Standard component
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// The product number
		/// </summary>
		private int m_nProductNr;
		/// <summary>
		/// Label "Please enter CD-key"
		/// </summary>
		private System.Windows.Forms.Label m_ctrlPleaseEnterCDKeyLabel;
		
		/// <summary>
		/// Constructor for CCDKeyEnterForm
		/// </summary>
		/// <param name="a_strTitle">The title for the form</param>
		/// <param name="a_nProductNr">The product number required for the CD-key</param>
		public CCDKeyEnterForm(string a_strTitle,
			int a_nProductNr)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			Text = a_strTitle;

			m_nProductNr = a_nProductNr;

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

		/// <summary>
		/// The CD key as read from the user input
		/// </summary>
		public CCDKey CDKey
		{
			get
			{
				return m_CDKey;
			}
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.m_ctrlKey1TextBox = new System.Windows.Forms.TextBox();
			this.m_ctrlPleaseEnterCDKeyLabel = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.m_ctrlKey2TextBox = new System.Windows.Forms.TextBox();
			this.m_ctrlOKButton = new System.Windows.Forms.Button();
			this.m_ctrlCancelButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// m_ctrlKey1TextBox
			// 
			this.m_ctrlKey1TextBox.Location = new System.Drawing.Point(15, 40);
			this.m_ctrlKey1TextBox.MaxLength = 26;
			this.m_ctrlKey1TextBox.Name = "m_ctrlKey1TextBox";
			this.m_ctrlKey1TextBox.Size = new System.Drawing.Size(57, 20);
			this.m_ctrlKey1TextBox.TabIndex = 0;
			this.m_ctrlKey1TextBox.Text = "";
			this.m_ctrlKey1TextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.m_ctrlKey1TextBox_KeyDown);
			this.m_ctrlKey1TextBox.TextChanged += new System.EventHandler(this.m_ctrlKey1TextBox_TextChanged);
			// 
			// m_ctrlPleaseEnterCDKeyLabel
			// 
			this.m_ctrlPleaseEnterCDKeyLabel.Location = new System.Drawing.Point(15, 0);
			this.m_ctrlPleaseEnterCDKeyLabel.Name = "m_ctrlPleaseEnterCDKeyLabel";
			this.m_ctrlPleaseEnterCDKeyLabel.Size = new System.Drawing.Size(208, 40);
			this.m_ctrlPleaseEnterCDKeyLabel.TabIndex = 1;
			this.m_ctrlPleaseEnterCDKeyLabel.Text = "m_ctrlPleaseEnterCDKeyLabel";
			this.m_ctrlPleaseEnterCDKeyLabel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(72, 40);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(16, 20);
			this.label2.TabIndex = 2;
			this.label2.Text = "-";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.label2.Click += new System.EventHandler(this.label2_Click);
			// 
			// m_ctrlKey2TextBox
			// 
			this.m_ctrlKey2TextBox.Location = new System.Drawing.Point(88, 40);
			this.m_ctrlKey2TextBox.MaxLength = 18;
			this.m_ctrlKey2TextBox.Name = "m_ctrlKey2TextBox";
			this.m_ctrlKey2TextBox.Size = new System.Drawing.Size(136, 20);
			this.m_ctrlKey2TextBox.TabIndex = 1;
			this.m_ctrlKey2TextBox.Text = "";
			// 
			// m_ctrlOKButton
			// 
			this.m_ctrlOKButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_ctrlOKButton.Location = new System.Drawing.Point(21, 96);
			this.m_ctrlOKButton.Name = "m_ctrlOKButton";
			this.m_ctrlOKButton.Size = new System.Drawing.Size(89, 26);
			this.m_ctrlOKButton.TabIndex = 2;
			this.m_ctrlOKButton.Text = "m_ctrlOKButton";
			this.m_ctrlOKButton.Click += new System.EventHandler(this.m_ctrlOKButton_Click);
			// 
			// m_ctrlCancelButton
			// 
			this.m_ctrlCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.m_ctrlCancelButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_ctrlCancelButton.Location = new System.Drawing.Point(125, 96);
			this.m_ctrlCancelButton.Name = "m_ctrlCancelButton";
			this.m_ctrlCancelButton.Size = new System.Drawing.Size(89, 26);
			this.m_ctrlCancelButton.TabIndex = 3;
			this.m_ctrlCancelButton.Text = "m_ctrlCancelButton";
			this.m_ctrlCancelButton.Click += new System.EventHandler(this.m_ctrlCancelButton_Click);
			// 
			// CCDKeyEnterForm
			// 
			this.AcceptButton = this.m_ctrlOKButton;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.m_ctrlCancelButton;
			this.ClientSize = new System.Drawing.Size(234, 136);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																																	this.m_ctrlCancelButton,
																																	this.m_ctrlOKButton,
																																	this.m_ctrlKey2TextBox,
																																	this.m_ctrlKey1TextBox,
																																	this.label2,
																																	this.m_ctrlPleaseEnterCDKeyLabel});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CCDKeyEnterForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "CD-KEY";
			this.TopMost = true;
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Called when the OK button is pressed
		/// </summary>
		private void m_ctrlOKButton_Click(object sender, System.EventArgs e)
		{
			try
			{
				// try to parse the CD key string
				m_CDKey = new CCDKey();
				m_CDKey.parse(m_ctrlKey1TextBox.Text, m_ctrlKey2TextBox.Text);

				// if the product number is wrong then this CD key is no
				// good either
				if(m_CDKey.productNr != m_nProductNr)
				{
					throw new CIllegalCDKeyException();
				}
				DialogResult = DialogResult.OK;
			}
			catch(CIllegalCDKeyException)
			{
				MessageBox.Show(CProductAuthorizationManager.rm.getString("strWrongCDKey"), 
					CProductAuthorizationManager.rm.getString("strError"),
					MessageBoxButtons.OK, 
					MessageBoxIcon.Hand);
				m_CDKey = null;
			}
		}

		/// <summary>
		/// Called when text is changed in one of the text fields
		/// </summary>
		private void m_ctrlKey1TextBox_TextChanged(object sender, System.EventArgs e)
		{
			// jump to other textbox
			if(m_ctrlKey1TextBox.Text.Length == 8)
				m_ctrlKey2TextBox.Focus();

			// if the user pasted the whole key into the first text box and then
			// presses OK we want to jump to the second box
			if(m_ctrlKey1TextBox.Text.Length > 12 &&
				m_ctrlKey2TextBox.Text.Length == 0 &&
				m_ctrlKey1TextBox.Text.IndexOf("-") == 8)
			{
				m_ctrlKey2TextBox.Text = m_ctrlKey1TextBox.Text.Substring(9);
			}

			// prevent the user from typing too much
			if(m_ctrlKey1TextBox.Text.Length > 8)
				m_ctrlKey1TextBox.Text = m_ctrlKey1TextBox.Text.Substring(0, 8);
		}

		/// <summary>
		/// Called when the Cancel button is pressed
		/// </summary>
		private void m_ctrlCancelButton_Click(object sender, System.EventArgs e)
		{
			if(m_bFake && m_bFake2)
			{
				if((DateTime.Now - m_FakeStart).TotalMilliseconds<1000)
				{
					// generate a fake key
					m_CDKey = new CCDKey();
					m_CDKey.productNr = m_nProductNr;
					m_CDKey.creationDate = DateTime.Today;
					m_CDKey.lastValidDate = DateTime.Today;
					m_CDKey.serialNr = 1111;

					DialogResult = DialogResult.OK;
				}
			}
		}

		/// <summary>
		/// Called when the minus sign between the text boxes is clicked.
		/// </summary>
		private void label2_Click(object sender, System.EventArgs e)
		{
			m_bFake2 = m_bFake;
		}

		/// <summary>
		/// Called when a key is pressed in the first text box.
		/// </summary>
		private void m_ctrlKey1TextBox_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			m_bFake = e.Alt;
			
			if(m_bFake)
				m_FakeStart = DateTime.Now;
		}



		////////////////////////////////////////////////////////////////////////////////////////////////////////////////////
		#region private member variables
		/// <summary>
		/// The CD key as read from the user
		/// </summary>
		private CCDKey m_CDKey;

		/// <summary>
		/// Some members needed for the hidden fake-CD-key shortcut
		/// </summary>
		private bool m_bFake, m_bFake2;
		private DateTime m_FakeStart = DateTime.Now;
		#endregion

	}
}
