/*
 * Shows a request code read-only, takes an activation code typed by the user in upper case, and
 * accepts it only when it parses and matches the request's serial number, product version and
 * first five hardware key entries. The activation button's click handler closes the form with
 * OK only after every check passed; after a failed one the form stays open. On success the
 * parsed code stays available through activationCode for the caller to read after ShowDialog
 * returns. A link label opens, through the shell, whatever text a separate label holds.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;

namespace IXRIRIO.ProductAuthorization
{
	/// <summary>
	/// Summary description for CActivationForm.
	/// </summary>
	internal class CActivationForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.Windows.Forms.Button m_ctrlCancelButton;
		private System.Windows.Forms.TextBox m_ctrlRequestCodeTextBox;
		private System.Windows.Forms.TextBox m_ctrlActivationCodeTextBox;
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Kept only so the click handler can compare the entered activation code against it.
		/// </summary>
		private CRequestCode m_requestCode;
		private System.Windows.Forms.LinkLabel m_ctrlLink;
		private System.Windows.Forms.Label m_ctrlLinkLabel;
		private System.Windows.Forms.Button m_ctrlActivationButton;
		private System.Windows.Forms.Label m_ctrlRequestCodeLabel;
		private System.Windows.Forms.Label m_ctrlToGetActivationCodeLabel;
		private System.Windows.Forms.Label m_ctrlToGetActivationCodeLabel2;
		/// <summary>
		/// Null until the first click; it holds the parsed code after a successful check and is set
		/// back to null after a failed one.
		/// </summary>
		private CActivationCode m_activationCode;

		/// <summary>
		/// constructor
		/// </summary>
		/// <param name="a_strApplicationName">name of the application</param>
		/// <param name="a_RequestCode">the request code</param>
		public CActivationForm(string a_strApplicationName, CRequestCode a_RequestCode)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// set the form title
			this.Text=a_strApplicationName;
			// set the request code
			this.m_ctrlRequestCodeTextBox.Text=a_RequestCode.ToString();
			// remember the request code
			this.m_requestCode=a_RequestCode;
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
			this.m_ctrlActivationButton = new System.Windows.Forms.Button();
			this.m_ctrlCancelButton = new System.Windows.Forms.Button();
			this.m_ctrlRequestCodeLabel = new System.Windows.Forms.Label();
			this.m_ctrlRequestCodeTextBox = new System.Windows.Forms.TextBox();
			this.m_ctrlLinkLabel = new System.Windows.Forms.Label();
			this.m_ctrlLink = new System.Windows.Forms.LinkLabel();
			this.m_ctrlToGetActivationCodeLabel = new System.Windows.Forms.Label();
			this.m_ctrlActivationCodeTextBox = new System.Windows.Forms.TextBox();
			this.m_ctrlToGetActivationCodeLabel2 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// m_ctrlActivationButton
			// 
			this.m_ctrlActivationButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_ctrlActivationButton.Location = new System.Drawing.Point(80, 216);
			this.m_ctrlActivationButton.Name = "m_ctrlActivationButton";
			this.m_ctrlActivationButton.Size = new System.Drawing.Size(89, 26);
			this.m_ctrlActivationButton.TabIndex = 0;
			this.m_ctrlActivationButton.Text = "m_ctrlActivationButton";
			this.m_ctrlActivationButton.Click += new System.EventHandler(this.m_ctrlOKButton_Click);
			// 
			// m_ctrlCancelButton
			// 
			this.m_ctrlCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.m_ctrlCancelButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_ctrlCancelButton.Location = new System.Drawing.Point(200, 216);
			this.m_ctrlCancelButton.Name = "m_ctrlCancelButton";
			this.m_ctrlCancelButton.Size = new System.Drawing.Size(89, 26);
			this.m_ctrlCancelButton.TabIndex = 1;
			this.m_ctrlCancelButton.Text = "m_ctrlCancelButton";
			// 
			// m_ctrlRequestCodeLabel
			// 
			this.m_ctrlRequestCodeLabel.Location = new System.Drawing.Point(16, 16);
			this.m_ctrlRequestCodeLabel.Name = "m_ctrlRequestCodeLabel";
			this.m_ctrlRequestCodeLabel.Size = new System.Drawing.Size(336, 16);
			this.m_ctrlRequestCodeLabel.TabIndex = 2;
			this.m_ctrlRequestCodeLabel.Text = "m_ctrlRequestCodeLabel";
			// 
			// m_ctrlRequestCodeTextBox
			// 
			this.m_ctrlRequestCodeTextBox.Location = new System.Drawing.Point(16, 32);
			this.m_ctrlRequestCodeTextBox.Name = "m_ctrlRequestCodeTextBox";
			this.m_ctrlRequestCodeTextBox.ReadOnly = true;
			this.m_ctrlRequestCodeTextBox.Size = new System.Drawing.Size(336, 20);
			this.m_ctrlRequestCodeTextBox.TabIndex = 3;
			this.m_ctrlRequestCodeTextBox.Text = "m_ctrlRequestCodeTextBox";
			this.m_ctrlRequestCodeTextBox.WordWrap = false;
			// 
			// m_ctrlLinkLabel
			// 
			this.m_ctrlLinkLabel.ForeColor = System.Drawing.SystemColors.GrayText;
			this.m_ctrlLinkLabel.Location = new System.Drawing.Point(16, 118);
			this.m_ctrlLinkLabel.Name = "m_ctrlLinkLabel";
			this.m_ctrlLinkLabel.Size = new System.Drawing.Size(336, 23);
			this.m_ctrlLinkLabel.TabIndex = 8;
			this.m_ctrlLinkLabel.Text = "m_ctrlLinkLabel";
			this.m_ctrlLinkLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// m_ctrlLink
			// 
			this.m_ctrlLink.Location = new System.Drawing.Point(16, 104);
			this.m_ctrlLink.Name = "m_ctrlLink";
			this.m_ctrlLink.Size = new System.Drawing.Size(336, 23);
			this.m_ctrlLink.TabIndex = 4;
			this.m_ctrlLink.TabStop = true;
			this.m_ctrlLink.Text = "IXRIRIO AG";
			this.m_ctrlLink.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.m_ctrlLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.m_ctrlLink_LinkClicked);
			// 
			// m_ctrlToGetActivationCodeLabel
			// 
			this.m_ctrlToGetActivationCodeLabel.Location = new System.Drawing.Point(16, 72);
			this.m_ctrlToGetActivationCodeLabel.Name = "m_ctrlToGetActivationCodeLabel";
			this.m_ctrlToGetActivationCodeLabel.Size = new System.Drawing.Size(336, 32);
			this.m_ctrlToGetActivationCodeLabel.TabIndex = 5;
			this.m_ctrlToGetActivationCodeLabel.Text = "m_ctrlToGetActivationCodeLabel";
			this.m_ctrlToGetActivationCodeLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// m_ctrlActivationCodeTextBox
			// 
			this.m_ctrlActivationCodeTextBox.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.m_ctrlActivationCodeTextBox.Location = new System.Drawing.Point(16, 178);
			this.m_ctrlActivationCodeTextBox.Name = "m_ctrlActivationCodeTextBox";
			this.m_ctrlActivationCodeTextBox.Size = new System.Drawing.Size(336, 20);
			this.m_ctrlActivationCodeTextBox.TabIndex = 6;
			this.m_ctrlActivationCodeTextBox.Text = "";
			this.m_ctrlActivationCodeTextBox.WordWrap = false;
			// 
			// m_ctrlToGetActivationCodeLabel2
			// 
			this.m_ctrlToGetActivationCodeLabel2.Location = new System.Drawing.Point(16, 138);
			this.m_ctrlToGetActivationCodeLabel2.Name = "m_ctrlToGetActivationCodeLabel2";
			this.m_ctrlToGetActivationCodeLabel2.Size = new System.Drawing.Size(336, 32);
			this.m_ctrlToGetActivationCodeLabel2.TabIndex = 7;
			this.m_ctrlToGetActivationCodeLabel2.Text = "m_ctrlToGetActivationCodeLabel2";
			this.m_ctrlToGetActivationCodeLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// CActivationForm
			// 
			this.AcceptButton = this.m_ctrlActivationButton;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.m_ctrlCancelButton;
			this.ClientSize = new System.Drawing.Size(368, 256);
			this.Controls.Add(this.m_ctrlToGetActivationCodeLabel2);
			this.Controls.Add(this.m_ctrlActivationCodeTextBox);
			this.Controls.Add(this.m_ctrlRequestCodeTextBox);
			this.Controls.Add(this.m_ctrlToGetActivationCodeLabel);
			this.Controls.Add(this.m_ctrlLinkLabel);
			this.Controls.Add(this.m_ctrlRequestCodeLabel);
			this.Controls.Add(this.m_ctrlCancelButton);
			this.Controls.Add(this.m_ctrlActivationButton);
			this.Controls.Add(this.m_ctrlLink);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CActivationForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "CActivationForm";

			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Checks run in order: serial number, product version, then hardware key entries 0 to 4.
		/// The first mismatch throws, and the catch below turns every throw into the same error
		/// message. Only CIllegalActivationCodeException is caught here, so any other exception
		/// leaves the handler.
		/// </summary>
		private void m_ctrlOKButton_Click(object sender, System.EventArgs e)
		{
			try
			{
				// check if the code is correct
				this.m_activationCode=new CActivationCode();
				this.m_activationCode.parse(m_ctrlActivationCodeTextBox.Text);
				// check hardware key
				if (m_activationCode.serialNr!=m_requestCode.CDKey.serialNr)
				{
					throw (new CIllegalActivationCodeException());
				}
				if (m_activationCode.productVersion!=m_requestCode.productVersion)
				{
					throw (new CIllegalActivationCodeException());
				}
				// Only indices 0 to 4 are compared, so both hardwareKey arrays need at least five
				// entries; with fewer, an IndexOutOfRangeException escapes the handler.
				for (int i=0 ; i < 5 ; i++)
				{
					if (m_activationCode.hardwareKey[i]!=m_requestCode.hardwareKey[i])
					{
						throw (new CIllegalActivationCodeException());
					}
				}
				this.DialogResult=DialogResult.OK;
			}
			catch (CIllegalActivationCodeException)
			{
				this.m_activationCode=null;
				MessageBox.Show(CProductAuthorizationManager.rm.getString("strWrongActivationCode"), 
								CProductAuthorizationManager.rm.getString("strError"),
								MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// The shell opens the text of m_ctrlLinkLabel, not the text of the clicked m_ctrlLink, so
		/// that label's text decides what is launched.
		/// </summary>
		private void m_ctrlLink_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// create the process
			Process process = new Process();
			// set the file name
			process.StartInfo.FileName=m_ctrlLinkLabel.Text;
			// no arguments
			process.StartInfo.Arguments="";
			// use the shell
			process.StartInfo.UseShellExecute=true;
			// don't redirect the output
			process.StartInfo.RedirectStandardOutput=false;
			// start
			process.Start();			
		}

		/// <summary>
		/// Read after ShowDialog returns. It is non-null only when the last click passed every
		/// check.
		/// </summary>
		public CActivationCode activationCode
		{
			get
			{
				return m_activationCode;
			}
		}
	}
}
